using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Xml;
using Jalnovex.Library;
using Jalnovex.Library.Collections;

namespace Jalnovex.Value
{
	/// <summary>
	/// Class for CxLValue
	/// </summary>
	[Serializable]
	public class LValue : CxValue, IEquatable<LValue>
	{
		// Member Data
		/// <summary>
		/// The list of CxValue objects held by this L value.
		/// </summary>
		protected CxImmutableList<CxValue> m_value;

		/// <summary>
		/// Creates a LValue with a null value.
		/// </summary>
		public LValue()
			:
			base(CxValueType.Link)
		{
		}

        /// <summary>
        /// Constructs the L value with a list of CxValue objects.
        /// </summary>
        /// <param name="value">A list of CxValue objects.</param>
        public LValue(CxImmutableList<CxValue> value)
            : base(CxValueType.Link)
        {
            m_value = value;
            m_isNull = false;
        }

        /// <summary>
        /// Constructs the L value with a collection of CxValue objects.
        /// </summary>
        /// <param name="value">A <see cref="IEnumerable{T}"/> collection of CxValue objects.</param>
        public LValue(IEnumerable<CxValue> value)
            : base(CxValueType.Link)
        {
            m_value = new CxImmutableList<CxValue>(value);
            m_isNull = false;
        }

		/// <summary>
		/// Gets the list of CxValue objects for this L value.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.Generic.IList`1"/> object that hs a CxValue object for each element of this L value.
		/// </returns>
		public IList<CxValue> Value
		{
			get
			{
				// A list made late takes this value's read-only state.
				return m_value ?? (m_value = new CxImmutableList<CxValue> { ReadOnly = ReadOnly });
			}
		}

