/*
 * A Dictionary<TKey, TValue> that can be written to XML and read back, either by XmlSerializer
 * through IXmlSerializable or directly through the static Read and Write methods on a stream. Each
 * entry becomes an item element containing a key element and a value element, and each of those
 * wraps the output of an XmlSerializer built for TKey or for TValue. WriteDictionaryToXmlWriter
 * emits only the item elements. The surrounding dictionary element comes either from
 * XmlSerializer, through the XmlRoot attribute, or from Write. ReadDictionaryFromXmlReader expects
 * the reader to stand on that surrounding element, and it consumes everything through the
 * element's end tag.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Jalnovex.Library.Collections
{
    /// <summary>
    /// XmlRoot makes XmlSerializer name the outer element "dictionary" when this type is serialized
    /// at the root. That is the same name Write produces, so both paths yield the same layout.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot("dictionary")]
    public class CxSerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CxSerializableDictionary&lt;TKey, TValue&gt;"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSerializableDictionary()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CxSerializableDictionary&lt;TKey, TValue&gt;"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSerializableDictionary(IDictionary<TKey, TValue> dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CxSerializableDictionary&lt;TKey, TValue&gt;"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSerializableDictionary(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CxSerializableDictionary&lt;TKey, TValue&gt;"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSerializableDictionary(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CxSerializableDictionary&lt;TKey, TValue&gt;"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSerializableDictionary(IDictionary<TKey, TValue> dictionary,
            IEqualityComparer<TKey> comparer)
            : base(dictionary, comparer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CxSerializableDictionary&lt;TKey, TValue&gt;"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSerializableDictionary(int capacity, IEqualityComparer<TKey> comparer)
            : base(capacity, comparer)
        {
        }
        #endregion

        #region IXmlSerializable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            // Returns null, so no schema is supplied for this type.
            return null;
        }

        /// <summary>
        /// Deserializes the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Fills this instance in place. The clear at the start of the static reader removes
            // existing entries but keeps the key comparer chosen at construction.
            ReadDictionaryFromXmlReader(reader, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Writes only the item elements, inside the element that XmlSerializer has already
            // opened for this object.
            WriteDictionaryToXmlWriter(writer, this);
        }

        #endregion

        #region Static methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadDictionaryFromXmlReader(
            XmlReader reader, Dictionary<TKey, TValue> dictionary)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            // Entries are removed before anything is read, so a failure part way through leaves
            // only the entries read so far.
            dictionary.Clear();

            // IsEmptyElement must be read before Read moves off the outer element, because
            // afterwards it would describe the next node. For a self-closing dictionary element,
            // Read steps past it and the method returns with the dictionary empty.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Loops until the end tag of the outer element. Each pass consumes one entry in this
            // order: item start, key start, key content, key end, value start, value content,
            // value end, item end.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");

                TKey key = (TKey)keySerializer.Deserialize(reader);

                reader.ReadEndElement();
                reader.ReadStartElement("value");

                TValue value = (TValue)valueSerializer.Deserialize(reader);

                reader.ReadEndElement();

                // A key that appears twice in the XML makes Add throw ArgumentException.
                dictionary.Add(key, value);

                reader.ReadEndElement();
                // Skips whitespace and comments between items, so the loop test sees either the
                // next item or the closing tag.
                reader.MoveToContent();
            }

            // Consumes the outer end tag, leaving the reader on the node after the dictionary.
            reader.ReadEndElement();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<TKey, TValue> Read(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            // The result is a plain Dictionary, not this type, and it uses the default key
            // comparer.
            Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();

            using (XmlReader reader = XmlReader.Create(stream))
            {
                // Moves past the XML declaration and any leading whitespace, so the reader stands
                // on the outer element the helper expects.
                reader.MoveToContent();
                ReadDictionaryFromXmlReader(reader, dictionary);
            }

            return dictionary;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDictionaryToXmlWriter(
            XmlWriter writer, Dictionary<TKey, TValue> dictionary)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Items are written in the dictionary's enumeration order; an empty dictionary writes
            // no items at all.
            foreach (KeyValuePair<TKey, TValue> item in dictionary)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");

                keySerializer.Serialize(writer, item.Key);

                writer.WriteEndElement();
                writer.WriteStartElement("value");

                TValue value = item.Value;
                valueSerializer.Serialize(writer, value);

                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Write(Stream stream, Dictionary<TKey, TValue> dictionary)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            XmlWriterSettings settings = new XmlWriterSettings();
            // Leaves the caller's stream open after the writer is disposed, so it can still be
            // repositioned or read.
            settings.CloseOutput = false;
            settings.Indent = true;
            settings.IndentChars = "  ";
            // Uses the machine's ANSI code page, which the declaration names so that a reader
            // decodes the bytes with it.
            settings.Encoding = System.Text.Encoding.Default;

            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                // The declaration is written by hand as a processing instruction.
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"" + settings.Encoding.WebName + "\"");
                writer.WriteStartElement("dictionary");

                WriteDictionaryToXmlWriter(writer, dictionary);

                writer.WriteEndElement();
                // Pushes buffered output to the stream before the writer is disposed.
                writer.Flush();
            }
        }
        #endregion
    }
}
