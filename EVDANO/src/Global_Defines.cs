/*
 * Defines the serializable data holders for machine setup: coordinates, stack and feeder tables,
 * slot layouts, nozzle settings per shape, sub-plates and fixtures. Most classes are plain
 * containers whose constructors fill in fixed sizes and default values. Copy constructors and
 * Clone/Copy methods move values field by field from a source instance into a new or existing one.
 * The classes holding a Bitmap give each copy its own bitmap by redrawing the source pixels.
 * Nested tables such as USR_STACKLIB.stacktab, StackAll.mStack and FixtureData.co keep fixed
 * lengths set by their constructors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;

namespace EVDANO
{
    [Serializable]
    public class Coordinate
    {
        /// <summary>
        /// X and Y are stored as long, but the properties take and return int, so only int-range
        /// values pass in or out.
        /// </summary>
        private long x;
        private long y;

        public int X
        {
            get { return (int)x; }
            set { x = value; }
        }

        public int Y
        {
            get { return (int)y; }
            set { y = value; }
        }

        public double A;
        public double Xb;
        public double Yb;

        public Coordinate()
        {
            X = 0;
            Y = 0;
            A = 0;
            Xb = 0;
            Yb = 0;
        }

        /// <summary>
        /// Each long argument is cast to int before storing, so a value beyond int range is
        /// truncated by the cast.
        /// </summary>
        public Coordinate(long xx, long yy)
        {
            X = (int)xx;
            Y = (int)yy;
            A = 0;
            Xb = 0;
            Yb = 0;
        }

        public Coordinate(int xx, int yy)
        {
            X = xx;
            Y = yy;
            A = 0;
            Xb = 0;
            Yb = 0;
        }

        public Coordinate(Coordinate a)
        {
            X = a.X;
            Y = a.Y;
            A = a.A;
            Xb = a.Xb;
            Yb = a.Yb;
        }

        /// <summary>
        /// Rounds by adding 0.5 and casting, which truncates toward zero: 2.4 gives 2 and 2.5 gives
        /// 3, while -2.6 becomes -2.1 and then -2.
        /// </summary>
        public Coordinate(CoordinateDouble a)
        {
            X = (int)(a.x + 0.5);
            Y = (int)(a.y + 0.5);
            A = a.a;
            Xb = a.xb;
            Yb = a.yb;
        }

        /// <summary>
        /// Copies all five values from a into this instance; the result matches Copy(Coordinate).
        /// </summary>
        public void Clone(Coordinate a)
        {
            X = a.X;
            Y = a.Y;
            A = a.A;
            Xb = a.Xb;
            Yb = a.Yb;
        }

        public void Copy(Coordinate a)
        {
            X = a.X;
            Y = a.Y;
            A = a.A;
            Xb = a.Xb;
            Yb = a.Yb;
        }

        /// <summary>
        /// Uses the same +0.5 rounding as the CoordinateDouble constructor for X and Y; A, Xb and
        /// Yb are taken unrounded.
        /// </summary>
        public void Copy(CoordinateDouble a)
        {
            X = (int)(a.x + 0.5);
            Y = (int)(a.y + 0.5);
            A = a.a;
            Xb = a.xb;
            Yb = a.yb;
        }

        /// <summary>
        /// Only X and Y change; A, Xb and Yb of this instance keep their values.
        /// </summary>
        public void CopyXY(Coordinate a)
        {
            X = a.X;
            Y = a.Y;
        }

        public void CopyXY(CoordinateDouble a)
        {
            X = (int)(a.x + 0.5);
            Y = (int)(a.y + 0.5);
        }
    
        /// <summary>
        /// Offsets are added through the int properties, so the sums are int arithmetic.
        /// </summary>
        public void AddXY(int xdelata, int ydelta)
        {
            X += xdelata;
            Y += ydelta;
        }

        public void AddXbYb(double xdelata, double ydelta)
        {
            Xb += xdelata;
            Yb += ydelta;
        }
    
        public void Zero()
        {
            X = 0;
            Y = 0;
            A = 0;
            Xb = 0;
            Yb = 0;
        
        }

        /// <summary>
        /// Looks only at X and Y; a point with nonzero A, Xb or Yb still counts as zero here.
        /// </summary>
        public bool IsZeroXY()
        {
            return (X == 0 && Y == 0);
        }
    }

    [Serializable]
    public class CoordinateFloat
    {
        private float x;
        private float y;

        public float X
        {
            get { return x; }
            set { x = value; }
        }

        public float Y
        {
            get { return y; }
            set { y = value; }
        }

        public CoordinateFloat()
        {
            X = 0;
            Y = 0;
        }

        public CoordinateFloat(float xx, float yy)
        {
            X = xx;
            Y = yy;
        }
    }

    [Serializable]
    public class ChipSubGroup
    {
        public string name;
        public bool is_mount;
        public BindingList<ChipBoardElement> plist;

        public ChipSubGroup()
        {
            name = "";
            is_mount = true;
            plist = new BindingList<ChipBoardElement>();
        }

        public ChipSubGroup(string str)
        {
            name = str;
            is_mount = true;
            plist = new BindingList<ChipBoardElement>();
        }

    }

    [Serializable]
    public class USR_STACKLIB
    {        
        public string description;
        public ProviderType sel;
        public StackElement[][] stacktab;
        public int[] index;
        public FixtureData[] mFixture;

        public USR_STACKLIB()
        { 
            description = "";
            sel = ProviderType.Feedr;
            // Three tables of 160 entries each, all filled with fresh StackElement objects, so no
            // slot is null after construction.
            stacktab = new StackElement[3][];
            for (int i = 0; i < 3; i++)
            {
                stacktab[i] = new StackElement[160];
                for (int j = 0; j < 160; j++)
                {
                    stacktab[i][j] = new StackElement();
                }
            }

            index = new int[3];
            for (int i = 0; i < 3; i++)
            {
                index[i] = 0;
            }

            mFixture = new FixtureData[8];
            
            for (int i = 0; i < 8; i++)
            {
                mFixture[i] = new FixtureData();
            }
        }

        /// <summary>
        /// The three arrays are stored as given, not copied: stacktab[0] is mStack, [1] is mPlate
        /// and [2] is mVibra, and edits through either reference show in both.
        /// </summary>
        public USR_STACKLIB(StackElement[] mStack, StackElement[] mPlate, StackElement[] mVibra)
        {
            description = "";
            sel = ProviderType.Feedr;
            stacktab = new StackElement[][] { mStack, mPlate, mVibra };

            index = new int[3];
            for (int i = 0; i < 3; i++)
            {
                index[i] = 0;
            }
        }
    }

    [Serializable]
    [System.Xml.Serialization.XmlRoot("StackPlateXYElement", IsNullable = false)]
    public class StackPlateXYElement
    {
        private int no;
        private string l;
        private long x;
        private long y;
        public string mGuid;
        public bool mEnable;


        /// <summary>
        /// The getter turns a stored 0 into 1 and keeps it, so No never reads back as 0; a new
        /// element reads 1, and the copy constructor also turns a source's 0 into 1 in the source
        /// itself.
        /// </summary>
        public int No
        {
            get 
            { 
                if (no == 0)
                {
                    no = 1;
                }
                return no;
            }

            set { no = value; }
        }

        public string L
        {
            get { return l; }
            set { l = value; }
        }

        public long X
        {
            get { return x; }
            set { x = value; }
        }

        public long Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Only the guid and enable flag are set. No, L, X and Y keep their defaults until
        /// assigned.
        /// </summary>
        /// <summary>
        /// For the XML serializer, which sets the fields it reads.
        /// </summary>
        public StackPlateXYElement()
        {
        }

        /// <summary>
        /// The element starts enabled with the given guid; No reads back as 1 until set.
        /// </summary>
        public StackPlateXYElement(string guid)
        {
            mGuid = guid;
            mEnable = true;
        }

        /// <summary>
        /// Copies every value, including mGuid, so the copy carries the same guid as its source.
        /// </summary>
        public StackPlateXYElement(StackPlateXYElement s)
        {
            No = s.No;
            L = s.L;
            X = s.X;
            Y = s.Y;
            mGuid = s.mGuid;
            mEnable = s.mEnable;
        }
    }

    [Serializable]
    public class SlotBoard
    {
        public AntType[] mAntT;
        public int[] mEmpL;
        public int[] mSltL;
        public int[] mEmpM;
        public int[] mSltR;
        public int[] mEmpR;
        public int mPlateNum;
        public int mVabraNum;

        public SlotBoard()
        {
            // Entry 1 of mAntT is the enum's default value, not a named member.
            mAntT = new AntType[2]{AntType.Ant1111, default(AntType)};
		    mEmpL = new int[2]{2, 3};
		    mSltL = new int[2]{12, 13};
		    mEmpM = new int[2]{0, 10};
		    mSltR = new int[2]{12, 13};
		    mEmpR = new int[2]{2, 3};
		    mPlateNum = 48;
            mVabraNum = 35;
        }
    }

    [Serializable]
    public class MAlgo2 
    {
        public AntType[] ant;
        public int[] emp_l;
        public int[] slt_l;
        public int[] emp_m;
        public int[] slt_r;
        public int[] emp_r;
        public int[] len;
        public int mPlateNum;
        public int mVabraNum;

        public MAlgo2()
        {
            ant = new AntType[2]{AntType.Ant1111, default(AntType)};
		    emp_l = new int[2]{2, 3};
		    slt_l = new int[2]{12, 13};
		    emp_m = new int[2]{0, 10};
		    slt_r = new int[2]{12, 13};
		    emp_r = new int[2]{2, 3};
		    mPlateNum = 48;
            mVabraNum = 35;
            // len starts as two zeros.
            len = new int[2];
         }
    }

    [Serializable]
    public class StackDataPerZn
    {
        public bool mEnabled;   //if Zone has a Stack
        public NozzlePara Get;
        public NozzlePara Set;

        public StackDataPerZn()
        {
            mEnabled = false;
            Get = new NozzlePara() { Height = 0, DownSpeed = 0, UpSpeed = 0, Delay = 0 };
            Set = new NozzlePara() { Height = 0, DownSpeed = 0, UpSpeed = 0, Delay = 0 };
        }
    }

    [Serializable]
    public class StackData
    {
        public bool mEnabled;               //if Stack enabled
        public Coordinate mXY;              //stack xy
        public StackDataPerZn[] mZnS;        //8 Zn
        /// <summary>
        /// A new stack is disabled and at coordinate zero.
        /// </summary>
        public StackData()
        {
            mEnabled = false;
            mXY = new Coordinate();
            // The eight zone slots start null, so each needs a StackDataPerZn assigned before its
            // Get or Set is read.
            mZnS = new StackDataPerZn[8];
        }
    }

    [Serializable]
    public class StackAll
    {
        public List<int> mEnabledStackNoList;
        public StackData[] mStack;
        /// <summary>
        /// The list starts empty and the 240 stack slots start null until assigned.
        /// </summary>
        public StackAll()
        {
            mEnabledStackNoList = new List<int>();
            mStack = new StackData[240];
        }
    }

    [Serializable]
    public class sData
    {
        public bool mEnabled;  //if shape enabled
        /// <summary>
        /// volatile makes each read and write of threshold go to memory, so a change made on one
        /// thread is seen by others.
        /// </summary>
        public volatile int threshold;  //threshold for match
        public NozzlePara Pik;
        public NozzlePara Mnt;
        public Bitmap mPicture;
        public int baseH; //the max real point of picture 

        /// <summary>
        /// Pick gets an offset of 0.5 and mount an offset of 0; both use speeds 55 and delay 50.
        /// baseH stays 0.
        /// </summary>
        public sData()
        {
            mEnabled = false;
            Pik = new NozzlePara() { Height = 0, DownSpeed = 55, UpSpeed = 55, Delay = 50, Offset = 0.50f };
            Mnt = new NozzlePara() { Height = 0, DownSpeed = 55, UpSpeed = 55, Delay = 50, Offset =0.0f};
            mPicture = null;
            threshold = 127;
        }

        public sData(sData elm)
        {
            mEnabled = elm.mEnabled;
            // Pik and Mnt are built from the source's values, one property at a time.
            Pik = new NozzlePara() { Height = elm.Pik.Height, DownSpeed = elm.Pik.DownSpeed, UpSpeed = elm.Pik.UpSpeed, Delay = elm.Pik.Delay, Offset = elm.Pik.Offset };
            Mnt = new NozzlePara() { Height = elm.Mnt.Height, DownSpeed = elm.Mnt.DownSpeed, UpSpeed = elm.Mnt.UpSpeed, Delay = elm.Mnt.Delay, Offset = elm.Mnt.Offset };
            if (elm.mPicture == null)
            {
                mPicture = null;
            }
            else
            {
                // Source and destination rectangles both span the whole picture, so the redraw
                // copies pixel for pixel into a bitmap of the same size and pixel format. The copy
                // owns its own bitmap, so disposing one picture leaves the other intact.
                // Graphics.FromImage throws for indexed pixel formats, so the source picture must
                // use a non-indexed format.
                Rectangle rect1 = new Rectangle(0, 0, elm.mPicture.Width, elm.mPicture.Height);
                Rectangle rect2 = new Rectangle(0, 0, elm.mPicture.Width, elm.mPicture.Height);
                Bitmap newImage = new Bitmap(elm.mPicture.Width, elm.mPicture.Height, elm.mPicture.PixelFormat);

                Graphics mGraphics = Graphics.FromImage(newImage);
                mGraphics.DrawImage(elm.mPicture, (Rectangle)rect1, (Rectangle)rect2, GraphicsUnit.Pixel);
                mGraphics.Dispose();

                mPicture = newImage;
            }

            threshold = elm.threshold;
            baseH = elm.baseH;
        }
    }
    
    [Serializable]
    public class sSubPlate
    {
        public string mGuid;
        public Coordinate[] mXYS;       //4 XYs ： the order : left , top , right ,bottom
        public int mRowNum;             //=>set : mRow
        public int mColumnNum;          //=>set : mColumnd
        public int mTotalNum;           //=>set
        public float mAngle;             // =>set
        public float mOffset;            //=>set
        public bool mIsBelt;             // =>set

        public sSubPlate()
        { 
            // Each new sub-plate gets a fresh guid, while both copy paths carry the source guid
            // over.
            mGuid = Guid.NewGuid().ToString();
            mRowNum = 1;
            mColumnNum = 1;
            mTotalNum = 0;
            mIsBelt = false;

            mAngle = 0;
            mOffset = 0;
            mXYS = new Coordinate[4];
            for (int i = 0; i < 4; i++)
            {
                mXYS[i] = new Coordinate(0, 0);

            }
        }

        /// <summary>
        /// Corners are rebuilt from X and Y only, so A, Xb and Yb of each new corner are 0 whatever
        /// the source held.
        /// </summary>
        public sSubPlate(sSubPlate s)
        { 
            mGuid = s.mGuid;
            mRowNum = s.mRowNum;
            mColumnNum = s.mColumnNum;
            mTotalNum = s.mTotalNum;
            mIsBelt = s.mIsBelt;
            mAngle = s.mAngle;
            mOffset = s.mOffset;
            mXYS = new Coordinate[4];
            for (int i = 0; i < 4; i++)
            {
                mXYS[i] = new Coordinate(s.mXYS[i].X , s.mXYS[i].Y);
            }
        }

        /// <summary>
        /// Writes into the existing mXYS entries rather than replacing them, so this instance's
        /// four corners must already exist; both constructors create them. Only X and Y of each
        /// corner are copied.
        /// </summary>
        public void clone(sSubPlate s)
        { 
            mGuid = s.mGuid;
            mRowNum = s.mRowNum;
            mColumnNum = s.mColumnNum;
            mTotalNum = s.mTotalNum;
            mIsBelt = s.mIsBelt;
            mAngle = s.mAngle;
            mOffset = s.mOffset;
            for (int i = 0; i < 4; i++)
            {
                mXYS[i].X = s.mXYS[i].X;
                mXYS[i].Y = s.mXYS[i].Y;
            }
        }

        /// <summary>
        /// Same copy as the sSubPlate overload, reading the same-named fields from an sPlate.
        /// </summary>
        public void clone(sPlate s)
        { 
            mGuid = s.mGuid;
            mRowNum = s.mRowNum;
            mColumnNum = s.mColumnNum;
            mTotalNum = s.mTotalNum;
            mIsBelt = s.mIsBelt;
            mAngle = s.mAngle;
            mOffset = s.mOffset;
            for (int i = 0; i < 4; i++)
            {
                mXYS[i].X = s.mXYS[i].X;
                mXYS[i].Y = s.mXYS[i].Y;
            }
        }
    }

    [Serializable]
    public class AutoFeederPikXY
    {
        public int belt_color;
        public int shape;
        public float hook_length;
        public float hook_width;
        public int scanr;
        public int threshold;
        public int first_feederin;
        public bool is_matchmode;
        public Bitmap bmp;
        public int scan_w;
        public int scan_h;
        public float hook_thick;
        public float hook_slot_mm;
        public float hook_run_angle_delta;

        public AutoFeederPikXY()
        {
            belt_color = 0;
            shape = 0;
            hook_length = 0;
            hook_width = 0;
            scanr = 50;
            threshold = 0;
            first_feederin = 0;
            is_matchmode = false;
            bmp = null;
            scan_w = 100;
            scan_h = 100;
            hook_thick = 0;
            hook_slot_mm = 0;
            hook_run_angle_delta = 0;
        }

        public AutoFeederPikXY(AutoFeederPikXY emt)
        {
            belt_color = emt.belt_color;
            shape = emt.shape;
            hook_length = emt.hook_length;
            hook_width = emt.hook_width;
            scanr = emt.scanr;
            threshold = emt.threshold;
            first_feederin = emt.first_feederin;
            is_matchmode = emt.is_matchmode;
            if (emt.bmp == null)
            {
                bmp = null;
            }
            else
            {
                // Same full-size redraw as in sData, so the new instance owns a separate bitmap.
                Rectangle rect1 = new Rectangle(0, 0, emt.bmp.Width, emt.bmp.Height);
                Rectangle rect2 = new Rectangle(0, 0, emt.bmp.Width, emt.bmp.Height);
                Bitmap newImage = new Bitmap(emt.bmp.Width, emt.bmp.Height, emt.bmp.PixelFormat);
                Graphics mGraphics = Graphics.FromImage(newImage);
                mGraphics.DrawImage(emt.bmp, (Rectangle)rect1, (Rectangle)rect2, GraphicsUnit.Pixel);
                mGraphics.Dispose();
                bmp = newImage;
            }

            scan_w = emt.scan_w;
            scan_h = emt.scan_h;
            hook_thick = emt.hook_thick;
            hook_slot_mm = emt.hook_slot_mm;
            hook_run_angle_delta = emt.hook_run_angle_delta;


        }

        /// <summary>
        /// Reads nothing from the instance it is called on: it copies src into dst, giving dst a
        /// new bitmap drawn from src.bmp, or null when src has none.
        /// </summary>
        public void AutoFeederPikXY_Copy(AutoFeederPikXY dst, AutoFeederPikXY src)
        {
            dst.belt_color = src.belt_color;
            dst.shape = src.shape;
            dst.hook_length = src.hook_length;
            dst.hook_width = src.hook_width;
            dst.scanr = src.scanr;
            dst.threshold = src.threshold;
            dst.first_feederin = src.first_feederin;
            dst.is_matchmode = src.is_matchmode;
            if (src.bmp == null)
            {
                dst.bmp = null;
            }
            else
            {
                Rectangle rect1 = new Rectangle(0, 0, src.bmp.Width, src.bmp.Height);
                Rectangle rect2 = new Rectangle(0, 0, src.bmp.Width, src.bmp.Height);
                Bitmap newImage = new Bitmap(src.bmp.Width, src.bmp.Height, src.bmp.PixelFormat);
                Graphics mGraphics = Graphics.FromImage(newImage);
                mGraphics.DrawImage(src.bmp, (Rectangle)rect1, (Rectangle)rect2, GraphicsUnit.Pixel);
                mGraphics.Dispose();
                dst.bmp = newImage;
            }

            dst.scan_w = src.scan_w;
            dst.scan_h = src.scan_h;
            dst.hook_thick = src.hook_thick;
            dst.hook_slot_mm = src.hook_slot_mm;
            dst.hook_run_angle_delta = src.hook_run_angle_delta;

        }
    }

    [Serializable]
    public class FixtureData
    {
        public int index;
        public string des;
        public Coordinate[] co;
        public int[] zh;
        public MARK_PARA[] para;

        public FixtureData()
        {
            // co and zh are parallel arrays of length 5; each coordinate starts at zero and each
            // zh value at 0.
            co = new Coordinate[5];
            zh = new int[5];
            for (int i = 0; i < 5; i++)
            {
                co[i] = new Coordinate(0, 0);
            }

            // Two MARK_PARA entries are created; des is left null and index 0.
            para = new MARK_PARA[2];
            for (int i = 0; i < 2; i++)
            {
                para[i] = new MARK_PARA();
            }
        }

    }
}
