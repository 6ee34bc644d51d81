/*
 * Holds the program's fixed text and names as static constants and arrays: folder and file paths,
 * typeface names, machine model tables, product title lines and UI labels. Most labels are
 * three-string arrays read by a language slot, with simplified Chinese in slot 0, English in slot
 * 2, and in slot 1 a copy of slot 0 or, in a few arrays, traditional characters. Later jagged
 * arrays such as CAMERA_STR, VISUAL_STR, FEEDER_STR, PCB_HEAD and mSearchString gather those
 * arrays by position, so a number picks a row and the language slot picks the string. Static
 * fields initialize in the order written, so each gathering array must stay below the arrays it
 * names.
 */
using System;
using System.Collections.Generic;

namespace EVDANO
{
    /// <summary>
    /// 不变的东西
    /// </summary>
    public static class STR
    {
        /// <summary>
        /// A const, so the compiler copies this value into every reader at build time; another
        /// assembly that reads it keeps the old text until it is rebuilt.
        /// </summary>
        public const string SW_VERSION = "8.8.7_T100_17_R";


        /// <summary>
        /// The path starts with the current folder, so file APIs resolve it against the process's
        /// working directory, not necessarily the folder holding the executable.
        /// </summary>
        public const string LIB_PROVIDER_FILENAME = ".\\QUATAVO.provider";
        /// <summary>
        /// Uses forward slashes and ends with a separator, so a file name can be appended directly:
        /// CONFIG_DIR + name gives ../configdata/name.
        /// </summary>
        public const string CONFIG_DIR = "../configdata/";
        /// <summary>
        /// Names the same folder as CONFIG_DIR but with backslashes and no trailing separator, so a
        /// separator must be added or Path.Combine used before a file name; Windows accepts both
        /// separator styles.
        /// </summary>
        public const string CONFIG_DIR2 = "..\\configdata";

        /// <summary>
        /// A second folder in the same two spellings as CONFIG_DIR and CONFIG_DIR2, with the same
        /// rule: only the first form ends with a separator.
        /// </summary>
        public const string CONFIG_GOLDERN_DIR = "../configdata_golden/";
        public const string CONFIG_GOLDERN_DIR2 = "..\\configdata_golden";

        /// <summary>
        /// These three hold typeface family names, not language names; LANGUAGE below selects
        /// LANG_CHS_2020 for both Chinese slots and LANG_ENG for English.
        /// </summary>
        public const string LANG_CHS = "微软雅黑";
        public const string LANG_ENG = "Oswald";
        public const string LANG_CHS_2020 = "楷体";

        /// <summary>
        /// Twenty-two column headings in Chinese only, unlike the three-slot label arrays below.
        /// Position is the only key, so inserting a heading moves every later one to a new index.
        /// Several match labels declared further down, as entry 0 has the same text as
        /// CHIP_LABEL[0] and entry 4 the same as CHIP_CODE[0].
        /// </summary>
        public static readonly string[] STR_BOMHEAD =
        {
            "位号",
            "型号",
            "封装",
            "数量",
            "物料编码",
            "供料",
            "料站号",
            "治具号",           
            "吸嘴型号",
            "元件长(mm)",
            "元件宽(mm)",
            "元件厚(mm)",
            "料带厚度(mm)",
            "料槽中心间距(mm)",
            "进料角度",
            "料带颜色",
            "相机类型",
            "视觉类型",
            "视觉模式",
            "是否降速",
            "是否贴装",
            "BOM编号",
        };

        /// <summary>
        /// First of ten parallel machine-model tables, each holding 36 names in the same slot
        /// order, so one model index reads a matching name from whichever table is chosen. Slot 7,
        /// for example, is HW_8S_PLUS here, T8_80F in DEVICE, SMT880-3 in DEVICE_YX and T8SG_80F in
        /// DEVICE_BK. Adding or removing a slot in one table shifts all its later slots, so the
        /// tables have to change together. DU800 appears at both 19 and 23 here, so a search by
        /// name stops at 19.
        /// </summary>
        public static readonly string[] DEVICE_0 =
        {            
            "HW_4_50",
            "HW_4_42",
            "HW_4_44",
            "HW_6",
            "HW_6S",
            "HW_8S",
            "HW_8SX",
            "HW_8S_PLUS",
            "HW_8SX_3LED",
            "HW_6_FLK",
            "HW_6_TRANSFER",
            "HW_DT408H",
            "HW_6_TRAN2",
            "HW_4SG_50",            
            "HW_6S_TRAN2",
            "HW_6SX",
            "HW_4SG_44",

            "HW_8S_TRAN4",
            "DU400",
            "DU800",
            "DU400_64FX",
            "HW_6S_TRAN4",
            "DU400_K",
            "DU800",           
            "DSQ800_120F",
            "HW_8SP_3LED",
            "HW_8SP_72F",
            "DSQ800_20F",
            "M8-87F",
            "M8-102F",
            "DU800Z-68F",
            "DU400-65F",
            "M12-102F",
            "DU400-64NF",
            "HW-T2-40F",
            "DU600-63NF"
        };

        /// <summary>
        /// Display names for the same 36 slots. DEVICE_DIFF_NAME, DEVICE_HW_CYNOTRA,
        /// DEVICE_HW_OPTIMA and DEVICE_HW_IXNOVEL copy this list and change only a few slots, so
        /// comparing one of them with this list shows which models it relabels. The @ before
        /// DU400_42F makes a verbatim literal; with no backslash or quote inside, its value is the
        /// same as a plain literal.
        /// </summary>
        public static readonly string[] DEVICE =
        {
            "T4_50F(BELT)",
            "T4_42F(BELT)",
            "T4_44F(BELT)",
            "T6_64F(S)",
            "T6_64F(FHCAM)",
            "T8_68F(FHCAM)",
            "T8_68F",
            "T8_80F",
            "T8_68FX_1200",
            "T6SG_10F_FLK",
            "T6SG_0F_TRANSFER",
            "DT408H",
            "T6SG_0F_TRAN2",
            "T4_50F",
            "T6SG_0F_TRAN3",
            "T6_64F",
            "T4_44F",

            "T8_TRAN4",
            @"DU400_42F",
            "DU800_96F(SS)",
            "DU400_64F",
            "T6_TRAN4",
            "DU400_50K",
            "DU800_96F(EE)",            
            "DSQ800_120F",
            "T8_80F_1200",
            "T8_72F",
            "DSQ800_20F",
            "M8-87F",
            "M8-102F",
            "DU800Z-68F",
            "DU400-65F",
            "M12-102F",
            "DU400-64NF",
            "T2-40F",
            "DU600-63NF"
        };

        /// <summary>
        /// Identical to DEVICE except slot 24, so choosing this table changes only that one model
        /// name.
        /// </summary>
        public static readonly string[] DEVICE_DIFF_NAME =
        {
            "T4_50F(BELT)",
            "T4_42F(BELT)",
            "T4_44F(BELT)",
            "T6_64F(S)",
            "T6_64F(FHCAM)",
            "T8_68F(FHCAM)",
            "T8_68F",
            "T8_80F",
            "T8_68FX_1200",
            "T6SG_10F_FLK",
            "T6SG_0F_TRANSFER",
            "DT408H",
            "T6SG_0F_TRAN2",
            "T4_50F",
            "T6SG_0F_TRAN3",
            "T6_64F",
            "T4_44F",

            "T8_TRAN4",
            @"DU400_42F",
            "DU800_96F(SS)",
            "DU400_64F",
            "T6_TRAN4",
            "DU400_50K",
            "DU800_96F(EE)",            
            "HW_M8(120F)",         //对应DSQ800(120F)
            "T8_80F_1200",
            "T8_72F",
            "DSQ800_20F",
            "M8-87F",
            "M8-102F",
            "DU800Z-68F",
            "DU400-65F",
            "M12-102F",
            "DU400-64NF",
            "T2-40F",
            "DU600-63NF"
        };

