/*
 * Supplies the Float32 specifics of the nullable-value base: type strings, cloning, the
 * per-element binary writers, a byte-swapped writer and text conversion. ToStringSingle and
 * ParseStringSingle mirror each other. NaN, INF and -INF are written as those words and read back
 * in any letter case. Any other number is written in scientific form with up to ten fraction
 * digits.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;


namespace Jalnovex.Value
{
    /// <summary>
    /// System.Single (float, real 4) type
    /// </summary>
    [Serializable]
    public partial class F4Value : NullableValue<float>, IEquatable<F4Value>
    {
        protected static readonly CxValueType ThisType = CxValueType.Float32;

        public override string TypeString { get { return ("F4"); } }
        public override string SMNTypeString { get { return ("FP4"); } }

        public override object Clone()
        {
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

        /// <summary>
        /// A single value fills 8 bytes, the float followed by a 4-byte zero, while an array
        /// element takes just its 4 bytes.
        /// </summary>
        protected override void ToByteBufferSingle(BinaryWriter bw, float val)
        {
            bw.Write(val);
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
            // For example, 1234.5f gives "1.2345e+003", since the one # before the point leaves
            // one integer digit.
            return (value.ToString("#.##########e+000"));
        }

        internal override int SizeOf { get { return (4); } }
        internal override void ToNetByteBuffer(BinaryWriter bw, float val)
        {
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
            // The base implementation runs first, and its return value is dropped.
            base.ParseStringSingle(value);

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
            // With NumberStyles.Any and no provider, the current culture decides: "1,5" reads as
            // 1.5 where the comma is the decimal mark, and as 15 where it groups thousands.
            return (float.Parse(value, System.Globalization.NumberStyles.Any));
        }
    }
}
