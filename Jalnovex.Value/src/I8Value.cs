using System;
using System.Text;
using Jalnovex.Library;
using System.IO;
using System.Runtime.CompilerServices;

namespace Jalnovex.Value
{
    /// <summary>
    /// This class defines a SECS Item of type I8.
    /// Supports signed values of length type 8 (64 bits).
    /// </summary>
    [Serializable]
    public partial class I8Value : NullableValue<Int64>, IEquatable<I8Value>
    {
        /// <summary>
        /// The value type.
        /// </summary>
        protected static readonly CxValueType ThisType = CxValueType.Int64;

        /// <summary>
        /// Property for the Type String.
        /// </summary>
        public override string TypeString
        {
            // The single-value byte writers pad every single item out to eight bytes, which is the
            // width of an Int64, so an I8 value needs no fill.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "I8"; }
        }

        /// <summary>
        /// Property for SMN Type
        /// </summary>
        public override string SMNTypeString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "SI8"; }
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
                // Array items are cloned through the array constructor so the copy stays an array
                // item.
                return new I8Value(m_valueArray);
            }

            // A null item has no value, so it falls through to the parameterless constructor.
            if (HasValue)
            {
                return new I8Value(m_value);
            }

            return new I8Value();
        }

        /// <summary>
        /// Serializes a signle Int64.
        /// </summary>
        /// <param name="bw"> The binary writer. </param>
        /// <param name="val"> The ouput value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ToByteBufferSingle(BinaryWriter bw, Int64 val)
        {
            // No fill is written here because an Int64 already fills the eight-byte slot used by
            // the single-value writers.
            bw.Write(val);
        }

        /// <summary>
        /// Serializes a single array Int64.
        /// </summary>
        /// <param name="bw"> The binary writer. </param>
        /// <param name="val"> The output value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ToByteBufferArray(BinaryWriter bw, Int64 val)
        {
            // Array elements are written back to back with no padding, eight bytes each.
            bw.Write(val);
        }

        /// <summary>
        /// The single value ToString().
        /// </summary>
        /// <param name="val"> The Int64 value. </param>
        /// <returns> The string of the value. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override String ToStringSingle(Int64 val)
        {
            return val.ToString();
        }

        /// <summary>
        /// The FromString of the object Int64
        /// </summary>
        /// <param name="value"> The string value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Int64 ParseStringSingle(String value)
        {
            // An empty or null string marks the item as null, but the parse still runs and will
            // throw on that input.
            if (String.IsNullOrEmpty(value))
                m_isNull = true;

            return Int64.Parse(value);
        }

        internal override int SizeOf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return sizeof(Int64);            
            }
        }
        /// <summary>
        /// BinaryWriter writes little-endian, so the bytes are swapped to put the most significant
        /// byte first, for example 1 becomes 00 00 00 00 00 00 00 01.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ToNetByteBuffer(BinaryWriter bw, Int64 val)
        {
            byte[] data = BitConverter.GetBytes(val);
            CxUtility.SwapBytes8(data);
            bw.Write(data);
        }

        /// <summary>
        /// Implements System.IEquatable<I8Value>::Equals
        /// </summary>
        /// <param name="other">I8Value</param>
        /// <returns>bool</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(I8Value other)
        {
            // The cast picks the base comparison, which checks nullness and values, rather than
            // recursing into this overload.
            return base.Equals((NullableValue<Int64>)other);
        }
    }    
}
