/*
 * Parses a compact format string into a tree of FormatItem nodes and checks CxValue objects
 * against that tree. A format is a comma-separated type list, optionally followed by ':' and up to
 * four attributes (min, max, size binding name, alias). A list type may be followed by
 * brace-enclosed element formats, and each of these is parsed recursively into a child node.
 * Verify checks the value's type against the parsed mask, then its emptiness, and then its array
 * size, string length or list row count against the limits. For lists it hands each element to the
 * child format for its column, sharing one dictionary of binding names to row counts across all
 * nodes of a single verification.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValueFormatting
{
    /// <summary>
    /// A constructed FormatItem has a non-zero type mask, since every accepted type name sets a bit
    /// and unknown or empty names throw.
    /// </summary>
    internal class FormatItem
    {
        /// <summary>
        /// One bit per value type; a format's allowed types are the OR of its bits, and Any (-1)
        /// has every bit set, so it matches any non-None bit.
        /// </summary>
        public enum AllowedTypeMask
        {
            None = 0,
            AsI1 = 1,
            AsI2 = 2,
            AsI4 = 4,
            AsI8 = 8,
            AsU1 = 16,
            AsU2 = 32,
            AsU4 = 64,
            AsU8 = 128,
            AsF4 = 256,
            AsF8 = 512,
            AsA = 1024,
            AsW = 2048,
            AsBO = 4096,
            AsBI = 8192,
            AsJ = 16384,
            AsL = 32768,
            Any = -1
        }

        /// <summary>
        /// The format text as passed to the constructor, returned unchanged by ToString.
        /// </summary>
        protected string SourceText;
        protected AllowedTypeMask AllowedTypes;
        /// <summary>
        /// Minimum element count, string length or list row count; 0 unless an attribute or a
        /// default rule sets it.
        /// </summary>
        protected Int64 MinCount;
        /// <summary>
        /// Maximum of the same measure; -1, set in the constructor, means no upper limit.
        /// </summary>
        protected Int64 MaxCount;
        /// <summary>
        /// True while no min attribute was given; ApplyScalarSize and the multi-column rule in
        /// ParseFormat replace only limits that are still defaulted.
        /// </summary>
        protected Boolean MinDefaulted;
        protected Boolean MaxDefaulted;
        /// <summary>
        /// Key into the arraySizes dictionary passed through Verify, tying this list's row count to
        /// other lists bound to the same name.
        /// </summary>
        protected String SizeBindingName;
        /// <summary>
        /// Copied into every ErrorDescription this node reports, so errors can be traced to the
        /// format item.
        /// </summary>
        protected String ItemAlias;
        /// <summary>
        /// One child format per column of a list; null when the format has no braced element
        /// formats, in which case list elements are not checked at all.
        /// </summary>
        protected List<FormatItem> ElementFormats;

        public FormatItem(String format)
        {
            // These defaults must be in place before parsing, since ParseAttributes overwrites
            // them and ParseFormat reads the Defaulted flags.
            MaxCount = -1;
            MinDefaulted = true;
            MaxDefaulted = true;
            ParseFormat(format);
            SourceText = format;
        }

        public override string ToString()
        {
            return SourceText;
        }

        /// <summary>
        /// Returns true when the value fits this format, adding one ErrorDescription per failure
        /// when errorList is not null. arraySizes carries size bindings between nodes and may be
        /// null to skip binding checks.
        /// </summary>
        internal Boolean Verify(Jalnovex.Value.CxValue value, Dictionary<String, Int64> arraySizes, List<Jalnovex.Value.ErrorDescription> errorList)
        {
            // An uninitialized value fails before any other check, even for an ANY format.
            if (value.ValueType == Jalnovex.Value.CxValueType.valueAny)
            {
                if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, null, "Got an uninitialized value object"));
                return false;
            }
            // Works on local copies so the scalar defaults applied below never change the stored
            // limits used by later calls.
            Int64 minSize = MinCount;
            Int64 maxSize = MaxCount;
            AllowedTypeMask t = AllowedTypeMask.None;
            // With ANY the type check is skipped and t stays None, so scalar limits are not
            // narrowed and even a list goes through the emptiness checks below.
            if (AllowedTypes != AllowedTypeMask.Any)
            {
                switch (value.ValueType)
                {
                    case Jalnovex.Value.CxValueType.Binary:
                        t = AllowedTypeMask.AsBI;
                        // Numeric, boolean and binary values get scalar limits from
                        // ApplyScalarSize; strings and lists keep the parsed limits.
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.Boolean:
                        t = AllowedTypeMask.AsBO;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.Float32:
                        t = AllowedTypeMask.AsF4;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.Float64:
                        t = AllowedTypeMask.AsF8;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.Int8:
                        t = AllowedTypeMask.AsI1;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.Int16:
                        t = AllowedTypeMask.AsI2;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.Int32:
                        t = AllowedTypeMask.AsI4;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.Int64:
                        t = AllowedTypeMask.AsI8;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.UInt8:
                        t = AllowedTypeMask.AsU1;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.UInt16:
                        t = AllowedTypeMask.AsU2;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.UInt32:
                        t = AllowedTypeMask.AsU4;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    case Jalnovex.Value.CxValueType.UInt64:
                        t = AllowedTypeMask.AsU8;
                        ApplyScalarSize(ref minSize, ref maxSize);
                        break;

                    // A string's limits apply to its length, which is measured further down.
                    case Jalnovex.Value.CxValueType.AnsiString:
                        t = AllowedTypeMask.AsA;
                        break;

                    case Jalnovex.Value.CxValueType.WideString:
                        t = AllowedTypeMask.AsW;
                        break;

                    case Jalnovex.Value.CxValueType.Link:
                        t = AllowedTypeMask.AsL;
                        break;
                }

                // A value type with no case above leaves t as None, which matches no bit. Example:
                // format I4,A and a UInt8 value give AsU1 & (AsI4 | AsA) == 0, so a type mismatch
                // is reported.
                if ((t & AllowedTypes) == 0)
                {
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "Item type does not match expected"));
                    return false;
                }
            }

            // Lists skip these emptiness checks because their size is judged by element count
            // below. Example for a scalar: with format I4 (limits 1..1) an empty value fails
            // because min 1 > 0, while with I4:0 it passes.
            if (t != AllowedTypeMask.AsL)
            {
                if (!value.HasValue)
                {
                    if (minSize > 0)
                    {
                        if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "Value is empty when unexpected"));
                        return false;
                    }
                    return true;
                }
                else if (maxSize == 0)
                {
                    // A max of 0 allows only empty values, so any content fails here.
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "Value is not empty when expected"));
                    return false;
                }
            }


            // Array sizes are checked directly against the limits. Example: I4:0,4 with an array
            // of 5 fails as larger; with the I4 default of 1..1, any array of more than one
            // element fails.
            if (value.IsArray)
            {
                if (maxSize != -1 && maxSize < value.ArraySize)
                {
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "Array value is larger than expected"));
                    return false;
                }
                else if (minSize > value.ArraySize)
                {
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "Array value is smaller than expected"));
                    return false;
                }
            }
            else if (value.ValueType == Jalnovex.Value.CxValueType.AnsiString)
            {
                // A null string counts as length 0. Example: with A:1,8 a 10-character string
                // fails as larger and a null one fails as smaller.
                Int32 aSize = 0;
                if (((Jalnovex.Value.AValue)(value)).Value != null) aSize = ((Jalnovex.Value.AValue)(value)).Value.Length;
                if (maxSize != -1 && aSize > maxSize)
                {
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "ASCII Value is larger than expected"));
                    return false;
                }
                else if (aSize < minSize)
                {
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "ASCII Value is smaller than expected"));
                    return false;
                }
            }
            else if (value.ValueType == Jalnovex.Value.CxValueType.WideString)
            {
                // Applies the same length rule as for A values, using the W value's length.
                Int32 wSize = 0;
                if (((Jalnovex.Value.WValue)(value)).Value != null) wSize = ((Jalnovex.Value.WValue)(value)).Value.Length;
                if (maxSize != -1 && wSize > maxSize)
                {
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "W Value is larger than expected"));
                    return false;
                }
                else if (wSize < minSize)
                {
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "W Value is smaller than expected"));
                    return false;
                }
            }
            else if (value.ValueType == Jalnovex.Value.CxValueType.Link)
            {
                var L = ((Jalnovex.Value.LValue)(value)).Value;

                // The stride is the number of element formats. The list is read as rows of that
                // many items, and the min and max count rows, not items.
                int lStride = 1;
                if (ElementFormats != null) lStride = ElementFormats.Count;

                // Example: L:0,3 {I4} {A} has stride 2, so a 5-item list fails here, while a
                // 6-item list then passes the limit check since 6 <= 3 * 2.
                if (lStride != 1)
                {
                    // In case of multi-dimensional list.
                    if ((L.Count % lStride) != 0)
                    {
                        if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), 
                            "List Value size doesn't match number of elements in the list, must multiple of " + lStride));
                        return false;
                    }
                }
                
                // With a single element format and no attributes, the limits stay 0 and -1, so any
                // count passes. With two or more formats, ParseFormat makes defaulted limits 1..1,
                // which means exactly one row.
                if (maxSize != -1 && L.Count > (maxSize * lStride))
                {
                    if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), 
                          "List Value is larger (" + (L.Count / lStride) + ") than expected (" + maxSize + ")"));
                    return false;
                }
                else if (L.Count < (minSize * lStride))
                {
                    if (errorList != null) 
                        errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), 
                            "List Value is smaller (" + (L.Count / lStride) + ") than expected (" + minSize + ")"));
                    return false;                   
                }                                

                // if an item name is called for, we compare the array sizes
                if (arraySizes != null && !String.IsNullOrEmpty(SizeBindingName))
                {
                    // The first list met with a given name records its row count; every later list
                    // with that name in the same VerifyFormat call must match it. The count is
                    // recorded before the elements are checked, so it stays even if they fail.
                    if (arraySizes.ContainsKey(SizeBindingName))
                    {
                        if (arraySizes[SizeBindingName] != (L.Count / lStride))
                        {
                            if (errorList != null) 
                                errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), 
                                "List Value size " + (L.Count / lStride) + " does not match previous " + SizeBindingName + " size of " + arraySizes[SizeBindingName]));
                            return false;
                        }
                    }
                    else
                    {
                        arraySizes[SizeBindingName] = (L.Count / lStride);
                    }
                }

                if (ElementFormats != null)
                {
                    Boolean rv = true;
                    // Row i, column j maps to item i * stride + j, which is checked against column
                    // j's format. rv is ANDed, so every element is checked and all their errors
                    // are collected before this list fails.
                    for (int i = 0; i < (L.Count / lStride); i++)
                    {
                        for (int j = 0; j < lStride; j++)
                        {
                            var v = L[(i * lStride) + j];
                            var p = ElementFormats[j];
                            try
                            {
                                rv &= p.Verify(v, arraySizes, errorList);
                            }
                            catch (Exception x)
                            {
                                // An exception from a child check becomes an error on this list,
                                // and the loop goes on with the next element.
                                rv = false;
                                if (errorList != null) errorList.Add(
                                    new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(256, 32),
                                    "Caught an exception while processing sub-List Value " + v + ": " + x.Message));
                            }
                        }
                    }
                    if (!rv) return rv;
                }
            }
            else if (minSize > 1)
            {
                // A single non-array scalar counts as one element, so a minimum above 1 cannot be
                // met.
                if (errorList != null) errorList.Add(new Jalnovex.Value.ErrorDescription(ItemAlias, value.ToNString(96, 32), "Value is smaller than expected"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only an explicit max stops a scalar from getting the limits 1..1; an explicit min keeps
        /// its value.
        /// </summary>
        private void ApplyScalarSize(ref Int64 minSize, ref Int64 maxSize)
        {
            // Example: I4 gives 1..1, I4:0 gives 0..1, and I4:,5 keeps min 0 and max 5.
            if (MaxDefaulted) maxSize = 1;
            if (MaxDefaulted && MinDefaulted) minSize = 1;
        }

        private void ParseFormat(String format)
        {
            // The first space or '{' ends the type-and-attributes head, and what follows is a
            // sequence of braced element formats. A space anywhere in a format without L, such as
            // inside its attributes, therefore makes it invalid.
            int splitIndex = format.IndexOfAny(new char[] { ' ', '{' });
            if (splitIndex == -1)
            {
                ParseTypeAndAttributes(format);
                return;
            }

            String typeString = format.Substring(0, splitIndex).Trim();
            ParseTypeAndAttributes(typeString);
            // Only formats whose type list includes L may carry element formats.
            if ((AllowedTypes & AllowedTypeMask.AsL) == 0)
            {
                throw new ArgumentException("Invalid format string: " + format);
            }

            String subFormat = format.Substring(splitIndex);
            do
            {
                // Any text before the next '{' is skipped, and a remainder with no '{' at all is
                // an error.
                splitIndex = subFormat.IndexOf('{');
                if (splitIndex == -1)
                {
                    throw new ArgumentException("Invalid format string - '{' for the list item not found: " + format);
                }
                // Depth counter: scanning on from the opening brace, each '{' adds one and each
                // '}' takes one, so the loop stops at the matching brace. Example: in {L {I4}} {A}
                // it stops at the second '}', giving the sub-format L {I4}.
                int mismatch = 1;
                int mmIndex = splitIndex;
                do
                {
                    mmIndex = subFormat.IndexOfAny(new char[] { '{', '}' }, mmIndex + 1);
                    if (mmIndex == -1)
                    {
                        throw new ArgumentException("Invalid format string - mismatched '{' and '}': " + format);
                    }

                    if (subFormat[mmIndex] == '}') --mismatch;
                    else ++mismatch;
                } while (mismatch > 0);

                String subItem = subFormat.Substring(splitIndex + 1, mmIndex - splitIndex - 1).Trim();
                // Each sub-format is parsed by a new FormatItem, so nesting recurses to any depth.
                FormatItem valueFormat = new FormatItem(subItem);
                if (ElementFormats == null) ElementFormats = new List<FormatItem>();
                ElementFormats.Add(valueFormat);

                // Attributes were parsed before this loop, so an explicit min or max is kept and
                // only defaulted ones become 1.
                if (ElementFormats.Count > 1)
                {
                    // Multi-dimensional list
                    if (MaxDefaulted) MaxCount = 1;
                    if (MinDefaulted) MinCount = 1;
                }

                // Drops the sub-format just parsed and continues with the rest until nothing is
                // left.
                subFormat = subFormat.Substring(mmIndex + 1).Trim();
            } while (subFormat.Length > 0);
        }

        private void ParseTypeAndAttributes(String format)
        {
            // Splits on ':' into the type list and an optional attribute list; a second ':' makes
            // the format invalid.
            String[] typeAndAttributes = format.Split(':');
            if ((typeAndAttributes.Length != 1) && (typeAndAttributes.Length != 2))
            {
                throw new ArgumentException("Invalid format string: " + format);
            }

            // Any failure while parsing types or numbers, such as a FormatException from
            // Convert.ToInt64, is rethrown as an ArgumentException naming the full text, with the
            // original kept as the inner exception.
            try
            {
                String[] types = typeAndAttributes[0].Split(',');
                ParseTypes(types);
                if (typeAndAttributes.Length == 2)
                {
                    String[] attributes = typeAndAttributes[1].Split(',');
                    ParseAttributes(attributes);
                }
            }
            catch (Exception x)
            {
                throw new ArgumentException("Invalid format string: " + format, x);
            }
        }

        /// <summary>
        /// Type names are case-insensitive and combined by OR; I, U and F each stand for every
        /// width of that kind. An empty name, as from a trailing comma, is unknown and throws.
        /// </summary>
        private void ParseTypes(String[] types)
        {
            foreach (String t in types)
            {
                switch (t.ToUpper())
                {
                    case "ANY":
                        // ANY sets every bit, so other names in the same list leave the mask
                        // unchanged.
                        AllowedTypes = AllowedTypeMask.Any;
                        break;

                    case "L":
                        AllowedTypes |= AllowedTypeMask.AsL;
                        break;

                    case "I":
                        AllowedTypes |= AllowedTypeMask.AsI1;
                        AllowedTypes |= AllowedTypeMask.AsI2;
                        AllowedTypes |= AllowedTypeMask.AsI4;
                        AllowedTypes |= AllowedTypeMask.AsI8;
                        break;

                    case "U":
                        AllowedTypes |= AllowedTypeMask.AsU1;
                        AllowedTypes |= AllowedTypeMask.AsU2;
                        AllowedTypes |= AllowedTypeMask.AsU4;
                        AllowedTypes |= AllowedTypeMask.AsU8;
                        break;

                    case "F":
                        AllowedTypes |= AllowedTypeMask.AsF4;
                        AllowedTypes |= AllowedTypeMask.AsF8;
                        break;

                    case "I1":
                        AllowedTypes |= AllowedTypeMask.AsI1;
                        break;

                    case "I2":
                        AllowedTypes |= AllowedTypeMask.AsI2;
                        break;

                    case "I4":
                        AllowedTypes |= AllowedTypeMask.AsI4;
                        break;

                    case "I8":
                        AllowedTypes |= AllowedTypeMask.AsI8;
                        break;

                    case "U1":
                        AllowedTypes |= AllowedTypeMask.AsU1;
                        break;

                    case "U2":
                        AllowedTypes |= AllowedTypeMask.AsU2;
                        break;

                    case "U4":
                        AllowedTypes |= AllowedTypeMask.AsU4;
                        break;

                    case "U8":
                        AllowedTypes |= AllowedTypeMask.AsU8;
                        break;

                    case "F4":
                        AllowedTypes |= AllowedTypeMask.AsF4;
                        break;

                    case "F8":
                        AllowedTypes |= AllowedTypeMask.AsF8;
                        break;

                    case "BI":
                        AllowedTypes |= AllowedTypeMask.AsBI;
                        break;

                    case "BO":
                        AllowedTypes |= AllowedTypeMask.AsBO;
                        break;

                    case "A":
                        AllowedTypes |= AllowedTypeMask.AsA;
                        break;

                    case "W":
                        AllowedTypes |= AllowedTypeMask.AsW;
                        break;

                    case "J":
                        AllowedTypes |= AllowedTypeMask.AsJ;
                        break;

                    default:
                        throw new ArgumentException("Unknown data type in format: " + t);
                }
            }
        }

        private void ParseAttributes(String[] attributes)
        {
            // Attributes are positional: min, max, size binding name, alias. An empty position
            // keeps its default, so A:,20 sets only the max to 20.
            if (attributes.Length > 4) throw new ArgumentException("Invalide attributes string - number of attributes greater than 4");

            if (attributes.Length > 0)
            {
                if (!(String.IsNullOrEmpty(attributes[0])))
                {
                    MinCount = Convert.ToInt64(attributes[0]);
                    MinDefaulted = false;
                }
            }

            if (attributes.Length > 1)
            {
                if (!(String.IsNullOrEmpty(attributes[1])))
                {
                    MaxCount = Convert.ToInt64(attributes[1]);
                    MaxDefaulted = false;
                }
            }
            
            if (attributes.Length > 2)
            {
                if (!(String.IsNullOrEmpty(attributes[2])))
                {
                    SizeBindingName = attributes[2];
                }
            }
            
            if (attributes.Length > 3)
            {
                if (!(String.IsNullOrEmpty(attributes[3])))
                {
                    ItemAlias = attributes[3];
                }
            }
            
            // These checks use the parsed values, before any scalar or multi-column defaults are
            // applied; -1 is the only negative max allowed and means no limit.
            if (MinCount < 0) throw new ArgumentException("Invalide attributes string - min attribute is less than 0");
            if (MaxCount < -1) throw new ArgumentException("Invalide attributes string - min attribute is less than -1");
            if (MaxCount != -1 && MaxCount < MinCount)
                throw new ArgumentException("Invalide attributes string - min attribute is greater than max");
        }
    }
}
