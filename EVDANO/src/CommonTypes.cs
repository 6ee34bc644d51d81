/*
 * Holds the program's shared vocabulary: serializable data classes for feeders, nozzles, pick
 * groups and category lists; value structs for coordinates and per-chip records; enums whose
 * numbers serve as column indexes and mode codes; byte constants for controller commands and
 * replies; and delegate types for callbacks. Only SmtFeederInstallElement carries real logic. Its
 * display properties look up text in STR tables by enum and language index, and HistoryReback
 * turns stored text back into those enums. QnCommon's static constructor fills its shared volatile
 * state once, before first use. GpItem sizes its arrays from HW.mZnNum[0] when each item is built,
 * so whatever that value holds at that moment fixes their length.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;

namespace EVDANO
{
    /// <summary>
    /// Bundles a menu item with string, font-name and font-size arrays. font and fsize are set to
    /// null here, and ctrl and str are null by default, so each must be checked before it is
    /// indexed.
    /// </summary>
    public class LanguageToolStripMenuItem
    {
        public ToolStripMenuItem ctrl;
        public string[] str;
        public String[] font;
        public float[] fsize;
        public LanguageToolStripMenuItem()
        {
            font = null;
            fsize = null;
        }
    }
    [Serializable]
    public class NOZZLE_SET
    {
        public int num;
        public int select;
        public float selectfloat;
        public int totalchips;
        public string[] nozzle;
        /// <summary>
        /// Allocates exactly two nozzle names and sets both to empty strings, so reading index 0 or
        /// 1 never yields null. num, select, selectfloat and totalchips all start at zero.
        /// </summary>
        public NOZZLE_SET()
        {
        	num = 0;
            select = 0;
            selectfloat= 0;
            totalchips = 0;
            nozzle = new string[2];
            nozzle[0] = "";
            nozzle[1] = "";
        }
    }
    [Serializable]
    public class GpItem
    {
        public int ab;
        public int[] mask;
        public int[] Arr;
        public String type;//料站/铁盘/震盘
        public Coordinate reference_center;
        public BindingList<GpItem> backuplist;
        public GpItem()
        {
            ab = 0;
            // Both arrays are sized to half of HW.mZnNum[0] using integer division, so a value of
            // 7 gives length 3 and a value of 1 gives length 0. Items built before and after that
            // value changes can have different lengths.
            mask = new int[HW.mZnNum[0] / 2];
            for (int i = 0; i < HW.mZnNum[0] / 2;i++ )
            {
                mask[i] = 0;
            }
            // Every Arr slot starts at -1 instead of the int default 0.
            Arr = new int[HW.mZnNum[0] / 2];
            for (int i = 0; i < (HW.mZnNum[0] / 2); i++)
            {
                Arr[i] = -1;
            }
            // Starts at the origin (0, 0).
            reference_center = new Coordinate(0, 0);
            // Stays null until assigned, so it must be null-checked before it is iterated.
            backuplist = null;
            // Defaults to the first of the three kinds named in the comment on the type field.
            type = "料站";
        }
    }
    [Serializable]
    public class PikGroup
    {
        public BindingList<GpItem> gplist;
        /// <summary>
        /// gplist is created empty here, so it is non-null after construction and starts with Count
        /// 0.
        /// </summary>
        public PikGroup()
        {
            gplist = new BindingList<GpItem>();
        }
    }
    [Serializable]
    public class QQLIST
    {
        public int catnum;
        public int chipnum;
        public QQListType qqtype;
        public BindingList<ChipCategoryElement> catlist;
        /// <summary>
        /// catnum and chipnum are set on their own and are not derived from catlist.Count. qqtype
        /// is not set, so it starts as QQListType.FastComm, the zero value.
        /// </summary>
        public QQLIST()
        {
            catnum = 0;
            chipnum = 0;
            catlist = new BindingList<ChipCategoryElement>();
        }
    }
    public class NozzleNo
    {
		public int Tn;//抽嘴索引
        public int Zn;//一排抽嘴索引
        /// <summary>
        /// Stores both indexes exactly as given, with no range check.
        /// </summary>
        public NozzleNo(int tn, int zn)
        {
			Tn = tn;
            Zn = zn;
        }
    };
    /// <summary>
    /// Row of a feeder install list. Two display properties show text taken from the Stacktype and
    /// Feedertype enums. The raw text written through their setters is held in stack_type and
    /// feeder_type until HistoryReback converts it back into the enums.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("SmtFeederInstallElement", IsNullable = false)]
    public class SmtFeederInstallElement
    {
        private int bom_no;
        private String chipcode;
        public ProviderType Stacktype;
        private String stack_type;
        private int stack_no;
        public FeederType Feedertype;
        private String feeder_type;
        private String material_value;
        private String footprint;
        private int count;
        private float height;
        private bool isInserted;
        /// <summary>
        /// Column index into the STR tables; HistoryReback only compares columns 0 to 2.
        /// </summary>
        public int mLanguage;
        public Color baseColor;
        public int Bom_No
        {
            get
            {
                return this.bom_no;
            }
            set
            {
                this.bom_no = value;
            }
        }
        public String ChipCode
        {
            get
            {
                return this.chipcode;
            }
            set
            {
                this.chipcode = value;
            }
        }
        /// <summary>
        /// The getter ignores stack_type and returns STR.PROVIDER_STR[(int)Stacktype][mLanguage],
        /// while the setter stores only the raw text. Setting this property therefore does not
        /// change what it returns until HistoryReback updates Stacktype.
        /// </summary>
        public String Stack_type_S
        {
            get
            {
                return STR.PROVIDER_STR[(int)Stacktype][mLanguage];
            }
            set
            {
                this.stack_type = value;
            }
        }
        public int Stack_no
        {
            get
            {
                return this.stack_no;
            }
            set
            {
                this.stack_no = value;
            }
        }
        /// <summary>
        /// Works like Stack_type_S: the getter reads STR.FEEDER_STR by Feedertype and mLanguage,
        /// and the setter only fills feeder_type.
        /// </summary>
        public String Feeder_type_S
        {
            get
            {
                return STR.FEEDER_STR[(int)Feedertype][mLanguage];
            }
            set
            {
                this.feeder_type = value;
            }
        }
        public String Material_value
        {
            get
            {
                return this.material_value;
            }
            set
            {
                this.material_value = value;
            }
        }
        public String Footprint
        {
            get
            {
                return this.footprint;
            }
            set
            {
                this.footprint = value;
            }
        }
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }
        public float Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
        public bool IsInserted
        {
            get
            {
                return isInserted;
            }
            set
            {
                this.isInserted = value;
            }
        }
        /// <summary>
        /// This is the only constructor, so a language index is always required. baseColor is fixed
        /// to RGB 255, 224, 192 for every row.
        /// </summary>
        public SmtFeederInstallElement(int language)
        {
            baseColor = Color.FromArgb(255, 224, 192);
            this.mLanguage = language;
        }
        /// <summary>
        /// Maps the stored feeder and stack text back to enums. It scans the first three columns of
        /// each table row for an exact, case-sensitive string match and keeps the first row that
        /// matches. Example: if feeder_type equals STR.FEEDER_STR[4][1], the inner loop stops at j
        /// = 1 on row 4, and Feedertype becomes FeederType.CL16. If no row matches, j reaches 3 on
        /// every row and the enum keeps its previous value.
        /// </summary>
        public void HistoryReback()
        {
        	// Rows run from 0 to FeederType.NUM - 1, that is 0 to 10, which includes N_A.
        	for(int i = 0; i < (int)FeederType.NUM; i++)
            {
                int j = 0;
                for(; j < 3; j++)
                {
                    if(feeder_type == STR.FEEDER_STR[i][j])
                        break;
                }
                // A value of j below 3 means the inner loop broke on a match, and the outer break
                // then keeps that first matching row.
                if(j < 3)
                {
                    this.Feedertype = (FeederType)i;
                    break;
                }
            }
        	// The same scan for the provider table, over rows 0 to 2: Feedr, Plate and Vibra.
        	for(int i = 0; i < (int)ProviderType.Num; i++)
            {
                int j = 0;
                for(; j < 3; j++)
                {
                    if(this.stack_type == STR.PROVIDER_STR[i][j])
                        break;
                }
                
                if(j < 3)
                {
                    this.Stacktype = (ProviderType)i;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Text-only record of feeder fields. Unlike SmtFeederInstallElement, it has a parameterless
    /// constructor and returns Stack_type and Feeder_type exactly as stored, with no enum lookup.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("FeederIsMount", IsNullable = false)]    
    public class FeederIsMount
    {
        private String stack_type;
        private int stack_no;
        private String feeder_type;
        private String material_value;
        private String footprint;
        private int count;
        public String Stack_type
        {
            get
            {
                return this.stack_type;
            }
            set
            {
                this.stack_type = value;
            }
        }
        public int Stack_no
        {
            get
            {
                return this.stack_no;
            }
            set
            {
                this.stack_no = value;
            }
        }
        public String Feeder_type
        {
            get
            {
                return this.feeder_type;
            }
            set
            {
                this.feeder_type = value;
            }
        }
        public String Material_value
        {
            get
            {
                return this.material_value;
            }
            set
            {
                this.material_value = value;
            }
        }
        public String Footprint
        {
            get
            {
                return this.footprint;
            }
            set
            {
                this.footprint = value;
            }
        }
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }
        public FeederIsMount()
        {
        }
    }
    /// <summary>
    /// Eight nozzle type strings, one property per slot from 0 to 7, all null until set.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("SmtNozzleInstallElement", IsNullable = false)]
    public class SmtNozzleInstallElement
    {
        private String nozzle0_type;
        private String nozzle1_type;
        private String nozzle2_type;
        private String nozzle3_type;
        private String nozzle4_type;
        private String nozzle5_type;
        private String nozzle6_type;
        private String nozzle7_type;
        public String Nozzle0_type
        {
            get
            {
                return this.nozzle0_type;
            }
            set
            {
                this.nozzle0_type = value;
            }
        }
        public String Nozzle1_type
        {
            get
            {
                return this.nozzle1_type;
            }
            set
            {
                this.nozzle1_type = value;
            }
        }
        public String Nozzle2_type
        {
            get
            {
                return this.nozzle2_type;
            }
            set
            {
                this.nozzle2_type = value;
            }
        }
        public String Nozzle3_type
        {
            get
            {
                return this.nozzle3_type;
            }
            set
            {
                this.nozzle3_type = value;
            }
        }
        public String Nozzle4_type
        {
            get
            {
                return this.nozzle4_type;
            }
            set
            {
                this.nozzle4_type = value;
            }
        }
        public String Nozzle5_type
        {
            get
            {
                return this.nozzle5_type;
            }
            set
            {
                this.nozzle5_type = value;
            }
        }
        public String Nozzle6_type
        {
            get
            {
                return this.nozzle6_type;
            }
            set
            {
                this.nozzle6_type = value;
            }
        }
        public String Nozzle7_type
        {
            get
            {
                return this.nozzle7_type;
            }
            set
            {
                this.nozzle7_type = value;
            }
        }
        public SmtNozzleInstallElement()
        {
        }
    }
    /// <summary>
    /// Name and type pair for one nozzle. Its XmlRootAttribute uses the same element name as
    /// SmtNozzleInstallElement, so XML written from either type has the same root element.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("SmtNozzleInstallElement", IsNullable = false)]
    public class SmtNozzleInstallElement2
    {
        private String nozzle_name;
        private String nozzle_type;
        public String Nozzle_name
        {
            get
            {
                return this.nozzle_name;
            }
            set
            {
                this.nozzle_name = value;
            }
        }
        public String Nozzle_type
        {
            get
            {
                return this.nozzle_type;
            }
            set
            {
                this.nozzle_type = value;
            }
        }
        public SmtNozzleInstallElement2()
        {
        }
    }
    /// <summary>
    /// Enums plus process-wide static state shared between threads. The volatile fields make each
    /// single read or write visible across threads, but read-modify-write sequences on them are not
    /// atomic.
    /// </summary>
    public static class QnCommon
    {
        /// <summary>
        /// The values -1, 0 and 1 match the sign of a motion, so a member cast to int can serve as
        /// a multiplier.
        /// </summary>
        public enum DirEn
        {
            Stop = 0,
            Reverse = -1,
            Positive = 1
        }
        /// <summary>
        /// X direction sits in the high nibble (0x10 positive, 0xF0 reverse) and Y in the low
        /// nibble (0x01 positive, 0x0F reverse). Each combined member is the OR of its two parts:
        /// XReverse 0xF0 | YPositive 0x01 gives 0xF1, which is 241. The Z and A members use the
        /// values 2 to 5 instead and do not follow this scheme.
        /// </summary>
        public enum MoveDirEn
        {
            XYStop = 0,
            XReverse = 240,
            XPositive = 16,
            YReverse = 0x0F,
            YPositive = 1,
            XReverseYReverse = 255,
            XReverseYPositive = 241,
            XPositiveYReverse = 0x1F,
            XPositiveYPositive = 17,
            ZUP = 2,
            ZDOWN = 3,
            AReverse = 5,
            APositive = 4,
        }
        public enum MoveTypeEn
        {
            MoveNone = 0,
            MoveXY = 1,
            MoveZ = 2,
            MoveA = 3,
            MoveRail = 4,
            MoveFLKX = 5
        }
        /// <summary>
        /// Repeats DirEn's -1, 0 and 1 and adds 7 and 16 to 19 for the other stop and diagonal
        /// cases.
        /// </summary>
        public enum RunDirEn
        {
            Stop = 0,
            Reverse = -1,
            Positive = 1,
            PlyWoodStop = 7,
            XReverseYReverse = 16,
            XReverseYPositive = 17,
            XPositiveYReverse = 18,
            XPositiveYPositive = 19
        }
        /// <summary>
        /// Numeric order differs from declaration order: Unknown 0, Busy 1, Ok 2, Fail 3. Unknown
        /// is therefore the value of every fresh array element.
        /// </summary>
        public enum BoardStateEn
        {
            Fail = 3,
            Busy = 1,
            Ok = 2,
            Unknown = 0,
        }
        public const int mMarkCamNum = 1;
        public const int mFastCamNum = 1;
        public const int mHighCamNum = 1;
        /// <summary>
        /// These speed bounds are plain static ints rather than const, so other code can change
        /// them at run time.
        /// </summary>
        public static int mSendPlateSpeedMountMin;
        public static int mSendPlateSpeedMountMax;
        public static bool mUseBCT;
        public static volatile bool bActiveRead;
        public static volatile String sBaseVersion;
        public static DateTime dDateVersion;
        public static DateTime uv;
        public static int mVersionNum;
        public static volatile int mComType;
        public static volatile int mPlayWoodState_Sensor;
        public static volatile int mPlayWoodState_Motor;
        /// <summary>
        /// For these volatile array fields, only the array reference is volatile; reads and writes
        /// of the elements get no volatile semantics.
        /// </summary>
        public static volatile BoardStateEn[] mInBoardState;
        public static volatile BoardStateEn[] mOutBoardState;
        public static volatile bool[] mIsShapeOpen;
        public static volatile bool[] mIsFeederGoodbye;
        /// <summary>
        /// Not volatile, unlike its neighbours; it starts at -1.
        /// </summary>
        public static int mIsIxnoViaMount;
        public static volatile bool mIsRailWidth_ReadDone;
        public static volatile int mRailWidth_Read;
        public static volatile int mSecurityData;
        public static volatile bool mIsSecurityDataReady;
        /// <summary>
        /// Runs once, before the first access to any QnCommon member. The four state arrays get two
        /// elements each, so only indexes 0 and 1 are valid, and their elements start as
        /// BoardStateEn.Unknown or false. Fields not set here keep their defaults: sBaseVersion is
        /// null, mComType, mVersionNum, both play wood states and mRailWidth_Read are 0, and
        /// dDateVersion is DateTime.MinValue.
        /// </summary>
        static QnCommon()
        {
            QnCommon.mSendPlateSpeedMountMin = 1;
            QnCommon.mSendPlateSpeedMountMax = 9;
            QnCommon.mUseBCT = false;
            QnCommon.bActiveRead = false;
            QnCommon.uv = new DateTime(2017, 6, 1, 0, 0, 0);
            QnCommon.mInBoardState = new QnCommon.BoardStateEn[2];
            QnCommon.mOutBoardState = new QnCommon.BoardStateEn[2];
            QnCommon.mIsShapeOpen = new bool[2];
            QnCommon.mIsFeederGoodbye = new bool[2];
            QnCommon.mIsIxnoViaMount = -1;
            QnCommon.mSecurityData = 0;
            QnCommon.mIsSecurityDataReady = false;
        }
    }
    public enum AntType
    {
        Ant1001 = 0,
        Ant1111 = 1,
        Ant1010 = 2,
    }
    /// <summary>
    /// Column positions of a BOM table, numbered from 0 in declaration order. NUM is 22, the column
    /// count, so inserting a member shifts every later index.
    /// </summary>
    public enum BomHeadEx 	:	int 
    {
		LABEL=0,
        VALUE,
        FOOTPRINT,
        COUNT,
        CHIPCODE,
        FEEDERTYPE,
        STACKNO,
        FIXTURE,
        NOZZLE,
        Lmm,
        Wmm,
        Hmm,
        BHmm,
        CDmm,
        ANGLE,
        COLOR,
        CAMERA,
        VISUAL,
        LOOP,
        LOWSPEED,
        ISMOUNT,
        BOM_NO,
        NUM
    };
    /// <summary>
    /// NUM is 6. CHIPCODE is index 5 here but 4 in BomHeadEx, so the two sets cannot stand in for
    /// each other.
    /// </summary>
    public enum BomSnHead 
    {
        LABEL,
        VALUE,
        FOOTPRINT,
        COUNT,
        DESCRIP,
        CHIPCODE,
        NUM
    };
    /// <summary>
    /// Controller command bytes. Several read codes are their write code with the high bit set:
    /// COORDINATEXY 0x60 and READXY 0xE0, COORDINATEZ 0x62 and READZ 0xE2, COORDINATEA 0x16 and
    /// READA 0x96, COORDINATE_FLKTABX 0x74 and READ_FLKTABX 0xF4.
    /// </summary>
    public static class CMD
    {
        public const byte OPEN_SHAPE = 0x50;
        public const byte FEEDER_GOODBYE = 0x51;
        public const byte RESET = 0x7F;
        public const byte RESET_PARA_ALL = 0x0;
        public const byte RESET_PARA_XY = 0x2;
        public const byte RESET_PARA_ZA = 0x1;
        public const byte STOP = 0x1F;
        public const byte READ = 0x80;
        public const byte MAXXY = 0x10;
        public const byte MAXZ = 0x11;
        public const byte MAXA = 0x12;
        public const byte COORDINATEXY = 0x60;
        public const byte COORDINATEZ = 0x62;
        public const byte COORDINATEZ_EX = 0x63;
        public const byte COORDINATEA = 0x16;
        public const byte COORDINATE_FLKTABX = 0x74;
        public const byte COORDINATE_FLKTABX_CONST = 0x78;
        public const byte SPEEDXY = 0x18;
        public const byte SPEEDZ = 0x19;
        public const byte SPEEDA = 0x1A;
        public const byte READXY = 0xE0;
        public const byte READZ = 0xE2;
        public const byte READA = 0x96;
        public const byte READ_FLKTABX = 0xF4;
        /// <summary>
        /// Has the same value as READ, 0x80.
        /// </summary>
        public const byte READVERSION = 0x80;
        public const byte BOARDIN = 0x30;
        public const byte BOARDOUT = 0x31;
        public const byte RAILSPEED = 0x32;
        public const byte RAILSTOP = 0x33;
        public const byte RAILCOORDINATE = 0x34;
        public const byte PLAYWOODEXETUE = 0x35;
        public const byte PLAYWOODSTATE = 0xB9;
        public const byte PLAYWOODSPEED = 0x3A;
        public const byte PLAYWOODDELAY = 0x3B;
        public const byte INBORAD_MODE = 0x3D;
        public const byte INBORAD_RESET = 0x3E;
        public const byte TRACK_DINGBAN = 0x3F;
        public const byte LEDLEVEL = 0x20;
        public const byte HSLEDSW = 0x21;
        public const byte ONOFFMARKLED = 0x23;
        public const byte ONOFFMARKLEDILL = 0x22;
        public const byte ONOFFVACUUM = 0x41;
        public const byte ONOFFALARM = 0x43;
        public const byte VACUUMBREAK = 0x45;
        public const byte ONOFFBUZZER = 0x42;
        public const byte ONOFFFEEDER = 0x40;
        /// <summary>
        /// Shares 0x33 with RAILSTOP, so the two cannot be separate case labels in one switch.
        /// </summary>
        public const byte ONOFFSMTREADY = 0x33;
        public const byte TRANSFER_TASKRUN = 0x6A;
        public const byte TRANSFER_SMTDONE = 0x6B;
        public const byte TRANSFER_PLATE_EMPTY = 0x6C;
        public const byte RAIL_WIDTH = 0x6D;
        public const byte TRAN4_A_FINISH = 0x36;
        /// <summary>
        /// Shares 0x35 with PLAYWOODEXETUE.
        /// </summary>
        public const byte TRAN4_B_FINISH = 0x35;
        public const byte FNO_FB = 0x4F;
        public const byte TAB_ONLY = 0x37;
        public const byte TEST_XSHOOT = 0x2A;
        public const byte OEM_IXNOVIA_CMD0 = 0xE1;
    };
    /// <summary>
    /// NUM is 10 and counts every driver, including NONE.
    /// </summary>
    public enum CamDrv
    {
        JVS900 = 0,
        JVS960S = 1,
        LLZ = 2,
        AHD4 = 3,
        AHD8 = 4,
        KSJ500 = 5,
        MV500 = 6,
        MV1000 = 7,
        UBA = 8,
        NONE = 9,
        NUM = 10
    };
    /// <summary>
    /// Values run from 0 to 5 with NUM at 6. None is 3, in the middle, not the last member.
    /// </summary>
    public enum CameraType
    {
        Mark = 0, Fast, High, None, Top, N_A, NUM
    };
    public struct CoordinateFlt
    {
        public float X;
        public float Y;
    };
    public struct CoordinateInt
    {
        public int X;
        public int Y;
    };
    public struct CoordinateInt3
    {
        public int X;
        public int Y;
        public int Z;
    };
    /// <summary>
    /// The implicit members run from 0 to 35, and Num is 36. The members declared after Num carry
    /// explicit values 37 to 44, so a loop from 0 to Num never reaches them. Adding a member before
    /// Num would make Num 37, the same value as the first explicit member.
    /// </summary>
    public enum DeviceType
    {
        HW_4_50,
        HW_4_42,
        HW_4_44,
        HW_6,
        HW_6S,
        HW_8S,
        HW_8SX,
        HW_8S_PLUS,
        HW_8SX_1200,
        HW_6_FLK,
        HW_6_TRANSFER,
        HW_DT408H,
        HW_6_TRAN2,
        HW_4SG_50,
        HW_6S_TRAN3,
        HW_6SX,
        HW_4SG_44,
        HW_8S_TRAN4,
        DUDU_400,
        DUDU_800,
        DUDU_400_64FX,
        HW_6S_TRAN4,
        DUDU_400_50K,
        DUDU_800_E,
        DSQ800_120F,
        HW_8SP_1200,
        HW_8SX_72F,
        DSQ800_20F,
        M8_87F,
        M8_102F,
        DU800_Z,
        DU400_65F,
        M12_102F,
        DU400_64NF,
        HW_T2_40F,
        DU600_63NF, 
        Num,
        isMIVEFEN_SMT_QIN = 37,
        isMIVEFEN_SMT_NORTARA = 38,
        isALRIZO_Platform = 39,
        isNordeVelDMZ = 40,
        isNordeVelDMZ_Place = 41,
        isMIVEFEN_SMT_RALNORIX = 42,
        isMIVEFEN_SMT_ZH = 43,
        isMIVEFEN_SMT_NH = 44
    };
    public enum DgvMode
    {
        Data, Search, GroupCombine, ChipSubGroup
    };
    /// <summary>
    /// Explicit values 0 to 10, with N_A at 10 and NUM at 11. HistoryReback scans every one of
    /// them, including N_A.
    /// </summary>
    public enum FeederType
    {
        CL8_2_0201 = 0,
        CL8_2 = 1,
        CL8_4 = 2,
        CL12 = 3,
        CL16 = 4,
        CL24 = 5,
        Plate = 6,
        Vibra = 7,
        CL32 = 8,
        CL44 = 9,
        N_A = 10,
        NUM = 11
    };
    /// <summary>
    /// Num is 8, and None is 0, the default value.
    /// </summary>
    public enum FootprintType
    {
        None = 0,
        Cap = 1,
        Res = 2,
        LnH = 3,
        CiZhu = 4,
        Crystal = 5,
        Led = 6,
        Other = 7,
        Num = 8
    };
    /// <summary>
    /// SECTION is 1 here but 2 in SMT_ORDER, and TRAN4 is 2 here while TRAN4_AB is 1 there, so the
    /// two constant sets cannot be used for each other.
    /// </summary>
    public static class INBOARD_MODE
    {
        public const int NORMAL = 0;
        public const int SECTION = 1;
        public const int TRAN4 = 2;
        public const int NUM = 3;
    };
    public enum ImageVisual_Result
    {
        OK = 0, Err = 1, NoneChip = 2
    };
    /// <summary>
    /// N_A is 0, so it is the default for a fresh value.
    /// </summary>
    public enum LoopType
    {
        N_A,
        OpenLoop,
        HalfLoop,
        CloseLoop,
        NUM
    };
    /// <summary>
    /// MYMESSAGE is USER + 1.
    /// </summary>
    public static class MSG
    {
        public const int USER = 1280;
        public const int MYMESSAGE = 1281;
    };
    /// <summary>
    /// Declared in order 0 to 3, from ending the loop and exiting to continuing both PCB and loop.
    /// </summary>
    public enum MarkFailtoDo
    {
        EndLoop_andExit,
        EndLoop_andContinue,
        EndPcb_ContinueLoop_andExit,
        EndPcb_ContinueLoop_andContinue
    };
    /// <summary>
    /// Num is 3, the count of real modes.
    /// </summary>
    public enum MarkModeType
    {
        Legacy,
        Pricise,
        PriciseCircle,
        Num
    };
    public delegate void MessageBoxShow(String msg);
    /// <summary>
    /// Height, the two speeds and Delay are ints, while Offset is the only float.
    /// </summary>
    [Serializable]
    public struct NozzlePara
    {
        public int Height;
        public int DownSpeed;
        public int UpSpeed;
        public int Delay;
        public float Offset;
    };
    public enum OptimizeResult
    {
        None,
        OK_Keep,
        OK_Diff,
        Fail,
        NUM
    };
    /// <summary>
    /// Explicit column indexes 0 to 30, with NUM at 31. Names shared with PcbHead and SnHead often
    /// differ in value: FOOTPRINT is 3 here, 5 in PcbHead and 2 in SnHead.
    /// </summary>
    public enum PcatHead
    {
        BOM_NO = 0,
        CHIP_CODE = 1,
        VALUE = 2,
        FOOTPRINT = 3,
        COUNT = 4,
        FEEDER = 5,
        FEEDER_NO = 6,
        MAXFEEDERS = 7,
        NOZZLE0 = 8,
        NOZZLE1 = 9,
        DELTA = 10,
        CAMERA = 11,
        VISUAL = 12,
        LOOP = 13,
        LOWSPEED = 14,
        SCANR = 15,
        THRESHOLD = 16,
        LENGHT = 17,
        WIDTH = 18,
        HEIGHT = 19,
        ISCOLLECT = 20,
        COLLECT_DELTA = 21,
        PIK_H_OFFSET = 22,
        ZUP_SPEED = 23,
        ZDOWN_SPEED = 24,
        ZPIK_DELAY = 25,
        MNT_H_OFFSET = 26,
        ZMNT_UP_SPEED = 27,
        ZMNT_DOWN_SPEED = 28,
        ZMNT_DELAY = 29,
        IS_HIGH = 30,
        NUM = 31
    };
    public enum PcbEdit
    {
        None,
        Edit,
        PcbCheck
    };
    /// <summary>
    /// Explicit column indexes 0 to 38, with NUM at 39. X, Y and A at 6 to 8 are kept apart from
    /// X_REAL, Y_REAL and A_REAL at 9 to 11.
    /// </summary>
    public enum PcbHead
    {
        ISMOUNT = 0,
        GROUP = 1,
        ARRAY = 2,
        LABEL = 3,
        VALUE = 4,
        FOOTPRINT = 5,
        X = 6,
        Y = 7,
        A = 8,
        X_REAL = 9,
        Y_REAL = 10,
        A_REAL = 11,
        PROVIDER = 12,
        STACKNO = 13,
        NOZZLENO = 14,
        CAM = 15,
        VISUAL = 16,
        VISUAL_LOOP = 17,
        LOWSPEED = 18,
        IMPORTNO = 19,
        FEEDERTYPE = 20,
        NOZZLETYPE = 21,
        SCANR = 22,
        THRESHOLD = 23,
        LENGHT = 24,
        WIDTH = 25,
        HEIGHT = 26,
        ISCOLLECT = 27,
        COLLECT_DELTA = 28,
        PIK_H_OFFSET = 29,
        SPEEDZ_UP = 30,
        SPEEDZ_DOWN = 31,
        PIK_DELAY = 32,
        MNT_H_OFFSET = 33,
        MNT_SPEEDZ_UP = 34,
        MNT_SPEEDZ_DOWN = 35,
        MNT_DELAY = 36,
        SAMPIK = 37,
        ISHIGH = 38,
        NUM = 39
    };
    /// <summary>
    /// Implicit values 0 to 7 in declaration order.
    /// </summary>
    public enum PictureFormat
    {
        ENC_CIF_FORMAT,
        ENC_QCIF_FORMAT,
        ENC_2CIF_FORMAT,
        ENC_4CIF_FORMAT,
        ENC_SCIF_FORMAT,
        ENC_SVGA_FORMAT,
        ENC_VGA_FORMAT,
        ENC_DCIF_FORMAT
    };
    /// <summary>
    /// Success is last, at 5, and Exit is 0, the default.
    /// </summary>
    public enum PikFail
    {
        Exit, Retry, SkipOnce, SkipChip, Continue, Success
    };
    /// <summary>
    /// Four groups of pin fields: the unsuffixed set and the sets suffixed 1, 2 and 3. pin_side_dis
    /// exists only for the unsuffixed group and group 2.
    /// </summary>
    [Serializable]
    public struct PinConfig
    {
        public int pin_mode;
        public bool is_defects_detection;
        public bool is_pin_diff;
        public int pin_count;
        public float pin_length;
        public float pin_width;
        public float pin_slot;
        public float pin_dis;
        public float pin_offset;
        public float pin_side_dis;
        public int pin_count1;
        public float pin_length1;
        public float pin_width1;
        public float pin_slot1;
        public float pin_dis1;
        public float pin_offset1;
        public int pin_count2;
        public float pin_length2;
        public float pin_width2;
        public float pin_slot2;
        public float pin_dis2;
        public float pin_offset2;
        public float pin_side_dis2;
        public int pin_count3;
        public float pin_length3;
        public float pin_width3;
        public float pin_slot3;
        public float pin_dis3;
        public float pin_offset3;
    };
    public enum PinMode
    {
        None = 0, 
        SinglePin = 1, 
        DoublePins = 2, 
        TriblePins = 3, 
        DoubleSideMultiPins = 4, 
        QuartSideMultiPins = 5, 
        ArrayBalls = 6, 
        Other = 7
    };
    /// <summary>
    /// Num is 3. HistoryReback scans rows 0 to 2 of the provider table.
    /// </summary>
    public enum ProviderType
    {
        Feedr = 0,
        Plate = 1,
        Vibra = 2,
        Num = 3
    };
    /// <summary>
    /// FastComm is 0, which is what QQLIST.qqtype holds when it is never set.
    /// </summary>
    public enum QQListType
    {
        FastComm,
        HighComm,
        FastDrft,
        HighDrft,
        NoneCam,
        HighHigh_LowSpeed,
        Num
    };
    /// <summary>
    /// Fields are declared in the order left, top, right, bottom.
    /// </summary>
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    };
    /// <summary>
    /// Reply bytes, many of which equal the matching CMD byte: RESETOK 0x7F equals CMD.RESET, and
    /// READOK and READVERSION share 0x80. The reset replies add 0x7E, 0x7A and 0x7B.
    /// </summary>
    public static class RTN
    {
        public const byte OPEN_SHAPE = 0x50;
        public const byte FEEDER_GOODBYE = 0x51;
        public const byte RESETOK = 0x7F;
        public const byte RESETOK_FLKTAB = 0x7E;
        public const byte RESETFAIL = 0x7A;
        public const byte RESETFAIL_Z = 0x7B;
        public const byte READ_FLKTABX = 0xF4;
        public const byte COORDINATE_FLKTABX = 0x74;
        public const byte READOK = 0x80;
        public const byte READVERSION = 0x80;
        public const byte READXY = 0xE0;
        public const byte READZ = 0xE2;
        public const byte READA = 0x96;
        public const byte COORDINATEXY = 0x60;
        public const byte COORDINATEZ = 0x62;
        public const byte COORDINATEA = 0x16;
        public const byte BOARDIN = 0x30;
        public const byte BOARDOUT = 0x31;
        public const byte BOARDSTATE = 0xEE;
        public const byte PLAYWOODSTATE = 0xB9;
        public const byte UNKNOWN = 0xAA;
        public const byte OEM_IXNOVIA_RTN0 = 0xE1;
        public const byte READ_RAIL_WIDTH = 0xED;
    };
    /// <summary>
    /// Unknown is 0 and is the default.
    /// </summary>
    public enum ResetState
    {
        Unknown,
        Success,
        Fail
    };
    public static class SMT_ORDER
    {
        public const int NORMAL = 0;
        public const int TRAN4_AB = 1;
        public const int SECTION = 2;
        public const int NUM = 3;
    };
    public enum SMT_VISUAL_STATE
    {
        NOT_COMPLETE = 0, SUCCESS = 1, FAIL = 2
    };
    public enum SmtMarkMode
    {
        Auto,
        Manual,
        None,
        Num
    };
    /// <summary>
    /// Idle is 0 and the default; Num is 9.
    /// </summary>
    public enum SmtOpMode
    {
        Idle,
        CurPcb,
        CurLoop,
        CurLoop_AutoRun,
        AutoRun,
        ContinuePcb,
        ContinueLoop,
        ContinueLoop_AutoRun,
        Test_XunHuanCurLoop,
        Num
    };
    /// <summary>
    /// Explicit column indexes 0 to 34, with NUM at 35.
    /// </summary>
    public enum SnHead
    {
        LABEL = 0,
        VALUE = 1,
        FOOTPRINT = 2,
        X = 3,
        Y = 4,
        A = 5,
        LAYER = 6,
        FEEDERTYPE = 7,
        STACKNO = 8,
        NOZZLETYPE = 9,
        NOZZLENO = 10,
        CAMERA = 11,
        VISUAL = 12,
        ISPRICISE = 13,
        SCANR = 14,
        THRESHOLD = 15,
        LENGHT = 16,
        WIDTH = 17,
        HEIGHT = 18,
        ISCOLLECT = 19,
        COLLECT_DELTA = 20,
        PIK_H_OFFSET = 21,
        SPEEDZ_UP = 22,
        SPEEDZ_DOWN = 23,
        PIK_DELAY = 24,
        MNT_H_OFFSET = 25,
        ZMNT_UP_SPEED = 26,
        ZMNT_DOWN_SPEED = 27,
        MNT_DELAY = 28,
        SAMPIK = 29,
        ISMOUNT = 30,
        ISLOWSPEED = 31,
        ISHIGH = 32,
        ARRAY_NO = 33,
        CHIP_CODE = 34,
        NUM = 35
    };
    /// <summary>
    /// All three arrays are null in a default StackCopySt and must be allocated before indexing.
    /// Copying the struct copies only the array references, so both copies share the same arrays.
    /// </summary>
    public struct StackCopySt
    {
        public bool[] nozzle;
        public bool[] para;
        public bool[] stack;
    };
    public enum StackType
    {
        Stack, Plate
    };
    /// <summary>
    /// NUM is 3, one per speed or delay column.
    /// </summary>
    public enum StkHead
    {
        DOWNSPEED,
        UPSPEED,
        DELAY,
        NUM
    };
    /// <summary>
    /// Declared in start-up order, from STOPPED through READY to TOSTOP. STOPPED is 0, the default.
    /// </summary>
    public enum VaccumPump
    {
        STOPPED, STARTING, READY, TOSTOP
    };
    /// <summary>
    /// The values 1, 2 and 4 are distinct bits, but the enum has no Flags attribute.
    /// </summary>
    public enum VideoStandard
    {
        StandardNTSC = 1,
        StandardPAL = 2,
        StandardSECAM = 4
    };
    /// <summary>
    /// Implicit values 0 to 39, with N_A at 39 and NUM at 40. The moon structs hold visual_type as
    /// an int, so inserting a member shifts every later value and changes the meaning of ints
    /// already stored.
    /// </summary>
    public enum VisualType
    {
        Normal,
        Precise,
        Draft,
        TriAG,
        NoAngle,
        D45Angle,
        MultiRec,
        NormalNew1,
        NormalFLK,
        NormalFLK_MH,
        NormalFLK_DH,
        SOT23_3,
        Ellipe,
        ConvexBGA,
        TranRec0,
        NonpolarHn,
        YIX_ICNT7183,
        Rectangle,
        NozzleCircle,
        Chess,
        TranRec1,
        YIX_BF5325,
        MarkAutoPikXY,
        Special_Rec2,
        FootPrint_R,
        TEST,
        Centroid_Fit,
        TranRec3,
        GlassDiode,
        No_Burr,
        Special_BGA0,
        Oscillator_2Pin,
        LED2,
        RecDeWhite,
        DeWhite,
        SIDE3PIN,
        YIX_ICNF7332,
        CeramicBGA,
        QFP,
        N_A,
        NUM
    };
    /// <summary>
    /// NUM is 3, after GREEN 0, YELLOW 1 and RED 2.
    /// </summary>
    public enum WarningAlarm
    {
        GREEN = 0,
        YELLOW = 1,
        RED = 2,
        NUM
    };
    public struct XifenDouble
    {
        public double hp;
        public double vp;
    };
    public delegate bool bool_Func_int(int a);
    public delegate bool bool_Func_int_string(int a, String s);
    public delegate bool bool_Func_string(String s);
    public delegate bool bool_Func_void();
    public delegate DialogResult dg_Func_bmp_intP(Bitmap bmp, int[] r);
    public delegate DialogResult dg_MessageBoxShow_s_b(String msg, MessageBoxButtons b);
    public delegate int int_Func_bitmap_cplist_int_doubleM_int(Bitmap a, BindingList<CvPoint> b, int c, double[] d, int sss);
    public delegate int int_Func_int(int a);
    public delegate int int_Func_int_int_pbyte(int a, int c, byte[] b);
    public delegate int int_Func_int_int_ptr(int a, int c, IntPtr b);
    public delegate int int_Func_int_ptr(int a, IntPtr b);
    public delegate int int_Func_int_rint(int a, ref int b);
    public delegate int int_Func_void();
    public delegate int int_MessageBoxShow(String msg);
    public delegate BindingList<BindingList<CvPoint>> llcvPoint_Func_bitmap_rfint_int_int(Bitmap a, ref int b,int d, int c);
    /// <summary>
    /// Flat per-chip record holding only int and float fields, so it is blittable. stack_type,
    /// camera_type, visual_type and the other type fields hold enum values as plain ints, and
    /// ismount, is_lowspeed and is_high are ints rather than bool.
    /// </summary>
    public struct moonChipBoardElement
    {
        public int ismount;
        public int group;
        public int arrayno;
        public int is_aix;
        public int labeltab;
        public int cat_type;
        public int x;
        public int y;
        public float a;
        public int stack_type;
        public int stack_no;
        public int nozzle_no;
        public int camera_type;
        public int visual_type;
        public int loop_type;
        public int is_lowspeed;
        public int import_no;
        public int samePikNo;	//同抛位
        public int isOptimization;
        public int feeder_type;
        public int nozzle_type;
        public float scan_r;
        public int threshold;
        public float length;
        public float width;
        public float height;
        public int is_collect;
        public float collectdelta;
        public float pik_h_offset;
        public int zup_speed;
        public int zdown_speed;
        public float zpik_delay;
        public float mnt_h_offset;
        public int zmnt_up_speed;
        public int zmnt_down_speed;
        public float zmnt_delay;
        public float sampik_delta;
        public int is_high;
    };
    /// <summary>
    /// Per-category record of ints and floats. Four fixed feeder_no fields sit beside multiFeeders,
    /// and the length field keeps the spelling lenght.
    /// </summary>
    public struct moonChipCatElement
    {
        public int cat_type;
        public int count;
        public int feeder_type;	
     	public int multiFeeders;
        public int feeder_no0;
        public int feeder_no1;
        public int feeder_no2;
        public int feeder_no3;
        public int nozzle0_type;
        public int nozzle1_type;
        public float delta;
        public int camera_type;
        public int visual_type;
        public int loop_type;
        public int is_lowspeed;
        public float scan_r;
        public int threshold;
        public float lenght;
        public float width;
        public float height;
        public int is_collect;
        public float collectdelta;
        public float pik_h_offset;
        public int zup_speed;
        public int zdown_speed;
        public float zpik_delay;
        public float mnt_h_offset;
        public int zmnt_up_speed;
        public int zmnt_down_speed;
        public float zmnt_delay;
        public int is_high;
        public int tag;
    };
    public struct moonCoordinate
    {
        public int x;
        public int y;
    };
    /// <summary>
    /// Int counterpart of SmtFeederInstallElement: stack and feeder types are stored as ints, with
    /// no text and no language index.
    /// </summary>
    public struct moonSmtFeederInstallElement
    {
        public int stack_type;
        public int stack_no;
        public int feeder_type;
        public int cat_type;
        public int tag;
        public int count;
        public float height;
    };
    public delegate void void_Cam_USR2(CameraType cam, USR2_DATA usr2);
    public delegate void void_Func_Cam(CameraType cam);
    public delegate void void_Func_USR3(USR3_DATA usr3);
    public delegate void void_Func_USR3_bool(USR3_DATA usr3, bool a);
    public delegate void void_Func_USR3_int(USR3_DATA usr3, int a);
    public delegate void void_Func_XY(Coordinate a);
    public delegate void void_Func_bool(bool flag);
    public delegate void void_Func_chiplist(BindingList<ChipBoardElement> pointlist);
    public delegate void void_Func_int(int a);
    public delegate void void_Func_int_Cam(int a, CameraType cam);
    public delegate void void_Func_int_VisualPara(int a, VisualPara s);
    public delegate void void_Func_int_bool(int a, bool b);
    public delegate void void_Func_int_int(int a, int b);
    public delegate void void_Func_int_intM(int a, int[] b);
    public delegate void void_Func_int_int_bool(int a, int b,bool c);
    public delegate void void_Func_int_int_float(int a, int b, float angle);
}
