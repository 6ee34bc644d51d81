/*
 * Holds one value of a struct type T, an array of them, or nothing, and writes it out as binary,
 * plain text, length-bounded text or XML. The base flags HasValue and IsArray track the shape,
 * with m_value used for a single value and m_valueArray for an array. Subclasses supply the
 * per-element encoding, formatting and parsing, and this class adds the type tags, counts,
 * separators and truncation around them. Equality and hash codes compare the shape first and then
 * the elements.
 */
using Jalnovex.Library;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Xml;

namespace Jalnovex.Value
{

    [Serializable()]
    public abstract class NullableValue<T> : CxValue where T : struct, IEquatable<T>
    {
        public abstract string TypeString { get; }

        public abstract string SMNTypeString { get; }

        protected T m_value;
        protected T[] m_valueArray;

        /// <summary>
        /// Shared zero-filled padding that subclasses append so that fixed-size single values fill
        /// their slot, as BiValue does with seven bytes after one.
        /// </summary>
        protected static readonly byte[] _fill_buffer_7 = new byte[7];
        protected static readonly byte[] _fill_buffer_6 = new byte[6];
        protected static readonly byte[] _fill_buffer_4 = new byte[4];

        protected NullableValue(CxValueType thisType)
            : base(thisType)
        {
        }

        protected NullableValue(CxValueType thisType, T value)
            : base(thisType)
        {
            m_value = value;
            m_isNull = false;
        }

        /// <summary>
        /// A one-element array is stored as a single value, so IsArray is false afterwards. A null
        /// or empty array stores no value.
        /// </summary>
        protected NullableValue(CxValueType thisType, T[] value)
        {
            ValueType = thisType;
            if (value != null)
            {
                if (value.Length == 0)
                {
                }
                else if (value.Length == 1)
                {
                    m_isNull = false;
                    m_value = value[0];
                }
                else
                {
                    m_valueArray = value;
                    m_isArray = true;
                    m_isNull = false;
                }
            }
        }

        /// <summary>
        /// The text is trimmed and then split on single spaces, with each token passed to
        /// ParseStringSingle. For example, "7" gives a single value, "1 0 1" gives a three-element
        /// array, and null or blank text stores nothing.
        /// </summary>
        protected NullableValue(CxValueType thisType, string field)
        {
            ValueType = thisType;

            if (field != null) { field = field.Trim(); }
            if (String.IsNullOrEmpty(field))
            {
            }
            else if (field.IndexOf(' ') == -1)
            {
                m_value = ParseStringSingle(field);
                m_isNull = false;
            }
            else
            {
                string[] strValue = field.Split(' ');
                T[] varValue = new T[strValue.Length];
                for (int i = 0; i < strValue.Length; i++)
                {
                    varValue[i] = ParseStringSingle(strValue[i]);
                }

                m_valueArray = varValue;
                m_isArray = true;
                m_isNull = false;
            }
        }

        protected abstract void ToByteBufferSingle(BinaryWriter bw, T val);

        protected abstract void ToByteBufferArray(BinaryWriter bw, T val);

        protected abstract String ToStringSingle(T val);

        public T Value
        {
            get
            {
                if (!HasValue) { throw new InvalidOperationException("Value is uninitialized"); }
                if (IsArray) { throw new InvalidOperationException("Value is an Array"); }
                return m_value;
            }
        }

        public T[] ArrayValue
        {
            get
            {
                if (!HasValue) { throw new InvalidOperationException("Value is uninitialized"); }
                if (!IsArray) { throw new InvalidOperationException("Value is not an Array"); }
                // When ReadOnly is set, callers get a copy and cannot change the stored elements.
                // Otherwise the live array is returned.
                if (ReadOnly)
                    return (T[])m_valueArray.Clone();
                return m_valueArray;
            }
        }