        /// <summary>
        /// Identical to DEVICE except slot 18, which reads HY600 instead of DU400_42F.
        /// </summary>
        public static readonly string[] DEVICE_HW_CYNOTRA =
        {
            "T4_50F(BELT)",
            "T4_42F(BELT)",
            "T4_44F(BELT)",
            "T6_64F(S)",
            "T6_64F(FHCAM)",
            "T8_68F(FHCAM)",
            "T8_68F",
            "T8_80F",
            "T8_68FX_1200",
            "T6SG_10F_FLK",
            "T6SG_0F_TRANSFER",
            "DT408H",
            "T6SG_0F_TRAN2",
            "T4_50F",
            "T6SG_0F_TRAN3",
            "T6_64F",
            "T4_44F",

            "T8_TRAN4",
            @"HY600",
            "DU800_96F(SS)",
            "DU400_64F",
            "T6_TRAN4",
            "DU400_50K",
            "DU800_96F(EE)",            
            "DSQ800_120F",
            "T8_80F_1200",
            "T8_72F",
            "DSQ800_20F",
            "M8-87F",
            "M8-102F",
            "DU800Z-68F",
            "DU400-65F",
            "M12-102F",
            "DU400-64NF",
            "T2-40F",
            "DU600-63NF"
        };

        /// <summary>
        /// Starts from DEVICE but replaces slots 7, 13, 15, 16, 23, 29 and 33 with the names shown,
        /// and slot 18 with HY600 as in DEVICE_HW_CYNOTRA; every other slot matches DEVICE.
        /// </summary>
        public static readonly string[] DEVICE_HW_OPTIMA =
        {
            "T4_50F(BELT)",
            "T4_42F(BELT)",
            "T4_44F(BELT)",
            "T6_64F(S)",
            "T6_64F(FHCAM)",
            "T8_68F(FHCAM)",
            "T8_68F",
            "Optima X8-80",
            "T8_68FX_1200",
            "T6SG_10F_FLK",
            "T6SG_0F_TRANSFER",
            "DT408H",
            "T6SG_0F_TRAN2",
            "Optima X4-50",
            "T6SG_0F_TRAN3",
            "Optima X6-64",
            "Optima X4-44",

            "T8_TRAN4",
            @"HY600",
            "DU800_96F(SS)",
            "DU400_64F",
            "T6_TRAN4",
            "DU400_50K",
            "Optima Z8-96",
            "DSQ800_120F",
            "T8_80F_1200",
            "T8_72F",
            "DSQ800_20F",
            "M8-87F",
            "Optima Z8-102",
            "DU800Z-68F",
            "DU400-65F",
            "M12-102F",
            "Optima Z4-64",
            "T2-40F",
            "DU600-63NF"
        };





        /// <summary>
        /// Another name set for the same 36 slots; DEVICE_HWOEM_AM_TP2 is this list with slots 1,
        /// 7, 11 and 15 replaced.
        /// </summary>
        public static readonly string[] DEVICE_BK =
        {
            "T4_50F",
            "T4_42F",
            "T4_44F",
            "T6SG_64F",
            "T6SG_64F_3DS",
            "T8SG_68F",
            "T8SG_68FX",
            "T8SG_80F",
            "T8SG_68FX_1200",
            "T6SG_10F_FLK",
            "T6SG_0F_TRANSFER",
            "DT408H",
            "T6SG_0F_TRAN2",
            "T4SG_50F",
            "T6SG_0F_TRAN3",
            "T6SG_64FX_3DS",
            "T4SG_44F",

            "T8SG_8S_TRAN4",
            "DU400_42F",
            "DU800_96F",
            "DU400_64FX",
            "T6SG_6S_TRAN4",
            "DU400_50K",
            "DU800_96F_EE",            
            "DSQ800_120F",
            "T8SG_80F_1200",
            "T8_72F",
            "DSQ800_20F",
            "M8-87F",
            "M8-102F",
            "DU800Z-68F",
            "DU400-65F",
            "M12-102F",
            "DU400-64NF",
            "T2-40F",
            "DU600-63NF"
        };

        /// <summary>
        /// A name for each of the 36 slots, with the text NA where this table has no model; reading
        /// slot 8, for example, returns the four-letter string NA, not null or an empty string.
        /// </summary>
        public static readonly string[] DEVICE_YX =
        {
            "SMT460-2",
            "SMT460R",
            "SMT460",
            "SMT660-1",
            "SMT660-2",
            "SMT880-1",
            "SMT880-2",
            "SMT880-3",
            "NA",
            "NA",
            "NA",
            "NA",
            "NA",
            "SMT550-2",
            "NA",
            "SMT660-3",
            "SMT550-1",
            "NA",

            "SMT660-X",
            "NA",
            "SMT660-2X",
            "NA",
            "NA",
            "SMT880-S",
            "SMT880-X",
            "SMT880-4",
            "NA",
            "NA",
            "SMT880-2X",
            "SMT880-3X",
            "NA",
            "NA",
            "NA",
            "SMT660-3X",
            "SMT220",
            "NA"
        };


        #region // OEM自定义机型
        /// <summary>
        /// Copy of DEVICE_BK with new names in slots 1, 7 and 15, and slot 11 written as
        /// T8SG_DT408H instead of DT408H.
        /// </summary>
        public static readonly string[] DEVICE_HWOEM_AM_TP2 =
        {
            "T4_50F",
            "AM-TP2",
            "T4_44F",
            "T6SG_64F",
            "T6SG_64F_3DS",
            "T8SG_68F",
            "T8SG_68FX",
            "AM-TP50",
            "T8SG_68FX_1200",
            "T6SG_10F_FLK",
            "T6SG_0F_TRANSFER",
            "T8SG_DT408H",
            "T6SG_0F_TRAN2",
            "T4SG_50F",
            "T6SG_0F_TRAN3",
            "AM-AUTO64",
            "T4SG_44F",

            "T8SG_8S_TRAN4",
            "DU400_42F",
            "DU800_96F",
            "DU400_64FX",
            "T6SG_6S_TRAN4",
            "DU400_50K",
            "DU800_96F_EE",            
            "DSQ800_120F",
            "T8SG_80F_1200",
            "T8_72F",
            "DSQ800_20F",
            "M8-87F",
            "M8-102F",
            "DU800Z-68F",
            "DU400-65F",
            "M12-102F",
            "DU400-64NF",
            "T2-40F",
            "DU600-63NF"
        };
        #endregion

        /// <summary>
        /// Copy of DEVICE with slots 7, 13, 15, 16, 26, 28, 29 and 34 renamed; slot 18 keeps
        /// DU400_42F, unlike DEVICE_HW_CYNOTRA and DEVICE_HW_OPTIMA, which use HY600 there.
        /// </summary>
        public static readonly string[] DEVICE_HW_IXNOVEL =
        {
            "T4_50F(BELT)",
            "T4_42F(BELT)",
            "T4_44F(BELT)",
            "T6_64F(S)",
            "T6_64F(FHCAM)",
            "T8_68F(FHCAM)",
            "T8_68F",
            "QM-8080",
            "T8_68FX_1200",
            "T6SG_10F_FLK",
            "T6SG_0F_TRANSFER",
            "DT408H",
            "T6SG_0F_TRAN2",
            "QM-4050",
            "T6SG_0F_TRAN3",
            "QM-6064",
            "QM-4044",

            "T8_TRAN4",
            @"DU400_42F",
            "DU800_96F(SS)",
            "DU400_64F",
            "T6_TRAN4",
            "DU400_50K",
            "DU800_96F(EE)",           
            "DSQ800_120F",
            "T8_80F_1200",
            "QM-8072",
            "DSQ800_20F",
            "QM-M8087",
            "QM-M8102",
            "DU800Z-68F",
            "DU400-65F",
            "M12-102F",
            "DU400-64NF",
            "QM-2040",
            "DU600-63NF"
        };

        /// <summary>
        /// A coarser family name per slot: many slots share one value, as slots 10, 12 and 14 all
        /// give T6_0F_TRANSFER and slots 24, 27, 28 and 29 all give DSQ400. So this table can group
        /// models but cannot tell them apart or map a name back to a single slot.
        /// </summary>
        public static readonly string[] DEV_ =
        {
            "T4_50F",
            "T4_42F",
            "T4_44F",
            "T6_64F",
            "T6_64F",
            "T8_68F",
            "T8_68X",
            "T8_80F",
            "T8_68X_1200",
            "T6_10F_FLK",
            "T6_0F_TRANSFER",
            "T8_DT408H",
            "T6_0F_TRANSFER",
            "T4_50F",
            "T6_0F_TRANSFER",
            "T6_64F",
            "T4_44F",

            "T8_80F",
            @"DU400",
            "DU800",
            "DU400_K",
            "T6_64F",  
            "DU400_K",
            "DU800",
            "DSQ400",

            "T8_80F",
            "T8_80F",
            "DSQ400",
            "DSQ400",
            "DSQ400",
            "DU800",
            "DU400",
            "M12",
            "DU400",
	        "T4_44F",
	        "DU600"
    };

