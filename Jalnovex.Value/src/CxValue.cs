using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.IO;
using System.Xml;
using Jalnovex.Library;
using Jalnovex.Library.Collections;


namespace Jalnovex.Value
{
   /// <summary>
   /// Non-Generic base type for all CxValue objects
   /// </summary>
   // Base and interface for all Value objects.
   // Implements the ICloneable interface
   [Serializable]
   public class CxValue : CxImmutable, ICloneable, IEquatable<CxValue>
   {
      /// <summary>
      /// Xml formatting
      /// </summary>
      protected internal enum XmlFormatType
      {
         /// <summary>
         /// Standard Jalnovex Format
         /// </summary>
         Jalnovex,
         /// <summary>
         /// SMN specific Xml format
         /// </summary>
         SMN
      }

      /// <summary>
      /// character marking a truncated string
      /// </summary>
      protected const string TruncatedCharacter = "?";

      /// Most Uninit values are coming from the host for ECID parameter bindings.
      /// We want to persist the init/uninit state however.
      /// Mark with this bit so if we need to Restore we don't have to remember and can read it from the serialized data.
      /// The clone of an uninitalized value will also retain this bit
      protected const int UninitializedValueBit = 0x2000;

      protected const int ArrayValueBit = 0x1000;

      // Value types known by a class that is deriving from this base class
      // This includes all of the types (with the exception of the base types)
      private static List<Type> VALUE_TYPES = new List<Type>()
        {
            typeof(I1Value),
            typeof(I2Value),
            typeof(I4Value),
            typeof(I8Value),
            typeof(BiValue),
            typeof(U1Value),
            typeof(U2Value),
            typeof(U4Value),
            typeof(U8Value),
            typeof(F4Value),
            typeof(F8Value),
            typeof(AValue),
            typeof(WValue),
            typeof(BoValue),
            typeof(LValue),
            typeof(CxValue) // A value or no value
        };

      /// <summary>
      /// Access to the value type of the current object.
      /// </summary>
      protected CxValueType m_valueType;
      protected bool m_isArray;
      protected bool m_isNull;

      string m_tostringvalue;
      string m_tomultilinestringvalue;
      Byte[] m_tobytebuffervalue;


      #region Public Methods and Properties

      public static List<Type> GetValueTypes()
      {

         return VALUE_TYPES;
      }

      /// <summary>
      /// Convert a type name to a value type.
      /// </summary>
      /// <returns></returns>
      private static CxValueType valueType(string vt, XmlFormatType p)
      {
         if (p == XmlFormatType.SMN)
         {
            return smnTypeDict[vt];
         }
         else
         {
            return valueTypeDict[vt];
         }
      }

      static readonly Dictionary<string, CxValueType> valueTypeDict =
          new Dictionary<string, CxValueType>()
      {
            {"U1", CxValueType.UInt8},
            {"U2", CxValueType.UInt16},
            {"U4", CxValueType.UInt32},
            {"U8", CxValueType.UInt64},
            {"I1", CxValueType.Int8},
            {"I2", CxValueType.Int16},
            {"I4", CxValueType.Int32},
            {"I8", CxValueType.Int64},
            {"A", CxValueType.AnsiString},
            {"W", CxValueType.WideString},
            {"F4", CxValueType.Float32},
            {"F8", CxValueType.Float64},
            {"BI", CxValueType.Binary},
            {"BO", CxValueType.Boolean},
            {"L", CxValueType.Link},
      };

      static readonly Dictionary<string, CxValueType> smnTypeDict =
           new Dictionary<string, CxValueType>()
      {
            {"UI1", CxValueType.UInt8},
            {"UI2", CxValueType.UInt16},
            {"UI4", CxValueType.UInt32},
            {"UI8", CxValueType.UInt64},
            {"SI1", CxValueType.Int8},
            {"SI2", CxValueType.Int16},
            {"SI4", CxValueType.Int32},
            {"SI8", CxValueType.Int64},
            {"ASC", CxValueType.AnsiString},
            {"MBC", CxValueType.WideString},
            {"FP4", CxValueType.Float32},
            {"FP8", CxValueType.Float64},
            {"BIN", CxValueType.Binary},
            {"BOO", CxValueType.Boolean},
            {"LST", CxValueType.Link},
      };

      /// <summary>
      /// This will create a value type from a CxValueType Enum
      /// This is a backwards compatible type until we phase out the prior
      /// support of the value types which was done using a type.
      /// </summary>
      /// <param name="type">The type of value type.</param>
      /// <returns>A valid CxValue Object</returns>
      public static CxValue Create(CxValueType type)
      {
         switch (type)
         {
            case CxValueType.AnsiString:
               return new AValue();
            case CxValueType.WideString:
               return new WValue();
            case CxValueType.Binary:
               return new BiValue();
            case CxValueType.Boolean:
               return new BoValue();
            case CxValueType.Float32:
               return new F4Value();
            case CxValueType.Float64:
               return new F8Value();
            case CxValueType.Int8:
               return new I1Value();
            case CxValueType.Int16:
               return new I2Value();
            case CxValueType.Int32:
               return new I4Value();
            case CxValueType.Int64:
               return new I8Value();
            case CxValueType.UInt8:
               return new U1Value();
            case CxValueType.UInt16:
               return new U2Value();
            case CxValueType.UInt32:
               return new U4Value();
            case CxValueType.UInt64:
               return new U8Value();
            case CxValueType.Link:
               return new LValue();
            default:
               // Unknown type codes yield null, not an exception. Callers such as
               // CreateFromXmlImpl pass the null on.
               return null;
         }
      }

