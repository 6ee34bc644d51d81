/*
 * Defines serializable data holders for a placement project and its run statistics. USR3_BASE's
 * constructor fills in default settings and preallocates fixed-size tables of 3 by 160 by 8
 * entries. PCB_CHECK holds mark and reference coordinates. USR_PRJ_DATA and USR_PRJ_EX_DATA bundle
 * settings objects, and USR_PRJ_EX_DATA builds a USR3_BASE plus one USR3_DATA per section. SmtInfo
 * keeps chip counters, and its Calc_ methods turn them into percentages, which they cache in its
 * own fields. Most state is public fields, so callers read and write them directly, and the
 * constructors only set the starting values of a new instance.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;

namespace EVDANO
{
    /// <summary>
    /// Base settings object with public fields and no behaviour beyond the constructor's defaults.
    /// Its nested arrays are jagged and sized in the constructor, so code that indexes them relies
    /// on those sizes and not on any stored length field.
    /// </summary>
    [Serializable]
    public class USR3_BASE
    {
        public int mHistory;
        public string mSwVersion;
        public string mSmtDevice;
        /// <summary>
        /// Null until something assigns it, so readers must check for null before indexing.
        /// </summary>
        public string[] mNozzles;
        /// <summary>
        /// Eight entries, all set to 1 by the constructor; stored as int flags rather than bool.
        /// </summary>
        public int[] mNozzleEnable;
        /// <summary>
        /// Left null by the constructor, as are isSlotBrkn and slot_feeder_component; their shape
        /// is set by whoever assigns them.
        /// </summary>
        public float[][] isSlotOcpy;
        public float[][] isSlotBrkn;
        public ChipCategoryElement[][] slot_feeder_component;
        /// <summary>
        /// BindingList raises ListChanged on add, remove and item reset, so WinForms controls bound
        /// to these lists refresh without extra code.
        /// </summary>
        public BindingList<SmtFeederInstallElement> mFeederInstallList;
        public BindingList<SmtNozzleInstallElement2> mNozzleInstallList2;
        public BindingList<SmtFeederInstallElement> mPlateInstallList;
        public BindingList<SmtFeederInstallElement> mVibraInstallList;
        public BindingList<ChipCategoryElement> mPointlistCat;
        /// <summary>
        /// Unlike the other BindingList fields, the constructor does not create this one, so it
        /// stays null until assigned.
        /// </summary>
        public BindingList<ChipCategoryElement> mPointlistCat_History;
        public BindingList<ChipCategoryElement> mPointlistCat_Removed;
        public OEM_USR3_BASE mOem;


        public bool mInfo_OnlyAutoMode;
        public string mInfoFileName;
        public SmtInfo mInfo;
        /// <summary>
        /// Shaped 3 by 160 by 8 in the constructor and zero-filled, giving 3 × 160 × 8 = 3840 int
        /// counters; mNoneChipRateCheckList has the same shape. Indexes outside those bounds throw
        /// IndexOutOfRangeException.
        /// </summary>
        public int[][][] mThrowRateCheckList;
        public int[][][] mNoneChipRateCheckList;
        public bool mIsEnableBackupNozzle;
        public bool mIsEnableBomNo;

        public bool mIsEnableChipCode;
        public bool mIsEnableDescrpt;

        public int mPrjMode;
        public bool mIsPrjModeFixed;
        public int mPrjSmtMode;

        public bool mIsDisableMark;
        public bool mIsManualMark;
        public bool mIsMemoryMark;
        public bool mIsAutoFail_then_ManualMark;
        public MarkFailtoDo mMarkFailtoDo;
        public int mSmtXYSpeed;
        public int mSmtASpeed;

        public int mSmtPikRetryNum;
        public bool mIsPikRetry_AfterFinish;

        public bool mIsFlashlightMode;

        public bool mIsYouxianPik;
        public bool mIsYouxianVisual;

        public bool mIsAfterYouxianPikGotoMark1;

        public bool mIsGotoXYafterSmtDone;
        public int mGotoXYafterSmtDone_v;
        public Coordinate mGotoXYafterSmtDone_Define;

        public float mSmtSafeSpace;

        public bool mIsLoukongPCB;
        /// <summary>
        /// Shaped 3 by 160 in the constructor, the same first two sizes as the rate-check tables,
        /// with every entry starting true.
        /// </summary>
        public bool[][] mIsMountStacksNew;

        public float mTrackDelay;
        public int mTrackSpeed;

        public bool mIsCheckNozzleDirty;
        public bool mIsPrepareVacuum_veryEarly;
        public bool mIsGen0RaiseSpeed;
        public int mGen0SafeZ;

        public int mInBoardMode;
        public bool mIsJieBoTaiMode;

        /// <summary>
        /// Four coordinates at the origin by default.
        /// </summary>
        public Coordinate[] mBBPoint;
        /// <summary>
        /// Null by default even though mBBDRows and mBBDColumns default to 128 each; nothing here
        /// allocates it to match that 128 × 128 = 16384 grid.
        /// </summary>
        public Coordinate[][] mBBDXY;
        public int mBBDRows;
        public int mBBDColumns;
        public float mBBDInterval;
        public string mBBDUUID;
        public bool mIsBBD;
        public bool mIsSensorPt;
        public Coordinate mSensorPtXY;
        public double mBBDAngle;
        public bool mIsResLib;
        public string mReslibFileName;

        //for smt_real_loops and smt_real_chips
        public int msmt_real_loops;
        public int msmt_real_chips;
        public int msmtchip_idx;
        public float msmt_inithaiba;


        /// <summary>
        /// A nested instance of the same type, null by default. A non-null value is serialized
        /// along with its parent, so chains of these grow the saved data.
        /// </summary>
        public USR3_BASE mExUsr3b;



        /// <summary>
        /// Sets every default in one place; a settings object restored by a serializer may bypass
        /// these values, depending on which serializer is used.
        /// </summary>
        public USR3_BASE()
        {
            mHistory = 12;
            mSwVersion = "8.8.7_T100_17_R";

            mSmtDevice = "";

            mVibraInstallList = new BindingList<SmtFeederInstallElement>();
            mPlateInstallList = new BindingList<SmtFeederInstallElement>();
            mNozzleInstallList2 = new BindingList<SmtNozzleInstallElement2>();
            mFeederInstallList = new BindingList<SmtFeederInstallElement>();

            mPointlistCat = new BindingList<ChipCategoryElement>();
            mPointlistCat_Removed = new BindingList<ChipCategoryElement>();

            mNozzles = null;//默认为空.
            isSlotOcpy = null;
            isSlotBrkn = null;
            slot_feeder_component = null;

            // Fixed at eight entries regardless of mNozzles, which is still null at this point.
            mNozzleEnable = new int[8];
            for (int i = 0; i < 8; ++i)
            {
                mNozzleEnable[i] = 1;
            }

            mOem = new OEM_USR3_BASE();


            mInfo = new SmtInfo();
            mInfo_OnlyAutoMode = true;
            mInfoFileName = "";
            mThrowRateCheckList = new int[3][][];
            mNoneChipRateCheckList = new int[3][][];
            mIsMountStacksNew = new bool[3][];

            mInBoardMode = 0;
            mExUsr3b = null;

            // Outer index runs 0 to 2 and middle index 0 to 159, matching the lengths allocated
            // just above, so every inner array is created before any later indexing.
            for (int j = 0; j < 3; ++j)
            {
                mThrowRateCheckList[j] = new int[160][];
                mNoneChipRateCheckList[j] = new int[160][];
                mIsMountStacksNew[j] = new bool[160];

                for (int i = 0; i < 160; ++i)
                {
                    mThrowRateCheckList[j][i] = new int[8];
                    mNoneChipRateCheckList[j][i] = new int[8];
                    mIsMountStacksNew[j][i] = true;

                    for (int k = 0; k < 8; ++k)
                    {
                        mThrowRateCheckList[j][i][k] = 0;
                        mNoneChipRateCheckList[j][i][k] = 0;
                    }
                }
            }

            mIsEnableBackupNozzle = false;
            mIsEnableBomNo = false;
            mIsEnableDescrpt = false;
            mIsEnableChipCode = false;


            mIsDisableMark = false;
            mIsManualMark = false;
            mIsAutoFail_then_ManualMark = true;
            mIsMemoryMark = false;
            // When automatic mark recognition fails, the default is to fall back to manual
            // marking, with mMarkFailtoDo as the action stored alongside it.
            mMarkFailtoDo = MarkFailtoDo.EndLoop_andExit;
            mSmtXYSpeed = 60;
            mSmtASpeed = 60;

            mSmtPikRetryNum = 1;
            mIsPikRetry_AfterFinish = false;

            mIsYouxianPik = false;
            mIsYouxianVisual = true;

            mIsAfterYouxianPikGotoMark1 = true;


            mIsGotoXYafterSmtDone = false;
            mGotoXYafterSmtDone_v = 1;
            mGotoXYafterSmtDone_Define = new Coordinate(0, 0);

            mIsLoukongPCB = false;

            mTrackDelay = 0.7f;
            mTrackSpeed = 8;

            mIsCheckNozzleDirty = false;

            mIsPrepareVacuum_veryEarly = false;
            mIsGen0RaiseSpeed = false;
            mGen0SafeZ = 768;

            mPrjMode = 0;
            mIsPrjModeFixed = false;

            mPrjSmtMode = 0;

            mIsJieBoTaiMode = false;

            mIsFlashlightMode = true;

            // Each element gets its own Coordinate instead of sharing one, so changing one point
            // does not move the others.
            mBBPoint = new Coordinate[4];
            for (int i = 0; i < 4; ++i)
            {
                mBBPoint[i] = new Coordinate(0, 0);
            }

            mBBDAngle = 0;
            mBBDUUID = "";
            mIsBBD = false;
            mIsSensorPt = false;
            mSensorPtXY = new Coordinate(0, 0);

            mBBDColumns = 128;
            mBBDRows = 128;
            mBBDInterval = 10;
            mBBDXY = null;

            mIsResLib = false;
            mReslibFileName = "";

            msmt_real_loops = 0;
            msmt_real_chips = 0;
            msmtchip_idx = 0;
            msmt_inithaiba = 0.0f;
        }
    }

    /// <summary>
    /// Serializable record of PCB mark and reference coordinates, most held in two-entry or
    /// four-entry arrays that the constructor sizes.
    /// </summary>
    [Serializable]
    public class PCB_CHECK
    {
        public Coordinate[] arraymk_all;
        public Coordinate[] aixmk_all;
        public Coordinate[] mDSQMark;

        public Coordinate[] mPcbArrayXY;
        public Coordinate[] mPcbAixXY;
        public Coordinate[] mBulkChipsXY;
        public Coordinate[] LD2mSignXY;

        public Coordinate[] mPcbAdjustRefCo;
        public Coordinate[] mPcbAdjustRefRealCo;

        public Coordinate[] mArraySinglePoint;
        public Coordinate mPcbArrayXCheckXY;

        public MARK_PARA[] mMarkPara;
        public float[] mMarkRecRate;
        public float mAngle;

        public PCB_CHECK()
        {
            arraymk_all = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };
            aixmk_all = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };
            mDSQMark = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };

            // Unlike its sibling arrays, these four elements use Coordinate's parameterless
            // constructor, whose starting values are not set here.
            mPcbArrayXY = new Coordinate[] { new Coordinate(), new Coordinate(), new Coordinate(), new Coordinate() };
            mPcbAixXY = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0), new Coordinate(0, 0), new Coordinate(0, 0) };
            mBulkChipsXY = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0), new Coordinate(0, 0), new Coordinate(0, 0) };
            LD2mSignXY = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0), new Coordinate(0, 0), new Coordinate(0, 0) };

            mPcbAdjustRefCo = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };
            mPcbAdjustRefRealCo = new Coordinate[] { new Coordinate(0, 0), new Coordinate(0, 0) };

            // Null rather than empty, so callers must test for null before reading its length.
            mArraySinglePoint = null;
            mPcbArrayXCheckXY = new Coordinate(0, 0);

            // Two mark-parameter slots and two recognition rates, the same length as the two-entry
            // mark arrays above.
            mMarkPara = new MARK_PARA[] { new MARK_PARA(), new MARK_PARA() };
            mMarkRecRate = new float[] { 0, 0 };
            mAngle = (float)0;
        }
    }


    /// <summary>
    /// Pairs one USR3_DATA with one USR2_DATA, and the constructor leaves both null for the caller
    /// to fill.
    /// </summary>
    [Serializable]
    public class USR_PRJ_DATA
    {
        public USR3_DATA USR3;
        public USR2_DATA USR2;

        public USR_PRJ_DATA()
        {
            USR3 = null;
            USR2 = null;
        }
    }

    /// <summary>
    /// Project container built from a language value. The constructor makes a fresh USR3_BASE, one
    /// USR3_DATA for each of SECTIONS sections, and an empty USR3_INIT_DATA.
    /// </summary>
    [Serializable]
    public class USR_PRJ_EX_DATA
    {
        public int HISTORY;
        public string SW_VERSION;

        public int SECTIONS;

        public USR3_INIT_DATA USR3_INIT;
        public USR3_BASE USR3B;
        public USR3_DATA[] USR3;
        public BindingList<USR3_DATA> USR3LIST;
        /// <summary>
        /// The constructor sets neither USR3LIST nor USR3LISTIDX, so they start as null and 0.
        /// </summary>
        public int USR3LISTIDX;
        public USR2_DATA USR2;

        public USR_PRJ_EX_DATA mExPRJ;

        /// <summary>
        /// The lan argument is passed unchanged to every USR3_DATA constructor and is not stored on
        /// this object.
        /// </summary>
        public USR_PRJ_EX_DATA(int lan)
        {
            USR3_INIT = new USR3_INIT_DATA();
            USR3B = new USR3_BASE();

            // Sets the length of the USR3 array below; with 3, indexes 0 to 2 are valid.
            SECTIONS = 3;

            // Same literal that USR3_BASE's constructor puts in mSwVersion, so a fresh project and
            // its base carry matching text.
            SW_VERSION = "8.8.7_T100_17_R";

            USR3 = new USR3_DATA[SECTIONS];

            for (int i = 0; i < SECTIONS; ++i)
            {
                USR3[i] = new USR3_DATA(lan);
            }

            USR2 = null;

            mExPRJ = null;
        }
    }

    /// <summary>
    /// XmlRoot names the root element when this type is serialized on its own with XmlSerializer.
    /// IsNullable = false means a null instance gets no xsi:nil element.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "ArrayIsMountElement", IsNullable = false)]
    public class ArrayIsMountElement
    {
        private string arrayno_S;
        public int Arrayno;
        private bool ismount;
        private bool ismountAix;
        public bool isHaveAix;

        /// <summary>
        /// WinForms data binding binds to properties, not fields. So Arrayno_S, Ismount and
        /// IsmountAix can show as grid columns, while the public fields Arrayno and isHaveAix
        /// cannot.
        /// </summary>
        public string Arrayno_S
        {
            get
            {
                return this.arrayno_S;
            }
            set
            {
                this.arrayno_S = value;
            }
        }

        public bool Ismount
        {
            get
            {
                return this.ismount;
            }
            set
            {
                this.ismount = value;
            }
        }


        public bool IsmountAix
        {
            get
            {
                return this.ismountAix;
            }
            set
            {
                this.ismountAix = value;
            }
        }
    }

    /// <summary>
    /// Position, size and a done flag, all zero or false at construction.
    /// </summary>
    [Serializable]
    public class DrawFakeChip
    {
        public bool isdone;
        public int draw_smt_x;
        public int draw_smt_y;
        public int draw_smt_w;
        public int draw_smt_h;

        public DrawFakeChip()
        {
            isdone = false;
            draw_smt_x = 0;
            draw_smt_y = 0;
            draw_smt_w = 0;
            draw_smt_h = 0;
        }
    }

    /// <summary>
    /// Run statistics: totals for the whole run, per-PCB counters, and eight-entry per-index arrays
    /// with matching rate arrays.
    /// </summary>
    [Serializable]
    public class SmtInfo
    {
        public int mountPcbs;
        public int mountChips;
        public int dropChips;
        public float droprate;
        public int noneChips;
        public float nonerate;
        public int exceptions;
        public int usedtime;
        public int avespeed;
        public int maxspeed;

        public int curpcb_mountChips;
        public int curpcb_dropChips;

        public int[] mnt_chips;

        public int[] drop_chips;
        public float[] drop_rate;

        public int[] none_chips;
        public float[] none_rate;


        /// <summary>
        /// The rate is drop / (mount + drop + none) × 100, stored in droprate and returned. A total
        /// of 8 or fewer gives 0, so the first few chips don't produce a misleading rate. Example:
        /// mount 90, drop 6, none 4 gives total 100 and a rate of 6; mount 0, drop 8, none 0 gives
        /// a total of exactly 8, so 0.
        /// </summary>
        public float Calc_droprate()
        {
            if ((mountChips + dropChips + noneChips) <= 8) droprate = 0; else
            {
                try
                {
                    droprate = ((float)(dropChips) / (float)(mountChips + dropChips + noneChips)) * (float)100.0;
                }
                catch (Exception)
                {
                    droprate = 0;
                }
            }
            return droprate;
        }

        /// <summary>
        /// Per-index version; only a total of zero gives 0, with no small-sample threshold.
        /// Example: drop 1, mount 3, none 0 gives 1 / 4 × 100 = 25, stored in drop_rate[zn]. zn
        /// must be 0 to 7, and the bounds check on the first line sits outside the try.
        /// </summary>
        public float Calc_droprate(int zn)
        {
            if ((drop_chips[zn]+ mnt_chips[zn] + none_chips[zn]) == 0) drop_rate[zn] = 0; else
            {
                try
                {
                    drop_rate[zn] = ((float)(drop_chips[zn]) / (float)(drop_chips[zn] + mnt_chips[zn] + none_chips[zn])) * (float)100.0;
                }
                catch (Exception)
                {
                    drop_rate[zn] = 0;
                }
            }
            return drop_rate[zn];
        }

        /// <summary>
        /// Same formula and same greater-than-8 threshold as Calc_droprate, but with noneChips as
        /// the numerator. Example: mount 45, drop 0, none 5 gives 5 / 50 × 100 = 10.
        /// </summary>
        public float Calc_nonerate()
        {
            if ((mountChips + dropChips + noneChips) <= 8) nonerate = 0; else
            {
                try
                {
                    nonerate = ((float)(noneChips) / (float)(mountChips + dropChips + noneChips)) * (float)100.0;
                }
                catch (Exception)
                {
                    nonerate = 0;
                }
            }
            return nonerate;
        }

        /// <summary>
        /// Per-index none rate: none_chips[zn] over the sum of the three counters for that index,
        /// times 100, stored in none_rate[zn] and returned.
        /// </summary>
        public float Calc_nonerate(int zn)
        {
            if ((drop_chips[zn]+ mnt_chips[zn] + none_chips[zn]) == 0) none_rate[zn] = 0; else
            {
                try
                {
                    none_rate[zn] = ((float)(none_chips[zn]) / (float)(drop_chips[zn] + mnt_chips[zn] + none_chips[zn])) * (float)100.0;
                }
                catch (Exception)
                {
                    none_chips = new int[8]; none_chips[zn] = 0;
                    none_rate = new float[8]; none_rate[zn] = 0;
                }
            }
            return none_rate[zn];
        }


        /// <summary>
        /// Zeroes each counter and rate in place, keeping the same array objects, so any caller
        /// that already holds a reference to one of the arrays sees the zeros.
        /// </summary>
        public void clear()
        {
            mountPcbs = 0;
            mountChips = 0;

            dropChips = 0;
            droprate = 0;

            noneChips = 0;
            nonerate = 0;

            exceptions = 0;
            avespeed = 0;
            maxspeed = 0;
            usedtime = 0;

            curpcb_mountChips = 0;
            curpcb_dropChips = 0;

            for (int zn = 0; zn < 8; ++zn) mnt_chips[zn] = 0;

            for (int zn = 0; zn < 8; ++zn) drop_chips[zn] = 0;
            for (int zn = 0; zn < 8; ++zn) drop_rate[zn] = 0;

            for (int zn = 0; zn < 8; ++zn) none_chips[zn] = 0;
            for (int zn = 0; zn < 8; ++zn) none_rate[zn] = 0;
        }


        /// <summary>
        /// Allocates the five per-index arrays with eight entries each; clear and the per-index
        /// Calc_ methods index them without checking for null.
        /// </summary>
        public SmtInfo()
        {
            mountPcbs = 0;
            mountChips = 0;

            dropChips = 0;
            droprate = 0;

            noneChips = 0;
            nonerate = 0;

            exceptions = 0;
            avespeed = 0;
            maxspeed = 0;
            usedtime = 0;
            curpcb_mountChips = 0;
            curpcb_dropChips = 0;

            mnt_chips = new int[8];
            for (int zn = 0; zn < 8; ++zn) mnt_chips[zn] = 0;

            drop_chips = new int[8];
            for (int zn = 0; zn < 8; ++zn) drop_chips[zn] = 0;

            drop_rate = new float[8];
            for (int zn = 0; zn < 8; ++zn) drop_rate[zn] = 0;

            none_chips = new int[8];
            for (int zn = 0; zn < 8; ++zn) none_chips[zn] = 0;

            none_rate = new float[8];
            for (int zn = 0; zn < 8; ++zn) none_rate[zn] = 0;
        }
    }


    /// <summary>
    /// A value type, so assignments and List indexer reads give copies; calling copy or zero on
    /// such a copy does not change the stored value.
    /// </summary>
    public struct CoordinateDouble
    {
        public double x;
        public double y;
        public double a;
        public double xb;
        public double yb;

        /// <summary>
        /// Copies the five components of a Coordinate into this struct's double fields.
        /// </summary>
        public void copy(Coordinate c)
        {
            this.x = c.X;
            this.y = c.Y;
            this.a = c.A;
            this.xb = c.Xb;
            this.yb = c.Yb;
        }

        public void zero()
        {
            this.x = 0;
            this.y = 0;
            this.a = 0;
            this.xb = 0;
            this.yb = 0;
        }
    }

}