        /// <summary>
        /// Two icon file names picked by index; neither carries a folder, so each resolves against
        /// whatever base path the reader adds or against the working directory.
        /// </summary>
        public static readonly string[] ICON = 
        {
            "128X128_QUATAVO.ico",
            "128X128_YX.ico"
        };

        /// <summary>
        /// The title arrays from here down to IXNOVEL each repeat one string in all three language
        /// slots, so a title reads the same whichever slot is used. The trailing spaces are part of
        /// the values and count in their length.
        /// </summary>
        public static readonly string[] TORVATRA =
        {
            "星河智装贴片机智能版控制系统 V2.0（2020智能版）                        ",
            "星河智装贴片机智能版控制系统 V2.0（2020智能版）                        ",
            "星河智装贴片机智能版控制系统 V2.0（2020智能版）                        "
        };

        /// <summary>
        /// This array and ENGLAND_SOLMERA keep English text in every slot, including the two
        /// Chinese ones.
        /// </summary>
        public static readonly string[] WENZHOUGALRAFEN =
        {
            "Alpha Example Corp  Smt Machine 2018 Intelligent Version",
            "Alpha Example Corp  Smt Machine 2018 Intelligent Version",
            "Alpha Example Corp  Smt Machine 2018 Intelligent Version"
        };

        /// <summary>
        /// Like most title arrays below, this one keeps Chinese text even in slot 2, so choosing
        /// English does not translate the title.
        /// </summary>
        public static readonly string[] WENZHOUDALNOMEX =
        {
            "甲例机电全自动贴片机2018版 （版权所有 星河智装）                        ",
            "甲例机电全自动贴片机2018版 （版权所有 星河智装）                        ",
            "甲例机电全自动贴片机2018版 （版权所有 星河智装）                        "
        };

        public static readonly string[] ENGLAND_SOLMERA =
        {
            "Beta Example Corp. Smt Machine 2018 Intelligent Version",
            "Beta Example Corp. Smt Machine 2018 Intelligent Version",
            "Beta Example Corp. Smt Machine 2018 Intelligent Version"
        };

        public static readonly string[] TORTATRA_JT =
        {
            "乙例科创全自动贴片机2018版                    ",
            "乙例科创全自动贴片机2018版                    ",
            "乙例科创全自动贴片机2018版                    "
        };

        /// <summary>
        /// REGULAR_SMT, CALVIVIO and IXNOVEL hold the same padded text as three separate arrays, so
        /// changing the literal in one leaves the other two as they are.
        /// </summary>
        public static readonly string[] REGULAR_SMT =
        {
            "SMTHW                                                    ",
            "SMTHW                                                    ",
            "SMTHW                                                    "
        };

        public static readonly string[] ELDAVAN_FLK =
        {
            "丙例器材公司 全自动移载机                                  ",
            "丙例器材公司 全自动移载机                                  ",
            "丙例器材公司 全自动移载机                                  "
        };

        public static readonly string[] PRIVEVIK_FLK =
        {
            "HB                                                             ",
            "HB                                                             ",
            "HB                                                             "
        };

        public static readonly string[] CYDARO_STR =
        {
            "丁例                                                 ",
            "丁例                                                 ",
            "丁例                                                 "
        };
        public static readonly string[] TE108_STR =
        {
            "TE108                                                    ",
            "TE108                                                    ",
            "TE108                                                    "
        };

        public static readonly string[] BELSANOR_STR =
        {
            "戊例贴片机控制系统V1.0                                               ",
            "戊例贴片机控制系统V1.0                                               ",
            "戊例贴片机控制系统V1.0                                               "
        };

        public static readonly string[] JALTARO_STR =
        {
            "GAMMA EXAMPLE INC.                                         ",
            "GAMMA EXAMPLE INC.                                         ",
            "GAMMA EXAMPLE INC.                                         "
        };

        public static readonly string[] MIVIRIO_STR =
        {
            "己例电子 DELTA                                         ",
            "己例电子 DELTA                                         ",
            "己例电子 DELTA                                         "
        };

        public static readonly string[] SUZHOU_ALVAVO =
        {
            "庚例器件公司                                   ",
            "庚例器件公司                                   ",
            "庚例器件公司                                   "
        };
        public static readonly string[] KUNSHAN_FENDAVEX =
        {
            "辛例装备公司，服务电话400-000-0000           ",
            "辛例装备公司，服务电话400-000-0000           ",
            "辛例装备公司，服务电话400-000-0000           "
        };

        public static readonly string[] SUZHOU_IXNOVIA =
        {
            "壬例机械公司                               ",
            "壬例机械公司                               ",
            "壬例机械公司                               "
        };

        public static readonly string[] SYDEREN =
        {
            "癸例智造公司                               ",
            "癸例智造公司                               ",
            "癸例智造公司                               "
        };

        public static readonly string[] MELSALIX =
        {
            "子例贴片机控制系统                                  ",
            "子例贴片机控制系统                                  ",
            "子例贴片机控制系统                                  "
        };

        public static readonly string[] CALVIVIO =
        {
            "SMTHW                                                    ",
            "SMTHW                                                    ",
            "SMTHW                                                    "
        };

        public static readonly string[] IXNOVEL =
        {
            "SMTHW                                                    ",
            "SMTHW                                                    ",
            "SMTHW                                                    "
        };

        /// <summary>
        /// Shows the three-slot layout most label arrays below follow: TOTALS[2] gives Totals, and
        /// any slot above 2 throws IndexOutOfRangeException.
        /// </summary>
        public static readonly string[] TOTALS =
        {
            "元件总数",
            "元件总数",
            "Totals"
        };

        public static readonly string[] ENABLE = 
        {
            "启用",
            "启用",
            "Enable"
        };

        public static readonly string[] DISABLE = 
        {
            "禁用",
            "禁用",
            "Disable"
        };

        public static readonly string[] SAVE = 
        {
            "保存",
            "保存",
            "Save"
        };

        public static readonly string[] GOTO = 
        {
            "定位",
            "定位",
            "Goto"
        };

        /// <summary>
        /// Holds typeface names, not text: slots 0 and 1 both resolve to LANG_CHS_2020 and slot 2
        /// to LANG_ENG, so LANGUAGE[lang] gives the font matching the other arrays' text for the
        /// same slot.
        /// </summary>
        public static readonly string[] LANGUAGE = 
        {
            LANG_CHS_2020,
            LANG_CHS_2020,
            LANG_ENG
        };

        /// <summary>
        /// Six strings in two halves: slots 0 to 2 hold the connect label and slots 3 to 5 the
        /// disconnect label, in the same language order. The disconnect text for language slot n is
        /// therefore at n + 3, as CONNECT[2] is Connect and CONNECT[5] is Disconnect. Slots 1 and 4
        /// use traditional characters.
        /// </summary>
        public static readonly string[] CONNECT = 
        {
            "连接设备",
            "連接設備",
            "Connect",
            "断开设备",
            "斷開設備",
            "Disconnect"
        };

        public static readonly string[] NOTICE_INFO = 
        {
            "信息提示",
            "信息提示",
            "Notice Information"
        };

        /// <summary>
        /// Slot 1 of this prompt uses traditional characters, unlike most arrays here, where slot 1
        /// copies slot 0.
        /// </summary>
        public static readonly string[] RESET_ORNOT = 
        {
            "您确定进行复位操作吗？",
            "您確定進行復位操作嗎？",
            "Do you really want to Reset Device?"
        };

        /// <summary>
        /// A_a and A_b further down hold identical strings but are separate arrays, so changing the
        /// literal in one leaves the other as it is.
        /// </summary>
        public static readonly string[] NOZZLE_a =
        {
            "吸嘴",
            "吸嘴",
            "Noz"
        };

        /// <summary>
        /// H_a is the height label while H_b further down is thickness, though both names end the
        /// same way after H.
        /// </summary>
        public static readonly string[] H_a =
        {
            "高度",
            "高度",
            "Height"
        };

        public static readonly string[] A_a =
        {
            "角度",
            "角度",
            "Angle"
        };

        public static readonly string[] NOZZLE_EN =
        {
            "启用吸嘴",
            "启用吸嘴",
            "Nozzle En"
        };

        public static readonly string[] PIK_H =
        {
            "取料高度",
            "取料高度",
            "Pik Height"
        };

