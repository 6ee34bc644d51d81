using System;
using System.Collections.Generic;
using Jalnovex.Library;
using Jalnovex.Library.Collections;

namespace Jalnovex.Value
{
    /// <summary>
    /// Provides validation of the <see cref="CxValue"/> based on the format specified.
    /// </summary>
    public class ValueFormat
    {
        /// <summary>
        /// Root node of the parsed format tree. The constructor always sets it or throws, so the
        /// null checks only guard against a failed initialization.
        /// </summary>
        private ValueFormatting.FormatItem m_valueChecker;

        /// <summary>
        /// Creates the <see cref="ValueFormat"/> with the specified value.
        /// </summary>
        /// <param name="format">The format of this <see cref="ValueFormat"/>.</param>
        public ValueFormat(String format)
        {
            InitializeFromString(format);
        }

        /// <summary>
        /// Generates a string that represents the contents of this <see cref="ValueFormat"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the contents of the <see cref="ValueFormat"/>.</returns>
        public override String ToString()
        {
            if (m_valueChecker != null) return m_valueChecker.ToString();
            return String.Empty;
        }

        /// <summary>
        /// Validates the contents and the formatting of the specified <see cref="CxValue"/> against the format of
        /// this <see cref="ValueFormat"/>.
        /// </summary>
        /// <param name="value">The <see cref="CxValue"/> to validate.</param>
        /// <param name="errorList">A list of this <see cref="ValueFormat"/> to save the validation result.</param>
        /// <returns>
        /// true if the <see cref="CxValue"/> is valid based on the formate; false otherwise.
        /// If the validation fails, for each time the <see cref="CxValue"/> fails a validation, an
        /// <see cref="ErrorDescription"/> will be added to the <paramref name="errorList"/>.
        /// </returns>
        public Boolean VerifyFormat(CxValue value, List<ErrorDescription> errorList)
        {
            if (m_valueChecker == null)
            {
                throw new InvalidOperationException("ValueFormat is not initialized");
            }

            // A new size table on every call keeps one validation's binding names from affecting
            // the next.
            Dictionary<String, Int64> arraySizes = new Dictionary<String, long>();
            return m_valueChecker.Verify(value, arraySizes, errorList);
        }

        private void InitializeFromString(String format)
        {
            if (String.IsNullOrEmpty(format))
            {
                throw new ArgumentNullException("format");
            }

            String work = format.Trim();
            // Line breaks become spaces so a format spread over several lines parses the same as a
            // single line.
            work = work.Replace(Environment.NewLine, " ");
            ValueFormatting.FormatItem arm = new ValueFormatting.FormatItem(work);
            m_valueChecker = arm;
        }
    }

    /// <summary>
    /// Contains information about a validation error found while validating a <see cref="CxValue"/> with a
    /// <see cref="ValueFormat"/>.
    /// </summary>
    public class ErrorDescription
    {
        /// <summary>
        /// The item alias of the <see cref="CxValue"/> failed on a validation.
        /// </summary>
        public String ItemAlias;
        /// <summary>
        /// The value as a string of the <see cref="CxValue"/> failed on a validation.
        /// </summary>
        public String Value;    // string representation of the bad value
        /// <summary>
        /// The error description.
        /// </summary>
        public String Description;

        /// <summary>
        /// Creates the <see cref="ErrorDescription"/> with the specified error description.
        /// </summary>
        /// <param name="itemAlias">The item alias of the <see cref="CxValue"/> that caused the error.</param>
        /// <param name="value">The value of the <see cref="CxValue"/> that caused the error.</param>
        /// <param name="desc">The detail of the error.</param>
        public ErrorDescription(String itemAlias, String value, String desc)
        {
            ItemAlias = itemAlias;
            Value = value;
            Description = desc;
        }
    }
}
