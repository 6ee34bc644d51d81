/*
 * Represents a nullable byte, or an array of bytes, on top of NullableValue<byte>, which holds the
 * state and drives serialization. This class supplies only the per-element encodings, the text
 * form and the type names.
 */
using System;
using System.IO;
using Jalnovex.Library;

namespace Jalnovex.Value
{
    [Serializable()]
    public partial class BiValue : NullableValue<byte> , IEquatable<BiValue>
    {
        public override string TypeString { get { return "Bi"; } }

        public override string SMNTypeString { get { return "BIN"; } }

        protected static readonly CxValueType ThisType = CxValueType.Binary;

        /// <summary>
        /// Picks the constructor by the current shape, so a clone stays an array, a single value or
        /// empty.
        /// </summary>
        public override object Clone()
        {
            if (IsArray) { return new BiValue(m_valueArray); }
            if (HasValue) { return new BiValue(m_value); }
            return new BiValue();
        }

        /// <summary>
        /// A single byte is followed by seven zero bytes so that it fills an eight-byte slot. Array
        /// elements, written below, have no padding.
        /// </summary>
        protected override void ToByteBufferSingle(BinaryWriter bw, byte val)
        {
            bw.Write(val);
            bw.Write(_fill_buffer_7, 0, 7);
        }

        protected override void ToByteBufferArray(BinaryWriter bw, byte val)
        {
            bw.Write(val);
        }

        protected override string ToStringSingle(byte val)
        {
            return val.ToString();
        }
        protected override Byte ParseStringSingle(String value)
        {
            if (String.IsNullOrEmpty(value))
            {
                m_isNull = true;
            }
            return Byte.Parse(value);
        }

        internal override int SizeOf { get { return 1; } }

        internal override void ToNetByteBuffer(BinaryWriter bw, byte val)
        {
            bw.Write(val);
        }

        #region IEquatable
        public bool Equals(BiValue other)
        {
            return base.Equals(other);
        }
        #endregion
    }
}
