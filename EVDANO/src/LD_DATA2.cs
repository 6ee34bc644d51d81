/*
 * Serializable placement data for up to four marks. It adds a linked BOM_DATA, MARK_PARA settings
 * for each mark, hidden-column indexes and a panel array layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace EVDANO
{
    [Serializable]
    public class LD_DATA2
    {

        public int[] mSnIndex;
        public bool isPrecise;
        public BindingList<leadinelement> pointlist;
    
        //参考mark
        public BOM_DATA bom;
       // mark
        public int[] record_mark;
        public String[] mFill_SignXY;
        public Bitmap[] mSignPic;
        //用方程填的参考Mark数据
        public MARK_PARA[] mSignPara;
    
        public Coordinate[] mSignXY;
        public BindingList<int> mHidenColumnList;       //载入pcb隐藏的list
        /// <summary>
        /// Sets the 35 mSnIndex entries and the four record_mark entries to -1. It also creates
        /// eight empty mFill_SignXY strings, four (0, 0) coordinates and four default MARK_PARA
        /// objects. bom stays null and the four pictures stay null.
        /// </summary>
        public LD_DATA2()
        {
            isPrecise = true;
			mSnIndex = new int[35];
            for (int i = 0; i < 35; i++) mSnIndex[i] = -1;
            mFill_SignXY = new String[] {"","","","","","","",""};
            pointlist = new BindingList<leadinelement>();
            record_mark = new int[4] { -1, -1, -1, -1 };
            mSignPic = new Bitmap[4];
       
            mSignXY = new Coordinate[4] { new Coordinate(0, 0), new Coordinate(0, 0), new Coordinate(0, 0), new Coordinate(0, 0) };

            mHidenColumnList = new BindingList<int>();
            mSignPara = new MARK_PARA[4];
            for (int i = 0; i < 4; i++) mSignPara[i] = new MARK_PARA();
            //阵列板数据
            rows = 1;
            columns = 1;
            row_interval = 0;
            col_interval = 0;
        }
        public int rows;
        public int columns;

        public double row_interval;
        public double col_interval;

        
    }
}
