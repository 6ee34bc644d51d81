/*
 * Serializable imported placement data with two marks. It holds point rows as leadinelement
 * objects, mark and reference coordinates before and after rotation, mark pictures and texts, and
 * index records.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace EVDANO
{
    [Serializable]
    public class LD_DATA
    {

        public int[] mSnIndex;
        public bool isPrecise;
        public BindingList<leadinelement> pointlist;
       //旋转前产品数据
        public Coordinate[] mSign_Import;
        // record:0 最大，1 最小
        public int[] record_mark;
        public int[] record_ref;
        // 0 x,1 y 位置
        public Coordinate[] mSign;
        public Coordinate[] mRefXY;
        public Bitmap[] mSignPic;
        public String[] mSignText;
        public String[] mRefText;
        /// <summary>
        /// All coordinates start at (0, 0), and the 35 mSnIndex entries and both record pairs start
        /// at -1. The four slots of each text array are empty strings, so only the two pictures
        /// start as null.
        /// </summary>
        public LD_DATA()
        {
            isPrecise = true;
        mSign_Import = new Coordinate[2] { new Coordinate(0, 0), new Coordinate(0, 0) };
        mSignPic = new Bitmap[2];
        mSnIndex = new int[35];
        for (int i = 0; i < 35; i++) mSnIndex[i] = -1;
        pointlist = new BindingList<leadinelement>();
        record_mark = new int[2] { -1, -1 };
        record_ref = new int[2] { -1, -1 };
        
        mSign = new Coordinate[2] { new Coordinate(0, 0), new Coordinate(0, 0) };
        mRefXY = new Coordinate[2] { new Coordinate(0, 0), new Coordinate(0, 0) };
       
        mSignText = new String[4] { "", "", "", "" };
        mRefText = new String[4] { "", "", "", "" };
        
        }
        
    }
}
