/*
 * Supplies the UInt16 specifics of the nullable-value base: type strings U2 and UI2, cloning,
 * binary writers, a byte-swapped writer and decimal text conversion.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    /// <summary>
    /// System.UInt16 field type
    /// </summary>
    [Serializable]
    public partial class U2Value : NullableValue<ushort>, IEquatable<U2Value>
    {
        protected static readonly CxValueType ThisType = CxValueType.UInt16;

        public override string TypeString { get { return ("U2"); } }
        public override string SMNTypeString { get { return ("UI2"); } }

        /// <summary>
        /// Each state maps back to the matching constructor: an array, a single value, or no value.
        /// </summary>
        public override object Clone()
        {
            if (IsArray)
            {
                return new U2Value(m_valueArray);
            }
            else if (HasValue)
            {
                return new U2Value((ushort)m_value);
            }
            else
            {
                return new U2Value();
            }
        }

        protected override void ToByteBufferSingle(BinaryWriter bw, ushort val)
        {
            // A single value fills 8 bytes, the 2-byte value followed by six bytes from
            // _fill_buffer_6, while an array element is 2 bytes.
            bw.Write(val);
            bw.Write(NullableValue<ushort>._fill_buffer_6, 0, 6);
        }

        protected override void ToByteBufferArray(BinaryWriter bw, ushort val)
        {
            bw.Write(val);
        }

        protected override string ToStringSingle(ushort val)
        {
            return (val.ToString());
        }

        protected override ushort ParseStringSingle(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                m_isNull = true;
            }
            // "65535" is the largest text that parses, and "65536" and "-1" throw
            // OverflowException.
            return (ushort.Parse(value));
        }

        internal override int SizeOf { get { return (2); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, ushort val)
        {
            // The two bytes from BitConverter pass through CxUtility.SwapBytes2 before they are
            // written.
            var bytes = BitConverter.GetBytes(val);
            Jalnovex.Library.CxUtility.SwapBytes2(bytes);
            bw.Write(bytes);
        }

        public bool Equals(U2Value other)
        {
            return (base.Equals(other));
        }
    }
}