      /// <summary>
      /// This will create a value from a CxValueType Enum and its text.
      /// </summary>
      /// <param name="type">The type of value type.</param>
      /// <param name="value">The value text.</param>
      /// <returns>A valid CxValue Object</returns>
      internal static CxValue CreateFromText(CxValueType type, string value)
      {
         switch (type)
         {
            case CxValueType.AnsiString:
               return new AValue(value);
            case CxValueType.WideString:
               return new WValue(value);
            case CxValueType.Binary:
               return new BiValue(value);
            case CxValueType.Boolean:
               return new BoValue(value);
            case CxValueType.Float32:
               return new F4Value(value);
            case CxValueType.Float64:
               return new F8Value(value);
            case CxValueType.Int8:
               return new I1Value(value);
            case CxValueType.Int16:
               return new I2Value(value);
            case CxValueType.Int32:
               return new I4Value(value);
            case CxValueType.Int64:
               return new I8Value(value);
            case CxValueType.UInt8:
               return new U1Value(value);
            case CxValueType.UInt16:
               return new U2Value(value);
            case CxValueType.UInt32:
               return new U4Value(value);
            case CxValueType.UInt64:
               return new U8Value(value);
            default:
               // Link has no text form here, so list text must go through CreateFromString.
               throw new System.NotSupportedException();
         }
      }

      /// <summary>
      /// Create a value from a generic object
      /// For types that don't provide value objects, create the closest object
      /// For Arrays, array entries are set differently between types
      /// </summary>
      ///
      /// string is ASCII
      /// SystemByte(s) are U1
      /// enums are converted to Bytes
      public static CxValue Create(object value)
      {
         if (value == null)
         {
            // Null maps to an uninitialized ANY value rather than throwing.
            return new CxValue();
         }

         Type type = value.GetType();
         if (type.IsArray)
         {
            Type arrayElementType = type.GetElementType();
            // non-simple core type array
            if (arrayElementType == typeof(Byte))
            {
               return new U1Value((Byte[])value);
            }

            if (arrayElementType == typeof(UInt16))
            {
               return new U2Value((UInt16[])value);
            }

            if (arrayElementType == typeof(UInt32))
            {
               return new U4Value((UInt32[])value);
            }

            if (arrayElementType == typeof(UInt64))
            {
               return new U8Value((UInt64[])value);
            }

            if (arrayElementType == typeof(SByte))
            {
               return new I1Value((SByte[])value);
            }

            if (arrayElementType == typeof(Int16))
            {
               return new I2Value((Int16[])value);
            }

            if (arrayElementType == typeof(Int32))
            {
               return new I4Value((Int32[])value);
            }

            if (arrayElementType == typeof(Int64))
            {
               return new I8Value((Int64[])value);
            }

            if (arrayElementType == typeof(Single))
            {
               return new F4Value((Single[])value);
            }

            if (arrayElementType == typeof(Double))
            {
               return new F8Value((Double[])value);
            }

            if (arrayElementType == typeof(Boolean))
            {
               return new BoValue((Boolean[])value);
            }

            if (arrayElementType == typeof(String))
            {
               var list = new LValue(new List<CxValue>());
               foreach (string val in (string[])value)
               {
                  list.Value.Add(new AValue(val));
               }
               return list;
            }

            // Treat enum arrays as arrays of Bytes.
            if (arrayElementType != null && arrayElementType.IsEnum)
            {
               // Casting to Int32[] assumes the enum is backed by int; any other backing type
               // fails the cast. Each element is truncated to its low byte, so 300 becomes 44.
               var enumValues = (Int32[])value;
               var byteValues = new Byte[enumValues.Length];
               for (int i = 0; i < enumValues.Length; ++i)
               {
                  byteValues[i] = (Byte)enumValues[i];
               }
               return new U1Value(byteValues);
            }

            // This cast only succeeds for reference-type element arrays. Value-type arrays not
            // matched above fall through to the ArgumentException.
            object[] valueObj = value as object[];
            if (valueObj != null)
            {
               var list = new LValue(new List<CxValue>());
               foreach (object obj in valueObj)
               {
                  CxValue val = Create(obj);
                  list.Value.Add(val);
               }
               return list;
            }

         }
         else
         {
            if (type == typeof(byte))
            {
               return new U1Value((byte)value);
            }

            if (type == typeof(UInt16))
            {
               return new U2Value((UInt16)value);
            }

            if (type == typeof(UInt32))
            {
               return new U4Value((UInt32)value);
            }

            if (type == typeof(UInt64))
            {
               return new U8Value((UInt64)value);
            }

            if (type == typeof(SByte))
            {
               return new I1Value((SByte)value);
            }

            if (type == typeof(Int16))
            {
               return new I2Value((Int16)value);
            }

            if (type == typeof(Int32))
            {
               return new I4Value((Int32)value);
            }

            if (type == typeof(Int64))
            {
               return new I8Value((Int64)value);
            }

            if (type == typeof(float))
            {
               return new F4Value((float)value);
            }

            if (type == typeof(double))
            {
               return new F8Value((double)value);
            }

            if (type == typeof(bool))
            {
               return new BoValue((bool)value);
            }

            // The string check must come before the IEnumerable check, because a string is
            // enumerable and would otherwise become a list of chars.
            if (type == typeof(string))
            {
               return new AValue((string)value);
            }


            // Any other enumerable becomes a list.
            if (value is System.Collections.IEnumerable)
            {
               var list = new LValue(new List<CxValue>());
               var collection = value as System.Collections.IEnumerable;
               foreach (var v in collection)
               {
                  var val = Create(v);
                  list.Value.Add(val);
               }
               return list;
            }

            if (type.IsEnum)
            {
               // An enum is stored as a single byte. This assumes an int backing type and
               // truncates, so 256 becomes 0.
               return new U1Value((byte)(int)value);
            }
         }

         throw new ArgumentException("type does not map to SECS-II");
      }


