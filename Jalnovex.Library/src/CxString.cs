using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    /// <summary>
    /// Class with string helper functions.
    /// </summary>
    public static class CxString
    {
        /// <summary>
        /// Returns true if this string contains the specified substring,
        /// optionally restricting the search to match whole words and/or
        /// optionally ignoring letter case.
        /// </summary>
        /// <remarks>
        /// When matchWholeWord is true, value will only be considered a match if value
        /// is preceded by the beginning of string or whitespace and if value is followed by
        /// the end of the string or whitespace.
        /// </remarks>
        /// <param name="source">The string to search.</param>
        /// <param name="value">The substring to find.</param>
        /// <param name="matchWholeWord">If true, only exact matches will be returned.</param>
        /// <param name="matchCase">If true, letter case will be considered.</param>
        /// <returns>True if source contains value; otherwise false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Contains(string source, string value, bool matchWholeWord,
                                    bool matchCase)
        {
            // Delegates to the index-based search starting at 0, so the same null checks and
            // empty-value rule apply: an empty value always counts as contained.
            return (IndexOf(source, value, matchWholeWord, matchCase) >= 0);
        }

        /// <summary>
        /// Reports the zero-based index of the first occurrence of a specified string within
        /// a string instance, optionally restricting the search to match whole words and/or
        /// optionally ignoring letter case.
        /// </summary>
        /// <remarks>
        /// When matchWholeWord is true, this method will only consider value to be a match
        /// if value is preceded by the beginning of the source string or whitespace and
        /// followed by the end of the source string or whitespace.
        ///
        /// For example, consider "A1B2C3" as the source string:
        /// IndexOf("A1B2C3", "A1", matchWholeWord = false, matchCase = either value) = 0
        /// IndexOf("A1B2C3", "A1", matchWholeWord = true , matchCase = either value) = -1
        ///
        /// IndexOf("A1B2C3", "1B", matchWholeWord = false, matchCase = either value) = 1
        /// IndexOf("A1B2C3", "1B", matchWholeWord = true , matchCase = either value) = -1
        ///
        /// IndexOf("A1B2C3", "B", matchWholeWord = false, matchCase = false value) = 2
        /// IndexOf("A1B2C3", "B", matchWholeWord = true , matchCase = false value) = -1
        ///
        /// IndexOf("A1B2C3", "2C", matchWholeWord = false, matchCase = false value) = 3
        /// IndexOf("A1B2C3", "2C", matchWholeWord = true , matchCase = false value) = -1
        ///
        /// Consider the source string equals "A1 B1 C1" source string:
        /// IndexOf("A1 B1 C1", "A1", matchWholeWord = false, matchCase = true) = 0
        /// IndexOf("A1 B1 C1", "A1", matchWholeWord = true , matchCase = true) = 0
        ///
        /// IndexOf("A1 B1 C1", "1 B", matchWholeWord = false, matchCase = true) = 1
        /// IndexOf("A1 B1 C1", "1 B", matchWholeWord = true , matchCase = true) = -1
        ///
        /// IndexOf("A1 B1 C1", "B", matchWholeWord = false, matchCase = true) = 3
        /// IndexOf("A1 B1 C1", "B", matchWholeWord = true , matchCase = true) = -1
        ///
        /// IndexOf("A1 B1 C1", "1 C", matchWholeWord = false, matchCase = true) = 4
        /// IndexOf("A1 B1 C1", "1 C", matchWholeWord = true , matchCase = true) = -1
        /// 
        /// </remarks>
        /// <param name="source">The string to search.</param>
        /// <param name="value">The substring to find.</param>
        /// <param name="matchWholeWord">If true, only exact matches will be returned.</param>
        /// <param name="matchCase">If true, letter case will be considered.</param>
        /// <returns>Zero-based index of the first occurrence of value; -1 if the value was not found in source.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf(string source, string value, bool matchWholeWord, bool matchCase)
        {
            // Starts at 0; for an empty value this overload therefore always returns 0.
            return IndexOf(source, value, 0, matchWholeWord, matchCase);
        }

        /// <summary>
        /// Reports the zero-based index of the first occurrence of a specified string within
        /// a string instance, starting at a specified character position, optionally
        /// restricting the search to match whole words and/or optionally ignoring letter case.
        /// </summary>
        /// <remarks>See remarks in IndexOf.</remarks>
        /// <param name="source">The string to search.</param>
        /// <param name="value">The substring to find.</param>
        /// <param name="startIndex">The zero-based index to start searching at.</param>
        /// <param name="matchWholeWord">If true, only exact matches will be returned.</param>
        /// <param name="matchCase">If true, letter case will be considered.</param>
        /// <returns>Zero-based index of the first occurrence of value; -1 if the value was not found in source.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf(string source, string value, int startIndex,
                                  bool matchWholeWord, bool matchCase)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // startIndex may equal source.Length, which lets a search begin just past the last
            // character and still succeed for an empty value.
            if (startIndex < 0 || startIndex > source.Length)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }

            // An empty value matches at the start position in every mode, so the whole-word rules
            // are never applied to it.
            if (value.Length == 0)
            {
                return startIndex;
            }

            // Comparison is culture-sensitive, so results can differ between machines with
            // different current cultures.
            StringComparison cmp = (matchCase ? StringComparison.CurrentCulture :
                                                 StringComparison.CurrentCultureIgnoreCase);

            // A plain substring search; the -1 for no match comes straight from String.IndexOf.
            if (!matchWholeWord)
            {
                return source.IndexOf(value, startIndex, cmp);
            }

            // Walks every occurrence until one has whitespace or a string edge on both sides. For
            // "A1 B1 C1" and "B", the hit at 3 is followed by '1', so the search resumes at 4 and
            // finds nothing.
            while (startIndex < source.Length)
            {
                int index = source.IndexOf(value, startIndex, cmp);

                if (index == -1)
                {
                    return -1;
                }

                int endIndex = index + value.Length;

                // Char.IsWhiteSpace(string, int) is used so an index just before the match is read
                // from the source itself; the index == 0 test comes first so index - 1 is never
                // negative.
                bool isStartMatch = (index == 0 || Char.IsWhiteSpace(source, index - 1));
                // Checking endIndex == source.Length first keeps the whitespace lookup from
                // reading past the end.
                bool isEndMatch = (endIndex == source.Length || Char.IsWhiteSpace(source, endIndex));

                if (isStartMatch && isEndMatch)
                {
                    return index;
                }

                // Advancing by one rather than by value.Length finds overlapping candidates, such
                // as a later whole-word match that starts inside a rejected one.
                startIndex = index + 1;
            }

            return -1;
        }

        /// <summary>
        /// Counts the number of instances of the specified value in the string.
        /// </summary>
        /// <param name="source">The string to search.</param>
        /// <param name="value">The substring to find.</param>
        /// <param name="matchCase">True to consider just an exact match including case.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CountInstances(string source, string value, bool matchCase)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // An empty value would never advance the loop index, so it is rejected instead of
            // counting forever.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("value");
            }

            int count = 0;

            // Stepping by value.Length counts only non-overlapping hits: "aaaa" with "aa" gives 2,
            // not 3.
            for (int index = 0; index < source.Length; index += value.Length)
            {
                // The loop variable is overwritten with the hit position so the increment then
                // skips past the matched text.
                index = IndexOf(source, value, index, false, matchCase);

                if (index < 0)
                {
                    break;
                }

                count++;
            }

            return count;
        }

        /// <summary>
        /// Retrieves the nth token in a token list delimited by the designated character.
        /// </summary>
        /// <param name="source">The token list from which to pull the value.</param>
        /// <param name="count">The index of the value to pull.</param>
        /// <param name="delimiter">The delimiting character.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NToken(string source, int count, char delimiter)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Tokens are numbered from 1, so count 1 is the first token.
            if (count < 1)
            {
                throw new ArgumentException("count must be greater than zero");
            }

            int startIndex = 0;

            // Each pass moves startIndex past one more delimiter. For "a,b,c" with ',' and count
            // 3, startIndex goes 2 then 4, giving "c".
            for (int index = 1; index < count; index++)
            {
                startIndex = source.IndexOf(delimiter, startIndex) + 1;

                // IndexOf returned -1, so the -1 + 1 gives 0: there are fewer than count tokens
                // and an empty string is returned, not an exception.
                if (startIndex == 0)
                {
                    return String.Empty;
                }
            }

            int endIndex = source.IndexOf(delimiter, startIndex);

            // The last token has no trailing delimiter, so it runs to the end of the string.
            if (endIndex == -1)
            {
                endIndex = source.Length;
            }

            return source.Substring(startIndex, endIndex - startIndex);
        }

        /// <summary>
        /// Retrieves the first token in a token list delimited by the designated character.
        /// </summary>
        /// <param name="source">The token list from which to pull the token.</param>
        /// <param name="delimiter">The delimiting character.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FirstToken(string source, char delimiter)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            int endIndex = source.IndexOf(delimiter);

            if (endIndex == -1)
            {
                // With no delimiter the whole string is the single token.
                return source;
            }

            return source.Substring(0, endIndex);
        }

        /// <summary>
        /// Retrieves the last token in a token list delimited by the designated character.
        /// </summary>
        /// <param name="source">The token list from which to pull the token.</param>
        /// <param name="delimiter">The delimiting character.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LastToken(string source, char delimiter)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            int startIndex = source.LastIndexOf(delimiter) + 1;

            // LastIndexOf returned -1, so there is no delimiter and the whole string is the last
            // token. A trailing delimiter yields an empty string instead.
            if (startIndex <= 0)
            {
                return source;
            }

            return source.Substring(startIndex, source.Length - startIndex);
        }

        /// <summary>
        /// Returns an empty string if the specified string is null, otherwise
        /// it returns the specified string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EmptyIfNull(string s)
        {
            return s ?? string.Empty;
        }
    }
}