        public T this[int index]
        {
            get
            {
                // Reads the field once into a local so that the check and the index use the same
                // array.
                var localArray = m_valueArray;
                if (!IsArray || localArray == null) {
                    throw new InvalidOperationException("Value is not an Array");
                }

                return localArray[index];
            }
        }

        public ReadOnlyCollection<T> ReadOnlyArrayValue
        {
            get
            {
                if (!this.HasValue) { throw new InvalidOperationException("Value is uninitialized"); }
                if (!IsArray) { throw new InvalidOperationException("Value is not an Array"); }
                // Wraps the live array without copying it, so the view follows the stored elements
                // but cannot change them.
                return Array.AsReadOnly<T>(m_valueArray);
            }
        }

        public override int ArraySize
        {
            get
            {
                if (!IsArray || m_valueArray == null) { return 0; }
                return m_valueArray.Length;
            }
        }

        public override void ToByteBuffer(BinaryWriter bw)
        {
            // The type tag is always written, and an empty value ends right after it.
            bw.Write(GetValueType());

            if (!HasValue)
                return;

            if (!IsArray)
                ToByteBufferSingle(bw, m_value);
            else
            {
                T[] localVals = m_valueArray;
                // An array starts with a UInt32 element count. Each element is then written with
                // ToByteBufferArray, which does not add the single-value padding.
                bw.Write((UInt32)localVals.Length);
                foreach (T item in localVals)
                {
                    ToByteBufferArray(bw, item);
                }
            }
        }

        protected internal override void ToString(StringBuilder sb)
        {
            // Produces "Bo" when empty, "Bo 1" for a single value and "Bo 1 0 1" for an array,
            // with the subclass's TypeString at the front.
            if (!HasValue)
            {
                sb.Append(TypeString);
            }
            else if (!IsArray)
            {
                sb.Append(String.Format("{0} {1}", TypeString, ToStringSingle(m_value)));
            }
            else
            {
                var localVals = m_valueArray;
                sb.Append(TypeString);
                foreach (T val in localVals)
                {
                    sb.Append(" ");
                    sb.Append(ToStringSingle(val));
                }
            }
        }

        /// <summary>
        /// The type name comes first, then, if there is a value, a space and the element text. A
        /// false result from any AppendPostfix call ends the output at that point.
        /// </summary>
        protected internal override void CopyToNString(StringBuilder sb, int size, int elementSize)
        {
            if (!AppendPostfix(sb, TypeString, size, 3)) { return; }
            if (!HasValue) { return; }
            if (!IsArray)
            {
                if (AppendPostfix(sb, " ", size, 2))
                {
                    AppendPostfix(sb, ToStringSingle(m_value), size, elementSize);
                }
            }
            else
            {
                var localVals = m_valueArray;
                if (!AppendPostfix(sb, " ", size, 2, truncate: false)) { return; }
                // Array elements are collected in a separate builder whose limit is the smaller of
                // the room left in sb and elementSize. For example, with size 20, sb at length 3
                // and elementSize 50, the limit is 17.
                StringBuilder array = new StringBuilder();
                int localElementSize = Math.Min(size - sb.Length, elementSize);
                for (int i = 0; i < localVals.Length; i++)
                {
                    if (i != 0 && !AppendPostfix(array, " ", localElementSize, 2, truncate: false))
                    {
                        sb.Append(array);
                        return;
                    }

                    // Truncation is allowed only when appending the last element. If an earlier
                    // element or separator fails, the elements gathered so far are flushed to sb
                    // and output stops.
                    if (!AppendPostfix(array, ToStringSingle(localVals[i]), localElementSize, localElementSize, 
                        truncate: (i >= localVals.Length - 1)))
                    {
                        sb.Append(array);
                        return;
                    }
                }

                sb.Append(array);
            }
        }

