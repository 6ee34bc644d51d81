/*
 * Static hardware description of the machine, shared by all callers in the process. It covers head
 * and camera counts, per-head camera tables and channels, axis limits, support pins, lighting code
 * numbers, axis subdivision, feeder stacks and slot boards, and per-head algorithm settings. Only
 * the four count fields below have initial values. Every array here stays null until other code
 * assigns it.
 */
namespace EVDANO
{
    /// <summary>
    /// Groups one set of cameras. Num and Item are set separately, and nothing in this class ties
    /// Num to the length of Item.
    /// </summary>
    public class CamHwData
    {
        public int Num;
        public CamItem[] Item;

    }
    public class CamItem
    {

        public CameraType camtype;
        public CamDrv drv;//名称
        public int ch;//从本身程序中找出本身为第几个相机
    }
    public static class HW
    {
        public static int mSmtGenerationNo;         //设备机种名称

        /// <summary>
        /// mTnNum and mConNum start at 1, mCamATotalNum at 7 and mCamBTotalNum at 1, and these
        /// values hold until other code replaces them.
        /// </summary>
        public static int mTnNum = 1;
        public static int mConNum = 1;
        public static int mCamATotalNum = 7;
        public static int mCamBTotalNum = 1;

        public static AntType mAlgoAu_F;//AU算法识别
        public static AntType mAlgoAu_B;//AU算法识别
        public static DeviceType mDeviceType;
        public static int mSmtSubDevice;//供料站数
        public static int mFnNum;//3(4.0)//FN头数量依次为：f_left,f_right,Flying(add2015-1-5 FN高速飞行头数量（通常情况下有4带，32类),h_right),.h_left
        public static bool mIsSanduanshi; //FN三段式头飞行头
        public static int[] mMaxMultiFeederNum;//同时上料的料站数,同站位多上料，在一次做多个元器件时，优化吸嘴使用和减少重复的动作。 每个站位最多用到的上料器数（12）
        public static int[] mZnNum;//Z轴个数
        public static CamHwData[] mMCam;//Cam索引
        public static CamHwData[] mFCam;//Cam索引
        public static CamHwData[] mHCam;//Cam索引
        public static CamHwData[] mTCam;//Cam索引
        public static int[] mMFCamChnFn;//FN上下相机的通道
        public static int[] mHCamChnFn;//HCam相机的通道
        public static int[] mMaxX;//3HN
        public static int[] mMaxY;//3HN
        public static int[] mMaxZ;
        public static int mMaxFlkTabX;
        public static int mFlkTabVaccNum; //<=30,翻板治具吸附（内侧）
        public static int[] mDtX;   //两个支撑顶针或夹爪水平坐标
        public static int[] mDtY;   //100mm底板resize(优选宽度较宽，即两块定位板字破板布局模式

        public static bool[] mIsDtXY;//分辩是否是活动顶针
        //快速识别灯
        public static int mFastLedNum;
        public static int[]mFastLedCodeNo;
        //粗马识别灯
        public static int mHighLedNum;
        public static int[] mHighLedCodeNo;
        //Mark点识别灯
        public static int mMarkLedNum;
        public static int[] mMarkLedCodeNo;
        //吸真空泵IO口
        public static int mVaccumPumpPort;
        //AXIS 初始化 分度参数(MERCURY M12-3====8)
        public static int mAaxisSubDivision;
        public static int mZaxisSubDivision;
        //CELL FEEDER
        public static int[][] mStackNum; 
        public static int mSlotPitch;

        public static SlotBoard[] mSlotBoard;

       

        public static MAlgo2[] malgo2;//每一个头算法的设置
     

        public static int[] mRstConner;  //工件台可清洗角    
        public static int mSections;
        //获取CAD数据
        public static bool mIsAskBoardFromMachine;   //获取板数据来源

    }
}