      /// <summary>
      /// Create a value from a byte buffer.
      /// </summary>
      /// <param name="buffer">The buffer to be parsed</param>
      public static CxValue CreateFromByteBuffer(byte[] buffer)
      {
         if (buffer == null)
         {
            throw new ArgumentNullException();
         }

         if (buffer.Length == 0)
         {
            throw new ArgumentException("buffer is empty");
         }

         using (MemoryStream ms = new MemoryStream(buffer, false))
         {
            using (BinaryReader br_ = new BinaryReader(ms, Encoding.Unicode))
            {
               return ParseBinary(br_);
            }
         }
      }

      /// <summary>
      /// Recursive method to parse a binary SECS-II format into CxValue
      /// </summary>
      /// <param name="br"></param>
      /// <returns></returns>
      private static CxValue ParseBinary(BinaryReader br)
      {
         uint valueType = br.ReadUInt32();
         // Only the uninitialized bit is masked off here, so the array bit stays inside type. The
         // array branch therefore switches on type & 0xFF, while the scalar switch only matches
         // when the array bit is clear.
         CxValueType type = (CxValueType)(valueType & ~(uint)UninitializedValueBit);
         bool array = (valueType & ArrayValueBit) != 0;
         // The uninitialized flag is written by GetValueType when HasValue is false. A set bit
         // means no payload follows for a scalar, but an element count is still read for an array.
         bool hasValue = (valueType & UninitializedValueBit) == 0;


         if (type == CxValueType.valueAny)
         {
            var cxValue = new CxValue();
            if (hasValue)
            {
               // An initialized ANY value carries an 8-byte padding word, matching the base
               // ToByteBuffer. It must be consumed so that a following list item starts at the
               // right offset.
               br.ReadUInt64();
               cxValue.SetUninitialized(false);
            }
            return cxValue;
         }

         if (type == CxValueType.Link)
         {
            // The count is checked against the remaining bytes at one byte per item, because each
            // nested item takes at least its 4-byte header. A corrupt count is rejected before the
            // list is allocated.
            int length = ReadCount(br, sizeof(uint));
            if (length == 0)
            {
               return new LValue();
            }
            var items = new CxImmutableList<CxValue>(length);
            for (int i = 0; i < length; i++)
            {
               CxValue v = ParseBinary(br);
               items.Add(v);
            }
            return new LValue(items);
         }

         if (type == CxValueType.AnsiString || type == CxValueType.WideString)
         {
            // The prefix is a byte count, not a character count. Wide strings store two bytes per
            // char, so an odd count cannot be valid.
            int ll = ReadCount(br, 1);                   // length
            if (ll == 0)
            {
               if (type == CxValueType.AnsiString)
               {
                  return new AValue();
               }
               return new WValue();
            }
            else
            {
               if (type == CxValueType.WideString)
               {
                  if (ll % 2 != 0)
                  {
                     throw new ArgumentException("invalid buffer format");
                  }
                  ll = ll / 2;
               }
            }

            // The reader was built with Encoding.Unicode, so wide strings are read as UTF-16 with
            // ll the char count after the halving above; Ansi strings take one byte per char.
            char[] chars = type == CxValueType.AnsiString ? Array.ConvertAll(br.ReadBytes(ll), b => (char)b) : br.ReadChars(ll);

            if (type == CxValueType.AnsiString)
            {
               return new AValue(new String(chars));
            }
            return new WValue(new String(chars));
         }


         if (array || !hasValue)
         {
            int nr = 0;  // array size
            // This is always true inside this branch when hasValue is true or array is true. An
            // uninitialized scalar that is not an array reads no count and yields an empty value.
            if (hasValue || array)
            {
               nr = ReadCount(br, 1);
            }

            switch (type & (CxValueType)0xFF)           // type without array bit
            {
               case CxValueType.Boolean:
               {
                  if (nr == 0)
                  {
                     return new BoValue();
                  }

                  var items = new bool[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadBoolean();
                  }
                  return new BoValue(items);
               }

               case CxValueType.Binary:
               {
                  if (nr == 0)
                  {
                     return new BiValue();
                  }

                  var items = new byte[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadByte();
                  }
                  return new BiValue(items);
               }

               case CxValueType.UInt8:
               {
                  if (nr == 0)
                  {
                     return new U1Value();
                  }

                  var items = new byte[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadByte();
                  }
                  return new U1Value(items);
               }

               case CxValueType.UInt16:
               {
                  if (nr == 0)
                  {
                     return new U2Value();
                  }

                  var items = new UInt16[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadUInt16();
                  }
                  return new U2Value(items);
               }

               case CxValueType.UInt32:
               {
                  if (nr == 0)
                  {
                     return new U4Value();
                  }

                  var items = new UInt32[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadUInt32();
                  }
                  return new U4Value(items);
               }

               case CxValueType.UInt64:
               {
                  if (nr == 0)
                  {
                     return new U8Value();
                  }

                  var items = new UInt64[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadUInt64();
                  }
                  return new U8Value(items);
               }

               case CxValueType.Int8:
               {
                  if (nr == 0)
                  {
                     return new I1Value();
                  }

                  var items = new SByte[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadSByte();
                  }
                  return new I1Value(items);
               }

               case CxValueType.Int16:
               {
                  if (nr == 0)
                  {
                     return new I2Value();
                  }

                  var items = new Int16[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadInt16();
                  }
                  return new I2Value(items);
               }

               case CxValueType.Int32:
               {
                  if (nr == 0)
                  {
                     return new I4Value();
                  }

                  var items = new Int32[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadInt32();
                  }
                  return new I4Value(items);
               }

               case CxValueType.Int64:
               {
                  if (nr == 0)
                  {
                     return new I8Value();
                  }

                  var items = new Int64[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadInt64();
                  }
                  return new I8Value(items);
               }

               case CxValueType.Float32:
               {
                  if (nr == 0)
                  {
                     return new F4Value();
                  }

                  var items = new Single[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadSingle();
                  }
                  return new F4Value(items);
               }

               case CxValueType.Float64:
               {
                  if (nr == 0)
                  {
                     return new F8Value();
                  }

                  var items = new Double[nr];
                  for (int i = 0; i < nr; ++i)
                  {
                     items[i] = br.ReadDouble();
                  }
                  return new F8Value(items);
               }
            }
         }
         else  // !array
         {
            switch (type)
            {
               case CxValueType.Int8:
               {
                  // Scalars always occupy an 8-byte slot, and only the low bytes are kept. For
                  // example, 0x00000000000000FF read for Int8 gives (SByte)0xFF = -1.
                  long v0 = br.ReadInt64();
                  return new I1Value((SByte)(v0 & 0xFF));
               }
               case CxValueType.Int16:
               {
                  long v0 = br.ReadInt64();
                  return new I2Value((Int16)(v0 & 0xFFFF));
               }
               case CxValueType.Int32:
               {
                  long v0 = br.ReadInt64();
                  return new I4Value((Int32)(v0 & 0xFFFFFFFF));
               }
               case CxValueType.Int64:
               {
                  long v0 = br.ReadInt64();
                  return new I8Value(v0);
               }

               case CxValueType.Boolean:
               {
                  ulong v0 = br.ReadUInt64();
                  return new BoValue(v0 != 0);
               }
               case CxValueType.Binary:
               {
                  ulong v0 = br.ReadUInt64();
                  return new BiValue((byte)(v0 & 0xFF));
               }
               case CxValueType.UInt8:
               {
                  ulong v0 = br.ReadUInt64();
                  return new U1Value((byte)(v0 & 0xFF));
               }
               case CxValueType.UInt16:
               {
                  ulong v0 = br.ReadUInt64();
                  return new U2Value((UInt16)(v0 & 0xFFFF));
               }
               case CxValueType.UInt32:
               {
                  ulong v0 = br.ReadUInt64();
                  return new U4Value((UInt32)(v0 & 0xFFFFFFFF));
               }
               case CxValueType.UInt64:
               {
                  ulong v0 = br.ReadUInt64();
                  return new U8Value(v0);
               }

               case CxValueType.Float32:
               {
                  float v0 = br.ReadSingle();
                  // A Float32 scalar fills only 4 of the 8-byte slot, so the remaining 4 bytes are
                  // skipped to keep the stream aligned for the next item.
                  br.ReadUInt32();    // padding
                  return new F4Value(v0);
               }
               case CxValueType.Float64:
               {
                  double v0 = br.ReadDouble();
                  return new F8Value(v0);
               }
            }
         }

         // This is reached for an unknown type code, or for an array or uninitialized value whose
         // element type is not in the switch, for example an Ansi or Link code combined with bits
         // the switch does not match.
         throw new ArgumentException("invalid buffer format");
      }

