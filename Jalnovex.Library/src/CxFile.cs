using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    /// <summary>
    /// Collection of utilities for files and directories.
    /// </summary>
    public static class CxFile
    {
		/// <summary>
		/// Makes a specified file read-only (<paramref name="makeReadOnly"/> is true) or
		/// writeable (<paramref name="makeReadOnly"/> is false).
		/// </summary>
		/// <remarks>
		/// This method removes the ReadOnly flag if <paramref name="makeReadOnly"/> is false;
		/// otherwise, it leaves the other attributes as they are and adds the ReadOnly flag.
		/// </remarks>
		/// <param name="file">filename of file to change</param>
		/// <param name="makeReadOnly">
		/// This flag indicates whether to add or remove the ReadOnly file attribute.
		/// true indicates add the read-only attribute.
		/// false indicates remove the read-only attribute.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void MakeReadOnly(string file, bool makeReadOnly)
        {
            // A missing file is ignored silently rather than reported.
            if (!File.Exists(file))
            {
                return;
            }

            FileAttributes attr = File.GetAttributes(file);
            bool isReadOnly = (attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;

            // Attributes are only written when the flag actually has to change, and every other
            // attribute is kept.
            if (makeReadOnly && !isReadOnly)
            {
                // set to read-only
                attr |= FileAttributes.ReadOnly;
                File.SetAttributes(file, attr);
            }

            if (!makeReadOnly && isReadOnly) // only need when readonly flag is set
            {
                // make writeable
                attr &= ~FileAttributes.ReadOnly;
                File.SetAttributes(file, attr);
            }
        }

		/// <summary>
		/// Opens a binary file, reads the contents of the file into a byte array, and then closes the file.
		/// </summary>
		/// <param name="path">The file to open for reading.</param>
		/// <param name="share">Specifies the type of access other objects have to this file.</param>
		/// <returns>A byte array containing the contents of the file.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ReadAllBytes(string path, FileShare share)
        {
            byte[] bytes;

            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read, share))
            {
                long longLength = f.Length;

                // Arrays are indexed by int, so files over 2,147,483,647 bytes are refused.
                if (longLength > 0x7fffffffL)
                {
                    throw new IOException("File too large");
                }
                int length = (int) longLength;
                bytes = new byte[length];
                int index = 0;
                while (length > 0)
                {
                    // Read may return fewer bytes than asked, so the loop keeps going until the
                    // full length is filled.
                    int n = f.Read(bytes, index, length);
                    if (n == 0)
                    {
                        // The file shrank while being read, which is possible when share lets
                        // other writers in.
                        throw new IOException("Unexpected end of file");
                    }
                    index += n;
                    length -= n;
                }
            }
            return bytes;
        }

		/// <summary>
		/// Opens a text file, reads all lines of the file, and then closes the file.
		/// </summary>
		/// <param name="path">The file to open for reading.</param>
		/// <param name="share">Specifies the type of access other objects have to this file.</param>
		/// <returns>A string array containing all lines of the file.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] ReadAllLines(string path, FileShare share)
        {
            // StreamReader still detects a byte order mark, so UTF-8 is only the fallback.
            return ReadAllLines(path, System.Text.Encoding.UTF8, share);
        }

		/// <summary>
		/// Opens a text file using a specified encoding, reads all lines of the file,
		/// and then closes the file.
		/// </summary>
		/// <param name="path">The file to open for reading.</param>
		/// <param name="encoding">The encoding applied to the contents of the file.</param>
		/// <param name="share">Specifies the type of access other objects have to this file.</param>
		/// <returns>A string array containing all lines of the file.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] ReadAllLines(string path, System.Text.Encoding encoding, FileShare share)
        {
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, share))
            {
                using (StreamReader reader = new StreamReader(fileStream, encoding))
                {
                    List<string> lines = new List<string>();
                    string line;
                    // ReadLine splits on CR, LF or CRLF; a final line ending adds no empty last
                    // entry.
                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                    return lines.ToArray();
                }
            }
        }

		/// <summary>
		/// Compress the file specified by <paramref name="original"/> using GZip compression.  The compressed result is placed in the
		/// file specified by <paramref name="compressed"/>.  If the <paramref name="compressed"/> file name extension is not .gz, please append this
		/// file extension name to the file name.
		/// </summary>
		/// <param name="original">name of the original file to compress</param>
		/// <param name="compressed">name of the compressed file to create.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Compress(string original, string compressed)
        {
            // The whole source is loaded into memory first, so memory use equals the file size.
            byte[] originalBits = ReadAllBytes(original, FileShare.Read);

            // FileMode.Create overwrites an existing target.
            using (FileStream destinationFile = new FileStream(compressed, FileMode.Create))
            {
                // Disposing the GZipStream writes the trailer; the file is only complete after
                // this block closes.
                using (GZipStream compressedStream = new GZipStream(destinationFile, CompressionMode.Compress))
                {
                    compressedStream.Write(originalBits, 0, originalBits.Length);
                }
            }
        }

		/// <summary>
		/// Uncompress the file specified by <paramref name="original"/> using GZip uncompression. The uncompressed result is placed in the
		/// file specified by <paramref name="uncompressed"/>.
		/// </summary>
		/// <param name="original">name of the original file to uncompress</param>
		/// <param name="uncompressed">name of the uncompressed file to create</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Uncompress(string original, string uncompressed)
        {
            byte[] originalBits = ReadAllBytes(original, FileShare.Read);

            using (MemoryStream originalStream = new MemoryStream(originalBits))
            {
                using (FileStream destinationFile = new FileStream(uncompressed, FileMode.Create))
                {
                    using (GZipStream uncompressedStream = new GZipStream(originalStream, CompressionMode.Decompress))
                    {
                        // Copies in 2048-byte chunks so the decompressed output never has to fit
                        // in memory.
                        byte[] bytes = new byte[2048];
                        int numBytes;
                        while ((numBytes = uncompressedStream.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            destinationFile.Write(bytes, 0, numBytes);
                        }
                    }
                }
            }
        }
    }
}
