/*
 * Static tables of the device models and visual modes that each build variant offers. Each build
 * has its own DeviceType array, and DevList gathers 22 of the 23 device arrays into one jagged
 * array. A build's slot in that jagged array comes only from where it sits in the DevList
 * initializer. Fourteen builds also have a VisualType array, declared in the same order as the
 * first fourteen DevList entries, but no jagged array of visual lists is built here. Lists with
 * equal contents are still separate arrays, so an edit must be repeated in each one.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EVDANO
{
    /// <summary>
    /// Only public static arrays live here. readonly fixes only the field's reference, so array
    /// elements can still be assigned at run time. Such a change is seen through every reference to
    /// that array, including the copy held in DevList.
    /// </summary>
    public static class OEM
    {
        /// <summary>
        /// The widest model list, with 29 entries. DevList_CALVIVIO holds the same 29 models in the
        /// same order, but it is a separate array, so an edit here does not carry over to it.
        /// </summary>
        public static readonly DeviceType[] DevList_QUATAVO = { DeviceType.HW_T2_40F, DeviceType.HW_4_42, DeviceType.HW_4_44, DeviceType.HW_4_50, DeviceType.HW_4SG_44, DeviceType.HW_4SG_50,
                                                             DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX, DeviceType.HW_8S, DeviceType.HW_8SX, DeviceType.HW_8SX_72F, DeviceType.HW_8S_PLUS,
                                                             DeviceType.HW_8SP_1200, DeviceType.HW_6S_TRAN4, DeviceType.HW_8S_TRAN4, DeviceType.DUDU_400, DeviceType.DUDU_400_64FX, DeviceType.DU400_64NF,
                                                             DeviceType.DU400_65F, DeviceType.DU600_63NF, DeviceType.DUDU_800, DeviceType.DUDU_800_E, DeviceType.DU800_Z, DeviceType.DSQ800_120F, DeviceType.DSQ800_20F,
                                                             DeviceType.M8_87F, DeviceType.M8_102F, DeviceType.M12_102F };
        /// <summary>
        /// The order here, HW_4_42, HW_8SX_72F, HW_8S_PLUS, HW_6SX, differs from the order in
        /// QUATAVO. This array is not among the DevList entries, so it can be reached only by its
        /// own name, never by position.
        /// </summary>
        public static readonly DeviceType[] DevList_QUATAVO_AM = { DeviceType.HW_4_42, DeviceType.HW_8SX_72F, DeviceType.HW_8S_PLUS, DeviceType.HW_6SX };
        /// <summary>
        /// It has 21 models, all of them also in QUATAVO. It leaves out the eight models
        /// HW_8SX_72F, both TRAN4 models, DU400_65F, DUDU_800, DU800_Z, DSQ800_20F and M12_102F.
        /// The DUDU and DU models come before HW_8S here, while QUATAVO lists them after the HW
        /// models.
        /// </summary>
        public static readonly DeviceType[] DevList_RENNENIX = { DeviceType.HW_T2_40F, DeviceType.HW_4_42, DeviceType.HW_4_44, DeviceType.HW_4_50, DeviceType.HW_4SG_44, DeviceType.HW_4SG_50,
                                                                        DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX, DeviceType.DUDU_400, DeviceType.DUDU_400_64FX, DeviceType.DU400_64NF, DeviceType.DU600_63NF, DeviceType.HW_8S,
                                                                        DeviceType.HW_8SX, DeviceType.HW_8S_PLUS, DeviceType.HW_8SP_1200, DeviceType.DUDU_800_E, DeviceType.DSQ800_120F, DeviceType.M8_87F, DeviceType.M8_102F };
        /// <summary>
        /// JALBERIO, JALSADEX_RTR and ZENSANO have identical contents and are the only lists with
        /// HW_8SX_1200. Each is its own array, so keeping them equal means editing all three.
        /// </summary>
        public static readonly DeviceType[] DevList_JALBERIO = { DeviceType.HW_4_42, DeviceType.HW_4_44, DeviceType.HW_4_50, DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX,
                                                                        DeviceType.HW_8S, DeviceType.HW_8SX, DeviceType.HW_8S_PLUS, DeviceType.HW_8SX_1200 };
        public static readonly DeviceType[] DevList_JALSADEX_RTR = { DeviceType.HW_4_42, DeviceType.HW_4_44, DeviceType.HW_4_50, DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX,
                                                                    DeviceType.HW_8S, DeviceType.HW_8SX, DeviceType.HW_8S_PLUS, DeviceType.HW_8SX_1200 };
        public static readonly DeviceType[] DevList_ZENSANO = { DeviceType.HW_4_42, DeviceType.HW_4_44, DeviceType.HW_4_50, DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX,
                                                                   DeviceType.HW_8S, DeviceType.HW_8SX, DeviceType.HW_8S_PLUS, DeviceType.HW_8SX_1200 };
        /// <summary>
        /// It has 19 models, starting at HW_4SG_44, so there is no HW_T2_40F or HW_4_xx entry.
        /// Unlike most larger lists it has no plain HW_8S. It is DevList entry 5, and the visual
        /// list in the matching position is named VisualList_REGULAR_ZB_SMT.
        /// </summary>
        public static readonly DeviceType[] DevList_REGULAR_SMT = { DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX, DeviceType.HW_8SX, DeviceType.HW_8SX_72F,
                                                                   DeviceType.HW_8S_PLUS, DeviceType.DUDU_400, DeviceType.DUDU_400_64FX, DeviceType.DU400_64NF, DeviceType.DU600_63NF, DeviceType.DUDU_800, DeviceType.DUDU_800_E,
                                                                   DeviceType.DU800_Z, DeviceType.DSQ800_120F, DeviceType.DSQ800_20F, DeviceType.M8_87F, DeviceType.M8_102F };
        /// <summary>
        /// HW_6_FLK appears only here and in PRIVEVIK_YIZAIJI. These two builds are also the only
        /// ones whose method lists carry the NormalFLK modes.
        /// </summary>
        public static readonly DeviceType[] DevList_ELDAVAN_YIZAIJI = { DeviceType.HW_6_FLK };
        /// <summary>
        /// It is DevList entry 7 and holds a single model.
        /// </summary>
        public static readonly DeviceType[] DevList_PRILELIA = { DeviceType.HW_6S };
        /// <summary>
        /// HW_6_TRANSFER appears in no other list.
        /// </summary>
        public static readonly DeviceType[] DevList_RENVETRA = { DeviceType.HW_6S, DeviceType.HW_6_TRANSFER };
        /// <summary>
        /// HW_DT408H appears in no other list.
        /// </summary>
        public static readonly DeviceType[] DevList_TORVILIN = { DeviceType.HW_8SX, DeviceType.HW_8S_PLUS, DeviceType.HW_DT408H };
        /// <summary>
        /// HW_6S_TRAN3 appears in no other list. The TRAN4 models appear in QUATAVO, CALVIVIO and
        /// SYDEREN.
        /// </summary>
        public static readonly DeviceType[] DevList_CYDARO = { DeviceType.HW_6S_TRAN3 };
        /// <summary>
        /// Both models here also appear in MIVIRIO and in every larger HW list.
        /// </summary>
        public static readonly DeviceType[] DevList_FENRALIX = { DeviceType.HW_6S, DeviceType.HW_6SX };
        /// <summary>
        /// It has the same single model as ELDAVAN_YIZAIJI, but it is a separate array at DevList
        /// entry 12, against entry 6 for the other.
        /// </summary>
        public static readonly DeviceType[] DevList_PRIVEVIK_YIZAIJI = { DeviceType.HW_6_FLK };
        /// <summary>
        /// HW_8S_TRAN4 comes first here, the reverse of the order in QUATAVO and CALVIVIO.
        /// </summary>
        public static readonly DeviceType[] DevList_SYDEREN = { DeviceType.HW_8S_TRAN4, DeviceType.HW_6S_TRAN4 };
        /// <summary>
        /// It has 12 models: the HW_4SG to HW_8S_PLUS range without HW_8SX_72F, followed by four
        /// DUDU models.
        /// </summary>
        public static readonly DeviceType[] DevList_BELSANOR = { DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX, DeviceType.HW_8S, DeviceType.HW_8SX, DeviceType.HW_8S_PLUS,
                                                               DeviceType.DUDU_400, DeviceType.DUDU_400_64FX, DeviceType.DUDU_800, DeviceType.DUDU_800_E };
        /// <summary>
        /// It is BELSANOR with HW_8SX_72F inserted between HW_8SX and HW_8S_PLUS, which gives 13
        /// models.
        /// </summary>
        public static readonly DeviceType[] DevList_JALTARO = { DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX, DeviceType.HW_8S, DeviceType.HW_8SX, DeviceType.HW_8SX_72F,
                                                             DeviceType.HW_8S_PLUS, DeviceType.DUDU_400, DeviceType.DUDU_400_64FX, DeviceType.DUDU_800, DeviceType.DUDU_800_E };
        /// <summary>
        /// Its three models are the HW_6 family, in the same relative order as in the larger lists.
        /// </summary>
        public static readonly DeviceType[] DevList_MIVIRIO = { DeviceType.HW_6, DeviceType.HW_6S, DeviceType.HW_6SX };
        /// <summary>
        /// It has seven models. HW_4SG_44, HW_4SG_50, HW_6SX, HW_8S_PLUS and M8_102F also appear in
        /// IXNOVEL, while DU400_64NF and DUDU_800_E do not. It sits at DevList entry 18, after
        /// CYNOTRA.
        /// </summary>
        public static readonly DeviceType[] DevList_QUATAVO_OPTIMA = { DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6SX, DeviceType.HW_8S_PLUS,
                                                                    DeviceType.DU400_64NF, DeviceType.DUDU_800_E, DeviceType.M8_102F };
        /// <summary>
        /// Its single model is DUDU_400. It sits at DevList entry 17.
        /// </summary>
        public static readonly DeviceType[] DevList_QUATAVO_CYNOTRA = { DeviceType.DUDU_400 };
        /// <summary>
        /// It holds only the two HW_4SG models.
        /// </summary>
        public static readonly DeviceType[] DevList_QUATAVO_MELSALIX = { DeviceType.HW_4SG_44, DeviceType.HW_4SG_50 };
        /// <summary>
        /// It has seven models and shares five of them with QUATAVO_OPTIMA. It adds HW_T2_40F and
        /// HW_8SX_72F. It is the final DevList entry, index 21.
        /// </summary>
        public static readonly DeviceType[] DevList_IXNOVEL = { DeviceType.HW_T2_40F, DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6SX, DeviceType.HW_8SX_72F,
                                                               DeviceType.HW_8S_PLUS, DeviceType.M8_102F };
        /// <summary>
        /// It is DevList entry 20, placed ahead of IXNOVEL.
        /// </summary>
        public static readonly DeviceType[] DevList_CALVIVIO = { DeviceType.HW_T2_40F, DeviceType.HW_4_42, DeviceType.HW_4_44, DeviceType.HW_4_50, DeviceType.HW_4SG_44, DeviceType.HW_4SG_50, DeviceType.HW_6,
                                                              DeviceType.HW_6S, DeviceType.HW_6SX, DeviceType.HW_8S, DeviceType.HW_8SX, DeviceType.HW_8SX_72F, DeviceType.HW_8S_PLUS, DeviceType.HW_8SP_1200,
                                                              DeviceType.HW_6S_TRAN4, DeviceType.HW_8S_TRAN4, DeviceType.DUDU_400, DeviceType.DUDU_400_64FX, DeviceType.DU400_64NF, DeviceType.DU400_65F,
                                                              DeviceType.DU600_63NF, DeviceType.DUDU_800, DeviceType.DUDU_800_E, DeviceType.DU800_Z, DeviceType.DSQ800_120F,
                                                              DeviceType.DSQ800_20F, DeviceType.M8_87F, DeviceType.M8_102F, DeviceType.M12_102F };

        /// <summary>
        /// Static field initializers run in textual order, so this array must stay below the lists
        /// it gathers, or it would capture nulls. It holds the same array instances, not copies.
        /// Callers reach a build's list by position, so inserting or reordering entries shifts
        /// every later build. Here CYNOTRA comes before OPTIMA, and CALVIVIO before IXNOVEL,
        /// which is the reverse of their declaration order.
        /// </summary>
        public static DeviceType[][] DevList = { DevList_QUATAVO, DevList_RENNENIX, DevList_JALBERIO, DevList_JALSADEX_RTR, DevList_ZENSANO,
                                                 DevList_REGULAR_SMT, DevList_ELDAVAN_YIZAIJI, DevList_PRILELIA, DevList_RENVETRA, DevList_TORVILIN,
                                                 DevList_CYDARO, DevList_FENRALIX, DevList_PRIVEVIK_YIZAIJI, DevList_SYDEREN, DevList_BELSANOR, DevList_JALTARO, DevList_MIVIRIO,
                                                 DevList_QUATAVO_CYNOTRA, DevList_QUATAVO_OPTIMA, DevList_QUATAVO_MELSALIX, DevList_CALVIVIO, DevList_IXNOVEL };

        /// <summary>
        /// With 27 modes this is the longest visual list. GlassDiode, TranRec1, NozzleCircle,
        /// Special_Rec2, FootPrint_R, RecDeWhite, DeWhite and TEST appear in no other visual list.
        /// CeramicBGA comes before QFP here, while most other lists put QFP first.
        /// </summary>
        public static readonly VisualType[] VisualList_QUATAVO = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.Rectangle, VisualType.ConvexBGA,
                                                                VisualType.CeramicBGA, VisualType.QFP, VisualType.SOT23_3, VisualType.Ellipe, VisualType.GlassDiode, VisualType.TriAG,
                                                                VisualType.NonpolarHn, VisualType.TranRec0, VisualType.TranRec1, VisualType.YIX_ICNT7183, VisualType.NozzleCircle, VisualType.YIX_BF5325, VisualType.YIX_ICNF7332,
                                                                VisualType.Special_Rec2, VisualType.Oscillator_2Pin, VisualType.LED2, VisualType.FootPrint_R, VisualType.RecDeWhite, VisualType.DeWhite,
                                                                VisualType.SIDE3PIN, VisualType.TEST };

        /// <summary>
        /// JALBERIO and FENRALIX hold exactly this list. ZENSANO and CYDARO are the same without
        /// SIDE3PIN. JALSADEX_RTR also lacks SIDE3PIN and puts YIX_ICNT7183 ahead of TranRec0.
        /// </summary>
        public static readonly VisualType[] VisualList_RENNENIX = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.Rectangle, VisualType.ConvexBGA, VisualType.QFP,
                                                                           VisualType.CeramicBGA, VisualType.SOT23_3, VisualType.Ellipe, VisualType.TriAG, VisualType.NonpolarHn, VisualType.TranRec0, VisualType.YIX_ICNT7183,
                                                                           VisualType.YIX_BF5325, VisualType.SIDE3PIN };
        public static readonly VisualType[] VisualList_JALBERIO = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.Rectangle, VisualType.ConvexBGA, VisualType.QFP,
                                                                           VisualType.CeramicBGA, VisualType.SOT23_3, VisualType.Ellipe, VisualType.TriAG, VisualType.NonpolarHn, VisualType.TranRec0, VisualType.YIX_ICNT7183,
                                                                           VisualType.YIX_BF5325, VisualType.SIDE3PIN };
        public static readonly VisualType[] VisualList_JALSADEX_RTR = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.Rectangle, VisualType.ConvexBGA, VisualType.QFP,
                                                                       VisualType.CeramicBGA, VisualType.SOT23_3, VisualType.Ellipe, VisualType.TriAG, VisualType.NonpolarHn, VisualType.YIX_ICNT7183, VisualType.TranRec0, VisualType.YIX_BF5325 };
        public static readonly VisualType[] VisualList_ZENSANO = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.Rectangle, VisualType.ConvexBGA, VisualType.QFP,
                                                                      VisualType.CeramicBGA, VisualType.SOT23_3, VisualType.Ellipe, VisualType.TriAG, VisualType.NonpolarHn, VisualType.TranRec0, VisualType.YIX_ICNT7183,
                                                                      VisualType.YIX_BF5325 };
        /// <summary>
        /// Besides QUATAVO, this is the only list offering YIX_ICNF7332, Oscillator_2Pin and LED2.
        /// </summary>
        public static readonly VisualType[] VisualList_REGULAR_ZB_SMT = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.ConvexBGA, VisualType.QFP, VisualType.CeramicBGA,
                                                                         VisualType.Rectangle, VisualType.SOT23_3, VisualType.Ellipe, VisualType.TriAG, VisualType.NonpolarHn, VisualType.TranRec0, VisualType.YIX_ICNT7183,
                                                                         VisualType.YIX_BF5325, VisualType.YIX_ICNF7332, VisualType.Oscillator_2Pin, VisualType.LED2, VisualType.SIDE3PIN };
        /// <summary>
        /// Identical to PRIVEVIK_YIZAIJI but a separate array. The FLK modes appear only in these
        /// two lists.
        /// </summary>
        public static readonly VisualType[] VisualList_ELDAVAN_YIZAIJI = { VisualType.Normal, VisualType.NormalFLK, VisualType.NormalFLK_MH, VisualType.NormalFLK_DH };
        /// <summary>
        /// These are only the first two modes. Every non-FLK list begins with the same two.
        /// </summary>
        public static readonly VisualType[] VisualList_PRILELIA = { VisualType.Normal, VisualType.Draft };
        /// <summary>
        /// It has 13 modes: the RENNENIX list without QFP, CeramicBGA and SIDE3PIN.
        /// </summary>
        public static readonly VisualType[] VisualList_RENVETRA = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.Rectangle, VisualType.ConvexBGA,
                                                                        VisualType.SOT23_3, VisualType.Ellipe, VisualType.TriAG, VisualType.NonpolarHn, VisualType.TranRec0, VisualType.YIX_ICNT7183, VisualType.YIX_BF5325 };
        /// <summary>
        /// These are just the four modes that open every non-FLK list except PRILELIA.
        /// </summary>
        public static readonly VisualType[] VisualList_TORVILIN = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle };
        public static readonly VisualType[] VisualList_CYDARO = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.Rectangle, VisualType.ConvexBGA, VisualType.QFP, VisualType.CeramicBGA,
                                                                  VisualType.SOT23_3, VisualType.Ellipe, VisualType.TriAG, VisualType.NonpolarHn, VisualType.TranRec0, VisualType.YIX_ICNT7183, VisualType.YIX_BF5325 };
        public static readonly VisualType[] VisualList_FENRALIX = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.Rectangle, VisualType.ConvexBGA, VisualType.QFP, VisualType.CeramicBGA, VisualType.SOT23_3,
                                                                 VisualType.Ellipe, VisualType.TriAG, VisualType.NonpolarHn, VisualType.TranRec0, VisualType.YIX_ICNT7183, VisualType.YIX_BF5325, VisualType.SIDE3PIN };
        public static readonly VisualType[] VisualList_PRIVEVIK_YIZAIJI = { VisualType.Normal, VisualType.NormalFLK, VisualType.NormalFLK_MH, VisualType.NormalFLK_DH };
        /// <summary>
        /// It has 10 modes and none of them is Rectangle, QFP, CeramicBGA or any YIX_ mode.
        /// ConvexBGA follows D45Angle directly.
        /// </summary>
        public static readonly VisualType[] VisualList_SYDEREN = { VisualType.Normal, VisualType.Draft, VisualType.NoAngle, VisualType.D45Angle, VisualType.ConvexBGA,VisualType.SOT23_3, VisualType.Ellipe, VisualType.TriAG,
                                                                    VisualType.NonpolarHn, VisualType.TranRec0 };
    }
}
