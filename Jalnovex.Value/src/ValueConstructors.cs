/*
 * Each of the twelve classes here gets four constructors. Each passes its own ThisType code to its
 * base, together with nothing, one value, an array or a string. The constructors do nothing else,
 * so each class here only chooses the type code and forwards the argument.
 */
using System;

namespace Jalnovex.Value
{
    // The constructors of the numeric, boolean and binary values: no value, one value, an array
    // (a single element is kept as one value) or the text of space-separated elements.

    public partial class I1Value
    {
        public I1Value()
            : base(ThisType)
        {
        }

        /// <summary>
        /// An int constant converts to SByte only when in range, so new I1Value(-1) compiles and
        /// new I1Value(200) does not.
        /// </summary>
        public I1Value(SByte value)
            : base(ThisType, value)
        {
        }

        /// <summary>
        /// A bare null matches both the array overload and the string overload, so new
        /// I1Value(null) is ambiguous and won't compile, here or in any class in this file. Cast
        /// the null to pick one overload.
        /// </summary>
        public I1Value(SByte[] value)
            : base(ThisType, value)
        {
        }

        public I1Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class I2Value
    {
        public I2Value()
            : base(ThisType)
        {
        }

        public I2Value(Int16 value)
            : base(ThisType, value)
        {
        }

        public I2Value(Int16[] value)
            : base(ThisType, value)
        {
        }

        public I2Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class I4Value
    {
        public I4Value()
            : base(ThisType)
        {
        }

        /// <summary>
        /// new I4Value(7) takes this overload, while new I4Value("7") takes the string overload,
        /// which receives the text form.
        /// </summary>
        public I4Value(Int32 value)
            : base(ThisType, value)
        {
        }

        public I4Value(Int32[] value)
            : base(ThisType, value)
        {
        }

        public I4Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class I8Value
    {
        public I8Value()
            : base(ThisType)
        {
        }

        /// <summary>
        /// An int argument widens to Int64 implicitly, so new I8Value(5) lands here.
        /// </summary>
        public I8Value(Int64 value)
            : base(ThisType, value)
        {
        }

        public I8Value(Int64[] value)
            : base(ThisType, value)
        {
        }

        public I8Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class U1Value
    {
        public U1Value()
            : base(ThisType)
        {
        }

        /// <summary>
        /// Takes the same Byte as BiValue's single-value constructor; only the type code tells the
        /// two apart.
        /// </summary>
        public U1Value(Byte value)
            : base(ThisType, value)
        {
        }

        public U1Value(Byte[] value)
            : base(ThisType, value)
        {
        }

        public U1Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class U2Value
    {
        public U2Value()
            : base(ThisType)
        {
        }

        public U2Value(UInt16 value)
            : base(ThisType, value)
        {
        }

        public U2Value(UInt16[] value)
            : base(ThisType, value)
        {
        }

        public U2Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class U4Value
    {
        public U4Value()
            : base(ThisType)
        {
        }

        /// <summary>
        /// new U4Value(-1) does not compile, because a negative constant has no implicit conversion
        /// to UInt32.
        /// </summary>
        public U4Value(UInt32 value)
            : base(ThisType, value)
        {
        }

        public U4Value(UInt32[] value)
            : base(ThisType, value)
        {
        }

        public U4Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class U8Value
    {
        public U8Value()
            : base(ThisType)
        {
        }

        public U8Value(UInt64 value)
            : base(ThisType, value)
        {
        }

        public U8Value(UInt64[] value)
            : base(ThisType, value)
        {
        }

        public U8Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class F4Value
    {
        public F4Value()
            : base(ThisType)
        {
        }

        /// <summary>
        /// A double literal does not convert to Single implicitly: new F4Value(1.5) won't compile,
        /// but new F4Value(1.5f) does.
        /// </summary>
        public F4Value(Single value)
            : base(ThisType, value)
        {
        }

        public F4Value(Single[] value)
            : base(ThisType, value)
        {
        }

        public F4Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class F8Value
    {
        public F8Value()
            : base(ThisType)
        {
        }

        /// <summary>
        /// A float argument widens here without error, but 0.1f arrives as 0.100000001490116...,
        /// not as 0.1.
        /// </summary>
        public F8Value(Double value)
            : base(ThisType, value)
        {
        }

        public F8Value(Double[] value)
            : base(ThisType, value)
        {
        }

        public F8Value(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class BoValue
    {
        public BoValue()
            : base(ThisType)
        {
        }

        public BoValue(Boolean value)
            : base(ThisType, value)
        {
        }

        public BoValue(Boolean[] value)
            : base(ThisType, value)
        {
        }

        /// <summary>
        /// Text goes to this overload even when it reads as a boolean: new BoValue("true") uses the
        /// string constructor, not the Boolean one.
        /// </summary>
        public BoValue(string value)
            : base(ThisType, value)
        {
        }
    }

    public partial class BiValue
    {
        public BiValue()
            : base(ThisType)
        {
        }

        /// <summary>
        /// Takes the same argument type as U1Value(Byte); the type code passed to the base is what
        /// makes this a BiValue.
        /// </summary>
        public BiValue(Byte value)
            : base(ThisType, value)
        {
        }

        public BiValue(Byte[] value)
            : base(ThisType, value)
        {
        }

        public BiValue(string value)
            : base(ThisType, value)
        {
        }
    }
}
