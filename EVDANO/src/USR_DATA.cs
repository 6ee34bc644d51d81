using System;

namespace EVDANO
{
    /// <summary>
    /// The machine settings that the feeder board dialog edits. The program saves it with
    /// BinaryFormatter to USR_DATA.dat in STR.CONFIG_DIR.
    /// </summary>
    [Serializable]
    public class USR_DATA
    {
        public SlotBoard mSlotBoard;

        public USR_DATA()
        {
            mSlotBoard = new SlotBoard();
        }
    }
}
