/*
 * Defines camera driver identifiers and a per-camera record of the driver, frame sizes and a
 * vertical ratio.
 */
using System.Drawing;

namespace EVDANO
{
    public enum JvsDriver
    {
        JVS900,
        JVS960S,
        JW6008HT,
        MV360,
        KSJ_U3C500,
        AHD8,
        NONE,
        /// <summary>
        /// Enum values count up from zero, so NONE is 6 and NUM is 7.
        /// </summary>
        NUM
    }

    public class CamMetaData
    {
        /// <summary>
        /// An unassigned field defaults to JVS900, the zero value, not NONE.
        /// </summary>
        public JvsDriver jvs; 
        public Size rawsize; //原データのサイズ
        public Size usrsize; //使用するデータのサイズ
        public float vrate; //垂直に切り捨てられている割合
    }

}
