/*
 * Holds a board coordinate paired with a machine coordinate for mapping, and defines the
 * pick-point modes and tray kinds.
 */
using System;


namespace EVDANO
{
    [Serializable]
    public class MappingCo
    {
        //抓取模式时,这个是插人模式的选位贴底板模式用.
        public Coordinate co;//板卡上的坐标点。
        public CoordinateFloat cf;//机械坐标点
        /// <summary>
        /// Both points start at (0, 0) until set_co or set_cf is called.
        /// </summary>
        public MappingCo()
        {
            co = new Coordinate(0, 0);
            cf = new CoordinateFloat(0, 0);

        }
        public void set_co(Coordinate C)
        {
            co.X = C.X; co.Y = C.Y;
        }
        public void set_cf(Coordinate C)
        {
            cf.X = C.X; cf.Y = C.Y;
        }
        
    }
    public enum ApClickMode
    {

        TwoPins = 0,//两脚器件取点
        TwoPinsL,
        Triode,//三极管
        ForPins,//4脚取点
        FivePins,//5脚取点
        SixPins,
        EightPins,
        Rec,//圆柱体矩形坐标
        Circle,
        ChessCross, //十字星型坐标.
        /// <summary>
        /// Num follows the ten modes, so it equals 10 and can serve as their count.
        /// </summary>
        Num,

    }


    public enum TrayMode
    {
        Array = 0,//料盘
        Bulk,//散料
        Vbr,//管编
        /// <summary>
        /// Num equals 3, the count of tray kinds.
        /// </summary>
        Num
    }
}