        /// <summary>
        /// PIK_Offset and MNT_Offset carry the mm unit in the Chinese text only; the English slot
        /// has no unit.
        /// </summary>
        public static readonly string[] PIK_Offset =
        {
            "取料下压mm",
            "取料下压mm",
            "Pik-Offset"
        };

        public static readonly string[] MNT_Offset =
        {
            "贴装下压mm",
            "贴装下压mm",
            "Mnt-Offset"
        };

        public static readonly string[] HCAM_SPECIAL_PARA =
        {
            "高清相机特参",
            "高清相机特参",
            "Hcam special"
        };

        public static readonly string[] AUTO_PROVDR_DELAY =
        {
            "自动供料延时",
            "自动供料延时",
            "Auto Provider Delay"
        };

        public static readonly string[] AUTO_FEEDER_DELAY =
        {
            "飞达连续换料延时",
            "飞达连续换料延时",
            "Feeder Continuous Change Delay"
        };

        public static readonly string[] DOWN_SPD =
        {
            "下伸速度",
            "下伸速度",
            "Dn Speed"
        };

        public static readonly string[] UP_SPD =
        {
            "上拉速度",
            "上拉速度",
            "Up Speed"
        };

        /// <summary>
        /// PIK_ and MNT_ speed labels split the general DOWN_SPD and UP_SPD pair into a pick and a
        /// mount form; LOAD_HEAD_STR, PCB_HEAD and mSearchString all use the split ones.
        /// </summary>
        public static readonly string[] PIK_DOWN_SPD = 
        {
            "取料下伸速度",
            "取料下伸速度",
            "Pik Dn Speed"
        };

        public static readonly string[] PIK_UP_SPD =
        {
            "取料上拉速度",
            "取料上拉速度",
            "Pik Up Speed"
        };

        public static readonly string[] MNT_DOWN_SPD =
        {
            "贴装下伸速度",
            "贴装下伸速度",
            "Mnt Dn Speed"
        };

        public static readonly string[] MNT_UP_SPD =
        {
            "贴装上拉速度",
            "贴装上拉速度",
            "Mnt Up Speed"
        };

        public static readonly string[] XY_SPD =
        {
            "XY轴速度",
            "XY轴速度",
            "XY Speed"
        };

        public static readonly string[] A_SPD =
        {
            "A轴速度",
            "A轴速度",
            "A Speed"
        };

        public static readonly string[] PIK_DLY =
        {
            "拾取延时",
            "拾取延时",
            "Pik Delay"
        };

        public static readonly string[] MNT_H =
        {
            "贴装高度",
            "贴装高度",
            "Mnt Height"
        };
        public static readonly string[] MNT_DLY =
        {
            "贴装延时",
            "贴装延时",
            "Mnt Delay"
        };

        /// <summary>
        /// LIGHT_a and LIGHT_a6 share their English text, but LIGHT_a6 has a one-character Chinese
        /// form, as do LIGHTOFFSET_a and LIGHTOFFSET_a6. The English values end in a space, so
        /// LIGHT_a[2] + "1" gives "Led 1", while LIGHT_a[0] + "1" joins with no gap, as 光源1.
        /// </summary>
        public static readonly string[] LIGHT_a =
        {
            "光源",
            "光源",
            "Led "
        };

        public static readonly string[] LIGHT_a6 = 
        {
            "光",
            "光",
            "Led "
        };

        public static readonly string[] LIGHTOFFSET_a =
        {
            "补偿",
            "补偿",
            "Delta "
        };

        public static readonly string[] LIGHTOFFSET_a6 =
        {
            "补",
            "补",
            "Delta "
        };

        public static readonly string[] PLATE_CHIP_INDEX =
        {
            "索引",
            "索引",
            "Index"
        };

        public static readonly string[] PLATE_SUB =
        {
            "子盘",
            "子盘",
            "Sub"
        };

        public static readonly string[] IS_HIGH = 
        {
            "是否高料",
            "是否高料",
            "Is High"
        };

        /// <summary>
        /// BOM_NO and CHIP_CODE repeat the Chinese text of STR_BOMHEAD entries 21 and 4 and add
        /// English forms.
        /// </summary>
        public static readonly string[] BOM_NO =
        {
            "BOM编号",
            "BOM编号",
            "Bom No"
        };

        public static readonly string[] CHIP_CODE =
        {
            "物料编码",
            "物料编码",
            "Chip Code"
        };

        public static readonly string[] DESCRPT = 
        {
            "描述",
            "描述",
            "Description"
        };

        public static readonly string[] CHAR_REC = 
        {
            "特征识别",
            "特征识别",
            "Char Rec"
        };

        public static readonly string[] CHAR_DELTA = 
        {
            "识别容差",
            "识别容差",
            "Char Delta"
        };

        public static readonly string[] SUBPCB =
        {
            "子工程",
            "子工程",
            "Sub PCB"
        };

        public static readonly string[] SUBPCBNO =
        {
            "编号",
            "编号",
            "No."
        };

        public static readonly string[] ALL =
        {
            "全部",
            "全部",
            "All"
        };

        public static readonly string[] GROUP = 
        {
            "轮组",
            "轮组",
            "Group"
        };

        public static readonly string[] PCB_ARRAY = 
        {
            "拼板",
            "拼板",
            "PCB Array"
        };

        /// <summary>
        /// CHIP_LABEL, CHIP_VALUE and CHIP_PRINTFOOT carry the same Chinese text as the first three
        /// STR_BOMHEAD headings and also open LOAD_HEAD_STR.
        /// </summary>
        public static readonly string[] CHIP_LABEL =
        {
            "位号",
            "位号",
            "Label"
        };

        public static readonly string[] CHIP_NO =
        {
            "元件号",
            "元件号",
            "Chip No"
        };

        public static readonly string[] CHIP_VALUE =
        {
            "型号",
            "型号",
            "Chip Value"
        };

        public static readonly string[] CHIP_PRINTFOOT = 
        {
            "封装",
            "封装",
            "Footprint"
        };

        /// <summary>
        /// The English text starts with a dash, so an axis letter can go in front: "X" + COORDIN[2]
        /// gives X-Coord and "X" + COORDIN[0] gives X坐标, the same values XCOORDIN holds.
        /// </summary>
        public static readonly string[] COORDIN =
        {
            "坐标",
            "坐标",
            "-Coord"
        };

        public static readonly string[] XCOORDIN = 
        {
            "X坐标",
            "X坐标",
            "X-Coord"
        };

        public static readonly string[] YCOORDIN =
        {
            "Y坐标",
            "Y坐标",
            "Y-Coord"
        };

        /// <summary>
        /// Holds the same strings as A_a; LOAD_HEAD_STR and mSearchString use this one.
        /// </summary>
        public static readonly string[] A_b =
        {
            "角度",
            "角度",
            "Angle"
        };

        /// <summary>
        /// PROVIDER is the column heading; STACK, PLATE and VIBRA below are the three values
        /// collected in PROVIDER_STR.
        /// </summary>
        public static readonly string[] PROVIDER =
        {
            "供料",
            "供料",
            "Provider"
        };

        public static readonly string[] FEEDER_TYPE =
        {
            "供料器型号",
            "供料器型号",
            "Feeder Type"
        };

        public static readonly string[] STACK_NO =
        {
            "料站号",
            "料站号",
            "Feeder No"
        };

        public static readonly string[] NOZZLE_NO = 
        {
            "吸嘴号",
            "吸嘴号",
            "Nozzle No"
        };

        /// <summary>
        /// Shares its Chinese text 型号 with CHIP_VALUE, so only slot 2, Type against Chip Value,
        /// tells the two apart.
        /// </summary>
        public static readonly string[] TYPE =
        {
            "型号",
            "型号",
            "Type"
        };

        public static readonly string[] CAMERA =
        {
            "相机",
            "相机",
            "Camera"
        };

        public static readonly string[] VISUAL =
        {
            "视觉算法",
            "视觉算法",
            "Visual"
        };

        public static readonly string[] LOW_SPEED =
        {
            "降速搬运",
            "降速搬运",
            "Low Speed"
        };

        /// <summary>
        /// The English slot reads Valid; this array heads PCB_HEAD as column 0.
        /// </summary>
        public static readonly string[] ISMOUNT =
        {
            "贴装",
            "贴装",
            "Valid"
        };

        public static readonly string[] SAMEPIK_DELTA =
        {
            "同取容差",
            "同取容差",
            "Pick Delta"
        };

