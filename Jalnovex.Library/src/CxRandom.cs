using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    /// <summary>
    /// Produces random strings for tests; the same seed and lengths always give the same string.
    /// </summary>
    public class CxRandom
    {
        /// <summary>
        /// Creates a randomly generated string.
        /// </summary>
        /// <param name="seed">Seed that will be used to generate the string.</param>
        /// <param name="minLength">Shortest allowable length.</param>
        /// <param name="maxLength">Longest allowable length.</param>
        /// <returns>Random string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CreateString(int seed, int minLength, int maxLength)
        {
            if (minLength < 0)
                throw new ArgumentException("minLength must be 0 or greater");

            if (maxLength < minLength)
                throw new ArgumentException("maxLength must be minLength or greater");

            Random rand = new Random(seed);
            return CreateString(rand, minLength, maxLength);
        }

        /// <summary>
        /// Creates a randomly generated string object path.
        /// </summary>
        /// <param name="r">The random object to use; this speeds up the generation.</param>
        /// <param name="minLength">Shortest allowable length.</param>
        /// <param name="maxLength">Longest allowable length.</param>
        /// <returns>Random string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CreateString(Random r, int minLength, int maxLength)
        {
            if (r == null)
                throw new ArgumentNullException("r");

            if (minLength < 0)
                throw new ArgumentException("minLength must be 0 or greater");

            if (maxLength < minLength)
                throw new ArgumentException("maxLength must be minLength or greater");

            // Random.Next excludes its upper bound, so one is added to let the length reach
            // maxLength.
            int length = r.Next(minLength, maxLength + 1);

            if (length == 0)
                return string.Empty;

            List<KeyValuePair<char, char>> characters = new List<KeyValuePair<char, char>>();
            characters.Add(new KeyValuePair<char, char>('A', 'Z'));
            characters.Add(new KeyValuePair<char, char>('a', 'z'));
            characters.Add(new KeyValuePair<char, char>('_', '_'));
            characters.Add(new KeyValuePair<char, char>('.', '.'));

            StringBuilder builder = new StringBuilder(length);

            for (int i = 0; i < length; ++i)
            {
                // The upper bound is exclusive, so every range can be picked.
                int index = r.Next(0, characters.Count);
                char min = characters[index].Key;
                char max = characters[index].Value;
                // The upper bound is exclusive here too, so one is added to let 'Z' and 'z'
                // appear; the single-character range '_' to '_' yields '_'.
                builder.Append((char)r.Next(min, max + 1));                
            }

            return builder.ToString();
        }
    }
}
