/*
 * Holds one bill of materials as the program loads it. Raw rows go in bomlist, a reduced BomInfo
 * list is shown beside the reference marks, and the remaining arrays keep per-column display
 * settings. The 40 slots of is_hiden and col_width are the same count as the 40 cells of each
 * UnknownCvs row.
 */
using System;

using System.ComponentModel;


namespace EVDANO
{
    [Serializable]
    public class BOM_DATA
    {


        public BindingList<UnknownCvs> bomlist;        //名文列表
        public BindingList<BomInfo> bom_output;         //用于参考Mark页面的顯示
        public bool[] is_hiden;
        public int[] col_width;
        /// <summary>
        /// Six slots, each set to -1 by the constructor, a value no array index can take.
        /// </summary>
        public int[] sn_index;
    
        public bool is_autoH;
        

        public String filename;
        /// <summary>
        /// Every column starts visible and 70 wide, so a new object shows all 40 columns at equal
        /// width with an empty file name.
        /// </summary>
        public BOM_DATA()
        {
         
            bomlist = new BindingList<UnknownCvs>();
            bom_output = new BindingList<BomInfo>();
            is_hiden = new bool[40];
            col_width = new int[40];
            for (int i = 0; i < 40; i++)
            {
                is_hiden[i] = false;
                col_width[i] = 70;
            }
            sn_index = new int[6];
            for (int i = 0; i < 6; i++) sn_index[i] = -1;
            is_autoH = false;
                filename = "";
        }

    }
}
