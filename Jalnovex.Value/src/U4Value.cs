/*
 * Supplies the UInt32 specifics of the nullable-value base: type strings U4 and UI4, cloning,
 * binary writers, a byte-swapped writer and decimal text conversion.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    /// <summary>
    /// System.UInt32 field type
    /// </summary>
    [Serializable]
    public partial class U4Value : NullableValue<uint>, IEquatable<U4Value>
    {
        protected static readonly CxValueType ThisType = CxValueType.UInt32;

        public override string TypeString { get { return ("U4"); } }
        public override string SMNTypeString { get { return ("UI4"); } }

        public override object Clone()
        {
            if (IsArray)
            {
                return new U4Value(m_valueArray);
            }
            else if (HasValue)
            {
                return new U4Value((uint)m_value);
            }
            else
            {
                return new U4Value();
            }
        }

        protected override void ToByteBufferSingle(BinaryWriter bw, uint val)
        {
            // A single value fills 8 bytes, the 4-byte value followed by four bytes from
            // _fill_buffer_4, while an array element is 4 bytes.
            bw.Write(val);
            bw.Write(NullableValue<uint>._fill_buffer_4, 0, 4);
        }

        protected override void ToByteBufferArray(BinaryWriter bw, uint val)
        {
            bw.Write(val);
        }

        protected override string ToStringSingle(uint val)
        {
            return (val.ToString());
        }

        protected override uint ParseStringSingle(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                m_isNull = true;
            }
            // Parsing uses the current culture with the default integer style. So "4294967295"
            // fits, "4294967296" throws OverflowException, and "1,000" throws FormatException.
            return (uint.Parse(value));
        }

        internal override int SizeOf { get { return (4); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, uint val)
        {
            // The four bytes from BitConverter pass through CxUtility.SwapBytes4 before they are
            // written.
            var bytes = BitConverter.GetBytes(val);
            Jalnovex.Library.CxUtility.SwapBytes4(bytes);
            bw.Write(bytes);
        }

        public bool Equals(U4Value other)
        {
            return (base.Equals(other));
        }
    }
}
