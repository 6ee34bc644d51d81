/*
 * Describes the camera capture drivers. CamDrvData holds one driver's fixed traits together with
 * per-channel run state, and CAMS.DRV is a static table of ten preset descriptors. Each table
 * entry first runs the constructor, which sizes the per-channel arrays to 16 and creates two
 * preview boxes. The object initializer then sets drv, the sizes, vrate, the zoom flag, the
 * default parameters and the description strings. Fields the initializer leaves out keep their
 * constructor or default values, so pixbytes, is_cb_mode, default_offset, mark_preview_ratio,
 * chns_per_card and program_bits start at zero or false in every entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVDANO
{
    /// <summary>
    /// An instance carries both the static traits and mutable state. The DRV entries are shared
    /// static objects, so any state written to one of them is visible program-wide.
    /// </summary>
    public class CamDrvData
    {
        public CamDrv drv;
        public Size raw;
        public Size usr;
        public float vrate;
        public string[] des;
        public int[] default_para;
        public int pixbytes;
        public bool is_cb_mode;
        public int default_offset;
        public float mark_preview_ratio;

        public int chns_per_card;
        public int program_bits;
        public int cards;
        public bool drvstate;
        public int channels;

        public IntPtr[] hd;
        public volatile int openpreview_mask;
        /// <summary>
        /// volatile applies only to the three array references. Reads and writes of individual
        /// elements get no volatile semantics.
        /// </summary>
        public volatile bool[] is_stillreceived, is_stillstart, is_xshoot;

        public bool[] is_ch_used;
        public int[] fn;
        public CameraType[] camtype;
        public int[] winRect;
        public IntPtr[] winhandle;
        public PictureBox[] winPreview;
        public byte[][] pYuvBuffer;
        public byte[][] pRgbBuffer;
        public string[] cards_name;
        /// <summary>
        /// Per-channel arrays get 16 slots each and the window arrays get 2. Any channel index has
        /// to fall in 0 to 15.
        /// </summary>
        public CamDrvData()
        {
            cards = 0;
            drvstate = false;
            channels = 0;
            openpreview_mask = 0;
            is_stillreceived = new bool[16];
            for (int i = 0; i < 16; i++) is_stillreceived[i] = false;
            is_stillstart = new bool[16];
            for (int i = 0; i < 16; i++) is_stillstart[i] = false;
            is_xshoot = new bool[16];
            for (int i = 0; i < 16; i++) is_xshoot[i] = false;
            hd = new IntPtr[16];
            // Handles start at -1, not IntPtr.Zero, so testing a slot against zero does not show
            // it as unset.
            for (int i = 0; i < 16; i++) hd[i] = (IntPtr)(-1);
            pYuvBuffer = new byte[16][];
            for (int i = 0; i < 16; i++) pYuvBuffer[i] = null;
            pRgbBuffer = new byte[16][];
            for (int i = 0; i < 16; i++) pRgbBuffer[i] = null;
            is_ch_used = new bool[16];
            for (int i = 0; i < 16; i++) is_ch_used[i] = false;
            fn = new int[16];
            for (int i = 0; i < 16; i++) fn[i] =0;
            camtype = new CameraType[16];
            for (int i = 0; i < 16; i++) camtype[i] = CameraType.N_A;
            winRect = new int[4];
            winhandle = new IntPtr[2]; winhandle[0] = IntPtr.Zero; winhandle[1] = IntPtr.Zero;
            winPreview = new PictureBox[2];
            // Each instance creates two PictureBox controls. Building DRV therefore creates 20 of
            // them when CAMS is first touched.
            winPreview[0] = new PictureBox();
            winPreview[1] = new PictureBox();
            cards_name = new string[16];
            for (int i = 0; i < 16; i++) cards_name[i] = "";
        }
        public bool is_support_zoom;
    };
    public static class CAMS
    {
        /// <summary>
        /// readonly fixes only the array reference; the entries and their fields remain writable.
        /// Every usr size is square. The first three entries crop to 542 from a raw height of 576,
        /// and their vrate is 550/576, about 0.955. The float casts are needed because integer
        /// division would give 0. For the others, the usr side equals the raw height (MV500:
        /// 2592x1944 becomes 1944x1944) and vrate is 1. Only UBA has is_support_zoom set to false.
        /// In each des array the first two strings are identical.
        /// </summary>
        public  static readonly CamDrvData[] DRV = {
                                                new CamDrvData(){drv = CamDrv.JVS900, raw = new Size(704, 576), usr = new Size(542,542), vrate = (float)550/(float)576, is_support_zoom = true,
                                                                  default_para = new int[]{80,200,127,127},des=new string[]{"老黄卡900", "老黄卡900", "Yellow Card 900"}},
                                                new CamDrvData(){drv = CamDrv.JVS960S, raw = new Size(704, 576), usr = new Size(542,542), vrate = (float)550/(float)576, is_support_zoom = true,
                                                                  default_para = new int[]{80,200,127,127},des=new string[]{"老黄卡890/960", "老黄卡890/960", "Yellow Card 890/960"}},
                                                new CamDrvData(){drv = CamDrv.LLZ, raw = new Size(704, 576), usr = new Size(542,542), vrate = (float)550/(float)576,is_support_zoom = true,
                                                                  default_para = new int[]{80,200,127,127},des=new string[]{"老蓝卡", "老蓝卡", "Old Blue Card"}},
                                                new CamDrvData(){drv = CamDrv.AHD4, raw = new Size(1280, 720), usr = new Size(720,720), vrate = (float)1, is_support_zoom = true,
                                                                  default_para = new int[]{80,200,127,127},des=new string[]{"720P卡4路", "720P卡4路", "720P Card 4 channels"}},
                                                new CamDrvData(){drv = CamDrv.AHD8, raw = new Size(1280, 720), usr = new Size(720,720), vrate = (float)1, is_support_zoom = true,
                                                                  default_para = new int[]{136,146,136,0},des=new string[]{"720P卡8路", "720P卡8路", "720P Card 8 channels"}},
                                                new CamDrvData(){drv = CamDrv.KSJ500, raw = new Size(1944, 1944), usr = new Size(1944,1944), vrate = (float)1, is_support_zoom = true,                                                                  
                                                                  default_para = new int[]{60,25,127,127},des=new string[]{"USB 500万", "USB 500万", "USB Camera 500W"}},
                                                new CamDrvData(){drv = CamDrv.MV500, raw = new Size(2592, 1944), usr = new Size(1944,1944), vrate = (float)1, is_support_zoom = true,
                                                                  default_para = new int[]{60,25,127,127},des=new string[]{"MVUSB 500万", "MVUSB 500万", "MVUSB Camera 500W"}},
                                                new CamDrvData(){drv = CamDrv.MV1000, raw = new Size(3664, 2748), usr = new Size(2748,2748), vrate = (float)1, is_support_zoom = true,
                                                                  default_para = new int[]{60,25,127,127},des=new string[]{"MVUSB 1000万", "MVUSB 1000万", "MVUSB Camera 1000W"}},
                                                new CamDrvData(){drv = CamDrv.UBA, raw = new Size(960, 720), usr = new Size(720,720), is_support_zoom = false, vrate = (float)1,
                                                                  default_para = new int[]{16,50,0,0},des=new string[]{"720P UBA", "720P UBA", "720P UBA"}},
                                                new CamDrvData(){drv = CamDrv.NONE, raw = new Size(1280, 720), usr = new Size(720,720), is_support_zoom = true, vrate = (float)1,
                                                                  default_para = new int[]{80,200,127,127},des=new string[]{"720P卡测试", "720P卡测试", "720P Card Test"}},
                                                };
    }
}