      /// <summary>
      /// Read a count from the buffer and make sure the remaining buffer can hold that many elements
      /// </summary>
      private static int ReadCount(BinaryReader br, int elementSize)
      {
         // A negative count, or one whose elements cannot fit in the unread bytes, throws before
         // any buffer is allocated. The product is taken in long so that count * elementSize
         // cannot overflow.
         int count = br.ReadInt32();
         long remaining = br.BaseStream.Length - br.BaseStream.Position;
         // For example, count 10 with elementSize 8 and 40 bytes left gives 80 > 40, which is
         // rejected.
         if (count < 0 || (long)count * elementSize > remaining)
         {
            throw new ArgumentException("invalid buffer format");
         }
         return count;
      }


      /// <summary>
      /// Create a CxValue from a constant value string.
      /// </summary>
      /// <param name="value">The constant value</param>
      /// <returns>The CxValue object from the constant value, CxValue object with no value for nonvalid constant</returns>
      public static CxValue CreateFromString(string value)
      {
         if (string.IsNullOrEmpty(value))
         {
            return new CxValue();
         }

         return CreateFromStr(value, 0, value.Length);
      }

      /// <summary>
      /// Recursive function to value string
      /// </summary>
      /// <param name="str">string to parse</param>
      /// <param name="start">start index</param>
      /// <param name="length">how long does this string go</param>
      /// <returns>returns a CxValue</returns>
      private static CxValue CreateFromStr(string str, int start, int length)
      {
         // Leading whitespace and separators are skipped. If only blanks remain, an ANY value
         // marked as initialized is returned, unlike the uninitialized ANY that CreateFromString
         // returns for empty input.
         while (start < length && IsValueSeparator(str, start))
         {
            ++start;
         }

         if (start >= length)
         {
            CxValue ret = new CxValue();
            ret.SetUninitialized(false);
            return ret;
         }

         int startTypeStr = start;
         CxValueType type = ParseType(str, ref start, length);

         switch (type)
         {
            case CxValueType.valueAny:
               return new CxValue();

            case CxValueType.Link:
            {
               List<CxValue> values = new List<CxValue>();
               int next = start;
               for (; ; )
               {
                  while (next < length && IsValueSeparator(str, next))
                  {
                     ++next;
                  }

                  if (next >= length)
                  {
                     // end of list
                     break;
                  }

                  // Each list item must be wrapped in braces. Anything other than separators
                  // before the next '{', or after the last item, is an error.
                  int begin = str.IndexOf('{', next, length - next);
                  if (begin != next)
                  {
                     // not more items
                     if (length - next <= 0)
                     {
                        break;
                     }

                     throw new ArgumentException(String.Format(
                         "List value at {0} has unexpected chars at index {1}",
                         startTypeStr, next));
                  }

                  next = begin;

                  // unfortunately we cannot do IndexOf with a pair of characters and we need to take care of embedded {} pairs
                  int braceCount = 1;
                  char[] array = { '}', '{' };
                  do
                  {
                     // find index of nearest bracket
                     next = str.IndexOfAny(array, next + 1, length - next - 1);
                     if (next == -1)
                     {
                        throw new ArgumentException(String.Format(
                            "No matching closing bracket for List item at {0}", begin));
                     }

                     if (str[next] == '}')
                     {
                        --braceCount;
                     }
                     else
                     {
                        ++braceCount;
                     }
                  } while (braceCount > 0);

                  // The item text is parsed between its braces. Here next is used as the exclusive
                  // end index, not as a length.
                  CxValue value = CreateFromStr(str, begin + 1, next);
                  values.Add(value);
                  // Parsing resumes after the closing brace.
                  ++next;
               }

               if (values.Any() == false)
               {
                  return new LValue();
               }
               else
               {
                  return new LValue(values);
               }
            }

            default:
            {
               string valueStr = null;
               if (start < length)
               {
                  // The character right after the type code is skipped as its separator. The rest,
                  // up to the end index, is the value text, and it is null when the code ends the
                  // range.
                  valueStr = str.Substring(start + 1, length - start - 1);
               }

               switch (type)
               {
                  case CxValueType.AnsiString:
                     return new AValue(valueStr);
                  case CxValueType.WideString:
                     return new WValue(valueStr);
                  case CxValueType.Boolean:
                     return new BoValue(valueStr);
                  case CxValueType.Binary:
                     return new BiValue(valueStr);
                  case CxValueType.Float32:
                     return new F4Value(valueStr);
                  case CxValueType.Float64:
                     return new F8Value(valueStr);
                  case CxValueType.Int8:
                     return new I1Value(valueStr);
                  case CxValueType.Int16:
                     return new I2Value(valueStr);
                  case CxValueType.Int32:
                     return new I4Value(valueStr);
                  case CxValueType.Int64:
                     return new I8Value(valueStr);
                  case CxValueType.UInt8:
                     return new U1Value(valueStr);
                  case CxValueType.UInt16:
                     return new U2Value(valueStr);
                  case CxValueType.UInt32:
                     return new U4Value(valueStr);
                  case CxValueType.UInt64:
                     return new U8Value(valueStr);
                  default:
                     throw new InvalidOperationException();
               }
            }
         }
      }

