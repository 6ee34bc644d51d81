using System;
using System.Text;
using Jalnovex.Library;
using System.IO;
using System.Runtime.CompilerServices;

namespace Jalnovex.Value
{
    /// <summary>
    /// This class defines a SECS Item of type I2.
    /// Supports signed values of length type 2 (16 bits).
    /// </summary>
    [Serializable]
    public partial class I2Value : NullableValue<Int16>, IEquatable<I2Value>
    {
        /// <summary>
        /// The value type.
        /// </summary>
        protected static readonly CxValueType ThisType = CxValueType.Int16;

        /// <summary>
        /// Property for the Type String.
        /// </summary>
        public override string TypeString
        {
            // Type codes follow the byte width, so I2 holds a 16-bit signed value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "I2"; }
        }

        /// <summary>
        /// Property for SMN Type
        /// </summary>
        public override string SMNTypeString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "SI2"; }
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
                // The array constructor is used so an array item clones as an array.
                return new I2Value(m_valueArray);
            }

            if (HasValue)
            {
                // A value exists here, so the clone carries it; otherwise the empty item below
                // stays null.
                return new I2Value(m_value);
            }
            
            return new I2Value();
        }

        /// <summary>
        /// Serializes a signle Int16.
        /// </summary>
        /// <param name="bw"> The binary writer. </param>
        /// <param name="val"> The int output value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ToByteBufferSingle(BinaryWriter bw, Int16 val)
        {
            // Two value bytes are followed by six fill bytes, keeping every single item eight
            // bytes long.
            bw.Write(val);
            bw.Write(_fill_buffer_6, 0, 6);
        }

        /// <summary>
        /// Serializes a single array Int16.
        /// </summary>
        /// <param name="bw"> The binary writer. </param>
        /// <param name="val"> The int output value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ToByteBufferArray(BinaryWriter bw, Int16 val)
        {
            // Arrays use no fill, two bytes per element, so four elements take eight bytes.
            bw.Write(val);
        }

        /// <summary>
        /// The single value ToString().
        /// </summary>
        /// <param name="val"> The Int16 value. </param>
        /// <returns> The string of the value. </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override String ToStringSingle(Int16 val)
        {
            return val.ToString();
        }

        /// <summary>
        /// The FromString of the object Int16.
        /// </summary>
        /// <param name="value"> The string value. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Int16 ParseStringSingle(String value)
        {
            // Null or empty input flags the item as null, but Int16.Parse then throws on it
            // anyway.
            if (String.IsNullOrEmpty(value))
                m_isNull = true;

            // Text outside -32768 to 32767 makes Int16.Parse throw an overflow error.
            return Int16.Parse(value);
        }

        internal override int SizeOf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                return sizeof(Int16);            
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ToNetByteBuffer(BinaryWriter bw, Int16 val)
        {
            // The two bytes are swapped into network order, for example 1 becomes 00 01.
            byte[] data = BitConverter.GetBytes(val);
            CxUtility.SwapBytes2(data);
            bw.Write(data);
        }

        /// <summary>
        /// Implements System.IEquatable<I2Value>::Equals
        /// </summary>
        /// <param name="other">I2Value</param>
        /// <returns>bool</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(I2Value other)
        {
            // The cast sends the call to the base equality, which compares null state and values.
            return base.Equals((NullableValue<Int16>)other);
        }
    }
}
