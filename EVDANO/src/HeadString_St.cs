namespace EVDANO
{
    /// <summary>
    /// One grid column of STR.PCB_HEAD: its label and its width, each by language index.
    /// </summary>
    public class HeadString_St
    {
        public string[] mLabels;
        public int[] mWidths;

        public HeadString_St(string[] labels, int[] widths)
        {
            mLabels = labels;
            mWidths = widths;
        }
    }
}