      /// <summary>
      /// parse the type of value to create
      /// </summary>
      /// <param name="str"></param>
      /// <param name="start"></param>
      /// <param name="end"></param>
      /// <returns></returns>
      private static CxValueType ParseType(string str, ref int start, int end)
      {
         if (str == null || start >= end)
         {
            return CxValueType.valueAny;
         }

         switch (str[start])
         {
            case 'L':
            case 'l':
               // A single-letter code must be followed by a separator or the end of the range.
               // Otherwise, for example, "AB" would be read as an Ansi string.
               if (end - start == 1 || IsValueSeparator(str[start + 1]))
               {
                  ++start;
                  return CxValueType.Link;
               }
               goto default;

            case 'A':
            case 'a':
               if (end - start == 1 || IsValueSeparator(str[start + 1]))
               {
                  ++start;
                  return CxValueType.AnsiString;
               }
               goto default;

            case 'W':
            case 'w':
               if (end - start == 1 || IsValueSeparator(str[start + 1]))
               {
                  ++start;
                  return CxValueType.WideString;
               }
               goto default;

            case 'B':
            case 'b':
               // A two-letter code needs a third character that is a separator, or no third
               // character at all, so that "U16" is rejected rather than read as U1.
               if (end - start > 1 && (end - start == 2 || IsValueSeparator(str[start + 2])))
               {
                  char c = str[start + 1];
                  switch (c)
                  {
                     case 'I':
                     case 'i':
                        start += 2;
                        return CxValueType.Binary;
                     case 'O':
                     case 'o':
                        start += 2;
                        return CxValueType.Boolean;
                  }
               }
               goto default;

            case 'I':
            case 'i':
               if (end - start > 1 && (end - start == 2 || IsValueSeparator(str[start + 2])))
               {
                  char c = str[start + 1];
                  switch (c)
                  {
                     case '1':
                        start += 2;
                        return CxValueType.Int8;
                     case '2':
                        start += 2;
                        return CxValueType.Int16;
                     case '4':
                        start += 2;
                        return CxValueType.Int32;
                     case '8':
                        start += 2;
                        return CxValueType.Int64;
                  }
               }
               goto default;

            case 'U':
            case 'u':
               if (end - start > 1 && (end - start == 2 || IsValueSeparator(str[start + 2])))
               {
                  char c = str[start + 1];
                  switch (c)
                  {
                     case '1':
                        start += 2;
                        return CxValueType.UInt8;
                     case '2':
                        start += 2;
                        return CxValueType.UInt16;
                     case '4':
                        start += 2;
                        return CxValueType.UInt32;
                     case '8':
                        start += 2;
                        return CxValueType.UInt64;
                  }
               }
               goto default;

            case 'F':
            case 'f':
               if (end - start > 1 && (end - start == 2 || IsValueSeparator(str[start + 2])))
               {
                  switch (str[start + 1])
                  {
                     case '4':
                        start += 2;
                        return CxValueType.Float32;
                     case '8':
                        start += 2;
                        return CxValueType.Float64;
                  }
               }
               goto default;

            default:
               throw new ArgumentException(string.Format(
                   "invalid format code at index {0}", start));
         }
      }

