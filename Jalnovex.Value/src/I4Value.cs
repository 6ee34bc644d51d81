using System;
using System.Text;
using Jalnovex.Library;
using System.IO;
using System.Runtime.CompilerServices;

namespace Jalnovex.Value
{
    /// <summary>
    /// This class defines a SECS Item of type I4.
    /// Supports signed values of length type 4 (32 bits).
    /// </summary>
    [Serializable]
    public partial class I4Value : NullableValue<Int32>, IEquatable<I4Value>
    {
        /// <summary>
        /// The value type.
        /// </summary>
        protected static readonly CxValueType ThisType = CxValueType.Int32;

        /// <summary>
        /// Property for the Type String.
        /// </summary>
        public override string TypeString
        {
            // The SMN type string is this code with an S prefix, matching the other signed item
            // classes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "I4"; }
        }

        /// <summary>
        /// Property for SMN Type
        /// </summary>
        public override string SMNTypeString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "SI4"; }
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            // Array state is checked first so an array item is never cloned as a single value.
            if (IsArray)
            {
                return new I4Value(m_valueArray);
            }

            if (HasValue)
            {
                // Only a non-null single value is passed on, so the null state is kept by the
                // empty constructor below.
                return new I4Value(m_value);
            }

            return new I4Value();
        }

        /// <summary>
        /// Serializes a single Int32.
        /// </summary>
        /// <param name="bw"> The binary writer. </param>
        /// <param name="val"> The int output value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ToByteBufferSingle(BinaryWriter bw, Int32 val)
        {
            // The four-byte value is followed by four fill bytes so a single item always takes
            // eight bytes, matching the Int64 width.
            bw.Write(val);
            bw.Write(_fill_buffer_4, 0, 4);
        }

        /// <summary>
        /// Serializes a single array Int32.
        /// </summary>
        /// <param name="bw"> The binary writer. </param>
        /// <param name="val"> The int output value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ToByteBufferArray(BinaryWriter bw, Int32 val)
        {
            // Array elements are packed at four bytes each with no fill, so an array of three
            // takes twelve bytes.
            bw.Write(val);
        }

        /// <summary>
        /// The single value ToString().
        /// </summary>
        /// <param name="val"> The Int32 value. </param>
        /// <returns> The string of the value. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override String ToStringSingle(Int32 val)
        {
            return val.ToString();
        }

        /// <summary>
        /// The FromString of the object Int32.
        /// </summary>
        /// <param name="value"> The string value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Int32 ParseStringSingle(String value)
        {
            // A null or empty string sets the null flag, yet Int32.Parse is still called and
            // throws for that input.
            if (String.IsNullOrEmpty(value))
                m_isNull = true;

            return Int32.Parse(value);
        }

        /// <summary>
        /// Gives the unpadded element width, four bytes, not the eight-byte single-value slot.
        /// </summary>
        internal override int SizeOf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return sizeof(Int32);            
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ToNetByteBuffer(BinaryWriter bw, Int32 val)
        {
            // BitConverter yields machine order, little-endian on usual hardware, and the
            // four-byte swap gives network order, for example 258 becomes 00 00 01 02.
            byte[] data = BitConverter.GetBytes(val);
            CxUtility.SwapBytes4(data);
            bw.Write(data);
        }

        /// <summary>
        /// Implements System.IEquatable<I4Value>::Equals
        /// </summary>
        /// <param name="other">I4Value</param>
        /// <returns>bool</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(I4Value other)
        {
            // Casting to the base type routes equality to the shared null and value comparison.
            return base.Equals((NullableValue<Int32>)other);
        }
    }
}
