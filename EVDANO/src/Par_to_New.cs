/*
 * Plain data holder of public point, size and float fields, several as fixed six-element arrays,
 * with no methods.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EVDANO
{
    public class Par_to_New
    {
        /// <summary>
        /// Each array starts with six zeroed entries, indexes 0 to 5.
        /// </summary>
        public Point[] Hspd_Visual_C = new Point[6];
        public Point Hspd_Visual_XY;
        public float[] Hspd_Scale = new float[6];
        public float Hpix_Scale;
        public float[] Hspd_CA = new float[6];
        public float Hpix_CA;
        public Point[] Hpix_Visual_XY = new Point[6];
        public Size[] NtoC_offset = new Size[6];
        public Point Polish;
    }
}
