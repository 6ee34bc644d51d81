using System;

namespace EVDANO
{
    /// <summary>
    /// An integer image point, as the vision delegates and MARK_PARA.cvlist hold it.
    /// </summary>
    [Serializable]
    public struct CvPoint
    {
        public int X;
        public int Y;

        public CvPoint(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
