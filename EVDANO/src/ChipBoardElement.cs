/*
 * Defines serializable records for component placement. ChipBoardElement carries one part's
 * placement and corrected coordinates, its feeder, nozzle and camera choices, and its Z-motion
 * settings. FootPrint carries a package's vision, pick/mount and pin parameters, while FP_CAT,
 * USR_LIB and FootPrintPath group footprints and library file names into bindable lists. An
 * element's coordinates live in its Co and RealCo objects, and the older long/float position
 * fields reach them only through SyncFromLegacy. Enum-valued settings are turned into text by
 * indexing STR tables with the enum value and mLanguage, and HistoryReback goes the other way,
 * from stored provider text back to the enum.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;

namespace EVDANO
{
    /// <summary>
    /// One placed component. The coordinate properties read through Co and RealCo, so those objects
    /// must exist before X, Y, A or their _Real forms are touched. Both non-copy constructors
    /// create them, and the copy constructor builds new ones from the source's.
    /// </summary>
    [XmlRoot("ChipBoardElement", IsNullable = false), Serializable]
    public class ChipBoardElement
    {
        /// <summary>
        /// The default here is false, but both non-copy constructors set it to true, so a freshly
        /// built element starts with this flag on.
        /// </summary>
        private bool ismount = false; //是否贴装跳过
        private int group = 0; //分组
        /// <summary>
        /// Text form of the array position, set to "1-1" by the constructors. Arrayno is stored
        /// separately, so changing one does not update the other.
        /// </summary>
        private string arrayno_S; //排列元件编号
        public int Arrayno; //对应的arrayno在列表中的序列
        public bool isAix;//是否为用户自定义Arrays元件  

        private string labeltab; //元件标签       ★
        private string material_value; //材料编码      ★
        private string footprint; //元件包装名称    ★
        /// <summary>
        /// Backs X, Y and A; RealCo plays the same role for the corrected position behind X_Real,
        /// Y_Real and A_Real.
        /// </summary>
        public Coordinate Co; //贴装坐标
        public Coordinate RealCo; //补偿校正后的坐标
        /// <summary>
        /// Older position storage. These six fields are read only by SyncFromLegacy and the copy
        /// constructor, and no property writes them, so they no longer match once Co or RealCo
        /// change.
        /// </summary>
        private long x, y;
        private float a;
        private long x_real, y_real;
        private float a_real;
        /// <summary>
        /// Source of the Stack_type_S text; HistoryReback can reset it from the stored stack_type
        /// string.
        /// </summary>
        public ProviderType Stacktype; //物料供应器的类型  ★
        /// <summary>
        /// Raw provider text written through the Stack_type_S setter. The getter does not read it;
        /// HistoryReback uses it to restore Stacktype.
        /// </summary>
        private string stack_type;
        private int stack_no;
        private int nozzle;
        /// <summary>
        /// Set by the Cameratype_S setter and copied, but the getter builds its text from
        /// Cameratype instead. visualtype_S works the same way with Visualtype.
        /// </summary>
        private string cameratype_S; //使用的摄像头类型  ★
        public CameraType Cameratype;
        private string visualtype_S; //使用的视觉配置    ★
        public VisualType Visualtype;
        public bool isPricise; //是否进行精细识别
        public LoopType Looptype;//闭环类型
        private bool isLowSpeed;//是否降速
        private int importno = 0;//数据导入更新的使用
        /// <summary>
        /// The non-copy constructors start it at -1, which lies outside the noted range; pointIndex
        /// starts at -1 the same way.
        /// </summary>
        public int samePikNo; //0-37;
        public int pointIndex; //UI更新ui有效
        public int pointSmtIndex;
        public int draw_pcb_x; //UI使用
        public int draw_pcb_y; //UI使用
        public int draw_pcb_w; //UI使用
        public int draw_pcb_h; //UI使用
        public int isDone; //检测是否已经生成动作
        public int draw_smt_x;
        public int draw_smt_y;
        public int draw_smt_w;
        public int draw_smt_h;
        public bool isOptimization;//是否已优化
        /// <summary>
        /// Column index into the STR text tables. Every *_S getter reads [enum value][mLanguage],
        /// so this value must stay within the number of columns in each table row.
        /// </summary>
        public int mLanguage;

        /// <summary>
        /// A plain string, not System.Guid. The two-argument constructor sets it from its id, and
        /// the one-argument constructor sets it to empty.
        /// </summary>
        public string Guid;//20220513 标示当前胶枪，以便参数设置支持多胶枪使用

        /// <summary>
        /// 是否需要旋转180 ⭐⭐⭐⭐⭐ 新增项
        /// </summary>
        public bool isAngle180;//是否需要更正元件角度
        /// <summary>
        /// Drives Feeder_type_S; neither non-copy constructor assigns it, so it starts at the
        /// enum's zero value.
        /// </summary>
        public FeederType Feedertype;//FEEDER类型
        /// <summary>
        /// Drives the Nozzle_type_S label; it starts at 0 unless copied.
        /// </summary>
        public int Nozzletype;//使用的吸嘴编号
        public float scanR;//随动校正半径
        public int threshold;//阀值
        public float length;//元件长
        public float width;//元件宽
        public float height;//元件高
        public bool is_collect;//是否匹配
        public float collectdelta;//匹配率
        public float pik_h_offset;//吸取Z高度微调参数
        public int zup_speed;//Z轴吸取时向上的速度
        public int zdown_speed;//Z轴吸取时向下的速度
        public float zpik_delay;
        public float mnt_h_offset;//贴装时Z高度微调参数
        public int zmnt_up_speed;
        public int zmnt_down_speed;
        public float zmnt_delay;
        public float sampik_delta;//看料时Z高度比吸取Z高度上浮
        public bool is_high;


        #region 其他参数
        /// <summary>
        /// bom排列对应的引脚
        /// </summary>
        public int Bom_No;//bom排列对应的引脚
        public string ChipCode;
        #endregion

        #region 属性功能
        public bool Ismount
        {
            get { return ismount; }
            set { ismount = value; }
        }
        public int Group
        {
            get { return group; }
            set { group = value; }
        }
        public string Arrayno_S
        {
            get
            {
                return arrayno_S;
            }
            set { arrayno_S = value; }
        }
        public string Labeltab
        {
            get { return labeltab; }
            set { labeltab = value; }
        }
        public string Material_value
        {
            get { return material_value; }
            set { material_value = value; }
        }
        public string Footprint
        {
            get { return footprint; }
            set { footprint = value; }
        }
        /// <summary>
        /// Pushes the legacy x, y, a and real-position fields into Co and RealCo, first creating
        /// either object if it is null so later X/Y access cannot hit a null. x and y are long and
        /// are narrowed to int by the cast, so only values that fit in int carry over unchanged.
        /// Calling this overwrites whatever Co and RealCo held before.
        /// </summary>
        public void SyncFromLegacy()
        {
            if (Co == null)
            {
                Co = new Coordinate();
            }

            // Example: x = 1200, y = -350, a = 90 give Co = (1200, -350, 90); RealCo is filled the
            // same way from the _real fields.
            Co.X = (int)x;
            Co.Y = (int)y;
            Co.A = a;

            if (RealCo == null)
            {
                RealCo = new Coordinate();
            }

            RealCo.X = (int)x_real;
            RealCo.Y = (int)y_real;
            RealCo.A = a_real;
        }
        /// <summary>
        /// Reads and writes go straight to Co, so a null Co makes any access throw. The same holds
        /// for Y and A, and for the _Real properties with RealCo.
        /// </summary>
        public int X
        {
            get
            {
                return Co.X;
            }
            set { Co.X = value; }
        }
        public int Y
        {
            get { return Co.Y; }
            set { Co.Y = value; }
        }
        public float A
        {
            get { return (float)Co.A; }
            set { Co.A = value; }
        }
        public int X_Real
        {
            get { return RealCo.X; }
            set { RealCo.X= value; }
        }
        public int Y_Real
        {
            get { return RealCo.Y; }
            set { RealCo.Y = value; }
        }
        public float A_Real
        {
            get { return (float)RealCo.A; }
            set { RealCo.A = value; }
        }
        /// <summary>
        /// Get and set are asymmetric. The getter translates Stacktype into text in the current
        /// language, while the setter only records raw text in stack_type and leaves Stacktype
        /// alone; HistoryReback turns that text back into Stacktype.
        /// </summary>
        public string Stack_type_S
        {
            get
            {
                // A negative Stacktype yields an empty string instead of a table lookup. The
                // camera, visual, loop and feeder getters below have no such check and index their
                // tables directly.
                if ((int)Stacktype < 0)
                    return "";
                return STR.PROVIDER_STR[(int)Stacktype][mLanguage];
            }
            set
            {
                stack_type = value;
            }
        }
        public int Stack_no
        {
            get { return stack_no; }
            set { stack_no = value; }
        }
        public int Nozzle
        {
            get { return nozzle; }
            set { nozzle = value; }
        }
        public string Cameratype_S
        {
            // The stored cameratype_S is never returned. For example, a Cameratype with value 0
            // and mLanguage 1 reads CAMERA_STR[0][1].
            get { return STR.CAMERA_STR[(int)Cameratype][mLanguage]; }
            set { cameratype_S = value; }
        }
        public string Visualtype_S
        {
            get { return STR.VISUAL_STR[(int)Visualtype][mLanguage]; }
            set { visualtype_S = value; }
        }
        /// <summary>
        /// Read-only, unlike the other *_S text properties, so it has no stored text at all.
        /// </summary>
        public string Looptype_S
        {
            get { return STR.LOOP_STR[(int)Looptype][mLanguage]; }
        }
        public bool IsLowSpeed
        {
            get { return isLowSpeed; }
            set { isLowSpeed = value; }
        }
        public int ImportNo
        {
            get { return importno; }
            set { importno = value; }
        }

        //新增项⭐⭐⭐⭐⭐⭐
        public string Feeder_type_S
        {
            get { return STR.FEEDER_STR[(int)Feedertype][mLanguage]; }
            // The setter discards its value; the text always comes from Feedertype, so assigning a
            // string here has no effect.
            set { }
        }
        public string Nozzle_type_S
        {
            // Builds the label by putting "50" in front of the decimal nozzle number: Nozzletype 3
            // gives "503" and 12 gives "5012". The setter below ignores assignments.
            get { return "50" + Nozzletype.ToString(); }
            set { }
        }
        /// <summary>
        /// This and the _F, _I and _B properties below only wrap public fields, so writing the
        /// field or the property has the same effect.
        /// </summary>
        public float ScanR_F
        {
            get { return scanR; }
            set { scanR = value; }
        }
        public int threshold_I
        {
            get { return threshold; }
            set { threshold = value; }
        }
        public float Length_F
        {
            get { return length; }
            set { length = value; }
        }
        public float Width_F
        {
            get { return width; }
            set { width = value; }
        }
        public float Height_F
        {
            get { return height; }
            set { height = value; }
        }
        public bool Is_Collect_B
        {
            get { return is_collect; }
            set { is_collect = value; }
        }
        public float CollectDelta_F
        {
            get { return collectdelta; }
            set { collectdelta = value; }
        }
        public float Pik_H_Offset_F
        {
            get { return pik_h_offset; }
            set { pik_h_offset = value; }
        }
        public int ZUP_Speed_F
        {
            get { return zup_speed; }
            set { zup_speed = value; }
        }
        public int ZDown_Speed_F
        {
            get { return zdown_speed; }
            set { zdown_speed = value; }
        }
        public float ZPik_Delauy_F
        {
            get { return zpik_delay; }
            set { zpik_delay = value; }
        }
        public float Mnt_H_Offset_F
        {
            get { return mnt_h_offset; }
            set { mnt_h_offset = value; }
        }
        public int ZMnt_UP_Speed_F
        {
            get { return zmnt_up_speed; }
            set { zmnt_up_speed = value; }
        }
        public int ZMnt_Down_Speed_F
        {
            get { return zmnt_down_speed; }
            set { zmnt_down_speed = value; }
        }
        public float ZMnt_Delauy_F
        {
            get { return zmnt_delay; }
            set { zmnt_delay = value; }
        }
        public float SamPik_Delta_F
        {
            get { return sampik_delta; }
            set { sampik_delta = value; }
        }
        public bool Is_High_B
        {
            get { return is_high; }
            set { is_high = value; }
        }
        #endregion



        /// <summary>
        /// Copies every field of emt one by one. Value types and strings are assigned directly,
        /// while Co and RealCo are rebuilt as new Coordinate objects from emt's. A field added to
        /// the class must also be added here, or copies will carry its default instead of the
        /// source's value.
        /// </summary>
        public ChipBoardElement(ChipBoardElement emt)   //深度复制
        {
            ismount = emt.ismount;
            group = emt.group;
            arrayno_S = emt.arrayno_S;
            Arrayno = emt.Arrayno;
            isAix = emt.isAix;
            labeltab = emt.labeltab;
            material_value = emt.material_value;
            footprint = emt.footprint;
            x = emt.x;
            y = emt.y;
            a = emt.a;
            x_real = emt.x_real;
            y_real = emt.y_real;
            a_real = emt.a_real;
            // The new operator gives the copy its own coordinate objects, so moving the copy does
            // not move emt through a shared reference.
            Co = new Coordinate(emt.Co);
            RealCo = new Coordinate(emt.RealCo);

            Stacktype = emt.Stacktype;
            stack_type = emt.stack_type;
            stack_no = emt.stack_no;
            nozzle = emt.nozzle;
            cameratype_S = emt.cameratype_S;
            Cameratype = emt.Cameratype;
            visualtype_S = emt.visualtype_S;
            Visualtype = emt.Visualtype;
            isPricise = emt.isPricise;
            Looptype = emt.Looptype;
            isLowSpeed = emt.isLowSpeed;
            importno = emt.importno;
            samePikNo = emt.samePikNo;
            pointIndex = emt.pointIndex;
            pointSmtIndex = emt.pointSmtIndex;
            draw_pcb_x = emt.draw_pcb_x;
            draw_pcb_y = emt.draw_pcb_y;
            draw_pcb_w = emt.draw_pcb_w;
            draw_pcb_h = emt.draw_pcb_h;
            isDone = emt.isDone;
            draw_smt_x = emt.draw_smt_x;
            draw_smt_y = emt.draw_smt_y;
            draw_smt_w = emt.draw_smt_w;
            draw_smt_h = emt.draw_smt_h;
            isOptimization = emt.isOptimization;
            mLanguage = emt.mLanguage;
            Guid = emt.Guid;
            isAngle180 = emt.isAngle180;

            /*新增项*/
            Feedertype = emt.Feedertype;
            Nozzletype = emt.Nozzletype;
            scanR = emt.scanR;
            threshold = emt.threshold;
            length = emt.length;
            width = emt.width;
            height = emt.height;
            is_collect = emt.is_collect;
            collectdelta = emt.collectdelta;
            pik_h_offset = emt.pik_h_offset;
            zup_speed = emt.zup_speed;
            zdown_speed = emt.zdown_speed;
            zpik_delay = emt.zpik_delay;
            mnt_h_offset = emt.mnt_h_offset;
            zmnt_up_speed = emt.zmnt_up_speed;
            zmnt_down_speed = emt.zmnt_down_speed;
            zmnt_delay = emt.zmnt_delay;
            sampik_delta = emt.sampik_delta;
            is_high = emt.is_high;
            #region 其他参数
            Bom_No = emt.Bom_No;//bom排列对应的引脚
            ChipCode = emt.ChipCode;
            #endregion
        }
        /// <summary>
        /// Builds a blank element in the given language: text fields empty, positions zero,
        /// Arrayno_S "1-1", fast camera, normal vision and open loop. The mount flag is on, and
        /// samePikNo, pointIndex and Bom_No are -1. Fields not listed, such as Feedertype,
        /// Nozzletype, the Z speeds and the draw values, keep their type's default.
        /// </summary>
        public ChipBoardElement(int language)
        {
            mLanguage = language;
            samePikNo = -1;
            pointIndex = -1;
            isOptimization = false;
            isAix = false;

            labeltab = "";
            material_value = "";
            footprint = "";
            x = 0; y = 0; a = 0;
            x_real = 0; y_real = 0; a_real = 0;
            // Co and RealCo are created here so the coordinate properties can be used right after
            // construction.
            Co = new Coordinate();
            RealCo = new Coordinate();
            arrayno_S = "1-1";
            Arrayno = 0;
            ismount = true;
            cameratype_S = "";
            Cameratype = CameraType.Fast;
            visualtype_S = "";
            Visualtype = VisualType.Normal;
            stack_type = "";
            stack_no = 0;
            nozzle = 0;
            isLowSpeed = false;

            isPricise = false;
            Looptype = LoopType.OpenLoop;
            group = 0;
            isDone = 0; Guid = "";
            isAngle180 = false;

            Bom_No = -1;
            ChipCode = "";
        }
        #region 重载
        /// <summary>
        /// Sets the same defaults as the one-argument constructor, except that Guid takes id. The
        /// two bodies set the same fields in a different order, so a default changed in one must
        /// also be changed in the other.
        /// </summary>
        public ChipBoardElement(int language,string id)
        {
            mLanguage = language;
            samePikNo = -1;
            pointIndex = -1;
            isOptimization = false;
            labeltab = "";
            material_value = "";
            footprint = "";
            x = 0; y = 0; a = 0;
            x_real = 0; y_real = 0; a_real = 0;
            arrayno_S = "1-1";
            Arrayno = 0;
            isAix = false;

            ismount = true;
            cameratype_S = "";
            Cameratype = CameraType.Fast;
            visualtype_S = "";
            Visualtype = VisualType.Normal;
            stack_type = "";
            stack_no = 0;
            nozzle = 0;
            isLowSpeed = false;

            isPricise = false;
            Looptype = LoopType.OpenLoop;

            group = 0;
            isDone = 0; Guid = id;
            isAngle180 = false;

            Bom_No = -1;
            ChipCode = "";
            Co = new Coordinate();
            RealCo = new Coordinate();
        }

        #endregion

        /// <summary>
        /// Recovers Stacktype from the stored stack_type text. It scans provider rows 0 to 2 and,
        /// within each, language columns 0 to 2, taking the first row with an exact, case-sensitive
        /// match. For example, if stack_type equals STR.PROVIDER_STR[1][2], the inner loop stops at
        /// j = 2 and Stacktype becomes (ProviderType)1. With no match, Stacktype is left unchanged.
        /// </summary>
        public void HistoryReback()
        {
            for (int i = 0; i < 3; i++)
            {
                int j = 0;
                for (; j < 3; j++)
                {
                    if (stack_type == STR.PROVIDER_STR[i][j])
                        break;
                }
                // j reaches 3 only when the inner loop runs out without a match, so only a break
                // leaves j below 3.
                if (j < 3)
                {
                    Stacktype = (ProviderType)i;
                    break;
                }
            }
        }
    }

    /***********************
    * FootPrint Lib升级版支持多个lib path
    * *********************/
    [Serializable]
    public class FootPrintPath
    {
        /// <summary>
        /// Names of the footprint library files; mFootprintLib_Index selects one of them.
        /// </summary>
        public BindingList<string> mFootprintLib_NameList;//FootPrint LIB
        /// <summary>
        /// Starts at 0 even while the name list is empty, so it points at a real entry only once a
        /// name has been added.
        /// </summary>
        public int mFootprintLib_Index;//当前文件的索引

        public FootPrintPath()
        {
            mFootprintLib_NameList = new BindingList<string>();
            mFootprintLib_Index = 0;
        }
    }

    /// <summary>
    /// Package template holding size, vision, feeder, motion sets for nozzle and nozzle2, an
    /// optional picture, and four groups of pin geometry (unsuffixed, 1, 2, 3). It is copied either
    /// into a new suffixed instance or in place through CopyFrom.
    /// </summary>
    [Serializable]
    public class FootPrint
    {
        public string name;
        /// <summary>
        /// Alternate names. The copy constructor appends the same suffix to each one, while
        /// CopyFrom copies them unchanged.
        /// </summary>
        public BindingList<string> nick_namelist;
        public float height;
        public float length;
        public float width;
        public float angle;

        public float chipbox_length;
        public float chipbox_width;
        public float delta;//Δ
        public int threshold;
        public int belt_color;
        public CameraType camera;
        public VisualType visual;
        public LoopType loop;
        public bool islowspeed;
        public bool isscan_r;
        public float scan_r_mm;
        public bool ishighstandardlevel;
        public int highstandardlevel;
        public bool isspecialpikfailnum;
        public int specialpikfailnum;
        public bool iscollect;
        public float collect_rate;
        public ProviderType providertype;
        public FeederType feedertype;
        public float feeder_ant_delay;

        public float pik_offset;
        public float mnt_offset;

        /// <summary>
        /// nozzle and nozzle2 both start at -1, and is_nozzle2 at false. The *2 speed and delay
        /// fields mirror the first set for nozzle2.
        /// </summary>
        public int nozzle;
        public int pik_up_speed;
        public int mnt_up_speed;
        public int pik_down_speed;
        public int mnt_down_speed;
        public int pik_delay;
        public int mnt_delay;

        public bool is_nozzle2;
        public int nozzle2;
        public int pik_up_speed2;
        public int mnt_up_speed2;
        public int pik_down_speed2;
        public int mnt_down_speed2;
        public int pik_delay2;
        public int mnt_delay2;
        public int first_feederin;//送料优先
        /// <summary>
        /// Held by reference. Both copy paths draw it into a new Bitmap, so a copy never shares the
        /// source's image object.
        /// </summary>
        public Bitmap pic;
        public PinMode pin_mode;
        public bool is_defects_detection;

        public bool is_pin_diff;
        public float side_dis;
        public float side_dis2;
        public int pin_count;//根
        public float pin_length;//长
        public float pin_width;//宽
        public float pin_slot;//槽距
        public float pin_offset;//偏移量
        public float pin_dis;//间距
        public int pin_count1;//根
        public float pin_length1;
        public float pin_width1;//宽
        public float pin_slot1;//槽距
        public float pin_offset1;//偏移量
        public float pin_dis1;//间距
        public int pin_count2;//根
        public float pin_length2;
        public float pin_width2;//宽
        public float pin_slot2;//槽距
        public float pin_offset2;//偏移量
        public float pin_dis2;//间距
        public int pin_count3;//根
        public float pin_length3;
        public float pin_width3;//宽
        public float pin_slot3;//槽距
        public float pin_offset3;//偏移量
        public float pin_dis3;//间距
        /// <summary>
        /// Starts every numeric field at zero except belt_color, nozzle and nozzle2, which start at
        /// -1. Camera, visual, loop and feeder type start at N_A, and the provider at Feedr. Fields
        /// not assigned here, such as isscan_r and highstandardlevel, keep their type defaults.
        /// </summary>
        public FootPrint()
        {
            name = "";

            nick_namelist = new BindingList<string>();
            height = 0;
            length = 0;
            width = 0;
            angle = 0;

            scan_r_mm = 0;
            delta = 0;
            chipbox_length = 0; chipbox_width = 0;
            threshold = 0;
            camera = CameraType.N_A;
            visual = VisualType.N_A;
            loop = LoopType.N_A;
            islowspeed = false;
            iscollect = false;
            collect_rate = 0;

            belt_color = -1;
            nozzle = -1;
            nozzle2 = -1;
            is_nozzle2 = false;
            providertype = ProviderType.Feedr;
            feedertype = FeederType.N_A;
            feeder_ant_delay = 0;
            pik_offset = 0;//吸取时Z的补偿0=不补偿
            mnt_offset = 0;//Z自定义对元件的补偿
            pik_up_speed = 0;
            mnt_up_speed = 0;
            pik_down_speed = 0;
            mnt_down_speed = 0;
            pik_delay = 0;
            mnt_delay = 0;

            pik_up_speed2 = 0;
            mnt_up_speed2 = 0;
            pik_down_speed2 = 0;
            mnt_down_speed2 = 0;
            pik_delay2 = 0;
            mnt_delay2 = 0;
            first_feederin = 0;
            pic = null;
            pin_mode = PinMode.None;
            is_pin_diff = false;

            side_dis = 0;
            side_dis2 = 0;
            pin_count = 0;//根
            pin_length = 0;//长
            pin_width = 0;//宽
            pin_slot = 0;//槽距
            pin_dis = 0;//间距
            pin_offset = 0;//偏移量

            pin_count1 = 0;//根
            pin_length1 = 0;//长
            pin_width1 = 0;//宽
            pin_slot1 = 0;//槽距
            pin_dis1 = 0;//间距
            pin_offset1 = 0;//偏移量

            pin_count2 = 0;//根
            pin_length2 = 0;//长
            pin_width2 = 0;//宽
            pin_slot2 = 0;//槽距
            pin_dis2 = 0;//间距
            pin_offset2 = 0;//偏移量

            pin_count3 = 0;//根
            pin_length3 = 0;//长
            pin_width3 = 0;//宽
            pin_slot3 = 0;//槽距
            pin_dis3 = 0;//间距
            pin_offset3 = 0;//偏移量
        }
        /// <summary>
        /// Creates an independent copy whose name and every nickname get _ix appended; for example,
        /// name "0603" with _ix "_b" becomes "0603_b". The nickname list is a new BindingList, left
        /// empty when the source has none, and pic is redrawn into a new bitmap.
        /// </summary>
        public FootPrint(FootPrint fpt, string _ix)
        {
            // String concatenation treats a null _ix as empty, leaving the names unchanged.
            name = fpt.name + _ix;//元件名称
            nick_namelist = new BindingList<string>();

            if (fpt.nick_namelist != null)
            {
                nick_namelist = new BindingList<string>();
                for (int i = 0; i < fpt.nick_namelist.Count; i++)
                {
                    nick_namelist.Add(fpt.nick_namelist[i] + _ix);
                }
            }
            belt_color = fpt.belt_color;//料带颜色
            height = fpt.height;//元件高度
            length = fpt.length;//长
            width = fpt.width;//宽
            angle = fpt.angle;//旋转

            scan_r_mm = fpt.scan_r_mm;//扫描半径
            chipbox_length = fpt.chipbox_length;//外框长
            chipbox_width = fpt.chipbox_width;//外框宽
            delta = fpt.delta;//视觉识别阈值（0-255）
            threshold = fpt.threshold;
            camera = fpt.camera;//相机类型
            visual = fpt.visual;//视觉类型
            loop = fpt.loop;//闭环
            islowspeed = fpt.islowspeed;//低速吸取
            iscollect = fpt.iscollect;//是否材料匹配
            collect_rate = fpt.collect_rate;//材料匹配比例
            nozzle = fpt.nozzle;//吸嘴编号
            nozzle2 = fpt.nozzle2;//吸嘴编号2
            is_nozzle2 = fpt.is_nozzle2;//是否启用吸嘴2
            providertype = fpt.providertype;//供料
            feedertype = fpt.feedertype;//供料类别
            isscan_r = fpt.isscan_r;
            isspecialpikfailnum = fpt.isspecialpikfailnum;
            specialpikfailnum = fpt.specialpikfailnum;
            ishighstandardlevel = fpt.ishighstandardlevel;
            highstandardlevel = fpt.highstandardlevel;
            feeder_ant_delay = fpt.feeder_ant_delay;//振动盘吸料延迟
            pik_offset = fpt.pik_offset;//吸取时Z的补偿
            mnt_offset = fpt.mnt_offset;//贴装时Z轴补偿
            pik_up_speed = fpt.pik_up_speed;//吸取上升速度
            mnt_up_speed = fpt.mnt_up_speed;//贴装上升速度
            pik_down_speed = fpt.pik_down_speed;//吸取下降速度
            mnt_down_speed = fpt.mnt_down_speed;//贴装下降速度
            pik_delay = fpt.pik_delay;//吸取延时
            mnt_delay = fpt.mnt_delay;//贴装延时

            pik_up_speed2 = fpt.pik_up_speed2;//吸取上升速度
            mnt_up_speed2 = fpt.mnt_up_speed2;//贴装上升速度
            pik_down_speed2 = fpt.pik_down_speed2;//吸取下降速度
            mnt_down_speed2 = fpt.mnt_down_speed2;//贴装下降速度
            pik_delay2 = fpt.pik_delay2;//吸取延时
            mnt_delay2 = fpt.mnt_delay2;//贴装延时
            first_feederin = fpt.first_feederin;//板送料优先
            if (fpt.pic == null)
            {
                pic = null;
            }
            else
            {
                // Both rectangles cover the full image in pixel units, so DrawImage copies it 1:1
                // onto a bitmap of the same size and pixel format.
                Rectangle srcRect = new Rectangle(0, 0, fpt.pic.Width, fpt.pic.Height);
                Rectangle destRect = new Rectangle(0, 0, fpt.pic.Width, fpt.pic.Height);
                Bitmap bitmap = new Bitmap(fpt.pic.Width, fpt.pic.Height, fpt.pic.PixelFormat);
                Graphics g = Graphics.FromImage(bitmap);
                g.DrawImage(fpt.pic, srcRect, destRect, GraphicsUnit.Pixel);
                // The Graphics object is disposed once drawing ends. The new bitmap is kept as pic
                // and belongs to this instance.
                g.Dispose();
                pic = bitmap;
            }
            pin_mode = fpt.pin_mode;//引脚类型
            pin_length = fpt.pin_length;//引脚长
            pin_width = fpt.pin_width;//引脚宽
            side_dis = fpt.side_dis;//边距

            pin_mode = fpt.pin_mode;//引脚类型
            is_pin_diff = fpt.is_pin_diff;
            side_dis = fpt.side_dis;
            side_dis2 = fpt.side_dis2;
            pin_count = fpt.pin_count;//根
            pin_length = fpt.pin_length;//长
            pin_width = fpt.pin_width;//宽
            pin_slot = fpt.pin_slot;//槽距
            pin_dis = fpt.pin_dis;//间距
            pin_offset = fpt.pin_offset;//偏移量

            pin_count1 = fpt.pin_count1;//根
            pin_length1 = fpt.pin_length1;//长
            pin_width1 = fpt.pin_width1;//宽
            pin_slot1 = fpt.pin_slot1;//槽距
            pin_dis1 = fpt.pin_dis1;//间距
            pin_offset1 = fpt.pin_offset1;//偏移量

            pin_count2 = fpt.pin_count2;//根
            pin_length2 = fpt.pin_length2;//长
            pin_width2 = fpt.pin_width2;//宽
            pin_slot2 = fpt.pin_slot2;//槽距
            pin_dis2 = fpt.pin_dis2;//间距
            pin_offset2 = fpt.pin_offset2;//偏移量

            pin_count3 = fpt.pin_count3;//根
            pin_length3 = fpt.pin_length3;//长
            pin_width3 = fpt.pin_width3;//宽
            pin_slot3 = fpt.pin_slot3;//槽距
            pin_dis3 = fpt.pin_dis3;//间距
            pin_offset3 = fpt.pin_offset3;//偏移量
        }
        /// <summary>
        /// Overwrites this instance with fpt's values without creating a new FootPrint and without
        /// adding a suffix to the names. The existing nick_namelist is cleared and refilled rather
        /// than replaced, so anything bound to that list object sees the new entries; the list is
        /// created only if it is null. pic gets a fresh bitmap copy.
        /// </summary>
        public void CopyFrom(FootPrint fpt)
        {
            name = fpt.name;//元件名称
            if (nick_namelist == null)
            {
                nick_namelist = new BindingList<string>();
            }
            // Clear and Add on a BindingList raise list-change notifications, so a bound view
            // updates as entries go in.
            nick_namelist.Clear();
            // A null source list leaves this list empty after the Clear above.
            if (fpt.nick_namelist != null)
            {
                for (int i = 0; i < fpt.nick_namelist.Count; i++)
                {
                    nick_namelist.Add(fpt.nick_namelist[i]);
                }
            }
            belt_color = fpt.belt_color;//料带颜色
            height = fpt.height;//元件高度
            length = fpt.length;//长
            width = fpt.width;//宽
            angle = fpt.angle;//旋转

            scan_r_mm = fpt.scan_r_mm;//扫描半径
            chipbox_length = fpt.chipbox_length;//外框长
            chipbox_width = fpt.chipbox_width;//外框宽
            delta = fpt.delta;//视觉识别阈值（0-255）
            threshold = fpt.threshold;
            camera = fpt.camera;//相机类型
            visual = fpt.visual;//视觉类型
            loop = fpt.loop;//闭环
            islowspeed = fpt.islowspeed;//低速吸取
            iscollect = fpt.iscollect;//是否材料匹配
            collect_rate = fpt.collect_rate;//材料匹配比例
            nozzle = fpt.nozzle;//吸嘴编号
            nozzle2 = fpt.nozzle2;//吸嘴编号2
            is_nozzle2 = fpt.is_nozzle2;//是否启用吸嘴2
            providertype = fpt.providertype;//供料
            feedertype = fpt.feedertype;//供料类别
            isscan_r = fpt.isscan_r;
            ishighstandardlevel = fpt.ishighstandardlevel;
            highstandardlevel = fpt.highstandardlevel;
            isspecialpikfailnum = fpt.isspecialpikfailnum;
            specialpikfailnum = fpt.specialpikfailnum;
            feeder_ant_delay = fpt.feeder_ant_delay;//振动盘吸料延迟
            pik_offset = fpt.pik_offset;//吸取时Z的补偿
            mnt_offset = fpt.mnt_offset;//贴装时Z轴补偿
            pik_up_speed = fpt.pik_up_speed;//吸取上升速度
            mnt_up_speed = fpt.mnt_up_speed;//贴装上升速度
            pik_down_speed = fpt.pik_down_speed;//吸取下降速度
            mnt_down_speed = fpt.mnt_down_speed;//贴装下降速度
            pik_delay = fpt.pik_delay;//吸取延时
            mnt_delay = fpt.mnt_delay;//贴装延时

            pik_up_speed2 = fpt.pik_up_speed2;//吸取上升速度
            mnt_up_speed2 = fpt.mnt_up_speed2;//贴装上升速度
            pik_down_speed2 = fpt.pik_down_speed2;//吸取下降速度
            mnt_down_speed2 = fpt.mnt_down_speed2;//贴装下降速度
            pik_delay2 = fpt.pik_delay2;//吸取延时
            mnt_delay2 = fpt.mnt_delay2;//贴装延时
            first_feederin = fpt.first_feederin;//板送料优先
            if (fpt.pic == null)
            {
                pic = null;
            }
            else
            {
                Rectangle srcRect = new Rectangle(0, 0, fpt.pic.Width, fpt.pic.Height);
                Rectangle destRect = new Rectangle(0, 0, fpt.pic.Width, fpt.pic.Height);
                Bitmap bitmap = new Bitmap(fpt.pic.Width, fpt.pic.Height, fpt.pic.PixelFormat);
                Graphics g = Graphics.FromImage(bitmap);
                g.DrawImage(fpt.pic, srcRect, destRect, GraphicsUnit.Pixel);
                g.Dispose();
                pic = bitmap;
            }
            pin_mode = fpt.pin_mode;//引脚类型
            pin_length = fpt.pin_length;//引脚长
            pin_width = fpt.pin_width;//引脚宽
            side_dis = fpt.side_dis;//边距

            pin_mode = fpt.pin_mode;//引脚类型
            is_pin_diff = fpt.is_pin_diff;
            side_dis = fpt.side_dis;
            side_dis2 = fpt.side_dis2;
            pin_count = fpt.pin_count;//根
            pin_length = fpt.pin_length;//长
            pin_width = fpt.pin_width;//宽
            pin_slot = fpt.pin_slot;//槽距
            pin_dis = fpt.pin_dis;//间距
            pin_offset = fpt.pin_offset;//偏移量

            pin_count1 = fpt.pin_count1;//根
            pin_length1 = fpt.pin_length1;//长
            pin_width1 = fpt.pin_width1;//宽
            pin_slot1 = fpt.pin_slot1;//槽距
            pin_dis1 = fpt.pin_dis1;//间距
            pin_offset1 = fpt.pin_offset1;//偏移量

            pin_count2 = fpt.pin_count2;//根
            pin_length2 = fpt.pin_length2;//长
            pin_width2 = fpt.pin_width2;//宽
            pin_slot2 = fpt.pin_slot2;//槽距
            pin_dis2 = fpt.pin_dis2;//间距
            pin_offset2 = fpt.pin_offset2;//偏移量

            pin_count3 = fpt.pin_count3;//根
            pin_length3 = fpt.pin_length3;//长
            pin_width3 = fpt.pin_width3;//宽
            pin_slot3 = fpt.pin_slot3;//槽距
            pin_dis3 = fpt.pin_dis3;//间距
            pin_offset3 = fpt.pin_offset3;//偏移量
        }

    }
    /// <summary>
    /// A named category holding its own footprint list. index starts at -1, and description starts
    /// at the fixed text "分类".
    /// </summary>
    [Serializable]
    public class FP_CAT
    {
        public string description;
        public int index;
        public BindingList<FootPrint> footlist;
        public FP_CAT()
        {
            index = -1;
            description = "分类";
            footlist = new BindingList<FootPrint>();
        }
    }
    /// <summary>
    /// Holds footprints at two levels: directly in footlist, and inside each FP_CAT of fpcatlist.
    /// </summary>
    [Serializable]
    public class USR_LIB
    {
        public int version;
        public string description;
        public int index;
        public BindingList<FootPrint> footlist;
        public int fpcatindex;
        public BindingList<FP_CAT> fpcatlist;
        public USR_LIB()
        {
            // version starts at 1, while index and fpcatindex start at -1, the same starting value
            // FP_CAT uses for its index.
            version = 1;
            index = -1;
            description = "";
            footlist = new BindingList<FootPrint>();
            fpcatlist = new BindingList<FP_CAT>();
            fpcatindex = -1;//向后兼容使用
        }
    }
}
