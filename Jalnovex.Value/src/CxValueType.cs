using System;

namespace Jalnovex.Value
{
    /// <summary>
    ///  Type of an CxValue value.
    /// </summary>
    public enum CxValueType
    {
        /// <summary>
        /// Any type is allowed. This is the default.
        /// </summary>
        valueAny,

        /// <summary>
        /// 1 byte signed integer value.
        /// </summary>
        Int8,

        /// <summary>
        /// 2 byte signed integer value.
        /// </summary>
        Int16,

        /// <summary>
        /// 4 byte signed integer value.
        /// </summary>
        Int32,

        /// <summary>
        /// 8 byte signed integer value.
        /// </summary>
        Int64,

        /// <summary>
        /// 1 byte unsigned integer value.
        /// </summary>
        UInt8,

        /// <summary>
        /// 2 byte unsigned integer value. 
        /// </summary>
        UInt16,

        /// <summary>
        ///  4 byte unsigned integer value.    
        /// </summary>
        UInt32,

        /// <summary>
        ///  8 byte unsigned integer value.    
        /// </summary>
        UInt64,

        /// <summary>
        ///  4 byte floating point ( real ) value.
        /// </summary>
        Float32,

        /// <summary>
        ///  8 byte floating point ( real ) value.
        /// </summary>
        Float64,

        /// <summary>
        ///  ASCII string value.
        /// </summary>
        AnsiString,

        /// <summary>
        ///  Unicode string value.
        /// </summary>
        WideString,

        /// <summary>
        ///  Boolean value.
        /// </summary>
        Boolean,

        /// <summary>
        ///  Raw binary data.
        /// </summary>
        Binary,

        /// <summary>
        ///  Link value.
        /// </summary>
        Link
    }
}
