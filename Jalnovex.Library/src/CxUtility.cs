using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Jalnovex.Library
{
    /// <summary>
    /// Utility functions.
    /// </summary>
    public static class CxUtility
    {
        /// <summary>
        /// Skips past unknown xml nodes. Whitespace nodes are also skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnknownNode(XmlReader xml)
        {
            // Only advances on None, Whitespace and Element; on any other node type the reader is
            // left where it is, so a caller's loop must move it on.
            if (xml.NodeType == XmlNodeType.None || xml.NodeType == XmlNodeType.Whitespace)
            {
                xml.Read();
            }
            else if (xml.NodeType == XmlNodeType.Element)
            {
                // Skip moves past the whole element including its children.
                xml.Skip();
            }
        }

        /// <summary>
        /// Reads end element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadEndElement(XmlReader xml)
        {
            // Whitespace before the end tag is passed over so ReadEndElement sees the end element
            // itself.
            while (xml.NodeType == XmlNodeType.Whitespace)
            {
                xml.Skip();
            }

            // At None, such as before the first read or at end of input, there is no end tag to
            // read.
            if (xml.NodeType == XmlNodeType.None)
            {
                xml.Skip();
            }
            else
            {
                xml.ReadEndElement();
            }
        }

        /// <summary>
        /// Writes start document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteStartDocument(System.Xml.XmlWriter xml)
        {
            // Only writes the declaration when nothing has been written yet, so calling it twice
            // is harmless.
            if (xml.WriteState == WriteState.Start)
            {
                xml.WriteStartDocument();
            }
        }


        /// <summary>
        /// Swaps bytes for an array of size 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SwapBytes2(byte[] bytes)
        {
            // Reverses byte order in place; the array must have at least 2 bytes.
            byte b = bytes[0];
            bytes[0] = bytes[1];
            bytes[1] = b;
        }

        /// <summary>
        /// Swaps bytes for an array of size 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SwapBytes4(byte[] bytes)
        {
            // Swapping outer then inner pairs reverses the four bytes: 01 02 03 04 becomes 04 03
            // 02 01.
            byte b = bytes[0];
            bytes[0] = bytes[3];
            bytes[3] = b;
            b = bytes[1];
            bytes[1] = bytes[2];
            bytes[2] = b;
        }

        /// <summary>
        /// Swaps bytes for an array of size 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SwapBytes8(byte[] bytes)
        {
            byte b = bytes[0];
            bytes[0] = bytes[7];
            bytes[7] = b;
            b = bytes[1];
            bytes[1] = bytes[6];
            bytes[6] = b;
            b = bytes[2];
            bytes[2] = bytes[5];
            bytes[5] = b;
            b = bytes[3];
            bytes[3] = bytes[4];
            bytes[4] = b;
        }

        /// <summary>
        /// Swaps bytes for an array of size 2 at position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SwapBytes2(byte[] bytes, int startIdx)
        {
            // startIdx + 1 must be within the array or an IndexOutOfRangeException is thrown.
            byte b = bytes[startIdx];
            bytes[startIdx] = bytes[startIdx + 1];
            bytes[startIdx + 1] = b;
        }

        /// <summary>
        /// Swaps bytes for an array of size 4 at position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SwapBytes4(byte[] bytes, int startIdx)
        {
            // Reverses the four bytes starting at startIdx; startIdx + 3 must be within the array.
            byte b = bytes[startIdx];
            bytes[startIdx] = bytes[startIdx + 3];
            bytes[startIdx + 3] = b;
            b = bytes[startIdx + 1];
            bytes[startIdx + 1] = bytes[startIdx + 2];
            bytes[startIdx + 2] = b;
        }

        /// <summary>
        /// Swaps bytes for an array of size 8 at position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SwapBytes8(byte[] bytes, int startIdx)
        {
            // Reverses the eight bytes starting at startIdx; startIdx + 7 must be within the
            // array.
            byte b = bytes[startIdx];
            bytes[startIdx] = bytes[startIdx + 7];
            bytes[startIdx + 7] = b;
            b = bytes[startIdx + 1];
            bytes[startIdx + 1] = bytes[startIdx + 6];
            bytes[startIdx + 6] = b;
            b = bytes[startIdx + 2];
            bytes[startIdx + 2] = bytes[startIdx + 5];
            bytes[startIdx + 5] = b;
            b = bytes[startIdx + 3];
            bytes[startIdx + 3] = bytes[startIdx + 4];
            bytes[startIdx + 4] = b;
        }
    }
}
