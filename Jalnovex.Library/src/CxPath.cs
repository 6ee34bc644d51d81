using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Jalnovex.Library
{
    /// <summary>
    /// Helpers for dot-separated object paths such as "A.B.C".
    /// </summary>
    public static class CxPath
    {
        public const char Separator = '.';
        private static readonly string sSeparatorString;
        private static readonly string sDoubleSeparatorString;

        static CxPath()
        {
            sSeparatorString = Separator.ToString(CultureInfo.InvariantCulture);
            sDoubleSeparatorString = sSeparatorString + sSeparatorString;
        }

        /// <summary>
        /// Combines two paths.
        /// </summary>
        /// <param name="path1">The first path.</param>
        /// <param name="path2">The second path.</param>
        /// <returns>The combined path.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Combine(string path1, string path2)
        {
            if (path1 == null)
                throw new ArgumentNullException("path1");

            if (path2 == null)
                throw new ArgumentNullException("path2");

            // An empty side returns the other unchanged and without normalizing, so "A..B"
            // combined with "" stays "A..B".
            if (path1.Length == 0)
                return path2;

            if (path2.Length == 0)
                return path1;

            // When either side already supplies a dot, no extra one is added; Normalize then
            // collapses any run of dots, so "A." with ".B" gives "A.B".
            if (path1[path1.Length - 1] == Separator || path2[0] == Separator)
                return Normalize(path1 + path2);

            return Normalize(path1 + Separator + path2);
        }

        /// <summary>
        /// Combines two paths.
        /// </summary>
        /// <param name="path1">The first path.</param>
        /// <param name="path2">The second path.</param>
        /// <param name="paths">The remaining paths.</param>
        /// <returns>The combined path.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Combine(string path1, string path2, params string[] paths)
        {
            if (paths == null)
                throw new ArgumentNullException("paths");

            string path = Combine(path1, path2);

            // Each element is passed to the two-argument Combine, so a null entry in paths throws
            // ArgumentNullException.
            foreach (string s in paths)
                path = Combine(path, s);

            return path;
        }

        /// <summary>
        /// Returns the leaf name of the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>
        /// The leaf name of the specified path, or null if path is null.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLeafName(string path)
        {
            if (path == null)
                return null;

            // The input is not normalized, so a trailing dot yields an empty leaf: "A.B." gives
            // "".
            int lastIndex = path.LastIndexOf(Separator);

            if (lastIndex != -1)
                return path.Substring(lastIndex + 1, path.Length - lastIndex - 1);

            return path;
        }

        /// <summary>
        /// Gets the parent path of the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>
        /// The parent path of the specified path, or null if path is null.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParentPath(string path)
        {
            if (path == null)
                return null;

            // Repeated dots are collapsed first, so "A..B" gives parent "A"; a trailing dot still
            // counts, so "A.B." gives "A.B".
            path = Normalize(path);
            int lastIndex = path.LastIndexOf(Separator);

            if (lastIndex != -1)
                return path.Substring(0, lastIndex);

            // A single-segment path has the empty string as its parent rather than null.
            return string.Empty;
        }

        /// <summary>
        /// Determine if a path is a branch path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>True if path is a branch path, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBranchPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;

            // A branch path is one ending in the separator, such as "A.B.".
            return path[path.Length - 1] == Separator;
        }

        /// <summary>
        /// Splits the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The split path.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] Split(string path)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            // Empty segments are dropped, so "A..B." splits into "A" and "B".
            return path.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Normalize(string path)
        {
            if (path == null)
                return null;

            // Loops because one pass of Replace can leave adjacent pairs behind, such as for
            // "....".
            while (path.Contains(sDoubleSeparatorString))
                path = path.Replace(sDoubleSeparatorString, sSeparatorString);

            return path;
        }

        /// <summary>
        /// Determines whether the specified name is valid.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// 	<c>true</c> if the specified name is valid; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            // Requires at least two characters, starting with a letter; later characters may be
            // letters, digits, dots or underscores. \z anchors at the very end, so a trailing
            // newline does not match.
            Regex regex = new Regex("^([a-zA-Z]+[a-zA-Z0-9\\._]+)\\z");
            return regex.IsMatch(name);
        }
    }
}
