/*
 * Serializable record of one summary BOM line, with every field stored as a string, Count
 * included.
 */
using System;

namespace EVDANO
{
   [Serializable()]
    public class BomInfo
    {
        public string Label;
        public string Value;
        public string Footprint;
        public string Count;
        public string ChipCode;
    }
}
