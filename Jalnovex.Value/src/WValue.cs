/*
 * Holds a nullable string of the wide-string kind and renders it in several forms: a binary record
 * of type tag, doubled length and two-byte characters; a short text form tagged W; a size-bounded
 * text form; and an XML element whose name depends on the chosen format. Equality compares only
 * the held string, and the hash adds that string to the base class hash. Null and empty are
 * written the same way in binary and in text. GetValue turns null into an empty string, while
 * Value returns it unchanged.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    [Serializable]
    public class WValue : CxValue, IEquatable<WValue>
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; most methods below treat null
        /// like an empty string.
        /// </summary>
        protected string m_value;

        public WValue() : base(CxValueType.WideString) { }
        public WValue(string value)
            : base(CxValueType.WideString)
        {
            m_value = value;
            // Marks the value as present even when the string given is null or empty.
            m_isNull = false;
        }
        public string Value { get { return (m_value); } }
        /// <summary>
        /// Callers of the untyped accessor get an empty string instead of null.
        /// </summary>
        public override object GetValue() { return (m_value ?? ""); }
        /// <summary>
        /// A held null is cloned through the parameterless constructor and any other string through
        /// the string constructor.
        /// </summary>
        public override object Clone() { return (m_value == null ? new WValue() : new WValue(m_value)); }
        public override void ToByteBuffer(BinaryWriter bw)
        {
            // The type tag goes first as an unsigned 32-bit number, ahead of the length and
            // characters.
            bw.Write((uint)ValueType);
            string value = m_value;
            // Null and empty take the same branch, so the two are written identically.
            if (String.IsNullOrEmpty(value))
            {
                // A four-byte zero, the same width as the length prefix written in the other
                // branch.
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

        /// <summary>
        /// Appends W alone for null or empty, otherwise W, a space and the string: "abc" gives "W
        /// abc".
        /// </summary>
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
        /// The multiline form ignores the indent level and matches the single-line form.
        /// </summary>
        protected internal override void ToMultilineString(StringBuilder sb, int level)
        {
            ToString(sb);
        }

        /// <summary>
        /// Adds the W tag, then for a non-empty value a space and the string, stopping at the first
        /// AppendPostfix call that returns false. The tag and the space are sized with an element
        /// size of 2; the string uses the caller's elementSize.
        /// </summary>
        protected internal override void CopyToNString(StringBuilder sb, int size, int elementSize)
        {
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

        /// <summary>
        /// With a positive limit, a longer string is cut to that many characters and
        /// TruncatedCharacter is appended; for a limit of 5, "abcdefgh" becomes "abcde" plus that
        /// character. A limit of 0 writes the whole string. The element is named W for the Jalnovex
        /// format and MBC for any other.
        /// </summary>
        protected internal override void CopyToXml(XmlWriter xml, XmlFormatType xmlFormat, uint maxElementLength = 0)
        {
            if (Value != null && maxElementLength > 0 && Value.Length > maxElementLength)
            {
                xml.WriteElementString(xmlFormat == XmlFormatType.Jalnovex ? "W" : "MBC", Value.Substring(0, (int)maxElementLength) + TruncatedCharacter);
            }
            else
            {
                xml.WriteElementString(xmlFormat == XmlFormatType.Jalnovex ? "W" : "MBC", Value);
            }
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a WValue becomes null through the as cast and compares unequal.
            return Equals(obj as WValue);
        }
        public override int GetHashCode()
        {
            // Seeds the builder with the base class hash, then mixes in the string.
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
            // String equality is ordinal: two nulls are equal, but null and empty are not, even
            // though both are written the same.
            return (Value == other.Value);
        }
        public override bool Equals(CxValue other)
        {
            // The type tag is checked before the cast, so only wide-string values reach the typed
            // comparison.
            if (other == null || other.ValueType != ValueType)
            {
                return (false);
            }
            return (Equals((WValue)other));
        }
    }
}