        public static readonly string[] L_b =
        {
            "长度",
            "长度",
            "Length"
        };

        public static readonly string[] W_b =
        {
            "宽度",
            "宽度",
            "Width"
        };

        public static readonly string[] H_b = 
        {
            "厚度",
            "厚度",
            "Thickness"
        };

        public static readonly string[] VISLEVEL =
        {
            "强度",
            "强度",
            "Visual Level"
        };

        /// <summary>
        /// CHIP_L, CHIP_W and CHIP_H are longer forms of L_b, W_b and H_b; the header tables use
        /// the CHIP_ ones, and CHIP_H reads Chip Height in English where H_b reads Thickness.
        /// </summary>
        public static readonly string[] CHIP_L =
        {
            "元件长度",
            "元件长度",
            "Chip Length"
        };

        public static readonly string[] CHIP_W =
        {
            "元件宽度",
            "元件宽度",
            "Chip Width"
        };

        public static readonly string[] CHIP_H =
        {
            "元件厚度",
            "元件厚度",
            "Chip Height"
        };

        public static readonly string[] INSERT = 
        {
            "安装标记",
            "安装标记",
            "Insert Tap"
        };

        public static readonly string[] COUNT =
        {
            "数量",
            "数量",
            "Count"
        };

        public static readonly string[] MULTI_FEEDER =
        {
            "多组供料",
            "多组供料",
            "Multi Providers"
        };

        /// <summary>
        /// Brings its own parentheses, so appending it directly to a label, as CHIP_L[2] + _MM[2],
        /// gives Chip Length(mm).
        /// </summary>
        public static readonly string[] _MM =
        {
            "(毫米)",
            "(毫米)",
            "(mm)"
        };

        public static readonly string[] STACK =
        {
            "料站",
            "料站",
            "Feeder"
        };

        /// <summary>
        /// PLATE is listed both in PROVIDER_STR at 1 and in FEEDER_STR at 6, so changing its text
        /// changes both tables.
        /// </summary>
        public static readonly string[] PLATE =
        {
            "料盘",
            "料盘",
            "Tray"
        };

        public static readonly string[] VIBRA =
        {
            "振动飞达",
            "振动飞达",
            "Vibra Feeder"

        };

        /// <summary>
        /// Every slot ends with a space, so a number appended directly reads Start Index 5.
        /// </summary>
        public static readonly string[] START_IDX = 
        {
            "起始索引 ",
            "起始索引 ",
            "Start Index "
        };

        public static readonly string[] PARA =
        {
            "参数",
            "参数",
            "DATA"
        };

        public static readonly string[] BULK_COPY =
        {
            "批量拷贝",
            "批量拷贝",
            "BULK COPY"
        };

        public static readonly string[] NUMINDEX =
        {
            "编号",
            "编号",
            "INDEX"
        };

        public static readonly string[] SEL =
        {
            "选择",
            "选择",
            "SEL"
        };

        public static readonly string[] SEL_ALL =
        {
            "选择所有",
            "选择所有",
            "SEL ALL"
        };

        public static readonly string[] SEL_USE = 
        {
            "选择使用",
            "选择使用",
            "SEL USE"
        };

        public static readonly string[] EMPTY_PLATE =
        {
            "空料盘",
            "空料盘",
            "EMPTY PLATE"
        };

        public static readonly string[] SCAN_R =
        {
            "扫描半径",
            "扫描半径",
            "Scan R"
        };

        /// <summary>
        /// Differs from SCAN_R only in its Chinese text; both English slots read Scan R, just as
        /// PNO_T and PNO both read Valid Pixels in English.
        /// </summary>
        public static readonly string[] SCAN_RT = 
        {
            "通用扫描半径",
            "通用扫描半径",
            "Scan R"
        };

        public static readonly string[] THRESHOLD =
        {
            "视觉阈值",
            "视觉阈值",
            "Threshold"
        };

        public static readonly string[] PNO_T =
        {
            "有效像素下限",
            "有效像素下限",
            "Valid Pixels"
        };

        public static readonly string[] PNO =
        {
            "有效像素",
            "有效像素",
            "Valid Pixels"
        };

        /// <summary>
        /// STILLDELAYS adds the ms unit in every slot; STILLDELAY below is the same label without
        /// it.
        /// </summary>
        public static readonly string[] STILLDELAYS =
        {
            "拍照延时(ms)",
            "拍照延时(ms)",
            "Capture Delay(ms)"
        };

        public static readonly string[] STILLDELAY =
        {
            "拍照延时",
            "拍照延时",
            "Capture Delay"
        };

        public static readonly string[] NOZZLE_TYPE =
        {
            "吸嘴型号",
            "吸嘴型号",
            "NOZZLE TYPE"
        };

        public static readonly string[] VACCDELAY =
        {
            "真空破坏时间",
            "真空破坏时间",
            "VACC DELAY"
        };

        /// <summary>
        /// PROJECT, SMT_SHOW0 and SMT_SHOW1 end in a colon and a space, so a value can be appended
        /// directly.
        /// </summary>
        public static readonly string[] PROJECT =
        {
            "工程: ",
            "工程: ",
            "PROJECT: "
        };

        public static readonly string[] SMT_SHOW0 =
        {
            "当前工程已贴板组数: ",
            "当前工程已贴板组数: ",
            "COMPLETED PCBA NUMBER: "
        };

        public static readonly string[] SMT_SHOW1 = 
        {
            "当前工程已贴元件数: ",
            "当前工程已贴元件数: ",
            "COMPLETED CHIP NUMBER: "
        };

        /// <summary>
        /// Fills the slots with no label in CAMERA_STR, VISUAL_STR, LOOP_STR and FEEDER_STR;
        /// because those tables hold the array itself, all those slots refer to the same object.
        /// </summary>
        public static readonly string[] N_A =
        {
            "",
            "",
            ""
        };

        /// <summary>
        /// SELECT_ALL, SELECT_ALL_LIST and MANUAL_FILL use traditional characters in slot 1.
        /// </summary>
        public static readonly string[] SELECT_ALL = 
        {
            "全选",
            "全選",
            "Select All"
        };

        public static readonly string[] SELECT_ALL_LIST =
        {
            "全选列表",
            "全選列表",
            "Select All List"
        };

        public static readonly string[] MANUAL_FILL = 
        {
            "手动填充",
            "手動填充",
            "Manual Fill"
        };

        public static readonly string[] CLEAR_EMPTY =
        {
            "清空",
            "清空",
            "Manual Clear"
        };

        public static readonly string[] CHANNEL =
        {
            "通道",
            "通道",
            "Channel"
        };

        /// <summary>
        /// Slot 1 again uses traditional characters; the camera names that follow repeat slot 0
        /// instead.
        /// </summary>
        public static readonly string[] CAM_TYPE = 
        {
            "相机类型",
            "相機類型",
            "Camera Type"
        };

        /// <summary>
        /// CAMERA_STR gathers the five camera names below in their declared order, so their
        /// position there, not their name, links a camera number to its label.
        /// </summary>
        public static readonly string[] MARK_CAM = 
        {
            "MARK相机",
            "MARK相机",
            "MarkCam"
        };

        public static readonly string[] FAST_CAM = 
        {
            "快速相机",
            "快速相机",
            "FastCam"
        };

        public static readonly string[] HIGH_CAM = 
        {
            "高清相机",
            "高清相机",
            "HighCam"
        };

        public static readonly string[] NONE_CAM = 
        {
            "无相机",
            "无相机",
            "NoneCam"
        };

        public static readonly string[] TOP_CAM =
        {
            "TOP相机",
            "TOP相机",
            "TopCam"
        };

        /// <summary>
        /// Maps a camera number to its label array, read as CAMERA_STR[code][lang]: code 2 in
        /// English gives HIGH_CAM[2], HighCam, and code 5 gives N_A. It stores references to the
        /// arrays above, not copies. Static initializers run top to bottom, so those arrays already
        /// exist here; moving this line above MARK_CAM would store null in slot 0.
        /// </summary>
        public static string[][] CAMERA_STR = {MARK_CAM, FAST_CAM, HIGH_CAM, NONE_CAM, TOP_CAM, N_A};

        /// <summary>
        /// Vision algorithm labels; declaring a new one here has no effect on the lookup until it
        /// is also placed in VISUAL_STR.
        /// </summary>
        public static readonly string[] NORMAL_VIS =
        {
            "标准视觉",
            "标准视觉",
            "Standard Algo"
        };

