/*
 * Holds one user job's saved settings as public fields: mark points, PCB array layout, component
 * and category lists, feeder, nozzle and speed settings, and scratch values. One constructor fills
 * them with defaults. The class is marked Serializable, so any formatter that honors the attribute
 * writes and reads every field, bitmaps and binding lists included, and each field's type must
 * also be serializable or serialization throws. The constructor reads two static tables:
 * STR.DESCRPT, indexed by the lan argument, and HW.mZnNum, whose first entry sizes the per-nozzle
 * arrays. Both must be ready before an instance is created.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace EVDANO
{
    [Serializable]
    /// <summary>
    /// 用户文件3.
    /// </summary>
    public class USR3_DATA
    {
        #region //保存用户恢复参数,这些参数始终修改这里
        public int mHistory;
        public string mSwVersion;
        /// <summary>
        /// Two search points, paired by index with mIsMarkSearch. The constructor gives both arrays
        /// length 2, with every point at (0,0) and every flag false.
        /// </summary>
        public Coordinate[] mMarkSearch;
        public bool[] mIsMarkSearch;

        /// <summary>
        /// mMark, mMarkPic and mMarkPara are each built with two entries, and index i in one goes
        /// with index i in the others. The pictures start null.
        /// </summary>
        public Coordinate[] mMark;
        public Bitmap[] mMarkPic;
        public MARK_PARA[] mMarkPara;//Mark点参数
        public bool mIsForceSaveMarkTestPic;//是否强制保存Mark测试图片
        public int mMarkPicSize;
        public int mArrayPCBRow;
        public int mArrayPCBColumn;
        /// <summary>
        /// The constructor gives each of these two arrays four coordinates at (0,0). mArrayPCBRow
        /// and mArrayPCBColumn both start at 1.
        /// </summary>
        public Coordinate[] mPcbArrayXY;
        public Coordinate[] mPcbAixXY;
        public Bitmap mArrayRefPic;
        public bool mIsArrayMark;
        public MARK_PARA[] mArrayMark;
        public bool mIsAixMark;
        public MARK_PARA[] mAixMark;
        /// <summary>
        /// The constructor fills arraymk_all with two default Coordinates. It does not assign
        /// aixmk_all, mAixMark or mIsAixMark, so they keep their defaults of null and false.
        /// </summary>
        public Coordinate[] arraymk_all;//现在组装用，将阵列PCB用到的两个mark点坐标的锁存
        public Coordinate[] aixmk_all;//现在组装用，将阵列PCB用到的两个mark点坐标的锁存
        public bool mIsMore;

        public string[] mPcbAdjustRefInfo;
        public Coordinate[] mPcbAdjustRefCo;
        public Coordinate[] mPcbAdjustRefRealCo;

        //1版PCB上同一个Array有多个小PCB,且其间间隔不一致
        public bool mIsPcbArrayXCheck;//是否预测
        public Bitmap mPcbArrayXCheckPic;
        public Bitmap mPcbArrayXCheckPic_X;
        public MARK_PARA mPcbArrayXCheckMarkPara;
        public Coordinate mPcbArrayXCheckXY;//预测坐标
        public int mPcbArrayXRange;
        public float mPcbArrayXCheck_v;//预测值:表示相对于初始点偏移了多少
        public float mPcbArrayXCheck_X_v;
        public string mPcbArrayX_Description;
        public float mPcbArrayXRatio;//默认:0.66
        /// <summary>
        /// Both ratio arrays are set to null by the constructor, so they have no length until other
        /// code assigns them.
        /// </summary>
        public float[] mPcbArrayXCheck_CurGoodRatio;
        public float[] mPcbAixXCheck_CurGoodRatio;

        public bool mIsAutoCo_markcam;//是否启动自动找拍照点
        public bool mIsAutoCo_markcam_quick0;
        public int mAutoCo_markcam_quick0_thresh;//自动找的门限.
        public bool mIsAutoCo_topcam;
        public int[] mAutoCo_level_para;

        public bool mIsPcbAix;
        public bool mIsGenSmt;
        public int mPointListOrder;
        public BindingList<ChipBoardElement> mPointlist;
        public BindingList<ChipBoardElement> mPointlistSmt;
        /// <summary>
        /// The constructor does not assign mPointlist_Removed or mPointlistCat_Removed, so both
        /// stay null. The other point and category lists start as empty BindingLists.
        /// </summary>
        public BindingList<ChipBoardElement> mPointlist_Removed;//删除器件.
        public BindingList<BindingList<ChipBoardElement>> mPointlistSmtGroup;
        public BindingList<ChipCategoryElement> mPointlistCat;
        public BindingList<ChipCategoryElement> mPointlistCat_History;
        public BindingList<ChipCategoryElement> mPointlistCat_Removed;
        public Bitmap mMntScanPic;//固定拍照高度后的测试图
        public Size mMntScanSize;//固定拍照的范围.
        public bool mMntScanFlag;
        public int mTrackSpeed;
        public float mTrackDelay;
        public int mSmtXYSpeed;
        public int mSmtASpeed;
        public int mSmtPikRetryNum;
        public BindingList<SmtFeederInstallElement> mFeederInstallList;
        public BindingList<SmtNozzleInstallElement2> mNozzleInstallList2;
        public BindingList<SmtFeederInstallElement> mPlateInstallList;
        public BindingList<SmtFeederInstallElement> mVibraInstallList;       
        /// <summary>
        /// The constructor sets these jagged arrays and mSlot_Feeder_Component to null, so their
        /// shape is decided by whatever code fills them.
        /// </summary>
        public float[][] mIsSlotOcpy;
        public float[][] mIsSlotBrkn;        
        public ChipCategoryElement[][] mSlot_Feeder_Component;
        public string[] mNozzles;
        public int[] mNozzleEnable;
        public BindingList<PikGroup>[] mPikGroups;
        public BindingList<QQLIST>[] mQQList;
        /// <summary>
        /// mNozzleEnable, mHeightToPCB and mHeightToFeeder each get one entry per nozzle, with the
        /// count taken from HW.mZnNum[0] at construction time.
        /// </summary>
        public int[] mHeightToPCB;
        public int[] mHeightToFeeder;
        public string mSmtDevice;
        /// <summary>
        /// The constructor does not assign mIsMountStacks, so it stays null. mIsMountStacksNew is
        /// allocated as 3 rows of 240 flags.
        /// </summary>
        public bool[][] mIsMountStacks;
        public bool[][] mIsMountStacksNew;
        public BindingList<ArrayIsMountElement> mArrayIsMountList;
        public BindingList<DrawFakeChip> draw_chipinfo_list;
        public LD_DATA LD;
        public LD_DATA2 LD2;
        public bool mIsCheckNozzleDirty;
        public bool mIsNotPreOpenVacc;
        public float mSmtSafeSpace;
        /// <summary>
        /// The constructor does not assign this value, so it starts at 0. mSmtSafeSpace starts at
        /// 5.
        /// </summary>
        public float mSmtOriginBaseHeight;
        public bool mIsLoukongPCB;
        public bool[] mIsFlkVaccAviable;

        public bool mIsFlkNotMark;
        public int mFlkTabSmtSpeed;
        public int mFlkTabReadyX;
        public int mFlkTabBackX;
        public int mFlkTabSignalDelay;

        public bool mIsGotoXYAfterSmt;
        public Coordinate mGotoXYAfterSmt_XY;

        public string mPname;
        public SmtInfo mInfo;

        public string mPcbID;
        public string mPcbDescription;
        public bool mIsPcbChecked;

        public BindingList<BIGTAB_GROUP> mBigTab;
        public bool[] mIsArrayMount;
        public bool[] mIsArrayAixMount;
        /// <summary>
        /// The constructor sets this to null, while mIsArrayMount and mIsArrayAixMount each start
        /// as a one-element array.
        /// </summary>
        public Coordinate[] mArraySinglePoint;

        public bool mIsPcbAdjust_Pricise;
        public Coordinate[] mAdjustMark;
        public Bitmap[] mAdjustPic;

        public PCB_CHECK mPcbCheck;//用户的Pcb检查数据.
        
        //---批量散料
        public Coordinate[] mBulkChipsXY;
        public int mBulkChipsRows;
        public int mBulkChipsColumns;

        public Coordinate[] mDSQMark;
        public Bitmap[] mDSQMarkPic;

        //---手工贴片使用纪录最近值----
        public Coordinate[] mManualTempMark;

        //---Down-Look PR 产品芯片分组件数据
        public BindingList<ChipSubGroup> mChipSubGroup;

        //--- 增加PCB Arry各Mark关联设定 ---
        public bool mIsRelatedMark;                // 是否启用Mark关联设定
        public BindingList<RelateMarkSt> mRelatedMarkList;  // 需要调整的Mark 及其关联列表
        //-----------
        public int tmp_fn;
        /// <summary>
        /// The constructor creates each of these as two default Coordinates, and sets the integer
        /// scratch fields to 0.
        /// </summary>
        public Coordinate[] tmp_markco;
        public Coordinate[] tmp_markfound;
        public int tmp_arrayno;
        public int tmp_aixno;
        public BindingList<Coordinate> tmp_fixcolist;

        //--PCB编辑-----
        public PcbEdit mPcbEdit;
        #endregion

        /// <summary>
        /// lan is used only as the index into STR.DESCRPT for mPcbDescription, so an out-of-range
        /// value throws before the object is returned.
        /// </summary>
        public USR3_DATA(int lan) 
        {
            mMarkSearch = new Coordinate[2];
            // Each element is given its own Coordinate, so no two array slots share one object.
            for (int i = 0; i < 2; i++)
            {
                mMarkSearch[i] = new Coordinate(0, 0);
            }
            mIsMarkSearch = new bool[2] {false,false};

            mMark = new Coordinate[2];
            for (int i = 0; i < 2; i++)
            {
                mMark[i] = new Coordinate(0, 0);
            }
            // Bitmap arrays start with null slots, so code that reads a picture must cope with
            // null until one has been captured.
            mMarkPic = new Bitmap[2];
            for (int i = 0; i < 2; i++)
            {
                mMarkPic[i] = null;
            }
            mIsForceSaveMarkTestPic = false;
            mPcbCheck = new PCB_CHECK();

            // The default layout is a single 1 by 1 board, with four corner coordinates all at
            // (0,0).
            mArrayPCBRow = 1;
            mArrayPCBColumn = 1;
            mPcbArrayXY = new Coordinate[4];
            for (int i = 0; i < 4; i++)
            {
                mPcbArrayXY[i] = new Coordinate(0, 0);
            }
            mPcbAixXY = new Coordinate[4];
            for (int i = 0; i < 4; i++)
            {
                mPcbAixXY[i] = new Coordinate(0, 0);
            }
            mArrayRefPic = null;
            mIsPcbAix = false;
            mMarkPicSize = 100;
            mMarkPara = new MARK_PARA[2];
            for (int i = 0; i < 2; i++)
            {
                mMarkPara[i] = new MARK_PARA();
            }
            // Both reference coordinate arrays hold two points at (0,0). The info strings start as
            // empty strings, not null.
            mPcbAdjustRefCo = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };
            mPcbAdjustRefRealCo = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };
            mPcbAdjustRefInfo = new string[] { "", "" };
            mMntScanPic = null;
            // The scan area starts at 150 by 150, with no scan picture and the scan flag off.
            mMntScanSize = new Size(150, 150);
            mMntScanFlag = false;
            mIsAutoCo_markcam = false;
            mIsAutoCo_markcam_quick0 = false;
            mAutoCo_markcam_quick0_thresh = 20;
            mIsAutoCo_topcam = false;
            // Six level parameters, all 0.
            mAutoCo_level_para = new int[6];
            mIsPcbArrayXCheck = false;
            mPcbArrayXCheckPic = null;
            mPcbArrayXCheckPic_X = null;
            mPcbArrayXCheckMarkPara = new MARK_PARA();
            mPcbArrayXCheckXY = new Coordinate(0, 0);
            // These defaults apply to the array offset check: a range of 30, offsets at 0, an
            // empty description and a ratio of 0.66. The check itself starts off.
            mPcbArrayXRange = 30;
            mPcbArrayXCheck_v = 0;//实际偏移
            mPcbArrayXCheck_X_v = 0;
            mPcbArrayX_Description = "";
            mPcbArrayXRatio = 0.66f;//防跳动
            mPcbArrayXCheck_CurGoodRatio = null;
            mPcbAixXCheck_CurGoodRatio = null;

            mIsArrayMark = false;
            mIsMore = false;
            mArrayMark = new MARK_PARA[2];
            for (int i = 0; i < 2; i++)
            {
                mArrayMark[i] = new MARK_PARA();
            }
            arraymk_all = new Coordinate[2];
            for (int i = 0; i < 2; i++)
            {
                arraymk_all[i] = new Coordinate();
            }
            // The board point list, the SMT list, both category lists and the SMT group list all
            // start empty rather than null.
            mPointListOrder = 0;
            mIsGenSmt = false;
            mPointlistSmt = new BindingList<ChipBoardElement>();
            mPointlist = new BindingList<ChipBoardElement>();
            mPointlistCat = new BindingList<ChipCategoryElement>();
            mPointlistCat_History = new BindingList<ChipCategoryElement>();
            mPointlistSmtGroup = new BindingList<BindingList<ChipBoardElement>>();
            // The speeds, delay and pick retry count get fixed defaults. The feeder list and
            // nozzle list start as empty BindingLists.
            mTrackSpeed = 8;
            mTrackDelay = 0.5f;
            mSmtXYSpeed = 60;
            mSmtASpeed = 60;
            mSmtPikRetryNum = 3;
            mFeederInstallList = new BindingList<SmtFeederInstallElement>();
            mNozzleInstallList2 = new BindingList<SmtNozzleInstallElement2>();
            // These installation and slot tables, the nozzle names, mPikGroups and mQQList all
            // start null, so other code has to allocate them.
            mIsSlotOcpy = null;
            mIsSlotBrkn = null;            
            mSlot_Feeder_Component = null;
            mNozzles = null;
            mPlateInstallList = null;
            mVibraInstallList = null;

            mPikGroups = null;
            mQQList = null;
            mSmtDevice = "";
            // HW.mZnNum[0] is read separately for the allocation and for each loop. If it is 0,
            // all three arrays are empty. Otherwise every nozzle starts enabled (1) with both
            // heights at 0.
            mNozzleEnable = new int[HW.mZnNum[0]];
            for (int i = 0; i < HW.mZnNum[0]; i++)
            {
                mNozzleEnable[i] = 1;
            }
            mHeightToPCB = new int[HW.mZnNum[0]];
            for (int i = 0; i < HW.mZnNum[0]; i++)
            {
                mHeightToPCB[i] = 0;
            }
            mHeightToFeeder = new int[HW.mZnNum[0]];
            for (int i = 0; i < HW.mZnNum[0]; i++)
            {
                mHeightToFeeder[i] = 0;
            }
            mArrayIsMountList = new BindingList<ArrayIsMountElement>();
            // This makes 3 × 240 = 720 flags, all set to true.
            mIsMountStacksNew = new bool[3][];
            for (int i = 0; i < 3; i++) 
            {
                mIsMountStacksNew[i] = new bool[240];
                for (int j = 0; j < 240; j++) 
                {
                    mIsMountStacksNew[i][j] = true;
                }
            }
            LD = new LD_DATA();
            draw_chipinfo_list = new BindingList<DrawFakeChip>();
            LD2 = new LD_DATA2();

            mIsCheckNozzleDirty = false;
            mIsNotPreOpenVacc = false;
            mIsLoukongPCB = false;
            // Twenty flags, all true.
            mIsFlkVaccAviable = new bool[20];
            for (int i = 0; i < 20; i++)
            {
                mIsFlkVaccAviable[i] = true;
            }
            mIsFlkNotMark = false;
            mFlkTabSmtSpeed = 60;
            mFlkTabReadyX = 0;
            // The ready position starts at 0, the back position at 30000 and the signal delay at
            // 1000. The flag for going to an XY position after placement starts off, with that
            // position at (0,0).
            mFlkTabBackX = 30000;
            mFlkTabSignalDelay = 1000;

            mIsGotoXYAfterSmt = false;
            mGotoXYAfterSmt_XY = new Coordinate(0, 0);

            mPname = "";
            mInfo = new SmtInfo();
            mSmtSafeSpace = 5;             ////贴片Z方向的安全高度

            // mHistory and mSwVersion are set to fixed literals here. Nothing in this file changes
            // them.
            mHistory = 12;
            mSwVersion = "8.8.7_T100_17_R";

            mPcbID = "";
            // This is the only place lan is used.
            mPcbDescription = STR.DESCRPT[lan];
            mIsPcbChecked = true;

            mBigTab = new BindingList<BIGTAB_GROUP>();
            // Each mount flag array holds a single true entry, and mArraySinglePoint stays null.
            mIsArrayMount = new bool[] { true };
            mIsArrayAixMount = new bool[] { true };
            mArraySinglePoint = null;

            // There are two adjust marks at (0,0) and two empty picture slots.
            mAdjustMark = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };
            mAdjustPic = new Bitmap[2];

            // The four points are the corners of a square spanning 10000 to 30000 on both axes.
            // They are listed left-bottom, right-bottom, left-top, right-top by their X and Y
            // values, with one row and one column.
            mBulkChipsXY = new Coordinate[] { new Coordinate(10000,10000), new Coordinate(30000,10000), new Coordinate(10000,30000), new Coordinate(30000,30000)};
            mBulkChipsRows = 1;
            mBulkChipsColumns = 1;

            // The DSQ and manual temporary marks each start as two points at (0,0), and the DSQ
            // pictures start null.
            mDSQMark = new Coordinate[] { new Coordinate(0,0), new Coordinate (0,0)};
            mDSQMarkPic = new Bitmap[2] { null,null};

            mManualTempMark = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };

            mChipSubGroup = new BindingList<ChipSubGroup>();

            mIsRelatedMark = false;
            // Mark relations start off, with an empty relation list.
            mRelatedMarkList = new BindingList<RelateMarkSt>();

            tmp_fn = 0;
            tmp_markco = new Coordinate[] {new Coordinate(), new Coordinate()};
            tmp_markfound = new Coordinate[] {new Coordinate(), new Coordinate()};
            tmp_arrayno = 0 ;
            tmp_aixno = 0;
            // The scratch list of fixed coordinates starts empty.
            tmp_fixcolist = new BindingList<Coordinate>();

            // PCB editing starts in the PcbEdit.None state.
            mPcbEdit = PcbEdit.None;
        }
    }
}