        /// <summary>
        /// Whether this CxValue can be modified. This will be recursive on any child CxValues.
        /// When read only, any attempts to set any value will cause an exception.
        /// </summary>
        /// <value>True if this CxValue can not be modified.</value>
        public override Boolean ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
                if (m_value != null)
                {
                    m_value.ReadOnly = value;
                }
            }
        }

		/// <summary>
		/// Gets the value object that this CxValue holds.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.Generic.IList`1"/> object that holds the value of this CxValue.
		/// </returns>
		public override object GetValue()
		{
			return Value;
		}

		/// <summary>
		/// Clones this CxValue thread safely.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Object"/> object that clones this CxValue thread safely.
		/// </returns>
		public override object Clone()
		{
            // Reads the field once so a concurrent reassignment cannot split this work between two
            // lists. A null list clones to a null-valued LValue rather than an empty one.
            var m_L = m_value;
			if (m_L == null) return new LValue();

            var m_newL = new CxImmutableList<CxValue>();
            for (int i = 0; i < m_L.Count; i++)
            {
                // Each element is deep-cloned, so the copy shares no child values with the
                // original. The new list is not read-only even if the original was.
                m_newL.Add(m_L[i].Clone() as CxValue);
            }
            return new LValue(m_newL);
		}

		/// <summary>
		/// Writes the contents of this CxValue object to a Binary Writer.
		/// </summary>
		public override void ToByteBuffer( BinaryWriter bw )
		{
			bw.Write((UInt32)this.ValueType);

            var m_L = m_value;
			// Null and empty lists produce the same bytes, the type followed by a zero count, so
			// this difference is lost when written.
			if (m_L == null || m_L.Count == 0)
			{
				bw.Write((UInt32)0);
				return;
			}
            
			bw.Write((UInt32)m_L.Count);

			foreach(CxValue v in m_L)
			{
                v.ToByteBuffer(bw);
			}
		}

		/// <summary>
		/// Appends a String representation of the contents of this CxValue object on a StringBuilder.
		/// </summary>
		/// <param name="sb">The StringBuilder to append the values of this CxValue to.</param>
		protected internal override void ToString(
			StringBuilder sb)
		{
            var m_L = m_value;
			if (m_L == null || m_L.Count == 0)
			{
				sb.Append('L');
				return;
			}

			sb.Append('L');
			foreach(CxValue v in m_L)
			{
				sb.Append(" {");
                v.ToString(sb);                
				sb.Append("}");
			}
		}

		/// <summary>
		/// Appends a Multiple Line String representation of the contents of this CxValue object on a StringBuilder
		/// </summary>
		/// <param name="sb">The StringBuilder to append the values of this CxValue to.</param>
		/// <param name="level">How many tab levels to start at.</param>
		protected internal override void ToMultilineString(
			StringBuilder sb,
			int level)
		{
            var m_L = m_value;
			String nesting = new String(' ', level+1);
			if (m_L == null || m_L.Count == 0)
			{
				sb.Append('L');
				return;
			}

			sb.Append('L');
            foreach (CxValue v in m_L)
            {
                sb.Append(Environment.NewLine);
                sb.Append(nesting);
                sb.Append('{');
                v.ToMultilineString(sb, level + 1);
                // A nested list puts its closing brace on a new line at this level of indent,
                // while scalars close on the same line.
                if (v.ValueType == CxValueType.Link)
                {
                    sb.Append(Environment.NewLine);
                    sb.Append(nesting);
                }
                sb.Append('}');
			}
		}

		/// <summary>
		/// Copies a String representation of the contents of this CxValue object to a StringBuilder.
		/// </summary>
		/// <param name="sb">The StringBuilder to copy the values of this CxValue to.</param>
		/// <param name="size">The maximum allowable size for the StringBuilder.</param>
		/// <param name="elementSize"></param>
		protected internal override void CopyToNString(
			StringBuilder sb,
			Int32 size,
			Int32 elementSize)
		{
			// The list marker comes first even when the list is null, so a null list still appears
			// as "L" within the limit.
			if(!AppendPostfix(sb, "L", size, 2, '?', false))
			{
				return;
			}

            var m_L = m_value;
			if (m_L == null) return;

			foreach(CxValue v in m_L)
			{
				if (!AppendPostfix(sb, " {", size, 3, '?', false)) return;

				v.CopyToNString(sb, size, elementSize);
				// A child that filled the buffer ends the output without a closing brace.
				if (sb.Length >= size) return;
				if (!AppendPostfix(sb, "}", size, 2, '?', false)) return;
			}
		}

		/// <summary>
		/// Copies a Multiple Line String representation of the contents of this CxValue object to a 
		/// StringBuilder.
		/// </summary>
		/// <param name="sb">The StringBuilder to copy the values of this CxValue to.</param>
		/// <param name="size">The maximum allowable size for the StringBuilder.</param>
		/// <param name="elementSize"></param>
		/// <param name="level">How many tab levels to start at.</param>
		protected internal override void CopyToMultilineNString(
			StringBuilder sb,
			Int32 size,
			Int32 elementSize,
			Int32 level)
		{
			if(!AppendPostfix(sb, "L", size, 2, '?', false))
			{
				return;
			}

			String nesting = new String(' ', level+1);
            var m_L = m_value;
			if (m_L == null) return;

            foreach (CxValue v in m_L)
            {
                if (!AppendPostfix(sb, Environment.NewLine, size, 3, '?') ||
                    !AppendPostfix(sb, nesting, size, level + 1, '?') ||
                    !AppendPostfix(sb, "{", size, 2, '?')) return;

                v.CopyToMultilineNString(sb, size, elementSize, level + 1);
                if (sb.Length >= size) return;
                if (v.ValueType == CxValueType.Link)
                {
                    if (!AppendPostfix(sb, Environment.NewLine, size, 3, '?') ||
                        !AppendPostfix(sb, nesting, size, level + 1, '?')) return;
                }
                AppendPostfix(sb, "}", size, 2, '?');
            }
        }

        /// <summary>
        /// Copies served xml contents of this CxValue object to an Xml Writer.
        /// </summary>
        /// <param name="xml">The Xml Writer to copy the values of this CxValue to.</param>
        /// <param name="xmlFormat">The Xml Format to copy the values of this CxValue.</param>
        /// <param name="maxElementLength">The maximum number of bytes that can be written for this CxValue.</param>
        protected internal override void CopyToXml(XmlWriter xml, XmlFormatType xmlFormat, UInt32 maxElementLength = 0)
        {
            String name = (xmlFormat == XmlFormatType.Jalnovex) ? "L" : "LST";
            var m_L = m_value;
            if (m_L == null || m_L.Count == 0)
            {
                // An empty list is written as a single empty element, with no child elements.
                xml.WriteElementString(name, null);
                return;
            }

            xml.WriteStartElement(name);
            foreach (CxValue v in m_L)
            {
                v.CopyToXml(xml, xmlFormat, maxElementLength);
            }
            xml.WriteEndElement();
        }

		/// <summary>
		/// Semantic comparison of the current object with other of same type.
		/// </summary>
		/// <returns>
		/// true if the current object is semantically equal to the other parameter; otherwise, false.
		/// </returns>
		/// <param name="other">An object to compare with this object.</param>
		/// <filterpriority>2</filterpriority>
		public override Boolean Equals(CxValue other)
		{
			if (other == null || other.ValueType != this.ValueType)
				return false;

			return Equals((LValue)other);
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <filterpriority>2</filterpriority>
		public override Boolean Equals(object obj)
		{
			return Equals(obj as LValue);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			// Count and elements are mixed into the hash in order, matching Equals, which compares
			// elements position by position and takes a missing list as empty.
			CxHashCodeBuilder builder = new CxHashCodeBuilder((UInt32)base.GetHashCode());
			if (m_value != null && m_value.Count > 0)
			{
				builder.Add(m_value.Count);
				foreach (CxValue current in m_value)
				{
					builder.Add(current);
				}
			}
			return builder.ToHashCode();
		}

		/// <summary>
		/// Whether this LValue is equal to another LValue.
		/// </summary>
		/// <param name="other">The other object to compare.</param>
		/// <returns>True if semantically the two LValues are equal.</returns>
		public Boolean Equals(LValue other)
		{
			if (other == null)
				return false;

			// it is up to the underlying class to support locking for thread safety,
			// we simply access through the Value Object accessor.
			IList<CxValue> thisValue = Value;
			IList<CxValue> otherValue = other.Value;

			if (thisValue.Count != otherValue.Count)
				return false;

			for (Int32 index = 0; index < thisValue.Count; index++)
			{
				if (!thisValue[index].Equals(otherValue[index]))
					return false;
			}
			return true;
		}
	}
}