        /// <summary>
        /// The Jalnovex format names the element by TypeString, and the SMN format by SMNTypeString. A
        /// nonzero maxElementLength caps how many array elements are written.
        /// </summary>
        protected internal override void CopyToXml(XmlWriter xml, XmlFormatType xmlFormat, uint maxElementLength = 0)
        {
            string type = (xmlFormat == XmlFormatType.Jalnovex) ? TypeString : SMNTypeString;
            if (!HasValue)
            {
                xml.WriteElementString(type, null);
            }
            else if (!IsArray)
            {
                xml.WriteElementString(type, ToStringSingle(m_value));
            }
            else
            {
                var localVals = m_valueArray;
                StringBuilder sb = new StringBuilder();
                Boolean first = true;
                uint length = (uint)localVals.Length;
                // A cap of 0 means no limit. For example, five elements with maxElementLength 3
                // write the first three followed by TruncatedCharacter.
                if (maxElementLength > 0 && maxElementLength < length)
                {
                    length = maxElementLength;
                }
                for (int i = 0; i < length; i++)
                {
                    var val = localVals[i];
                    if (!first) { sb.Append(" "); }
                    sb.Append(ToStringSingle(val));
                    first = false;
                }
                if (length != localVals.Length)
                    sb.Append(TruncatedCharacter);
                xml.WriteElementString(type, sb.ToString());
            }
        }

        /// <summary>
        /// This base version marks an empty token as null and otherwise returns default(T). BiValue
        /// and BoValue replace it with real parsing.
        /// </summary>
        protected virtual T ParseStringSingle(string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                m_isNull = true;
            }
            return default(T);
        }

        protected bool Equals(NullableValue<T> other)
        {
            if (other == null) { return false; }
            // Two arrays match only when their lengths are equal and every element is equal. An
            // array never equals a single or empty value, and two empty values are equal.
            if (IsArray && other.IsArray)
            {
                T[] thisArray = ArrayValue;
                T[] otherArray = other.ArrayValue;
                if (thisArray.Length != otherArray.Length) { return false; }
                for (int i = 0; i < thisArray.Length; i++)
                {
                    if (!thisArray[i].Equals(otherArray[i])) { return false; }
                }
                return true;
            }
            else if (IsArray || other.IsArray) {
                return false;
            }
            else if (HasValue && other.HasValue)
            {
                return Value.Equals(other.Value);
            }
            else if (!HasValue && !other.HasValue)
            {
                return true;
            }
            return false;
        }

        public override bool Equals(CxValue other)
        {
            if (other == null || other.ValueType != ValueType) { return false; }
            return Equals((NullableValue<T>)other);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a NullableValue<T>, null included, compares unequal.
            return Equals(obj as NullableValue<T>);
        }

        public override int GetHashCode()
        {
            // Starts from the base hash and mixes in the facts Equals compares: the array flag,
            // the length and the elements, or else the value flag and the value. Equal instances
            // therefore hash alike.
            CxHashCodeBuilder code = new CxHashCodeBuilder((UInt32)base.GetHashCode());
            code.Add(IsArray);
            if (IsArray)
            {
                T[] localValue = ArrayValue;
                code.Add(localValue.Length);
                foreach (T item in localValue)
                {
                    code.Add(item);
                }
            }
            else
            {
                code.Add(HasValue);
                if (HasValue)
                {
                    code.Add(Value);
                }
            }
            return code.ToHashCode();
        }

        public override object GetValue()
        {
            // Returns null when empty, the boxed single value, or the array, which is copied when
            // ReadOnly as in ArrayValue.
            if (!HasValue) { return null; }
            if (IsArray)
            {
                if (ReadOnly)
                    return (T[])m_valueArray.Clone();
                return m_valueArray;
            }
            return m_value;
        }

        internal abstract void ToNetByteBuffer(BinaryWriter bw, T val);

        /// <summary>
        /// The number of bytes per element in the form ToNetByteBuffer writes; both subclasses here
        /// use 1.
        /// </summary>
        internal abstract int SizeOf { get; }
    }
}