      /// <summary>
      /// is the character a separator?
      /// </summary>
      /// <param name="str"></param>
      /// <param name="pos"></param>
      /// <returns></returns>
      private static bool IsValueSeparator(string str, int pos)
      {
         return IsValueSeparator(str[pos]);
      }

      /// <summary>
      /// is this character a separator?
      /// </summary>
      /// <param name="c">the character to check</param>
      /// <returns>whether or not it is a separator</returns>
      private static bool IsValueSeparator(char c)
      {
         // char.IsSeparator adds Unicode space, line and paragraph separators to the plain
         // whitespace check.
         bool rv = char.IsWhiteSpace(c) || char.IsSeparator(c);
         return rv;
      }

      /// <summary>
      /// Create a CxValue from a Xml stream.
      /// </summary>
      /// <param name="xml">The Xml stream</param>
      /// <returns>The CxValue object from the Xml stream</returns>
      public static CxValue CreateFromXml(XmlReader xml)
      {
         return CreateFromXml(xml, XmlFormatType.Jalnovex);
      }
      public static CxValue CreateFromSMN(XmlReader xml)
      {
         return CreateFromXml(xml, XmlFormatType.SMN);
      }
      private static CxValue CreateFromXml(XmlReader xml, XmlFormatType xmlFormat)
      {
         xml.MoveToContent();

         if (xml.NodeType == XmlNodeType.Element)
         {
            // Tags are compared in upper case, so "u1" and "U1" are the same.
            string s = xml.LocalName.ToUpper();
            // In SMN format "L" is not a list tag; only "LST" is. "LST" is accepted in both
            // formats.
            if ((s == "L" && xmlFormat == XmlFormatType.Jalnovex) || s == "LST")
            {
               // Moving back to the element ensures IsEmptyElement reflects the element itself and
               // not an attribute.
               xml.MoveToElement();
               if (xml.IsEmptyElement)
               {
                  xml.Skip();
                  return new LValue();
               }
               else
               {
                  xml.ReadStartElement();
                  xml.MoveToContent();
                  CxImmutableList<CxValue> val = new CxImmutableList<CxValue>();

                  // Children are read until the list's end tag. None stops the loop at the end of
                  // input instead of spinning forever.
                  while (xml.NodeType != XmlNodeType.EndElement && xml.NodeType != XmlNodeType.None)
                  {
                     CxValue container = CreateFromXml(xml, xmlFormat);
                     val.Add(container);
                     xml.MoveToContent();
                  }
                  CxUtility.ReadEndElement(xml);
                  return new LValue(val);
               }
            }
            else if (s == "ANY")
            {
               // start node
               xml.MoveToElement();

               // should be empty element as well
               if (xml.IsEmptyElement)
               {
                  xml.Skip();
                  return new CxValue();
               }
               else
               {
                  throw new InvalidOperationException("ANY Xml Node must be empty");
               }
            }
            else
            {
               CxValueType type;

               // An unknown tag makes the dictionary lookup throw a KeyNotFoundException, which is
               // reported here as an invalid value type.
               try
               {
                  type = valueType(s, xmlFormat);
               }
               catch
               {
                  throw new InvalidOperationException("Invalid value type " + xml.LocalName);
               }

               return CreateFromXmlImpl(type, xml);
            }
         }

         CxUtility.UnknownNode(xml);
         throw new InvalidOperationException();
      }

      /// <summary>
      /// create a value from XML
      /// </summary>
      private static CxValue CreateFromXmlImpl(CxValueType type, XmlReader xml)
      {
         xml.MoveToElement();

         if (xml.IsEmptyElement)
         {
            xml.Skip();
            // An empty element produces an uninitialized value of that type.
            return Create(type);
         }

         xml.ReadStartElement();
         xml.MoveToContent();

         CxValue v = CreateFromText(type, xml.ReadString());
         CxUtility.ReadEndElement(xml);
         return v;
      }

      /// <summary>
      /// Gets and returns the value content of the current object.
      /// </summary>
      public static Int64 GetValueInt(CxValue val)
      {
         switch (val.ValueType)
         {
            case CxValueType.Int8:
               return ((I1Value)val).Value;
            case CxValueType.Int16:
               return ((I2Value)val).Value;
            case CxValueType.Int32:
               return ((I4Value)val).Value;
            case CxValueType.Int64:
               return ((I8Value)val).Value;
            case CxValueType.UInt8:
               return ((U1Value)val).Value;
            case CxValueType.UInt16:
               return ((U2Value)val).Value;
            case CxValueType.UInt32:
               return ((U4Value)val).Value;
            case CxValueType.UInt64:
               // Values above Int64.MaxValue wrap to negative in this conversion.
               return (Int64)((U8Value)val).Value;
            case CxValueType.Boolean:
               return (Int64)(((BoValue)val).Value ? 1 : 0);
            case CxValueType.Binary:
               return ((BiValue)val).Value;
            case CxValueType.Float32:
               // The float-to-long conversion truncates toward zero, so 2.9 gives 2.
               return (Int64)((F4Value)val).Value;
            case CxValueType.Float64:
               return (Int64)((F8Value)val).Value;

            default:
               throw new ArgumentException("Invalid value type");
         }
      }


      /// <summary>
      /// Gets and returns the value content of the current object.
      /// </summary>
      /// <returns>value</returns>
      public static Double GetValueDouble(CxValue val)
      {
         switch (val.ValueType)
         {
            case CxValueType.Int8:
               return ((I1Value)val).Value;
            case CxValueType.Int16:
               return ((I2Value)val).Value;
            case CxValueType.Int32:
               return ((I4Value)val).Value;
            case CxValueType.Int64:
               return ((I8Value)val).Value;
            case CxValueType.UInt8:
               return ((U1Value)val).Value;
            case CxValueType.UInt16:
               return ((U2Value)val).Value;
            case CxValueType.UInt32:
               return ((U4Value)val).Value;
            case CxValueType.UInt64:
               return ((U8Value)val).Value;
            case CxValueType.Boolean:
               return Convert.ToBoolean(((BoValue)val).Value) ? 1 : 0;
            case CxValueType.Binary:
               return ((BiValue)val).Value;
            case CxValueType.Float32:
               return ((F4Value)val).Value;
            case CxValueType.Float64:
               return ((F8Value)val).Value;

            default:
               throw new ArgumentException("Invalid value type");
         }
      }




