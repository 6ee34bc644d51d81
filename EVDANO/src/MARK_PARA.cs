/*
 * Holds per-mark recognition settings and data. MARK_PARA bundles camera parameters, mode,
 * product, search and PC coordinates, pictures, precise circles, filter points, quick-recognition
 * bounds, lighting and image correction. RelateMarkSt groups related marks with two MARK_PARA
 * objects. The copy constructor builds new objects for every reference field, so a copy can be
 * edited without changing its source.
 */
using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;


namespace EVDANO
{
  //记录相关Mark点的数据
    [Serializable]
    public class RelateMarkSt
    {
        public PcbHead related_mode;   //相关MARK 模式（1,2,4）    
        //引用点顺序 模式1每两组为一个数据组，表示一个参考Mark点
        public BindingList<Object> related_data;
        public MARK_PARA[] mpara;
        /// <summary>
        /// Starts in ARRAY mode with an empty related_data list and two default MARK_PARA objects.
        /// The LINQ Count here is just the array length, 2.
        /// </summary>
        public RelateMarkSt()
        {
            related_mode = PcbHead.ARRAY;
            related_data = new  BindingList<object>();
            mpara = new MARK_PARA[2];
            for (int i = 0; i < mpara.Count<MARK_PARA>(); i++)
                 mpara[i] = new MARK_PARA(); 
        }
    }
 #region MarkMode
    [Serializable]
  public  class MARK_PARA
    {
      public int magicCode;
      public MarkCamPara mPara;             //相机参数
      public MarkModeType mode;
        //产品坐标（用于搜索模式）
        public Coordinate mMark;
        
        //MARK点
        public Coordinate mSearchMark;
        //mark 点标志位
        public bool mIsSearchMark;
        //mark图片
  
        public int picsize;
        public int recognizeRate;

        public Bitmap mPicMark;
        //PC 平台数据
        public Coordinate mPcMark;

        public Bitmap mPcPicMark;
        //精确定位数据
        public BindingList<MarkPriciseCircle> mPriciseCircleList;


        public bool isOppositeVisual;

        public int threshold;
        //Mark视觉配准
        public double x_offs;
        public double y_offs;
       //过滤坐标
        public BindingList<CvPoint> cvlist;
          

        public Bitmap mPic;
        //快速识别参数
        public int min_pno;
        public int max_pno;
        public float pricise_delta;
        //快速识别开关
        public bool isQuick;
        //综合识别
        public bool isZongHe;
        public bool isOptics;

        //照明

        public int lightvalue;
        public int ledvalue;
        //图像校正
        public int brightness;
        public int contrast;
        public int saturation;
        public int hue;
        public int[] lightlevel;

        /// <summary>
        /// Deep copy. Coordinates, camera parameters, circles and filter points are rebuilt as new
        /// objects, bitmaps are drawn into new Bitmap instances and lightlevel is cloned, so later
        /// edits on either side stay separate. mk.mPara and the three coordinates are handed
        /// straight to copy constructors, so they must be set on mk.
        /// </summary>
        public MARK_PARA(MARK_PARA mk)
        {
            magicCode = mk.magicCode;
            mPara = new MarkCamPara(mk.mPara);
            mode = mk.mode;
            mMark = new Coordinate(mk.mMark);
       
            mSearchMark = new Coordinate(mk.mSearchMark);
            mIsSearchMark = mk.mIsSearchMark;
            mPcMark = new Coordinate(mk.mPcMark);
            picsize = mk.picsize;
            recognizeRate = mk.recognizeRate;
            // A null source picture stays null in the copy instead of being passed to Bitmap.
            if (mk.mPicMark != null)
                mPicMark = new Bitmap((Image)mk.mPicMark);
            if (mk.mPcPicMark != null)
                mPcPicMark = new Bitmap((Image)mk.mPcPicMark);
            mPriciseCircleList = new BindingList<MarkPriciseCircle>();
            // The new list is always created, so copying an object whose list is null gives an
            // empty list rather than null. cvlist below follows the same rule.
            if (mk.mPriciseCircleList != null)
            {
                for (int i = 0; i < mk.mPriciseCircleList.Count; i++)
            {
                mPriciseCircleList.Add(new MarkPriciseCircle(mk.mPriciseCircleList[i]));
            }
            }
            isOppositeVisual  = mk.isOppositeVisual;
       
            threshold = mk.threshold;
     
            x_offs = mk.x_offs;
            y_offs = mk.y_offs;
            cvlist = new BindingList<CvPoint>();
            if (mk.cvlist != null)
            {
                for (int i = 0; i < mk.cvlist.Count; i++)
            {
                cvlist.Add(new CvPoint(mk.cvlist[i].X, mk.cvlist[i].Y));
            }
            }
            if (mk.mPic != null)
                mPic = new Bitmap((Image)mk.mPic);
         

            min_pno = mk.min_pno;
            max_pno = mk.max_pno;
            pricise_delta = mk.pricise_delta;
            isQuick = mk.isQuick;
            isZongHe = mk.isZongHe;
            isOptics = mk.isOptics;

            lightvalue = mk.lightvalue;
            ledvalue = mk.ledvalue;
            brightness = mk.brightness;
            contrast = mk.contrast;
            saturation = mk.saturation;
            hue = mk.hue;
            // When the source has no lightlevel, the copy keeps null as well, unlike the default
            // constructor, which fills six levels.
            if (mk.lightlevel != null)
                lightlevel = (int[])mk.lightlevel.Clone();
        }
        /// <summary>
        /// Mode starts as Legacy, and every list and coordinate is created empty or at (0, 0).
        /// mPic, mPicMark and mPcPicMark all stay null, so code that reads the pictures has to
        /// allow for that.
        /// </summary>
        public MARK_PARA()
        {
            magicCode = 1;
            picsize = 100;
            recognizeRate = 50;
            brightness = 127;
            contrast = 112;
            saturation = 90;
            hue = 128;
            mode = MarkModeType.Legacy;
            isOppositeVisual = false;
            threshold = 128;
            lightvalue = 500;
            ledvalue = 500;
            pricise_delta = 0.5f;
            isQuick = false;
            lightlevel = new int[6] { 840, 840, 840, 840, 840, 840 };
            mPara = new MarkCamPara();
            x_offs = 0;
            y_offs = 0;
            cvlist = new BindingList<CvPoint>();
            mPic = null;
            mPicMark = null;

            min_pno = 10;
            max_pno = 500;
            isZongHe = false;
            isOptics = false;
            mPriciseCircleList = new BindingList<MarkPriciseCircle>();
            mIsSearchMark = false;
            mMark = new Coordinate(0,0);
           
            mSearchMark = new Coordinate(0, 0);
            mPcMark = new Coordinate(0,0);
        }   
    }
    #endregion
}
