using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    /// <summary>
    /// Wide-character string item. Its binary length prefix counts two per character.
    /// </summary>
    [Serializable]
    public class WValue : CxValue, IEquatable<WValue>
    {
        protected string m_value;

        public WValue() : base(CxValueType.WideString) { }
        public WValue(string value)
            : base(CxValueType.WideString)
        {
            m_value = value;
            // A value built from a string is marked non-null even when that string is null. Only
            // the parameterless constructor leaves the null state from the base.
            m_isNull = false;
        }
        public string Value { get { return (m_value); } }
        /// <summary>
        /// Callers get "" rather than null when no text is held.
        /// </summary>
        public override object GetValue() { return (m_value ?? ""); }
        /// <summary>
        /// A null value clones through the parameterless constructor, so the copy keeps the base
        /// null state.
        /// </summary>
        public override object Clone() { return (m_value == null ? new WValue() : new WValue(m_value)); }
        public override void ToByteBuffer(BinaryWriter bw)
        {
            bw.Write((uint)ValueType);
            string value = m_value;
            // A null string and an empty string both write a zero length with no characters, so
            // the two look the same once written.
            if (String.IsNullOrEmpty(value))
            {
                bw.Write((uint)0);
            }
            else
            {
                // The length prefix counts two per character, so "AB" is written as 4, followed by
                // the characters one by one, two bytes each whatever the writer's encoding.
                bw.Write(value.Length * 2);
                for (int i = 0; i < value.Length; i++)
                {
                    bw.Write((ushort)value[i]);
                }
            }
        }

        protected internal override void ToString(StringBuilder sb)
        {
            string value = m_value;
            if (String.IsNullOrEmpty(value))
            {
                sb.Append("W");
            }
            else
            {
                sb.Append("W ");
                sb.Append(Value);
            }
        }

        /// <summary>
        /// A string has no nested parts, so the multiline form is the same as the single-line form.
        /// </summary>
        protected internal override void ToMultilineString(StringBuilder sb, int level)
        {
            ToString(sb);
        }

        protected internal override void CopyToNString(StringBuilder sb, int size, int elementSize)
        {
            // Each AppendPostfix call reports whether there was room. The separator and the text
            // are only added while earlier parts still fit within size.
            if (AppendPostfix(sb, "W", size, 2))
            {
                string value = Value;
                if (!String.IsNullOrEmpty(value))
                {
                    if (AppendPostfix(sb, " ", size, 2))
                    {
                        AppendPostfix(sb, value, size, elementSize);
                    }
                }
            }
        }

        protected internal override void CopyToMultilineNString(StringBuilder sb, int size, int elementSize, int level)
        {
            CopyToNString(sb, size, elementSize);
        }

        protected internal override void CopyToXml(XmlWriter xml, XmlFormatType xmlFormat, uint maxElementLength = 0)
        {
            // Text longer than maxElementLength is cut and marked with a trailing "?", so with a
            // limit of 3, "ABCDE" is written as "ABC?". A limit of 0 means no cut.
            if (Value != null && maxElementLength > 0 && Value.Length > maxElementLength)
            {
                // The element name depends on the format: "W" for Standard, "MBC" otherwise.
                xml.WriteElementString(xmlFormat == XmlFormatType.Jalnovex ? "W" : "MBC", Value.Substring(0, (int)maxElementLength) + "?");
            }
            else
            {
                xml.WriteElementString(xmlFormat == XmlFormatType.Jalnovex ? "W" : "MBC", Value);
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as WValue);
        }
        public override int GetHashCode()
        {
            // The hash is seeded from the base hash and then mixed with the text, so equal strings
            // give equal hashes.
            var hash = new Jalnovex.Library.CxHashCodeBuilder((uint)base.GetHashCode());
            hash.Add(m_value);
            return (hash.ToHashCode());
        }

        public bool Equals(WValue other)
        {
            if (other == null)
            {
                return (false);
            }
            // Only the text is compared, so two nulls are equal and a null never equals an empty
            // string.
            return (Value == other.Value);
        }
        public override bool Equals(CxValue other)
        {
            // The type check comes before the cast, so a CxValue of another type returns false
            // instead of throwing.
            if (other == null || other.ValueType != ValueType)
            {
                return (false);
            }
            return (Equals((WValue)other));
        }
    }
    /// <summary>
    /// single byte string
    /// </summary>
    [Serializable]
    public class AValue : CxValue, IEquatable<AValue>
    {
        /// <summary>
        /// Text for the single-byte string. Null and empty are written the same way in binary.
        /// </summary>
        protected string m_value;

        public AValue() : base(CxValueType.AnsiString) { }
        public AValue(string value)
            : base(CxValueType.AnsiString)
        {
            m_value = value;
            m_isNull = false;
        }
        public string Value { get { return (m_value); } }
        public override object GetValue() { return (m_value ?? ""); }
        public override object Clone() { return (m_value == null ? new AValue() : new AValue(m_value)); }
        public override void ToByteBuffer(BinaryWriter bw)
        {
            bw.Write((uint)ValueType);
            string value = m_value;
            // A null string and an empty string both write a zero length with no characters, so
            // they cannot be told apart in the buffer.
            if (String.IsNullOrEmpty(value))
            {
                bw.Write((uint)0);
            }
            else
            {
                // Unlike the wide string, the length prefix here is the character count, so "AB"
                // is written as 2, followed by one byte per character.
                bw.Write(value.Length);
                for (int i = 0; i < value.Length; i++)
                {
                    bw.Write((byte)value[i]);
                }
            }
        }

        protected internal override void ToString(StringBuilder sb)
        {
            string value = m_value;
            if (String.IsNullOrEmpty(value))
            {
                sb.Append("A");
            }
            else
            {
                sb.Append("A ");
                sb.Append(value);
            }
        }

        protected internal override void CopyToNString(StringBuilder sb, int size, int elementSize)
        {
            // The type letter comes first, then a space, then the text, and each step runs only if
            // the previous one fit within size.
            if (AppendPostfix(sb, "A", size, 2))
            {
                string value = m_value;
                if (!String.IsNullOrEmpty(value))
                {
                    if (AppendPostfix(sb, " ", size, 2))
                    {
                        AppendPostfix(sb, value, size, elementSize);
                    }
                }
            }
        }

        protected internal override void CopyToXml(XmlWriter xml, XmlFormatType xmlFormat, uint maxElementLength = 0)
        {
            if (m_value != null && maxElementLength > 0 && m_value.Length > maxElementLength)
            {
                // The element name is "A" for Standard and "ASC" otherwise, and cut text ends with
                // "?".
                xml.WriteElementString(xmlFormat == XmlFormatType.Jalnovex ? "A" : "ASC", m_value.Substring(0, (int)maxElementLength) + "?");
            }
            else
            {
                xml.WriteElementString(xmlFormat == XmlFormatType.Jalnovex ? "A" : "ASC", m_value);
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AValue);
        }
        public override int GetHashCode()
        {
            var hash = new Jalnovex.Library.CxHashCodeBuilder((uint)base.GetHashCode());
            hash.Add(m_value);
            return (hash.ToHashCode());
        }

        public bool Equals(AValue other)
        {
            if (other == null)
            {
                return (false);
            }
            return (Value == other.Value);
        }
        public override bool Equals(CxValue other)
        {
            // The type check comes before the cast, so a mismatched CxValue returns false rather
            // than throwing.
            if (other == null || other.ValueType != ValueType)
            {
                return (false);
            }
            return (Equals((AValue)other));
        }
    }

    /// <summary>
    /// System.Single (float, real 4) type
    /// </summary>
    [Serializable]
    public partial class F4Value : NullableValue<float>, IEquatable<F4Value>
    {
        /// <summary>
        /// This hides the base ThisType so that this class reports Float32.
        /// </summary>
        protected static readonly new CxValueType ThisType = CxValueType.Float32;

        public override string TypeString { get { return ("F4"); } }
        public override string SMNTypeString { get { return ("FP4"); } }

        public override object Clone()
        {
            // The array form is checked first, so an array value clones as an array even when
            // HasValue would also hold.
            if (IsArray)
            {
                return new F4Value(m_valueArray);
            }
            else if (HasValue)
            {
                return new F4Value((float)m_value);
            }
            else
            {
                return new F4Value();
            }
        }

        protected override void ToByteBufferSingle(BinaryWriter bw, float val)
        {
            bw.Write(val);
            // A single value is padded with four zero bytes to fill an 8-byte slot, while array
            // elements stay packed at 4 bytes each.
            bw.Write((uint)0);
        }

        protected override void ToByteBufferArray(BinaryWriter bw, float val)
        {
            bw.Write(val);
        }

        protected override string ToStringSingle(float value)
        {
            if (float.IsNaN(value))
            {
                return ("NaN");
            }
            if (float.IsPositiveInfinity(value))
            {
                return ("INF");
            }
            if (float.IsNegativeInfinity(value))
            {
                return ("-INF");
            }
            // The result is a mantissa with up to ten fraction digits and a three-digit exponent,
            // so 1.5 is shown as "1.5e+000".
            return (value.ToString("#.##########e+000"));
        }

        internal override int SizeOf { get { return (4); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, float val)
        {
            // BitConverter gives bytes in platform order, and the swap reverses all four so the
            // value is written most significant byte first.
            var bytes = BitConverter.GetBytes(val);
            Jalnovex.Library.CxUtility.SwapBytes4(bytes);
            bw.Write(bytes);
        }

        public bool Equals(F4Value other)
        {
            return (base.Equals(other));
        }

        protected override float ParseStringSingle(string value)
        {
            base.ParseStringSingle(value);

            // Each special token must match the whole string. Anything else falls through to the
            // numeric parse.
            if (String.Compare("NaN", value, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return (float.NaN);
            }
            if (String.Compare("-INF", value, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return (float.NegativeInfinity);
            }
            if (String.Compare("INF", value, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return (float.PositiveInfinity);
            }
            // NumberStyles.Any accepts signs, exponents, thousands separators and currency
            // symbols, all read with the current culture.
            return (float.Parse(value, System.Globalization.NumberStyles.Any));
        }
    }
    /// <summary>
    /// System.Double (double, real 8) field type
    /// </summary>
    [Serializable]
    public partial class F8Value : NullableValue<double>, IEquatable<F8Value>
    {
        protected static readonly new CxValueType ThisType = CxValueType.Float64;

        public override string TypeString { get { return ("F8"); } }
        public override string SMNTypeString { get { return ("FP8"); } }

        public override object Clone()
        {
            if (IsArray)
            {
                return new F8Value(m_valueArray);
            }
            else if (HasValue)
            {
                return new F8Value((double)m_value);
            }
            else
            {
                return new F8Value();
            }
        }

        protected override void ToByteBufferSingle(BinaryWriter bw, double val)
        {
            // An 8-byte value already fills the slot, so no padding follows it.
            bw.Write(val);
        }

        protected override void ToByteBufferArray(BinaryWriter bw, double val)
        {
            bw.Write(val);
        }

        protected override string ToStringSingle(double value)
        {
            if (double.IsNaN(value))
            {
                return ("NaN");
            }
            if (double.IsPositiveInfinity(value))
            {
                return ("INF");
            }
            if (double.IsNegativeInfinity(value))
            {
                return ("-INF");
            }
            // Up to twenty fraction digits are allowed here, against ten for F4, with the same
            // exponent form.
            return (value.ToString("#.####################e+000"));
        }

        protected override double ParseStringSingle(string value)
        {
            base.ParseStringSingle(value);

            if (String.Compare("NaN", value, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return (double.NaN);
            }
            if (String.Compare("-INF", value, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return (double.NegativeInfinity);
            }
            if (String.Compare("INF", value, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return (double.PositiveInfinity);
            }
            // NumberStyles.Any lets culture-specific separators and exponent notation through.
            return (double.Parse(value, System.Globalization.NumberStyles.Any));
        }

        internal override int SizeOf { get { return (8); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, double val)
        {
            // All eight bytes are reversed so the value is written most significant byte first.
            var bytes = BitConverter.GetBytes(val);
            Jalnovex.Library.CxUtility.SwapBytes8(bytes);
            bw.Write(bytes);
        }

        public bool Equals(F8Value other)
        {
            return (base.Equals(other));
        }
    }

    /// <summary>
    /// System.Byte field type
    /// </summary>
    [Serializable]
    public partial class U1Value : NullableValue<byte>, IEquatable<U1Value>
    {
        protected static readonly new CxValueType ThisType = CxValueType.UInt8;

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

        protected override void ToByteBufferSingle(BinaryWriter bw, byte val)
        {
            bw.Write(val);
            // A single byte is padded with seven fill bytes to fill an 8-byte slot, while array
            // elements stay packed at 1 byte each.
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
            // The null flag is set before the numeric parse runs, so an empty input leaves the
            // value marked null whatever the parse does next.
            if (String.IsNullOrEmpty(value))
            {
                m_isNull = true;
            }
            return (byte.Parse(value));
        }

        internal override int SizeOf { get { return (1); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, byte val)
        {
            // A single byte has no byte order, so it is written unchanged.
            bw.Write(val);
        }

        public bool Equals(U1Value other)
        {
            return (base.Equals(other));
        }
    }
    /// <summary>
    /// System.UInt16 field type
    /// </summary>
    [Serializable]
    public partial class U2Value : NullableValue<ushort>, IEquatable<U2Value>
    {
        protected static readonly new CxValueType ThisType = CxValueType.UInt16;

        public override string TypeString { get { return ("U2"); } }
        public override string SMNTypeString { get { return ("UI2"); } }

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
            bw.Write(val);
            // Two value bytes plus six fill bytes make the 8-byte slot that a single value uses.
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
            return (ushort.Parse(value));
        }

        internal override int SizeOf { get { return (2); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, ushort val)
        {
            // Both bytes are swapped to give big-endian order.
            var bytes = BitConverter.GetBytes(val);
            Jalnovex.Library.CxUtility.SwapBytes2(bytes);
            bw.Write(bytes);
        }

        public bool Equals(U2Value other)
        {
            return (base.Equals(other));
        }
    }
    /// <summary>
    /// System.UInt32 field type
    /// </summary>
    [Serializable]
    public partial class U4Value : NullableValue<uint>, IEquatable<U4Value>
    {
        protected static readonly new CxValueType ThisType = CxValueType.UInt32;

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
            bw.Write(val);
            // Four value bytes plus four fill bytes make the 8-byte slot that a single value uses.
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
            return (uint.Parse(value));
        }

        internal override int SizeOf { get { return (4); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, uint val)
        {
            // All four bytes are reversed to give big-endian order.
            var bytes = BitConverter.GetBytes(val);
            Jalnovex.Library.CxUtility.SwapBytes4(bytes);
            bw.Write(bytes);
        }

        public bool Equals(U4Value other)
        {
            return (base.Equals(other));
        }
    }
    /// <summary>
    /// System.UInt64 field type
    /// </summary>
    [Serializable]
    public partial class U8Value : NullableValue<ulong>, IEquatable<U8Value>
    {
        protected static readonly new CxValueType ThisType = CxValueType.UInt64;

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

        protected override void ToByteBufferSingle(BinaryWriter bw, ulong val)
        {
            // An 8-byte value already fills the slot, so no padding follows it.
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
            return (ulong.Parse(value));
        }

        internal override int SizeOf { get { return (8); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, ulong val)
        {
            // All eight bytes are reversed to give big-endian order.
            var bytes = BitConverter.GetBytes(val);
            Jalnovex.Library.CxUtility.SwapBytes8(bytes);
            bw.Write(bytes);
        }

        public bool Equals(U8Value other)
        {
            return (base.Equals(other));
        }
    }
}
