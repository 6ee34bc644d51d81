/*
 * Represents a nullable Boolean, or an array of them, on top of NullableValue<bool>. It supplies
 * the binary encodings and the "0"/"1" text form that the base class uses for serialization,
 * display and parsing.
 */
using System;
using System.IO;
using Jalnovex.Library;

namespace Jalnovex.Value
{
    [Serializable()]
    public partial class BoValue : NullableValue<Boolean>, IEquatable<BoValue>
    {
        public override string TypeString { get { return "Bo"; } }

        public override string SMNTypeString { get { return "BOO"; } }

        protected static readonly CxValueType ThisType = CxValueType.Boolean;

        public override object Clone()
        {
            if (IsArray) { return new BoValue(m_valueArray); }
            if (HasValue) { return new BoValue(m_value); }
            return new BoValue();
        }

        protected override void ToByteBufferSingle(BinaryWriter bw, bool val)
        {
            // A single value is written as an eight-byte UInt64 holding 1 or 0, while each array
            // element takes one byte.
            bw.Write(val ? 1UL : 0UL);
        }

        protected override void ToByteBufferArray(BinaryWriter bw, bool val)
        {
            bw.Write(val);
        }

        /// <summary>
        /// Matches the only two forms that ParseStringSingle accepts.
        /// </summary>
        protected override String ToStringSingle(bool val)
        {
            return val ? "1" : "0";
        }
        /// <summary>
        /// Only the numbers 1 and 0 are accepted: "1" gives true, "2" throws ArgumentException, and
        /// text such as "true" fails inside Byte.Parse.
        /// </summary>
        protected override bool ParseStringSingle(String value)
        {
            if (String.IsNullOrEmpty(value))
            {
                m_isNull = true;
            }
            Byte b = Byte.Parse(value);
            if (b == 1)
            {
                return true;
            }
            else if (b == 0)
            {
                return false;
            }
            else
            {
                throw new ArgumentException(String.Format("Invalid Bo value {0}", value));
            }
        }

        internal override int SizeOf { get { return 1; } }

        /// <summary>
        /// Writes one byte per element, which matches SizeOf.
        /// </summary>
        internal override void ToNetByteBuffer(BinaryWriter bw, bool val)
        {
            bw.Write(val ? (byte)1 : (byte)0);
        }

        #region IEquatable
        public bool Equals(BoValue other)
        {
            return base.Equals(other);
        }
        #endregion
    }
}