        public static readonly string[] PRECISE_VIS = 
        {
            "精准视觉",
            "精准视觉",
            "Precise Algo"
        };

        public static readonly string[] DRAFT_VIS =
        {
            "模糊视觉",
            "模糊视觉",
            "Draft Algo"
        };

        public static readonly string[] TRI_AG_VIS =
        {
            "三角透镜",
            "三角透镜",
            "Tri-AG Algo"
        };

        public static readonly string[] NO_ANGLE_VIS = 
        {
            "忽略角度",
            "忽略角度",
            "No-Angle Algo"
        };

        public static readonly string[] D45_ANGLE_VIS =
        {
            "半角补偿",
            "半角补偿",
            "45-Angle Algo"
        };

        public static readonly string[] MULTI_REC_VIS = 
        {
            "多体识别",
            "多体识别",
            "Multi Rec"
        };

        public static readonly string[] NORMAL_NEW1_VIS =
        {
            "降噪处理",
            "降噪处理",
            "Normal New1"
        };

        public static readonly string[] NORMAL_FLK_VIS = 
        {
            "FLK铜钉",
            "FLK铜钉",
            "FLK-TD"
        };

        public static readonly string[] NORMAL_FLKMH_VIS = 
        {
            "FLK-MH",
            "FLK-MH",
            "FLK-MH"
        };

        public static readonly string[] NORMAL_FLKDH_VIS =
        {
            "FLK-DH",
            "FLK-DH",
            "FLK-DH"
        };

        public static readonly string[] NORMAL_SOT23_3 =
        {
            "三极管加强",
            "三极管加强",
            "Triode"
        };

        public static readonly string[] NORMAL_ELLIPE = 
        {
            "大功率灯",
            "大功率灯",
            "Normal B-Led"
        };

        public static readonly string[] PRECISE_BGA_VIS =
        {
            "BGA识别",
            "BGA识别",
            "BGA"
        };

        public static readonly string[] NORMAL_BIGREC_VIS = 
        {
            "矩形玻璃片",
            "矩形玻璃片",
            "Normal BigRec"
        };

        public static readonly string[] NORMAL_HN_VIS =
        {
            "无极性电感",
            "无极性电感",
            "Normal Hn"
        };

        /// <summary>
        /// Product-code labels such as this one, BF5325, ICNF7332 and QFP repeat one text in all
        /// three slots, so they read the same in every language.
        /// </summary>
        public static readonly string[] NORMAL_ICN7183_VIS =
        {
            "ICN7183",
            "ICN7183",
            "ICN7183"
        };

        public static readonly string[] NORMAL_REC_VIS =
        {
            "矩形视觉",
            "矩形视觉",
            "Normal Rec"
        };

       
        /// <summary>
        /// CIRCLE and CHESS sit among the algorithm labels and take slots 18 and 19 in VISUAL_STR.
        /// </summary>
        public static readonly string[] CIRCLE =
        {
            "实心吸嘴",
            "实心吸嘴",
            "Circle"
        };

        public static readonly string[] CHESS = 
        {
            "棋盘格",
            "棋盘格",
            "Chess"
        };

        public static readonly string[] NORMAL_TRANREC_VIS = 
        {
            "矩形透光片",
            "矩形透光片",
            "Normal TranRec"
        };

        public static readonly string[] SPECIAL_BF5325_VIS =
        {
            "BF5325",
            "BF5325",
            "BF5325"
        };

        public static readonly string[] MARK_AUTO_PIKXY =
        {
            "自动取料坐标",
            "自动取料坐标",
            "Auto PikXY"
        };

        public static readonly string[] SPECIAL_REC2 =
        {
            "特殊矩形2",
            "特殊矩形2",
            "Special Rec 2"
        };

        public static readonly string[] FOOTPROINT_R =
        {
            "封装匹配",
            "封装匹配",
            "FootPrint Match"
        };

        public static readonly string[] TEST_VIS = 
        {
            "测试",
            "测试",
            "TEST"
        };

        public static readonly string[] CENTORID_FIT_VIS =
        {
            "中心拟合",
            "中心拟合",
            "Centroid Fit"
        };

        public static readonly string[] NORMAL_TRANREC3_VIS =
        {
            "矩形玻璃3",
            "矩形玻璃3",
            "TranRec 3"
        };

        public static readonly string[] GLASS_DIODE =
        {
            "玻璃二极管",
            "玻璃二极管",
            "Glass Diode"
        };

        public static readonly string[] NO_BURR =
        {
            "泡棉毛刺过滤",
            "泡棉毛刺过滤",
            "No Burr"
        };

        public static readonly string[] SPECIAL_BGA0 =
        {
            "异形BGA0",
            "异形BGA0",
            "Special BGA0"
        };

        public static readonly string[] OSC_2PINS =
        {
            "两脚晶振",
            "两脚晶振",
            "OSC 2PINS"
        };

        public static readonly string[] LED2 =
        {
            "大功率灯2",
            "大功率灯2",
            "LED2"
        };

        public static readonly string[] RECDEWHITE =
        {
            "阻容加强(无极)",
            "阻容加强(无极)",
            "R/C White"
        };

        public static readonly string[] DEWHITE =
        {
            "标准加强",
            "标准加强",
            "Pale White"
        };

        public static readonly string[] SIDE3PIN =
        {
            "侧边三脚",
            "侧边三脚",
            "Side 3Pin"
        };
        public static readonly string[] YIX_ICNF7332 =
        {
            "ICNF7332",
            "ICNF7332",
            "ICNF7332"
        };

        public static readonly string[] CBGA =
        {
            "陶瓷BGA",
            "陶瓷BGA",
            "Ceramic BGA"
        };

        /// <summary>
        /// QFP is the last named entry of VISUAL_STR, at 38, just before N_A.
        /// </summary>
        public static readonly string[] QFP =
        {
            "QFP",
            "QFP",
            "QFP"
        };

        /// <summary>
        /// Maps a vision algorithm number to its label array, 40 entries long: NORMAL_VIS is 0,
        /// CIRCLE 18, QFP 38, and N_A closes the list at 39. VISUAL_STR[13][2], for example, gives
        /// BGA. Position is the only key, so inserting an entry before an existing one shifts every
        /// later number, and a stored 25 would no longer show TEST_VIS.
        /// </summary>
        public static string[][] VISUAL_STR =
        {
            NORMAL_VIS,
            PRECISE_VIS,
            DRAFT_VIS,
            TRI_AG_VIS,
            NO_ANGLE_VIS,
            D45_ANGLE_VIS,
            MULTI_REC_VIS,
            NORMAL_NEW1_VIS,
            NORMAL_FLK_VIS,
            NORMAL_FLKMH_VIS,
            NORMAL_FLKDH_VIS,
            NORMAL_SOT23_3,
            NORMAL_ELLIPE,
            PRECISE_BGA_VIS,
            NORMAL_BIGREC_VIS,
            NORMAL_HN_VIS,
            NORMAL_ICN7183_VIS,
            NORMAL_REC_VIS,
            CIRCLE,
            CHESS,
            NORMAL_TRANREC_VIS,
            SPECIAL_BF5325_VIS,
            MARK_AUTO_PIKXY,
            SPECIAL_REC2,
            FOOTPROINT_R,
            TEST_VIS,
            CENTORID_FIT_VIS,
            NORMAL_TRANREC3_VIS,
            GLASS_DIODE,
            NO_BURR,
            SPECIAL_BGA0,
            OSC_2PINS,
            LED2,
            RECDEWHITE,
            DEWHITE,
            SIDE3PIN,
            YIX_ICNF7332,
            CBGA,
            QFP,
            N_A
        };

        /// <summary>
        /// Loop labels start at 1: slot 0 is N_A, then open, half and precise loop, so
        /// LOOP_STR[3][2] gives Pricise Loop. Unlike the other gathering tables, its three rows are
        /// created inline here rather than declared above.
        /// </summary>
        public static string[][] LOOP_STR =
        {
            N_A,
            new string[] { "开环", "开环", "Open Loop" },
            new string[] { "二阶闭环", "二阶闭环", "Half Loop" },
            new string[] { "精准闭环", "精准闭环", "Pricise Loop" },
        };

