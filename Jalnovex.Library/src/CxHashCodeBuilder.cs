/*
 * Builds a 32-bit hash by rotating the running value and XORing in each added object's hash code.
 */
using System;

namespace Jalnovex.Library
{
    public struct CxHashCodeBuilder
    {
        public CxHashCodeBuilder(UInt32 initialValue)
        {
            m_value = initialValue;
        }

        public UInt32 Value
        {
            get { return m_value; }
        }

        public int ToHashCode()
        {
            return (int)m_value;
        }

        public void Add(object obj)
        {
            // Rotating left 13 bits first makes order matter, and a null still rotates, so a value
            // of 1 becomes 8192 with nothing XORed in.
            m_value = m_value << 13 | m_value >> (32 - 13);
            if (obj != null)
                m_value = m_value ^ (UInt32)obj.GetHashCode();
        }

        public void Reset()
        {
            Reset(0);
        }

        public void Reset(UInt32 newValue)
        {
            m_value = newValue;
        }

        private UInt32 m_value;
    }
}
