/*
 * Supplies the Float64 specifics of the nullable-value base: type strings, cloning, binary
 * writers, a byte-swapped writer and text conversion. NaN, INF and -INF are written as words and
 * read back in any letter case. Other numbers are written in scientific form with up to twenty
 * fraction digits and parsed with the current culture.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    /// <summary>
    /// System.Double (double, real 8) field type
    /// </summary>
    [Serializable]
    public partial class F8Value : NullableValue<double>, IEquatable<F8Value>
    {
        protected static readonly CxValueType ThisType = CxValueType.Float64;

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

        /// <summary>
        /// Unlike F4, a single value needs no padding: it is its own 8 bytes, the same as an array
        /// element.
        /// </summary>
        protected override void ToByteBufferSingle(BinaryWriter bw, double val)
        {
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
            // For example, 1234.5 gives "1.2345e+003"; fraction digits that would be trailing
            // zeros are not written.
            return (value.ToString("#.####################e+000"));
        }

        protected override double ParseStringSingle(string value)
        {
            // The base implementation runs first, and its return value is dropped before the word
            // checks.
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
            return (double.Parse(value, System.Globalization.NumberStyles.Any));
        }

        internal override int SizeOf { get { return (8); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, double val)
        {
            // BitConverter gives the bytes in the machine's order, and they pass through
            // CxUtility.SwapBytes8 before they are written.
            var bytes = BitConverter.GetBytes(val);
            Jalnovex.Library.CxUtility.SwapBytes8(bytes);
            bw.Write(bytes);
        }

        public bool Equals(F8Value other)
        {
            return (base.Equals(other));
        }
    }
}