        /// <summary>
        /// Result labels that OPTIMIZE_STR takes in the order NONE, OK_KEEP, OK_DIFF, FAIL, so
        /// result 0 shows Optimize None and result 3 shows Optimize Fail.
        /// </summary>
        public static readonly string[] OPTIMIZE_NONE =
        {
            "未优化",
            "未优化",
            "Optimize None"
        };

        public static readonly string[] OPTIMIZE_OK_KEEP =
        {
            "成功-不变",
            "成功-不变",
            "Optimize OK Keep"
        };

        public static readonly string[] OPTIMIZE_OK_DIFF =
        {
            "成功-更新",
            "成功-更新",
            "Optimize OK Diff"
        };

        public static readonly string[] OPTIMIZE_FAIL =
        {
            "失败-非法",
            "失败-非法",
            "Optimize Fail"
        };

        public static readonly string[] IMPORT_SET_AS_SIGN =
        {
            "设为标记点",
            "设为标记点",
            "Set As Sign"
        };

        public static readonly string[] DELETE =
        {
            "删除",
            "删除",
            "Delete"
        };

        public static readonly string[] L_DEV =
        {
            "左机",
            "左机",
            "L-DEV"
        };

        public static readonly string[] R_DEV =
        {
            "右机",
            "右机",
            "R-DEV"
        };


        /// <summary>
        /// The T1000 arrays are message texts named by number only; each follows the three-slot
        /// layout, and no table in this class gathers them, so they are read by name.
        /// </summary>
        public static readonly string[] T100000 =
        {
            "(自动旋转180°)",
            "(自动旋转180°)",
            "(Auto Rotate 180°)"
        };

        /// <summary>
        /// A yes or no prompt; its text tells the user that answering yes also moves the tray start
        /// position to the next place.
        /// </summary>
        public static readonly string[] T100001 =
        {
            "是否放回料盘（料盘起始位置会指向下一个）？",
            "是否放回料盘（料盘起始位置会指向下一个）？",
            "Is put back to tray? (The start position will be next.)"
        };

        public static readonly string[] T100002 =
        {
            "识别失败: ",
            "识别失败: ",
            "Recongnize Fail: "
        };

        /// <summary>
        /// The text states that a batch change of station numbers can only set them all to
        /// automatic; the English slot is a full sentence, much longer than the Chinese.
        /// </summary>
        public static readonly string[] T100003 =
        {
            "批量修改料站号只能全部改成[自动]，是否继续？",
            "批量修改料站号只能全部改成[自动]，是否继续？",
            "Batch modification of material station numbers can only be changed to [automatic]. Do you want to continue? "
        };

        public static readonly string[] T100004 =
        {
            "是否确认更新坐标?",
            "是否确认更新坐标?",
            "Are you sure to update the coordinates?"
        };

        /// <summary>
        /// T100005 and T100006 name two modes, automatic match and manual confirm, each as its own
        /// array.
        /// </summary>
        public static readonly string[] T100005 =
        {
            "自动匹配",
            "自动匹配",
            "Auto Match"
        };

        public static readonly string[] T100006 =
        {
            "手动确认",
            "手动确认",
            "Manual Confirm"
        };

        /// <summary>
        /// T100007 and T100008 read as a pair of choices: continue mounting after loading the tray,
        /// or exit.
        /// </summary>
        public static readonly string[] T100007 =
        {
            "已上完料，继续贴装",
            "已上完料，继续贴装",
            "Tray is ready, Continue SMT"
        };

        public static readonly string[] T100008 =
        {
            "退出贴装",
            "退出贴装",
            "Exit"
        };


        /// <summary>
        /// Maps an optimization result number from 0 to 3 to its label array; a number outside that
        /// range throws IndexOutOfRangeException on lookup.
        /// </summary>
        public static string[][] OPTIMIZE_STR =
        {
            OPTIMIZE_NONE,
            OPTIMIZE_OK_KEEP,
            OPTIMIZE_OK_DIFF,
            OPTIMIZE_FAIL
        };

        /// <summary>
        /// Maps a provider kind to its label: 0 feeder, 1 tray, 2 vibration feeder. PLATE and VIBRA
        /// are the same array objects that FEEDER_STR holds at 6 and 7.
        /// </summary>
        public static string[][] PROVIDER_STR =
        {
            STACK,
            PLATE,
            VIBRA
        };

        //输料模式类型定义
        public static readonly string[] CL8_2_0201 =
        {
            "CL8-2-0201",
            "CL8-2-0201",
            "CL8-2-0201"
        };

        /// <summary>
        /// Feeder type names with the same text in all three slots; with CL8_2_0201 above,
        /// FEEDER_STR gathers them.
        /// </summary>
        public static readonly string[] CL8_2 = 
        {
            "CL8-2",
            "CL8-2",
            "CL8-2"
        };

        public static readonly string[] CL8_4 =
        {
            "CL8-4",
            "CL8-4",
            "CL8-4"
        };

        public static readonly string[] CL12 =
        {
            "CL12",
            "CL12",
            "CL12"
        };

        public static readonly string[] CL16 =
        {
            "CL16",
            "CL16",
            "CL16"
        };

        public static readonly string[] CL24 =
        {
            "CL24",
            "CL24",
            "CL24"
        };

        public static readonly string[] CL32 =
        {
            "CL32",
            "CL32",
            "CL32"
        };

        public static readonly string[] CL44 =
        {
            "CL44",
            "CL44",
            "CL44"            
        };

        /// <summary>
        /// Maps a feeder type number to its label, 11 entries: the CL names run from 0 to 5, then
        /// PLATE at 6 and VIBRA at 7 break the run before CL32 at 8 and CL44 at 9, and N_A closes
        /// the list at 10. So FEEDER_STR[8][2] is CL32, and an entry added at the end lands after
        /// N_A, at 11.
        /// </summary>
        public static string[][] FEEDER_STR =
        {
            CL8_2_0201,
            CL8_2,
            CL8_4,
            CL12,
            CL16,
            CL24,
            PLATE,
            VIBRA,
            CL32,
            CL44,
            N_A
        };


        //读入PCB文件参数定义
        public static string[][] LOAD_HEAD_STR =
        {
            CHIP_LABEL,
            CHIP_VALUE,
            CHIP_PRINTFOOT,
            new string[] { "X", "X", "X" },
            new string[] { "Y", "Y", "Y" },
            A_b,
            new string[] {"顶层/底层", "顶层/底层", "LAYER"},
            FEEDER_TYPE,
            STACK_NO,
            NOZZLE_TYPE,
            NOZZLE_NO,
            CAMERA,
            VISUAL,
            new string[] {"精准闭环", "精准闭环", "IS PRICISE"},
            SCAN_R,
            THRESHOLD,
            CHIP_L, CHIP_W, CHIP_H,
            CHAR_REC, CHAR_DELTA,            
            new string[] {"取料下压缓冲", "取料下压缓冲", "PIK H OFFSET"},
            PIK_UP_SPD, PIK_DOWN_SPD, PIK_DLY,
            new string[] {"贴装下压缓冲", "贴装下压缓冲", "MNT H OFFSET"},
            MNT_UP_SPD, MNT_DOWN_SPD, MNT_DLY, SAMEPIK_DELTA,
            new string[] {"是否贴装", "是否贴装", "IS MOUNT"},
            new string[]{"是否降速", "是否降速", "IS LOWSPEED"},
            IS_HIGH,
            new string[] {"拼板号", "拼板号", "ARRAY NO"},
            new string[] {"物料编码", "物料编码", "CHIP CODE"}
        };


