using System;
using Jalnovex.Library;
using System.IO;
using System.Runtime.CompilerServices;

namespace Jalnovex.Value
{
    /// <summary>
    /// This class defines a SECS Item of type I1.
    /// Supports signed values of length type 1 (8 bits).
    /// </summary>
    [Serializable]
    public partial class I1Value : NullableValue<SByte>, IEquatable<I1Value>
    {
        /// <summary>
        /// The value type.
        /// </summary>
        protected static readonly CxValueType ThisType = CxValueType.Int8;

        /// <summary>
        /// Property for the Type String.
        /// </summary>
        public override string TypeString
        {
            // I1 is the one-byte signed code; its SMN form adds the S prefix.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "I1"; }
        }

        /// <summary>
        /// Property for SMN Type
        /// </summary>
        public override string SMNTypeString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "SI1"; }
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            if (IsArray)
            {
                // Array items keep their array form in the clone.
                return new I1Value(m_valueArray);
            }

            if (HasValue)
            {
                // Only a present value is copied; null items get the empty constructor.
                return new I1Value(m_value);
            }

            return new I1Value();
        }

        /// <summary>
        /// Serializes a single SByte.
        /// </summary>
        /// <param name="bw"> The binary writer. </param>
        /// <param name="val"> The sbyte output value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ToByteBufferSingle(BinaryWriter bw, SByte val)
        {
            // One value byte plus seven fill bytes keeps single items at the eight-byte slot.
            bw.Write(val);
            bw.Write(_fill_buffer_7, 0, 7);
        }

        /// <summary>
        /// Serializes a single array SByte.
        /// </summary>
        /// <param name="bw"> The binary writer. </param>
        /// <param name="val"> The sbyte output value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ToByteBufferArray(BinaryWriter bw, SByte val)
        {
            // Array elements take one byte each with no fill.
            bw.Write(val);
        }

        /// <summary>
        /// The single value ToString().
        /// </summary>
        /// <param name="val"> The SByte value. </param>
        /// <returns> The string of the value. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override String ToStringSingle(SByte val)
        {
            return val.ToString();
        }

        /// <summary>
        /// The FromString of the object SByte.
        /// </summary>
        /// <param name="value"> The string value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override SByte ParseStringSingle(String value)
        {
            // The null flag is set for empty input, but SByte.Parse still throws on it.
            if (String.IsNullOrEmpty(value))
                m_isNull = true;

            // Text outside -128 to 127 makes SByte.Parse throw an overflow error.
            return SByte.Parse(value);
        }

        internal override int SizeOf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return sizeof(SByte);            
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ToNetByteBuffer(BinaryWriter bw, SByte val)
        {
            // A single byte has no byte order, so no swap is needed for network order.
            bw.Write(val);
        }

        /// <summary>
        /// Implements System.IEquatable<I1Value>::Equals
        /// </summary>
        /// <param name="other">I1Value</param>
        /// <returns>bool</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(I1Value other)
        {
            // The cast selects the shared base comparison instead of this overload.
            return base.Equals((NullableValue<SByte>)other);
        }
    }
}
