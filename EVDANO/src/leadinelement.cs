/*
 * One imported point row held as 40 string cells in sn, exposed as S0 to S39 for data binding.
 * LD_DATA and LD_DATA2 keep these rows in their pointlist. Unlike UnknownCvs, it has no height
 * field and no res method, so sn is set only by the two constructors.
 */
using System;

namespace EVDANO
{
  [Serializable]
    public class leadinelement
    {
        /// <summary>
        /// Backing cells for S0 to S39. Both constructors give it exactly 40 entries.
        /// </summary>
        public String[] sn;
        /// <summary>
        /// Each Sn property passes straight through to sn[n], with no bounds or null check, and the
        /// setter raises no change event.
        /// </summary>
        public string S0
        {
            get
            {
                return sn[0];

            }
            set
            {
                sn[0] = value;

            }
        }
        public string S1
        {
            get
            {
                return sn[1];

            }
            set
            {
                sn[1] = value;
            }
        }
        public string S2
        {
            get
            {
                return sn[2];

            }
            set
            {
                sn[2] = value;
            }
        }
        public string S3
        {
            get
            {
                return sn[3];

            }
            set
            {
                sn[3] = value;
            }
        }
        public string S4
        {
            get
            {
                return sn[4];

            }
            set
            {
                sn[4] = value;
            }
        }
        public string S5
        {
            get
            {
                return sn[5];

            }
            set
            {
                sn[5] = value;
            }
        }
        public string S6
        {
            get
            {
                return sn[6];

            }
            set
            {
                sn[6] = value;
            }
        }
        public string S7
        {
            get
            {
                return sn[7];
            }
            set
            {
                sn[7] = value;
            }
        }
        public string S8
        {
            get
            {
                return sn[8];

            }
            set
            {
                sn[8] = value;
            }
        }
        public string S9
        {
            get
            {
                return sn[9];

            }
            set
            {
                sn[9] = value;
            }
        }
        /// <summary>
        /// Cells from index 10 up rely on sn having its full 40 entries. A shorter array throws
        /// when this column is read.
        /// </summary>
        public string S10
        {
            get
            {
                return sn[10];

            }
            set
            {
                sn[10] = value;
            }
        }
        public string S11
        {
            get
            {
                return sn[11];

            }
            set
            {
                sn[11] = value;
            }
        }
        public string S12
        {
            get
            {
                return sn[12];

            }
            set
            {
                sn[12] = value;
            }
        }
        public string S13
        {
            get
            {
                return sn[13];

            }
            set
            {
                sn[13] = value;
            }
        }
        public string S14
        {
            get
            {
                return sn[14];

            }
            set
            {
                sn[14] = value;
            }
        }
        public string S15
        {
            get
            {
                return sn[15];
            }
            set
            {
                sn[15] = value;
            }
        }
        public string S16
        {
            get
            {
                return sn[16];

            }
            set
            {
                sn[16] = value;
            }
        }
        public string S17
        {
            get
            {
                return sn[17];

            }
            set
            {
                sn[17] = value;
            }
        }
        public string S18
        {
            get
            {
                return sn[18];

            }
            set
            {
                sn[18] = value;
            }
        }
        public string S19
        {
            get
            {
                return sn[19];

            }
            set
            {
                sn[19] = value;
            }
        }
        /// <summary>
        /// All 40 properties share the one sn array, so replacing the array replaces every column
        /// of the row at once.
        /// </summary>
        public string S20
        {
            get
            {
                return sn[20];

            }
            set
            {
                sn[20] = value;
            }
        }
        public string S21
        {
            get
            {
                return sn[21];

            }
            set
            {
                sn[21] = value;
            }
        }
        public string S22
        {
            get
            {
                return sn[22];

            }
            set
            {
                sn[22] = value;
            }
        }
        public string S23
        {
            get
            {
                return sn[23];

            }
            set
            {
                sn[23] = value;
            }
        }
        public string S24
        {
            get
            {
                return sn[24];
            }
            set
            {
                sn[24] = value;
            }
        }
        public string S25
        {
            get
            {
                return sn[25];

            }
            set
            {
                sn[25] = value;
            }
        }
        public string S26
        {
            get
            {
                return sn[26];

            }
            set
            {
                sn[26] = value;
            }
        }
        public string S27
        {
            get
            {
                return sn[27];

            }
            set
            {
                sn[27] = value;
            }
        }
        public string S28
        {
            get
            {
                return sn[28];

            }
            set
            {
                sn[28] = value;
            }
        }
        public string S29
        {
            get
            {
                return sn[29];

            }
            set
            {
                sn[29] = value;
            }
        }
        /// <summary>
        /// Column 30 follows the same pass-through rule as every other Sn, reading and writing
        /// sn[30].
        /// </summary>
        public string S30
        {
            get
            {
                return sn[30];

            }
            set
            {
                sn[30] = value;
            }
        }
        public string S31
        {
            get
            {
                return sn[31];

            }
            set
            {
                sn[31] = value;
            }
        }
        public string S32
        {
            get
            {
                return sn[32];

            }
            set
            {
                sn[32] = value;
            }
        }
        public string S33
        {
            get
            {
                return sn[33];

            }
            set
            {
                sn[33] = value;
            }
        }
        public string S34
        {
            get
            {
                return sn[34];

            }
            set
            {
                sn[34] = value;
            }
        }
        public string S35
        {
            get
            {
                return sn[35];

            }
            set
            {
                sn[35] = value;
            }
        }
        public string S36
        {
            get
            {
                return sn[36];

            }
            set
            {
                sn[36] = value;
            }
        }
        public string S37
        {
            get
            {
                return sn[37];

            }
            set
            {
                sn[37] = value;
            }
        }
        public string S38
        {
            get
            {
                return sn[38];

            }
            set
            {
                sn[38] = value;
            }
        }
        /// <summary>
        /// Last cell. Both constructors allocate exactly 40 entries, so there is no S40.
        /// </summary>
        public string S39
        {
            get
            {
                return sn[39];

            }
            set
            {
                sn[39] = value;
            }
        }

        /// <summary>
        /// Fills all 40 cells with empty strings so every column binds as blank instead of null.
        /// </summary>
        public leadinelement()
        {            
            sn = new String[40];
            for (int i = 0; i < 40; i++)
            {
                sn[i] = "";
            }
            
        }
        /// <summary>
        /// Copies the 40 string references from le. Strings cannot change in place, so later edits
        /// to either row's cells stay separate. le.sn must hold at least 40 entries.
        /// </summary>
        public leadinelement(leadinelement le)
        {
            sn = new String[40];
            for (int i = 0; i < 40; i++)
            {
                sn[i] = le.sn[i];
            }
        }
        
    }
}
