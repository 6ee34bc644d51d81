/*
 * Holds one single-byte string and renders it in each form the value base asks for: a type-tagged
 * binary buffer, a short text form, a size-bounded text form and an XML element, with equality and
 * hashing by content. A null string and an empty one come out the same in the binary and text
 * forms, and GetValue turns null into an empty string, yet Equals still tells the two apart.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    /// <summary>
    /// single byte string
    /// </summary>
    [Serializable]
    public class AValue : CxValue, IEquatable<AValue>
    {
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
        /// <summary>
        /// Layout: the type code as a 4-byte uint, then a 4-byte length that is zero for null or
        /// empty text, then the characters.
        /// </summary>
        public override void ToByteBuffer(BinaryWriter bw)
        {
            bw.Write((uint)ValueType);
            string value = m_value;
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
                    // The cast keeps only the low byte of each char: 'A' (0x41) is written as
                    // 0x41, and a char above 0xFF loses its high byte.
                    bw.Write((byte)value[i]);
                }
            }
        }

        /// <summary>
        /// Null or empty text gives just "A", and "AB" gives "A AB".
        /// </summary>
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
            // Each piece is appended only when AppendPostfix returned true for the piece before,
            // so the space and the text follow only after the type mark.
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
            // A positive limit cuts longer text to that many characters plus TruncatedCharacter,
            // so limit 3 and "ABCDE" give "ABC" followed by the mark; a limit of 0 writes the text
            // whole.
            if (m_value != null && maxElementLength > 0 && m_value.Length > maxElementLength)
            {
                xml.WriteElementString(xmlFormat == XmlFormatType.Jalnovex ? "A" : "ASC", m_value.Substring(0, (int)maxElementLength) + TruncatedCharacter);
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
            // String == is ordinal, so null and "" are unequal here.
            return (Value == other.Value);
        }
        public override bool Equals(CxValue other)
        {
            if (other == null || other.ValueType != ValueType)
            {
                return (false);
            }
            return (Equals((AValue)other));
        }
    }
}
