/*
 * Supplies the Byte specifics of the nullable-value base: type strings U1 and UI1, cloning, binary
 * writers that pad a single value, and decimal text conversion.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    /// <summary>
    /// System.Byte field type
    /// </summary>
    [Serializable]
    public partial class U1Value : NullableValue<byte>, IEquatable<U1Value>
    {
        protected static readonly CxValueType ThisType = CxValueType.UInt8;

        public override string TypeString { get { return ("U1"); } }
        public override string SMNTypeString { get { return ("UI1"); } }

        public override object Clone()
        {
            if (IsArray)
            {
                return new U1Value(m_valueArray);
            }
            else if (HasValue)
            {
                return new U1Value((byte)m_value);
            }
            else
            {
                return new U1Value();
            }
        }

        /// <summary>
        /// A single value fills 8 bytes, the byte followed by seven bytes from the shared
        /// _fill_buffer_7, while each array element is 1 byte.
        /// </summary>
        protected override void ToByteBufferSingle(BinaryWriter bw, byte val)
        {
            bw.Write(val);
            bw.Write(NullableValue<byte>._fill_buffer_7, 0, 7);
        }

        protected override void ToByteBufferArray(BinaryWriter bw, byte val)
        {
            bw.Write(val);
        }

        protected override string ToStringSingle(byte val)
        {
            return (val.ToString());
        }

        protected override byte ParseStringSingle(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                m_isNull = true;
            }
            // byte.Parse reads current-culture decimal text, so "255" fits and "256" throws
            // OverflowException.
            return (byte.Parse(value));
        }

        internal override int SizeOf { get { return (1); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, byte val)
        {
            // A single byte has no order to swap, so unlike the wider types it is written as is.
            bw.Write(val);
        }

        public bool Equals(U1Value other)
        {
            return (base.Equals(other));
        }
    }
}
