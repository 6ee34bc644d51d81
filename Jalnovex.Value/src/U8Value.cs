/*
 * Supplies the UInt64 specifics of the nullable-value base: type strings U8 and UI8, cloning,
 * binary writers, a byte-swapped writer and decimal text conversion.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    /// <summary>
    /// System.UInt64 field type
    /// </summary>
    [Serializable]
    public partial class U8Value : NullableValue<ulong>, IEquatable<U8Value>
    {
        protected static readonly CxValueType ThisType = CxValueType.UInt64;

        public override string TypeString { get { return ("U8"); } }
        public override string SMNTypeString { get { return ("UI8"); } }

        public override object Clone()
        {
            if (IsArray)
            {
                return new U8Value(m_valueArray);
            }
            else if (HasValue)
            {
                return new U8Value((ulong)m_value);
            }
            else
            {
                return new U8Value();
            }
        }

        /// <summary>
        /// No padding is needed here: a single value already fills 8 bytes, the same width as an
        /// array element.
        /// </summary>
        protected override void ToByteBufferSingle(BinaryWriter bw, ulong val)
        {
            bw.Write(val);
        }

        protected override void ToByteBufferArray(BinaryWriter bw, ulong val)
        {
            bw.Write(val);
        }

        protected override string ToStringSingle(ulong val)
        {
            return (val.ToString());
        }

        protected override ulong ParseStringSingle(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                m_isNull = true;
            }
            // "-1" throws OverflowException, while " 7 " parses as 7, since the default style
            // allows white space on either side.
            return (ulong.Parse(value));
        }

        internal override int SizeOf { get { return (8); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, ulong val)
        {
            var bytes = BitConverter.GetBytes(val);
            // The eight bytes from BitConverter pass through CxUtility.SwapBytes8 before they are
            // written.
            Jalnovex.Library.CxUtility.SwapBytes8(bytes);
            bw.Write(bytes);
        }

        public bool Equals(U8Value other)
        {
            return (base.Equals(other));
        }
    }
}
