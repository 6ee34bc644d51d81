/*
 * Defines serializable configuration records. sPlate describes a row-by-column grid with four
 * corner coordinates and attached point and sub-plate lists. StackElement holds per-slot settings,
 * camera parameters and contour outlines, and embeds its own sPlate. USR2_DATA gathers fixed-size
 * arrays of StackElement with per-camera tuning tables, and may link to another USR2_DATA through
 * mExUsr2. Each class's parameterless constructor fills in defaults. The copy constructors of
 * sPlate and StackElement build independent objects for most members but share some reference
 * members with the source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace EVDANO
{
    /// <summary>
    /// Marked [Serializable] so it can be written by binary serialization together with the
    /// StackElement that owns it; every type held in its fields must also be serializable for that
    /// to work.
    /// </summary>
    [Serializable]
    public class sPlate
    {
        /// <summary>
        /// Both constructors create exactly four entries, and the copy constructor reads indices 0
        /// to 3 of the source, so a source array shorter than four throws IndexOutOfRangeException.
        /// </summary>
        public Coordinate[] mXYS;
        public int mStartIndex;
        public int mRowNum;
        public int mColumnNum;
        public int mTotalNum;
        public bool mIsAutoEnt;
        public bool mIsBelt;
        public int mFixtureNo;
        public float mAutoEntTimeDelay;
        public float mAngle;
        public float mOffset;
        /// <summary>
        /// BindingList raises ListChanged when items are added or removed, which lets bound
        /// controls refresh; the copy constructor passes this same instance to the copy.
        /// </summary>
        public BindingList<StackPlateXYElement> mXYlist;
        public BindingList<sSubPlate> mSubList;
        public String mGuid;
        /// <summary>
        /// Defaults to a 1 by 1 grid with a total of 0, four corners at (0,0), an auto-entry delay
        /// of 0.1 and empty lists, so a new plate is valid to enumerate without null checks.
        /// </summary>
        public sPlate()
        {
            mTotalNum = 0;
            mStartIndex = 0;
            mRowNum = 1;
            mColumnNum = 1;
            mIsAutoEnt = false;
            mIsBelt = false;
            mAutoEntTimeDelay = 0.1f;
            mXYS = new Coordinate[4];
            for (int k = 0; k < 4; k++)
            {
                mXYS[k] = new Coordinate(0, 0);
            }
            mXYlist = new BindingList<StackPlateXYElement>();
            mSubList = new BindingList<sSubPlate>();

            mFixtureNo = 0;
            mOffset = 0;
        }
        /// <summary>
        /// Rebuilds the four corners as new Coordinate objects so moving a corner on the copy
        /// leaves the source unchanged, while mXYlist and mSubList are assigned by reference, so
        /// adding to either list is seen through both plates.
        /// </summary>
        public sPlate(sPlate elm)
        {
            this.mTotalNum = elm.mTotalNum;
            this.mStartIndex = elm.mStartIndex;
            this.mRowNum = elm.mRowNum;
            this.mColumnNum = elm.mColumnNum;
            this.mIsAutoEnt = elm.mIsAutoEnt;
            this.mIsBelt = elm.mIsBelt;
            this.mAutoEntTimeDelay = elm.mAutoEntTimeDelay;
            this.mXYS = new Coordinate[4];
            for (int k = 0; k < 4; k++)
            {
                mXYS[k] = new Coordinate(elm.mXYS[k].X, elm.mXYS[k].Y);
            }
            this.mXYlist = elm.mXYlist;
            this.mSubList = elm.mSubList;

            this.mFixtureNo = elm.mFixtureNo;
            this.mOffset = elm.mOffset;
        }
    }

    /// <summary>
    /// Each instance owns its own sPlate, its own eight sData entries and its contour lists, so the
    /// arrays in USR2_DATA hold independent elements rather than shared ones.
    /// </summary>
    [Serializable]
    public class StackElement
    {        
        public bool mSelected;
        public bool mEnabled;
        public bool mIsChecked;
        public bool mIsAleadyFromFplib;
        public bool mIsLowSpeed;

        public Coordinate mXY;
        public sPlate mPlt;
        public sData[] mZnData;
        public bool mIsScanR;
        /// <summary>
        /// Declared volatile, so reads and writes of this int are not cached or reordered across
        /// threads; none of the other fields have that guarantee.
        /// </summary>
        public volatile int scanR;
        public VisualType visualtype;
        public CameraType cameratype;
        public int visuallevel;

        public string mChipValue;
        public string mChipFootprint;

        public bool mIsCollect;           
        public float mCollectL;
        public float mCollectW;
        public float lenght;
        public float width;
        public float height;
        public float pik_HmmOffset;
        public float mnt_HmmOffset;
        public float mCollectDelta;
        public int mFeederDelay;
        public float angle;
        public AutoFeederPikXY mAutoPixXY;

        public bool mIsSpecialPikFailNum;
        public int mSpecialPikFailNum;

        public bool mIsSpecialASpeed;
        public int mSpecialASpeed;

        public bool mIsSpecialLowXYSpeed;
        public int mSpecialLowXYSpeed;

        public bool mIsHCamSpecialPara;
        public bool mIsHCamSpecialPara_standard;

        public int HCamSpecial_ledlevel;
        public int HCamSpecial_ledlevel_standard;
        public int HCamSpecial_scanr;
        public int HCamSpecial_angle_delta;
        public int HCamSpecial_xy_delta;
        public int HCamSpecial_retrycounts;

        /// <summary>
        /// A list of outlines, each of which is a list of points; contoursCenter is stored
        /// separately and is not computed from these points here.
        /// </summary>
        public List<List<System.Drawing.PointF>> contours;
        public System.Drawing.PointF contoursCenter;

        /// <summary>
        /// Sets the special values used when their flags are off: angle speed 60, low XY speed 32,
        /// pick-fail count 1, scan range 150 and both height offsets 1; fields not named here, such
        /// as the HCamSpecial values and cameratype, keep their zero defaults.
        /// </summary>
        public StackElement()
        {
            mIsChecked = false;
            mSelected = false;
            mEnabled = false;
            mIsAleadyFromFplib = false;
            mIsLowSpeed = false;

            mIsSpecialASpeed = false;
            mSpecialASpeed = 60;

            mIsSpecialLowXYSpeed = false;
            mSpecialLowXYSpeed = 32;

            mIsSpecialPikFailNum = false;
            mSpecialPikFailNum = 1;


            mXY = new Coordinate(0, 0);
            mPlt = new sPlate();
            // Exactly eight sData slots are created, and the copy constructor also assumes eight.
            mZnData = new sData[8];
            for (int k = 0; k < 8; k++)
            {
                mZnData[k] = new sData();
            }

            mChipValue = "";
            mChipFootprint = "";
            mIsCollect = false;        
            mCollectW = 0;
            mCollectL = 0;
            mCollectDelta = 0;
            lenght = 0;
            width = 0;
            height = 0;

            pik_HmmOffset = 1;
            mnt_HmmOffset = 1;

            mIsScanR = false;
            scanR = 150;
            visualtype = VisualType.Normal;
            mFeederDelay = 0;

            angle = 0;
            mAutoPixXY = new AutoFeederPikXY();
            visuallevel = 0;
            contours = new List<List<System.Drawing.PointF>>();
            contoursCenter = new System.Drawing.PointF(0, 0);
        }
        /// <summary>
        /// Builds a new element from elm: value fields are copied, and mXY, mPlt, mAutoPixXY and
        /// the contours are rebuilt as new objects, so later edits to those on the copy do not
        /// reach the source.
        /// </summary>
        public StackElement(StackElement elm)
        {
            this.mSelected = elm.mSelected;
            this.mEnabled = elm.mEnabled;            
            this.mIsChecked = elm.mIsChecked;
            this.mIsLowSpeed = elm.mIsLowSpeed;

            this.mXY = new Coordinate(elm.mXY.X, elm.mXY.Y);
            // Goes through the sPlate copy constructor, so the corners are copied while the
            // plate's two BindingLists stay shared with elm.
            this.mPlt = new sPlate(elm.mPlt);
            this.mZnData = new sData[8];
            for (int k = 0; k < 8; k++)
            {
                mZnData[k] = new sData();
            }

            this.mChipValue = elm.mChipValue;
            this.mChipFootprint = elm.mChipFootprint;
            this.mIsCollect = elm.mIsCollect;
            this.mCollectW = elm.mCollectW;
            this.mCollectL = elm.mCollectL;
            this.mCollectDelta = elm.mCollectDelta;
            this.lenght = elm.lenght;
            this.width = elm.width;
            this.height = elm.height;

            this.pik_HmmOffset = elm.pik_HmmOffset;
            this.mnt_HmmOffset = elm.mnt_HmmOffset;
            this.angle = elm.angle;

            this.mIsSpecialASpeed = elm.mIsSpecialASpeed;
            this.mSpecialASpeed = elm.mSpecialASpeed;

            this.mIsSpecialLowXYSpeed = elm.mIsSpecialLowXYSpeed;
            this.mSpecialLowXYSpeed = elm.mSpecialLowXYSpeed;

            this.mIsSpecialPikFailNum = elm.mIsSpecialPikFailNum;
            this.mSpecialPikFailNum = elm.mSpecialPikFailNum;

            this.mIsAleadyFromFplib = elm.mIsAleadyFromFplib;
            this.mIsScanR = elm.mIsScanR;
            this.scanR = elm.scanR;
            this.visualtype = elm.visualtype;
            this.cameratype = elm.cameratype;
            this.visuallevel = elm.visuallevel;
            this.mFeederDelay = elm.mFeederDelay;
            this.mAutoPixXY = new AutoFeederPikXY(elm.mAutoPixXY);

            this.mIsHCamSpecialPara = elm.mIsHCamSpecialPara;
            this.mIsHCamSpecialPara_standard = elm.mIsHCamSpecialPara_standard;
            this.HCamSpecial_ledlevel = elm.HCamSpecial_ledlevel;
            this.HCamSpecial_ledlevel_standard = elm.HCamSpecial_ledlevel_standard;
            this.HCamSpecial_scanr = elm.HCamSpecial_scanr;
            this.HCamSpecial_angle_delta = elm.HCamSpecial_angle_delta;
            this.HCamSpecial_xy_delta = elm.HCamSpecial_xy_delta;
            this.HCamSpecial_retrycounts = elm.HCamSpecial_retrycounts;

            // Contours are copied point by point into new lists. A null outer list yields an empty
            // list, and null inner lists are dropped, so a source of [A, null, B] becomes [A', B']
            // and later indices shift down by one.
            this.contoursCenter = new System.Drawing.PointF(elm.contoursCenter.X, elm.contoursCenter.Y);
            this.contours = new List<List<System.Drawing.PointF>>();
            if (elm.contours != null)
            {
                for (int k = 0; k < elm.contours.Count; k++)
                {
                    if (elm.contours[k] != null)
                    {
                        var ptls = new List<System.Drawing.PointF>();
                        for (int i = 0; i < elm.contours[k].Count; i++)
                        {
                            ptls.Add(new System.Drawing.PointF(elm.contours[k][i].X, elm.contours[k][i].Y));
                        }
                        contours.Add(ptls);
                    }
                    
                }
            }
        }
    }
    
    /// <summary>
    /// Top-level serializable container; its inner arrays are jagged, so each row is a separate
    /// array whose length is set in the constructor.
    /// </summary>
    [Serializable]
    public class USR2_DATA
    {
        public int mHistory;
        public string mSwVersion;
        public int[][] mFastCamLightLevel;
        public int[][] mFastCamScanRange;
        public int[][] mFastCamThreshold;
        public int[][] mFastCamMinValidPixel;
        public int[] mFastCamStillDelay;

        public int[] mHighCamLightLevel;
        public int[][] mHighCamScanRange;
        public int[][] mHighCamMinValidPixel;
        public int[][] mHighCamStillDelay;

        public StackElement[] mStack;
        public StackElement[] mVibra;
        public StackElement[] mPlate; 
        public USR_STACKLIB mStackLib;

        public float mHCamPrisice_DeltaA;
        public float mHCamPrisice_DeltaXY;
        public int mHCamPrisice_TryNum;
        public int mMarkRecognizeRate;

        public bool mSmallCam_BlackMode;
        public bool mIs180DegreeReverse_forbackfeeder;
        public bool mIsHOffsetMode;
        public bool mIsStandardChipEnterAngle;
        public bool mIsAutoPik_AutoSave;
        public bool mIsPrepareVacuumLater;
        public bool mIsHcamStandardLed;
        public int mHighStandardledlevel;
        public bool mIsCurvePik;
        public bool mIsLightOffsetMode;
        public int mhcamlightstandardV_offset;
        public int mhcamlightV_offset;
        public int[] mfcamlightV_offset;


        public USR2_DATA mExUsr2;

        /// <summary>
        /// Allocates fixed shapes: fast-camera light levels are 2 by 11, min valid pixels and the
        /// high-camera scan range, min valid pixel and still delay tables are 2 by 8, and
        /// high-camera light level and fast-camera still delay have 2 entries. mFastCamScanRange
        /// and mFastCamThreshold are not allocated here and start as null.
        /// </summary>
        public USR2_DATA()
        {
            mHistory = 12;
            mSwVersion = "8.8.7_T100_17_R"; 

            mFastCamLightLevel = new int[2][];
            for (int i = 0; i < 2; i++)
            {
                mFastCamLightLevel[i] = new int[] { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };
            }

            mHighCamLightLevel = new int[] { 500, 500};

            mFastCamStillDelay = new int[] { 100, 100 };

            mFastCamMinValidPixel = new int[2][];
            for (int i = 0; i < 2; i++)
            {
                mFastCamMinValidPixel[i] = new int[] { 100, 100, 100, 100, 100, 100, 100, 100 };
            }

            mHighCamScanRange = new int[2][];
            for (int i = 0; i < 2; i++) 
            {  
                mHighCamScanRange[i] = new int[] { 300, 300, 300, 300, 300, 300, 300, 300};  
            }  
            mHighCamMinValidPixel = new int[2][];
            for (int i = 0; i < 2; i++)
            {
                mHighCamMinValidPixel[i] = new int[] { 100, 100, 100, 100, 100, 100, 100, 100 };
            }
            mHighCamStillDelay = new int[2][];
            for (int i = 0; i < 2; i++)
            {
                mHighCamStillDelay[i] = new int[] { 100, 100, 100, 100, 100, 100, 100, 100 };
            }
            // Creates 240 stack, 160 plate and 80 vibra elements, 480 in all; since each
            // StackElement builds its own sPlate and eight sData, one USR2_DATA constructs 480
            // plates and 3840 sData objects.
            mStack = new StackElement[240];
            for (int i = 0; i < 240; i++)
            {
                mStack[i] = new StackElement();
            }
            mPlate = new StackElement[160];
            for (int i = 0; i < 160; i++)
            {
                mPlate[i] = new StackElement();
            }
            mVibra = new StackElement[80];
            for (int i = 0; i < 80; i++)
            {
                mVibra[i] = new StackElement();
            }
            mMarkRecognizeRate = 50;

            mHCamPrisice_TryNum = 50;
            mHCamPrisice_DeltaA = 0.35f;
            mHCamPrisice_DeltaXY = 2f;

            mSmallCam_BlackMode = false;
            mIs180DegreeReverse_forbackfeeder = true;
            mIsHOffsetMode = true;
            mIsStandardChipEnterAngle = true;
            mIsPrepareVacuumLater = false;
            // The value is set again below to true, so the constructor leaves auto-save on.
            mIsAutoPik_AutoSave = false;
            mIsHcamStandardLed = true;

            mIsAutoPik_AutoSave = true;

            mStackLib = new USR_STACKLIB();

            // Starts with no linked instance; when one is assigned, serializing this object also
            // writes the linked USR2_DATA and everything it holds.
            mExUsr2 = null;

            mHighStandardledlevel = 10;
            mIsCurvePik = false;
            mIsLightOffsetMode = true;
            mhcamlightV_offset =  0;
            mhcamlightstandardV_offset = 0;
            // Eleven zero offsets, the same count as each row of mFastCamLightLevel, so one offset
            // lines up with each of the eleven light-level entries.
            mfcamlightV_offset = new int[11];
        }
    }
}
