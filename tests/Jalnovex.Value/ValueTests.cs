/*
 * Checks typed values, which hold a scalar, an array of one element type, or a list of child
 * values, and convert to and from text, byte buffers, two XML dialects and BinaryFormatter.
 * Nested, used by three tests, holds a string, a three-element U4 array and an inner list, so each
 * round trip covers scalars, arrays and nesting. Values of different types never compare equal
 * even with the same number, which lets every round trip be checked with Assert.Equal. The last
 * test checks ValueFormat patterns against values and counts the errors they report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using Jalnovex.Value;
using Xunit;

namespace Tests.Jalnovex.Value
{
    public class ValueTests
    {
        private const string Nested = "L {A feeder} {U4 1 2 3} {L {Bo 1} {F8 2.5}}";

        [Fact]
        public void CreateGivesTypedValuesAndReadOnlyReachesChildren()
        {
            // Create picks the value class from the CLR type: uint gives U4Value, and short[]
            // gives I2Value.
            U4Value count = Assert.IsType<U4Value>(CxValue.Create(7u));
            Assert.Equal(7u, count.Value);
            Assert.Equal(new short[] { 1, 2 }, Assert.IsType<I2Value>(CxValue.Create(new short[] { 1, 2 })).ArrayValue);
            Assert.Equal(2.5, CxValue.GetValueDouble(CxValue.Create(2.5)));
            Assert.Equal(-3L, CxValue.GetValueInt(CxValue.Create(-3)));
            // 18000000000000000000 is above long.MaxValue, about 9.22e18, so this checks that the
            // unsigned value reaches double without turning negative.
            Assert.Equal(18000000000000000000.0, CxValue.GetValueDouble(new U8Value(18000000000000000000)));

            // A string array becomes an L of A values rather than an array value, and a List<int>
            // becomes an L of one I4 per item.
            LValue names = Assert.IsType<LValue>(CxValue.Create(new[] { "front", "back" }));
            Assert.True(names.HasValue);
            Assert.Equal("back", ((AValue)names.Value[1]).Value);
            LValue numbers = Assert.IsType<LValue>(CxValue.Create(new List<int> { 4, 5 }));
            Assert.True(numbers.HasValue);
            Assert.Equal("L {I4 4} {I4 5}", numbers.ToString());

            // Clone copies deeply: the children are distinct objects yet the copy is equal.
            LValue copy = (LValue)numbers.Clone();
            Assert.Equal(numbers, copy);
            Assert.NotSame(numbers.Value[0], copy.Value[0]);
            Assert.NotEqual(CxValue.Create(4), CxValue.Create(4u));

            // Setting ReadOnly on a list reaches its children and blocks Add; once set it cannot
            // be cleared.
            copy.ReadOnly = true;
            Assert.Throws<InvalidOperationException>(() => copy.Value.Add(new I4Value(6)));
            Assert.True(copy.Value[0].ReadOnly);
            Assert.Throws<InvalidOperationException>(() => copy.ReadOnly = false);
            // The original still accepts Add, since the clone's children are its own.
            numbers.Value.Add(new I4Value(6));
            Assert.Equal(3, numbers.Value.Count);

            // "L" alone parses to an empty list, and read-only still blocks Add on it.
            LValue empty = (LValue)CxValue.CreateFromString("L");
            empty.ReadOnly = true;
            Assert.Throws<InvalidOperationException>(() => empty.Value.Add(new U1Value(1)));
        }

        [Fact]
        public void TextRoundTripsAndTheShortFormCutsOnlyTheLastElement()
        {
            CxValue value = CxValue.CreateFromString(Nested);
            // F8 is printed in exponent form, "2.5e+000", which parses back equal.
            Assert.Equal("L {A feeder} {U4 1 2 3} {L {Bo 1} {F8 2.5e+000}}", value.ToString());
            Assert.Equal(value, CxValue.CreateFromString(value.ToString()));
            Assert.Contains(Environment.NewLine, value.ToMultilineString());
            // Multiline text with its line breaks swapped for spaces parses to the same value, so
            // the breaks are only layout.
            Assert.Equal(value, CxValue.CreateFromString(value.ToMultilineString().Replace(Environment.NewLine, " ")));

            U4Value numbers = new U4Value(new uint[] { 1, 22, 333, 4444 });
            Assert.Equal("U4 1 22 333 4444", numbers.ToNString(100, 100));
            // With a limit of 15 the output is 15 characters, the last element cut and marked with
            // "?"; with 10 it stops after "22 " with no marker.
            Assert.Equal("U4 1 22 333 44?", numbers.ToNString(15, 100));
            Assert.Equal("U4 1 22 ", numbers.ToNString(10, 100));
            // The second limit cuts the string content: "abcdefgh" with 5 gives "abcd?".
            Assert.Equal("A abcd?", new AValue("abcdefgh").ToNString(100, 5));
        }

        [Fact]
        public void BinaryAndBothXmlFormsRoundTrip()
        {
            CxValue value = CxValue.CreateFromString(Nested);
            Assert.Equal(value, CxValue.CreateFromByteBuffer(value.ToByteBuffer()));

            StringBuilder jalnovex = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(jalnovex))
            {
                // CopyTo writes elements named by type tag, such as <L>; CopyToSMN writes a second
                // dialect using <LST>, and each has its own reader.
                value.CopyTo(writer);
            }
            Assert.Contains("<L>", jalnovex.ToString());
            using (XmlReader reader = XmlReader.Create(new StringReader(jalnovex.ToString())))
            {
                // MoveToContent puts the reader on the root element before the value is read.
                reader.MoveToContent();
                Assert.Equal(value, CxValue.CreateFromXml(reader));
            }

            StringBuilder smn = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(smn))
            {
                value.CopyToSMN(writer);
            }
            Assert.Contains("<LST>", smn.ToString());
            using (XmlReader reader = XmlReader.Create(new StringReader(smn.ToString())))
            {
                reader.MoveToContent();
                Assert.Equal(value, CxValue.CreateFromSMN(reader));
            }

            // Strings written through a writer of the default encoding read back whole.
            foreach (CxValue text in new CxValue[] { new AValue("feeder"), new WValue("feeder") })
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    text.ToByteBuffer(new BinaryWriter(stream));
                    Assert.Equal(text, CxValue.CreateFromByteBuffer(stream.ToArray()));
                }
            }

            using (MemoryStream stream = new MemoryStream())
            {
                // The BinaryFormatter round trip needs every value class in Nested to be
                // serializable.
                new BinaryFormatter().Serialize(stream, value);
                stream.Position = 0;
                Assert.Equal(value, new BinaryFormatter().Deserialize(stream));
            }
        }

        [Fact]
        public void FormatAcceptsMatchingValuesAndReportsWrongTypesAndCounts()
        {
            // The pattern asks for a list of a string and a U4 array of 1 to 3 items; "U4:3,1"
            // throws because its minimum exceeds its maximum, and "U4:0" accepts an empty U4.
            ValueFormat format = new ValueFormat("L {A} {U4:1,3}");
            List<ErrorDescription> errors = new List<ErrorDescription>();
            Assert.True(format.VerifyFormat(CxValue.CreateFromString("L {A x} {U4 1 2 3}"), errors));
            Assert.Empty(errors);

            // A wrong element type gives one error; errors accumulate across calls, so the list is
            // cleared before the next case.
            Assert.False(format.VerifyFormat(CxValue.CreateFromString("L {A x} {I4 1}"), errors));
            Assert.Single(errors);
            errors.Clear();
            Assert.False(format.VerifyFormat(CxValue.CreateFromString("L {A x} {U4 1 2 3 4}"), errors));
            Assert.Single(errors);
            Assert.Throws<ArgumentException>(() => new ValueFormat("U4:3,1"));
            Assert.True(new ValueFormat("U4:0").VerifyFormat(new U4Value(), errors));
        }
    }
}