      /// <summary>
      /// Class constructor.
      /// </summary>
      public CxValue()
         : base()
      {
         // A bare CxValue starts uninitialized as the ANY type.
         m_isNull = true;
         m_valueType = CxValueType.valueAny;
      }

      /// <summary>
      /// Class constructor.
      /// </summary>
      /// <param name="valueType">Specified value type.</param>
      protected CxValue(CxValueType valueType) : base()
      {
         m_isNull = true;
         m_valueType = valueType;
      }

      /// <summary>
      /// Access to value type
      /// </summary>
      public CxValueType ValueType
      {
         get { return m_valueType; }
         protected set { m_valueType = value; }
      }

      /// <summary>
      /// Checks if value exists.
      /// </summary>
      public bool HasValue
      {
         get
         {
            return !m_isNull;
         }
      }


      /// <summary>
      /// Returns the array value state
      /// </summary>
      public bool IsArray
      {
         get { return m_isArray; }
      }


      /// <summary>
      /// Returns the number of items in the array if this is an array type
      /// </summary>
      public virtual int ArraySize
      {
         get { return 0; }
      }


      /// <summary>
      /// Gets and returns the value content of the current object.
      /// </summary>
      /// <returns>value</returns>
      public virtual object GetValue()
      {
         return null;
      }


      /// <summary>
      /// Build a unique bit combination of the value type
      /// </summary>
      protected UInt32 GetValueType()
      {
         UInt32 bit = (UInt32)ValueType;
         if (IsArray)
         {
            // The flag bits are added rather than OR-ed. This relies on the value type codes never
            // using 0x1000 or 0x2000 themselves.
            bit += ArrayValueBit;
         }

         if (!HasValue)
         {
            // to keep uninitialized uninitialized mark it
            bit += UninitializedValueBit;
         }
         return bit;
      }


      /// <summary>
      /// Gets and returns string of the value content for the current object.
      /// </summary>
      /// <returns>string</returns>
      public override string ToString()
      {
         if (m_tostringvalue != null)
         {
            return m_tostringvalue;
         }

         StringBuilder ret = new StringBuilder();
         ToString(ret);

         string val = ret.ToString();
         // The string is cached only once the value is read-only. A mutable value could change
         // after the string was built, and the cache would then be stale.
         if (ReadOnly)
         {
            m_tostringvalue = val;
         }

         return val;
      }

      /// <summary>
      /// Gets and returns string of the value content for the current object.
      /// Spaces value elements in arrays on multiple lines each. For cleaner
      /// more readable outputs.
      /// </summary>
      /// <returns>string</returns>
      public string ToMultilineString()
      {
         if (m_tomultilinestringvalue != null)
         {
            return m_tomultilinestringvalue;
         }

         StringBuilder ret = new StringBuilder();
         ToMultilineString(ret, 0);
         string val = ret.ToString();
         if (ReadOnly)
         {
            m_tomultilinestringvalue = val;
         }

         return val;
      }


      /// <param name="size">size limit of the string value or -1 for no limit</param>
      /// <param name="elementSize">size limit of individual array elements or -1 for no limit</param>
      public string ToNString(int size, int elementSize)
      {
         StringBuilder tos = new StringBuilder();
         // -1 means no limit. int.MaxValue - 2 leaves headroom so that size arithmetic in the
         // overrides does not overflow.
         CopyToNString(tos, size != -1 ? size : int.MaxValue - 2, elementSize != -1 ? elementSize : int.MaxValue - 2);
         return tos.ToString();
      }


      public string ToMultilineNString(int size, int elementSize)
      {
         StringBuilder tos = new StringBuilder();
         CopyToMultilineNString(tos, size != -1 ? size : int.MaxValue - 2, elementSize != -1 ? elementSize : int.MaxValue - 2, 0);
         return tos.ToString();
      }

      /// <summary>
      /// Gets and returns Byte array byte content of the current value
      /// </summary>
      /// <returns></returns>
      public byte[] ToByteBuffer()
      {
         if (m_tobytebuffervalue != null)
         {
            // A copy is returned so that callers cannot alter the cached bytes.
            return m_tobytebuffervalue.Clone() as byte[];
         }

         // all binary content is little endian
         using (MemoryStream ms = new MemoryStream(1024))
         {
            using (BinaryWriter bw = new BinaryWriter(ms, Encoding.Unicode))
            {
               ToByteBuffer(bw);
               bw.Flush();
               // The buffer is cached only when read-only, for the same reason as the ToString
               // cache.
               if (ReadOnly)
               {
                  m_tobytebuffervalue = ms.ToArray();
               }
               return ms.ToArray();
            }
         }
      }


      /// <summary>
      /// Write the value and all subvalues to the supplied xml writer.
      /// </summary>
      /// <param name="xml">The XmlWriter to copy to.</param>
      public void CopyTo(XmlWriter xml, uint maxElementLength = 0)
      {
         CopyToXml(xml, XmlFormatType.Jalnovex, maxElementLength);
      }
      public void CopyToSMN(XmlWriter xml, uint maxElementLength = 0)
      {
         CopyToXml(xml, XmlFormatType.SMN, maxElementLength);
      }