        //读入Mark点参数定义
        public static string[][] MARK_PARA_STR = 
        { 
            new string[] { "配置-1", "配置-1", "Config-1" },
            new string[] { "配置-2", "配置-2", "Config-2" },
            new string[] { "配置-3", "配置-3", "Config-3" },
            new string[] { "配置-4", "配置-4", "Config-4" },
            new string[] { "配置-5", "配置-5", "Config-5" },
            new string[] { "配置-6", "配置-6", "Config-6" },
            new string[] { "配置-7", "配置-7", "Config-7" },
            new string[] { "配置-8", "配置-8", "Config-8" },
            new string[] { "配置-9", "配置-9", "Config-9" },
            new string[] { "配置-10", "配置-10", "Config-10" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
            new string[] { "Reserved", "Reserved", "Reserved" },
        };

        /// <summary>
        /// Six LED labels: slot 0 is the overall light and slots 1 to 5 number the LEDs, so LED n
        /// reads MARK_LED_PARA_STR[n]. The English forms use a hyphen, Led-1, unlike LIGHT_a, which
        /// ends in a space.
        /// </summary>
        public static string[][] MARK_LED_PARA_STR =
        {
            new string[] { "照明", "照明", "Light" },
            new string[] { "光源1", "光源1", "Led-1" },
            new string[] { "光源2", "光源2", "Led-2" },
            new string[] { "光源3", "光源3", "Led-3" },
            new string[] { "光源4", "光源4", "Led-4" },
            new string[] { "光源5", "光源5", "Led-5" }
        };

        /// <summary>
        /// Camera adjustment labels in a fixed order: brightness, contrast, saturation, hue and
        /// sharpness, with slot 5 reserved. The two spaces inside 亮  度 and 色  度 are part of the
        /// text.
        /// </summary>
        public static string[][] MARK_CAM_PARA_STR =
        {
            new string[] { "亮  度", "亮  度", "Brightness" },
            new string[] { "对比度", "对比度", "Contrast" },
            new string[] { "饱和度", "饱和度", "Saturation" },
            new string[] { "色  度", "色  度", "Hue" },
            new string[] { "锐利度", "锐利度", "Sharpness" },
            new string[] { "保留", "保留", "Reserved" }
        };

        /// <summary>
        /// Column headings for the PCB table, 39 entries, each pairing a three-slot label with
        /// three numbers; in every entry the first two numbers are equal, as are the labels in
        /// slots 0 and 1. Labels built with Environment.NewLine break into two lines, so Original
        /// and X-Coord stack in one heading; being computed, they are made when the class
        /// initializes, not at compile time. Every label array named here is declared above, as
        /// static initialization order requires.
        /// </summary>
        public static HeadString_St[] PCB_HEAD =
        {
            new HeadString_St(ISMOUNT, new int[]{25, 25, 45}),
            new HeadString_St(GROUP, new int[]{28, 28, 50}),
            new HeadString_St(PCB_ARRAY, new int[]{43, 43, 45}),
            new HeadString_St(CHIP_LABEL, new int[]{42, 42, 50}),
            new HeadString_St(CHIP_VALUE, new int[]{65, 65, 60}),
            new HeadString_St(CHIP_PRINTFOOT, new int[]{60, 60, 72}),
            new HeadString_St(new string[] { "原始" + Environment.NewLine + "X坐标", "原始" + Environment.NewLine + "X坐标", "Original" + Environment.NewLine + "X-Coord" }, new int[]{53, 53, 52}),
            new HeadString_St(new string[] { "原始" + Environment.NewLine + "Y坐标", "原始" + Environment.NewLine + "Y坐标", "Original" + Environment.NewLine + "Y-Coord" }, new int[]{53, 53, 52}),
            new HeadString_St(new string[] { "原始" + Environment.NewLine + "角度", "原始" + Environment.NewLine + "角度", "Original" + Environment.NewLine + "Angle" }, new int[]{54, 54, 58}),
            new HeadString_St(new string[] { "实际" + Environment.NewLine + "X坐标", "实际" + Environment.NewLine + "X坐标", "Real" + Environment.NewLine + "X-Coord" }, new int[]{53, 53, 52}),
            new HeadString_St(new string[] { "实际" + Environment.NewLine + "Y坐标", "实际" + Environment.NewLine + "Y坐标", "Real" + Environment.NewLine + "Y-Coord" }, new int[]{53, 53, 52}),
            new HeadString_St(new string[] { "实际" + Environment.NewLine + "角度", "实际" + Environment.NewLine + "角度", "Real" + Environment.NewLine + "Angle" }, new int[]{54, 54, 58}),
            new HeadString_St(PROVIDER, new int[]{42, 42, 50}),
            new HeadString_St(STACK_NO, new int[]{28, 28, 40}),
            new HeadString_St(NOZZLE_NO, new int[]{28, 28, 40}),
            new HeadString_St(CAMERA, new int[]{44, 44, 50}),
            new HeadString_St(VISUAL, new int[]{44, 44, 60}),
            new HeadString_St(new string[] { "精准闭环", "精准闭环", "Is Pricise" }, new int[]{44, 44, 50}),
            new HeadString_St(LOW_SPEED, new int[]{44, 44, 44}),
            new HeadString_St(new string[] { "导入批次", "导入批次", "Import No" }, new int[]{44, 44, 44}),
            new HeadString_St(FEEDER_TYPE, new int[]{58, 58, 58}),      
            new HeadString_St(NOZZLE_TYPE, new int[]{44, 44, 44}),      
            new HeadString_St(SCAN_R, new int[]{44, 44, 44}),      
            new HeadString_St(THRESHOLD, new int[]{44, 44, 44}),      
            new HeadString_St(CHIP_L, new int[]{44, 44, 44}),      
            new HeadString_St(CHIP_W, new int[]{44, 44, 44}),      
            new HeadString_St(CHIP_H, new int[]{44, 44, 44}),      
            new HeadString_St(new string[] { "特征识别", "特征识别", "Char Check" }, new int[]{44, 44, 44}),      
            new HeadString_St(new string[] { "识别容差", "识别容差", "Char Check Rate" }, new int[]{44, 44, 44}),    
            new HeadString_St(new string[] { "取料下压缓冲", "取料下压缓冲", "Pik H Offset" }, new int[]{58, 58, 58}),
            new HeadString_St(PIK_UP_SPD, new int[]{58, 58, 58}),      
            new HeadString_St(PIK_DOWN_SPD, new int[]{58, 58, 58}),     
            new HeadString_St(PIK_DLY, new int[]{44, 44, 44}),     
            new HeadString_St(new string[] { "贴装下压缓冲", "贴装下压缓冲", "Mnt H Offset" }, new int[]{58, 58, 58}),   
            new HeadString_St(MNT_UP_SPD, new int[]{58, 58, 58}),      
            new HeadString_St(MNT_DOWN_SPD, new int[]{58, 58, 58}),     
            new HeadString_St(MNT_DLY, new int[]{44, 44, 44}),   
            new HeadString_St(SAMEPIK_DELTA, new int[]{44, 44, 44}),
            new HeadString_St(IS_HIGH, new int[]{44, 44, 44}),
        };



        /// <summary>
        /// Search field names that run alongside PCB_HEAD: both have 39 entries, and slot n names
        /// the same column, as slot 12 is PROVIDER in each. The differences are slot 0, which is
        /// ALL instead of ISMOUNT, and slots 6 to 8, which use plain XCOORDIN, YCOORDIN and A_b
        /// instead of the Original headings. A PCB_HEAD column added without a matching entry here
        /// at the same position misaligns every later search field.
        /// </summary>
        public static string[][] mSearchString =
        {
            ALL,
            GROUP,
            PCB_ARRAY,
            CHIP_LABEL,
            CHIP_VALUE,
            CHIP_PRINTFOOT,
            XCOORDIN,
            YCOORDIN,
            A_b,
            new string[] { "实际" + Environment.NewLine + "X坐标", "实际" + Environment.NewLine + "X坐标", "Real" + Environment.NewLine + "X-Coord" },
            new string[] { "实际" + Environment.NewLine + "Y坐标", "实际" + Environment.NewLine + "Y坐标", "Real" + Environment.NewLine + "Y-Coord" },
            new string[] { "实际" + Environment.NewLine + "角度", "实际" + Environment.NewLine + "角度", "Real" + Environment.NewLine + "Angle" },
            PROVIDER,
            STACK_NO,
            NOZZLE_NO,
            CAMERA,
            VISUAL,
            new string[] { "精准闭环", "精准闭环", "Is Pricise" },
            LOW_SPEED,
            new string[] { "导入批次", "导入批次", "Import No" },
            FEEDER_TYPE,
            NOZZLE_TYPE,
            SCAN_R,
            THRESHOLD,
            CHIP_L, 
            CHIP_W, 
            CHIP_H,
            new string[] { "特征识别", "特征识别", "Char Check" },
            new string[] { "识别容差", "识别容差", "Char Check Rate" },
            new string[] { "取料下压缓冲", "取料下压缓冲", "Pik H Offset" },
            PIK_UP_SPD, 
            PIK_DOWN_SPD, 
            PIK_DLY,
            new string[] { "贴装下压缓冲", "贴装下压缓冲", "Mnt H Offset" },
            MNT_UP_SPD, 
            MNT_DOWN_SPD, 
            MNT_DLY,
            SAMEPIK_DELTA,
            IS_HIGH
        };

    }
}
