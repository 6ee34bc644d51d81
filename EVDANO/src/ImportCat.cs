/*
 * Serializable value and footprint pair with a count, read and written only through its three
 * properties.
 */
using System;

namespace EVDANO
{
   [Serializable()]
    public class ImportCat
    {
        private string mvalue;
        private string footprint;
        private int count;

        public string Mvalue
        {
            get
            {
                return mvalue;
            }
            set
            {
                mvalue = value;
            }
        }

        public string Footprint
        {
            get
            {
                return footprint;
            }
            set
            {
                footprint = value;
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        /// <summary>
        /// An empty entry gets empty strings and a count of 0.
        /// </summary>
        public ImportCat()
        {
            mvalue = "";
            footprint = "";
            count = 0;
        }
        /// <summary>
        /// Starts the count at 1 for the value and footprint pair it is given.
        /// </summary>
        public ImportCat(string mv, string f)
        {
            mvalue = mv;
            footprint = f;
            count = 1;
        }
    }
}