      /// <summary>
      /// whether or not this value is affected by UninitialzedValueBit
      /// </summary>
      internal protected void SetUninitialized(bool uninitialized)
      {
         m_isNull = uninitialized;
      }

      /// <summary>
      /// Write the value and all subvalues to the supplied binary writer.
      /// </summary>
      /// <param name="bw">The BinaryWriter to copy to.</param>
      public virtual void ToByteBuffer(BinaryWriter bw)
      {
         bw.Write(GetValueType());

         // Only initialized values write the 8-byte slot. ParseBinary reads it only when the
         // uninitialized bit is clear, so the two must stay in step.
         if (!m_isNull)
         {
            bw.Write((UInt64)0);  // padding
         }
      }


      /// <summary>
      /// Converts the content to string and writes it to the given StringBuilder object.
      /// </summary>
      /// <param name="sb">StringBuilder where string will be written to.</param>
      internal protected virtual void ToString(StringBuilder sb)
      {
      }

      /// <summary>
      /// Converts the content to string and writes it to the given StringBuilder object.
      /// Writes each value of the value array on its own line for cleaner outputs.
      /// </summary>
      /// <param name="sb">StringBuilder where string will be written to.</param>
      /// <param name="level">indentation level</param>
      internal protected virtual void ToMultilineString(StringBuilder sb, int level)
      {
         ToString(sb);
      }

      /// <summary>
      /// Output to a CxValue string size limited version of the string
      /// </summary>
      /// <param name="sb">string output</param>
      /// <param name="size">limit to the string</param>
      internal protected virtual void CopyToNString(StringBuilder sb, int size, int elementSize)
      {
      }


      /// <summary>
      /// Output to a CxValue string size limited version of the string
      /// </summary>
      /// <param name="sb">string output</param>
      /// <param name="size">limit to the string</param>
      internal protected virtual void CopyToMultilineNString(StringBuilder sb, int size, int elementSize, int level)
      {
         CopyToNString(sb, size, elementSize);
      }


      /// <summary>
      /// Appends str when it fits in strSize and in what is left of size. If it does not fit, a
      /// truncated str is cut and marked with TruncatedCharacter; otherwise nothing is appended.
      /// Returns false once no more text may follow.
      /// </summary>
      protected static bool AppendPostfix(StringBuilder sb, string str, int size, int strSize, bool truncate = true)
      {
         if (truncate)
         {
            return AppendPostfix(sb, str, size, strSize, TruncatedCharacter[0], true);
         }
         // More text follows an element that may not be cut, so it must leave room for it.
         if (str.Length < strSize && sb.Length + str.Length < size)
         {
            sb.Append(str);
            return true;
         }
         return false;
      }

      protected static bool AppendPostfix(StringBuilder sb, string str, int size, int strSize, char p)
      {
         return AppendPostfix(sb, str, size, strSize, p, true);
      }

      protected static bool AppendPostfix(StringBuilder sb, string str, int size, int strSize, char p, bool last)
      {
         if (last)
         {
            if (str.Length <= strSize && sb.Length + str.Length <= size)
            {
               sb.Append(str);
               return true;
            }
         }
         else
         {
            // When more text follows, strict less-than is used so that at least one position
            // remains for what comes next.
            if (str.Length < strSize && sb.Length + str.Length < size)
            {
               sb.Append(str);
               return true;
            }
         }

         // The clip is the smaller of the per-element limit and the space left in the whole
         // string.
         int clip = strSize;
         if (size - sb.Length < clip)
         {
            clip = size - sb.Length;
         }

         // With clip <= 1 no text is kept and only the marker p is written. The marker may then
         // reach or pass size.
         if (clip > 1)
         {
            sb.Append(str.Substring(0, clip - 1));
         }

         sb.Append(p);
         // False tells the caller that the size limit has been reached and it should stop
         // appending.
         return sb.Length < size;
      }

      /// <summary>
      /// Output to Xml. Base class has default implementation as unspecialized ANY value
      /// </summary>
      /// <param name="xml">xml output</param>
      internal protected virtual void CopyToXml(XmlWriter xml, XmlFormatType xmlFormat, uint maxElementLength = 0)
      {
         xml.WriteElementString("ANY", null);
      }


      /// <summary>
      /// Creates a new object that is a copy of the current instance.
      /// </summary>
      public virtual object Clone()
      {
         CxValue clone = new CxValue();
         clone.SetUninitialized(m_isNull);
         return clone;
      }

      /// <summary>
      /// Determines whether the specified CxValue is equal to the current CxValue.
      /// </summary>
      /// <param name="other">The CxValue to compare with the current CxValue.</param>
      /// <returns>
      /// true if the specified CxValue is equal to the current CxValue; otherwise, false.
      /// </returns>
      public virtual bool Equals(CxValue other)
      {
         // The base only compares type codes, so two ANY values are always equal. Subclasses are
         // expected to compare their contents.
         return ((object)other != null && other.ValueType == ValueType);
      }

      /// <summary>
      /// Determines whether the specified Object is equal to the current CxValue.
      /// </summary>
      /// <param name="obj">The Object to compare with the current CxValue.</param>
      /// <returns>
      /// true if the specified Object is equal to the current CxValue; otherwise, false.
      /// </returns>
      public override bool Equals(object obj)
      {
         return Equals(obj as CxValue);
      }


      /// <summary>
      /// Serves as a hash function for a particular type.
      /// </summary>
      public override int GetHashCode()
      {
         var hashCode = new CxHashCodeBuilder();
         // The type name is hashed rather than the enum number, together with the array flag.
         // The null flag is left out, because Equals does not compare it.
         hashCode.Add(m_valueType.ToString());
         hashCode.Add(m_isArray);
         return hashCode.ToHashCode();
      }
      #endregion
   }
}
