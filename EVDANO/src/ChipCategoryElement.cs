/*
 * Describes one component type to be placed: BOM identity, feeder, nozzle, camera, vision and loop
 * choices, and pick and mount heights, speeds and delays. The display properties ending in _S and
 * Nozzle_type0/1 turn enum and number settings into text, reading STR tables by enum value and by
 * mLanguage. Setting Feeder_type_S only stores text, and HistoryReback later maps that text back
 * onto Feedertype. The copy constructor gives each copy its own feeder_no array, so editing a
 * copy's feeders does not change the source.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace EVDANO
{
    /// <summary>
    /// Plain record of one feeder slot: provider, slot number, value and footprint, with two status
    /// flags.
    /// </summary>
    public class slot_item_for_catfromotherfile
    {
        public ProviderType provider;
        public int feederno;                //站位编号
        public String mvalue;
        public String footprint;
        public bool is_commit;//是否通讯到机器上了
        public bool is_takeaway;
    }

    #region ChipCategoryElement 贴装元件类

    [Serializable]
    [XmlRoot("ChipCategoryElement", IsNullable = false)]
    public class ChipCategoryElement
    {
        int bom_no;     //Bom表序号
        //base
        string descpt;
        string chip_code;
        string material_value;
        string footprint;
        int count;
        //工艺
        //料站料盘类型
        public FeederType Feedertype;
        string feeder_type;
        /// <summary>
        /// Second index into every STR text table read below. For value 2, Feeder_no_S writes AUTO
        /// instead of the Chinese word.
        /// </summary>
        public int mLanguage;
        /// <summary>
        /// Sixteen slots. Feeder_no_S reads only the first multiFeeders entries and the copy
        /// constructor copies only those, and a 0 in them is shown as automatic.
        /// </summary>
        public int[] feeder_no;   //Feeder的绝对物理地址（例如：站位6-3） 
        /// <summary>
        /// Number of feeder_no entries in use, 1 by default. It must stay within 0 to 16, because
        /// Feeder_no_S and the copy constructor index feeder_no up to this count.
        /// </summary>
        int multiFeeders; //多次进料

        /// <summary>
        /// Numeric nozzle code that Nozzle_type0 turns into text. The constructor leaves it at 0,
        /// which shows as 500.
        /// </summary>
        public int Nozzletype0;
        public int Nozzletype1;      //值为-1时表示 自动选择吸嘴    

        float delta;
        //相机类型
        public CameraType Cameratype;
        string cameratype_S;  //相机类型显示符
        //视觉类型
        public VisualType Visualtype;
        string visualtype_S;
        //闭环类型
        public LoopType Looptype;

        //貼片
        //视觉精确视觉
        public bool Is_VisualPricise;
        //精确贴装
        public bool IsPricise;
        bool isLowSpeed;


        public float scan_r;
        //视觉参数
        public int threshold;
        //imgList 的 长宽高
        float lenght;
        float width;
        float height;


        //视觉精确元件的抓取模式：  
        // 等于正常模式：抓料吸嘴（size)
        //删除： 正常模式：抓料吸嘴不从顶部抓料（size）,意义不大
        public bool is_collect;             //是否采用变站位模式（同一个送取料中心从不同站位抓取该元件）  

        public float collectdelta;          //抓取感应高度（注意区分光学对中的抓取感应高度）  

        
           //任意抓取点抓取的抓取和下降感应高度，该参数影响飞达高度的设置，以
           //免各站位不同的飞达高度影响相同任意抓取点的抓取高度
         public float pik_h_offset;     //任意抓取点抓取的抓取和下降感应高度


        //Z轴速度


        //抓取


       
        public int zup_speed;
        public int zdown_speed;

        
        //抓延时
    
        public float zpik_delay;
        //贴装
        public float mnt_h_offset;

        public int zmnt_up_speed;
        public int zmnt_down_speed;
     

        public float zmnt_delay;
        //贴装调节
      
       
        public bool is_high;
        //通用变量

        /***************************************************************************
       * 定义视觉精确使用的是下相机还是光学对中使用下相机
        ***************************************************************************/  
        public int tag;

        public OptimizeResult mOptimizeResult;
        #region Property
       
        public int Bom_No
        {
            get { return bom_no; }
            set { bom_no = value; }
        }
       
        public string ChipCode
        {
            get { return chip_code; }
            set { chip_code = value; }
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
        public int Count
        {
            get
            {
                return count;
            }
            set { count = value; }
        }
       
        /// <summary>
        /// The getter resets a negative Feedertype to N_A, writing the new value back to the field,
        /// then reads the feeder name for the current language. The setter does not touch
        /// Feedertype. It only keeps the text in feeder_type, where HistoryReback looks for it.
        /// </summary>
        public string Feeder_type_S
        {
       
                    
            get {
                if ((int)Feedertype < 0) Feedertype = FeederType.N_A;
                   return STR.FEEDER_STR[(int)Feedertype][mLanguage]; }
            set { feeder_type = value; }
        }
        /// <summary>
        /// Builds the feeder label from the first multiFeeders entries, sorted ascending and joined
        /// by a slash, with 0 shown as automatic. For example, with multiFeeders 3, entries 12, 0,
        /// 5 and mLanguage 2, it gives AUTO/5/12, or Tray-AUTO/5/12 for a Plate feeder.
        /// </summary>
        public string Feeder_no_S
        {

            get{
                string feeder_no_str = "";
                // Reading the property replaces a null array with 16 zeros in place, so this
                // getter changes the object it reads.
                if (feeder_no == null)
                {
                    feeder_no = new int[16];
                    for (int i = 0; i < 16; i++)
                    {
                        feeder_no[i] = 0;
                    }
                }
                BindingList<int> feedlist = new BindingList<int>();
                for (int i = 0; i < multiFeeders; i++)
                {
                    feedlist.Add(feeder_no[i]);
                }
                
                // The sort works on a new list, so feeder_no keeps its stored order.
                int[] allFeeders = feedlist.OrderBy(a => a).ToArray();
                
                for (int i = 0; i < multiFeeders; i++)
                {
                    feeder_no_str += allFeeders[i] == 0 ? ((mLanguage == 2) ? ("AUTO") : ("自动")) : allFeeders[i].ToString();
                    // The separator goes only between entries, so a single feeder gives no slash
                    // and multiFeeders 0 gives an empty list.
                    if (i != multiFeeders - 1)
                        feeder_no_str += "/";
                }
                // Only Plate and Vibra get a prefix. Every other feeder type shows the bare list.
                if (Feedertype == FeederType.Plate) //托盘
                    feeder_no_str = "Tray-" + feeder_no_str;
                else if (Feedertype == FeederType.Vibra) //震动盘
                    feeder_no_str = "Vibrate-" + feeder_no_str;

                return feeder_no_str; 
            }

           

              
        } 


        public int MultiFeeders
        {
            get { return multiFeeders; }
            set { multiFeeders = value; }
        }

        
          /// <summary>
          /// -1 gives an empty string. Any other value is appended to the text 50, so 3 becomes 503
          /// and 12 becomes 5012.
          /// </summary>
          public string Nozzle_type0
        {
            get
            {
                if (Nozzletype0 == -1)
                    return "";
                return "50" + Nozzletype0.ToString();
            }
        }
        /// <summary>
        /// Same rule as Nozzle_type0. The constructor sets Nozzletype1 to -1, so a new element
        /// shows it blank.
        /// </summary>
        public string Nozzle_type1
        {
            get
            {
                if (Nozzletype1 == -1)
                    return "";
                return "50" + Nozzletype1.ToString();
            }
        }
        public float Delta
        {
            get { return delta; }
            set { delta = value; }
        }

        /// <summary>
        /// This getter has no guard like Feeder_type_S has, so Cameratype must be a valid index
        /// into STR.CAMERA_STR. The setter only stores the text in cameratype_S and leaves
        /// Cameratype unchanged.
        /// </summary>
        public string Cameratype_S
        {
            get {
                return STR.CAMERA_STR[(int)Cameratype][mLanguage];
                
            }
            set { cameratype_S = value; }
        }

        /// <summary>
        /// Same lookup as Cameratype_S, against STR.VISUAL_STR. The setter keeps the text in
        /// visualtype_S without changing Visualtype.
        /// </summary>
        public string Visualtype_S
        {

            get {

                return STR.VISUAL_STR[(int)Visualtype][mLanguage];
            }
            set { visualtype_S = value; }
        }

        /// <summary>
        /// Read-only, so the loop type can be changed only through the Looptype field.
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

        
        public float SCAN_r
        {
            get { return scan_r; }
            set { scan_r = value; }
        }
        /// <summary>
        /// Wraps the public threshold field, so both names reach the same value.
        /// </summary>
        public int thresold_I
        {
            get { return threshold; }
            set { threshold = value; }
        }

        public float Lenght
        {
            get { return lenght; }
            set { lenght = value; }
        }
        public float Width
        {
            get { return width; }
            set { width = value; }
        }
        public float Height
        {
            get { return height; }
            set { height = value; }
        }




        public bool IS_Collect
        {
            get { return is_collect; }
            set { is_collect = value; }
        }
        public float Collect_Delta
        {
            get { return collectdelta; }
            set { collectdelta = value; }
        }
        public float Pik_h_offset
        {
            get { return pik_h_offset; }
            set { pik_h_offset = value; }
        }
        public int ZUP_speed
        {
            get { return zup_speed; }
            set { zup_speed = value; }
        }
        public int ZDOWN_speed
        {
            get { return zdown_speed; }
            set { zdown_speed = value; }
        }
        public float ZPIK_delay
        {
            get { return zpik_delay; }
            set { zpik_delay = value; }
        }
        public float Mnt_h_offset
        {
            get { return mnt_h_offset; }
            set { mnt_h_offset = value; }
        }
        public int ZMNT_UP_speed
        {
            get { return zmnt_up_speed; }
            set { zmnt_up_speed = value; }
        }
        public int ZMNT_DOWN_speed
        {
            get { return zmnt_down_speed; }
            set { zmnt_down_speed = value; }
        }
        public float ZMNT_delay
        {
            get { return zmnt_delay; }
            set { zmnt_delay = value; }
        }

        public bool IS_High
        {
            get 
            {
            
                return is_high; }
            set { is_high = value; }
        }

        #endregion

        /// <summary>
        /// Starts with no camera, vision or feeder type, open loop, one feeder slot at 0 and
        /// Nozzletype1 at -1. As a result, a new element's Feeder_no_S shows a single automatic
        /// entry with no prefix.
        /// </summary>
        public ChipCategoryElement(int language)
        {
           
            mLanguage = language;
           
            chip_code = "";
            Cameratype = CameraType.N_A;
            Visualtype = VisualType.N_A;
            Feedertype = FeederType.N_A;
            Looptype = LoopType.OpenLoop;

            tag = 0;
            
            multiFeeders = 1;

            mOptimizeResult = OptimizeResult.None;
            feeder_no = new int[16];
            for (int i = 0; i < 16; i++)
            {
                feeder_no[i] = 0;
            }
            Nozzletype1 = -1;
        }
        /// <summary>
        /// Copies every setting field and allocates a new 16-slot feeder_no. Only the first
        /// elm.multiFeeders entries are taken from elm, and the rest stay 0. Apart from feeder_no,
        /// the copied values are numbers, enums or strings, so the two objects share no mutable
        /// state afterwards.
        /// </summary>
        public ChipCategoryElement(ChipCategoryElement elm)
        {
       
            this.bom_no = elm.bom_no;
            this.descpt = elm.descpt;
            this.chip_code = elm.chip_code;
            this.material_value = elm.material_value;
            this.footprint = elm.footprint;
            this.count = elm.count;
            this.Feedertype = elm.Feedertype;
            this.feeder_type = elm.feeder_type;
            this.Nozzletype0 = elm.Nozzletype0;
            this.Nozzletype1 = elm.Nozzletype1;
            this.delta = elm.delta;
            
            this.Cameratype = elm.Cameratype;
            this.Visualtype = elm.Visualtype;
            this.Looptype = elm.Looptype;
            this.Is_VisualPricise = elm.Is_VisualPricise;
            this.IsPricise = elm.IsPricise;
       
            this.isLowSpeed = elm.isLowSpeed;
            this.height = elm.height;
            this.lenght = elm.lenght;
            this.width = elm.width;

            this.multiFeeders = elm.multiFeeders;
            this.mLanguage = elm.mLanguage;
        
            feeder_no = new int[16];
            for (int i = 0; i < elm.multiFeeders; i++)
                {
                    feeder_no[i] = elm.feeder_no[i];
                }
            tag = elm.tag;
            mOptimizeResult = elm.mOptimizeResult;
         

            //贴装参数  
     
            scan_r = elm.scan_r;
            threshold = elm.threshold;
            is_collect = elm.is_collect;
            collectdelta = elm.collectdelta;
            pik_h_offset = elm.pik_h_offset;
            mnt_h_offset = elm.mnt_h_offset;
            zup_speed = elm.zup_speed;
            zdown_speed = elm.zdown_speed;
      
            zpik_delay = elm.zpik_delay;
 
            zmnt_up_speed = elm.zmnt_up_speed;
            zmnt_down_speed = elm.zmnt_down_speed;
        
            zmnt_delay = elm.zmnt_delay;
 
            is_high = elm.is_high;
        }
        #region HistoryReback
        /// <summary>
        /// Scans rows 0 to 10 of STR.FEEDER_STR, and the three language entries of each row, for an
        /// exact match with the text stored by the Feeder_type_S setter. The first row that matches
        /// becomes Feedertype, so the enum is restored whatever language the text was saved in. If
        /// no row matches, Feedertype is left unchanged.
        /// </summary>
        public void HistoryReback()
        {
            for (int i = 0; i < 11; i++)
            {
                int j = 0;
                for (j = 0; j < 3; j++)
                {
                    if (feeder_type == STR.FEEDER_STR[i][j])
                    {
                        break;
                    }
                }
                // j reaches 3 only when the inner loop ran through without a break, meaning row i
                // had no match.
                if (j != 3)
                {
                    Feedertype = (FeederType)i;               
                    break;
                }
            }
        }

        #endregion





    }
    #endregion
}
