/*
 * Serializable circle used for precise mark checking. It holds a radius, an x and y offset and a
 * gray value, and is built either from four values or by copying another circle.
 */
using System;

namespace EVDANO
{
    [Serializable]
    public class MarkPriciseCircle
    {
        public float r;
        public float x_offset;
        public float y_offset;
        public float gray_ev;
        /// <summary>
        /// Arguments come in the order radius, x offset, y offset, gray value.
        /// </summary>
        public MarkPriciseCircle(float r0, float x0, float y0,  float ev0)
        {
            r = r0;
            x_offset = x0;
            y_offset = y0;
        
            gray_ev = ev0;
        }
        public MarkPriciseCircle(MarkPriciseCircle m)
        {
            r = m.r;
            x_offset = m.x_offset;
            y_offset = m.y_offset;
        
            gray_ev = m.gray_ev;

        }
    }
}
