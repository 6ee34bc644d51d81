using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Jalnovex.Library.Collections
{
    /// <summary>
    /// Utility class for working with arrays.
    /// </summary>
    public static class CxArray
    {
		/// <summary>
		/// Converts an <see cref="Array"/> to a string.
		/// </summary>
		/// <param name="array">the array to convert</param>
		/// <returns>returns a string representation of the array</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ArrayToString(Array array)
		{
			StringBuilder sb = new StringBuilder("{ ");

		    // A null array yields "{  }", the same text as an empty array.
		    if (array != null)
		    {
		        for (int i = 0; i < array.Length; i++)
		        {
		            if (i != 0)
		            {
		                sb.Append(", ");
		            }
		            // GetValue(int) only works on one-dimensional arrays; a multi-dimensional
		            // array throws ArgumentException.
		            Object item = array.GetValue(i);
		            // Null elements print as nothing, so { 1, null, 3 } becomes "{ 1, , 3 }".
		            if (item != null)
		            {
		                sb.Append(item);
		            }
		        }
		    }
		    sb.Append(" }");

			return sb.ToString();
		}

		/// <summary>
		/// Concatenates two arrays together, a simple override that return null,
		/// clones, or concatenates.  Returns null if both arrays are null, a clone
		/// of the non-null array if one arrays is null, and a new concatenated array
		/// if both arrays are not null.  The length of the new array will be the sum
		/// of the lengths of the two input arrays
		/// </summary>
		/// <typeparam name="T">Type of array elements</typeparam>
		/// <param name="array1">First array.</param>
		/// <param name="array2">Second array.</param>
		/// <returns>A new array.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] AddArrays<T>(T[] array1, T[] array2)
        {
            // Callers must not assume a fresh array: two nulls give null, otherwise the result
            // never shares storage with an input.
            if (array1 == null && array2 == null)
            {
                return null;
            }
            if (array1 == null)
            {
                // clone array2
                return (T[]) array2.Clone();
            }
            if (array2 == null)
            {
                // clone array1
	            return (T[]) array1.Clone();
			}
            // concatenate, make a new array that length is the sum of the two
            // arrays and then copy
            T[] concatenatedArray = new T[array1.Length + array2.Length];
            array1.CopyTo(concatenatedArray, 0);
            // array2 starts right after array1; for lengths 3 and 2 it fills indexes 3 and 4 of a
            // length-5 result.
            array2.CopyTo(concatenatedArray, array1.Length);
            return concatenatedArray;
        }

		/// <summary>
		/// Appends given object to end of array and returns a new array.
		/// The returned array has a length equal to the original array length plus one.
		/// If the input array is null or zero length, the method returns an array with a
		/// single element specified by the object.
		/// </summary>
		/// <typeparam name="T">Type of array elements.</typeparam>
		/// <param name="array">Array to add a new element to; may be null.</param>
		/// <param name="o">New object to append to the array.</param>
		/// <returns>A new array containing the original elements plus the new added element.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T[] Add<T>(T[] array, T o)
        {
            if (array == null || array.Length == 0)
            {
                // An empty input gives a new one-element array, never the same instance that was
                // passed.
                return new T[] {o};
            }

            T[] newArray = new T[array.Length + 1];
            array.CopyTo(newArray, 0);
            // The new element goes in the last slot; a length-4 input gives a length-5 array with
            // o at index 4.
            newArray[array.Length] = o;
            return newArray;
        }

		/// <summary>
		/// Test for the condition where the array is null or has a zero length.
		/// </summary>
		/// <typeparam name="T">Type of array elements.</typeparam>
		/// <param name="array">Array to check if null or zero length.</param>
		/// <returns>True if array is null or zero length, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsNullOrZeroLength<T>(T[] array)
        {
            return (array == null || array.Length == 0);
        }

        /// <summary>
        /// Searches for a string in an array of strings that corresponds
        /// to the specified value, and returns the index of the first occurrence
        /// within the array.
        /// </summary>
        /// <param name="array">Array of strings.</param>
        /// <param name="value">String to seek.</param>
		/// <param name="stringComparison">One of the enumeration fields that specifies how the strings will be compared</param>
		/// <returns>The index of value if it is found, otherwise -1.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int IndexOf(string[] array, string value, StringComparison stringComparison)
        {
            return IndexOf(array, value, 0, stringComparison);
        }

		/// <summary>
		/// Searches for the string in an array of strings that corresponds to the specified
		/// value, starting at a specified index. This method returns the index of the first
		/// occurrence of value in the range of elements in the array that extends from
		/// startIndex to the end of the array
		/// </summary>
		/// <param name="array">the array of strings to search</param>
		/// <param name="value">the value to look for</param>
		/// <param name="startIndex">
		/// the starting location of the search, specified as a 0-based Int32 index.
		/// Use 0 (zero) to search from the first element.
		/// </param>
		/// <param name="stringComparison">One of the enumeration fields that specifies how the strings will be compared</param>
		/// <returns>The index of value if it is found; otherwise, -1.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int IndexOf(string[] array, string value, int startIndex, StringComparison stringComparison)
        {
            // check for null array
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // check for null value
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            //check if starting index is valid
            if (startIndex < 0 || startIndex > array.Length)
            {
                // startIndex equal to array.Length is allowed and simply finds nothing, except for
                // an empty value.
                throw new ArgumentOutOfRangeException("startIndex");
            }
            // check if value is an empty string
            if (value.Length == 0)
            {
                // return the start index since the empty string appears in
                // every string at index 0
                return startIndex;
            }
            // search the array starting at start index
            for (int i = startIndex; i < array.Length; i++)
            {
                // Null elements are accepted; string.Compare orders null before any string, so
                // they never match the non-null value.
                if (string.Compare(array[i], value, stringComparison) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

		/// <summary>
		/// Check if two arrays of items that implement IComparable are equal.
		/// </summary>
		/// <typeparam name="T">Type of array elements.</typeparam>
		/// <param name="a1">First array.</param>
		/// <param name="a2">Second array.</param>
		/// <returns>True if arrays are equal, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool AreEqual<T>(T[] a1, T[] a2) where T : IComparable<T>
        {
			// are they the same instance including nulls?
			if (a1 == a2)
            {
                // Also covers both arrays being null.
                return true;
            }
			// is one null but not the other? (we know they are not the same instance)
			if (a1 == null || a2 == null)
            {
                return false;
            }
			// are they the same size?
			if (a1.Length != a2.Length)
            {
                return false;
            }
			// loop through and check each value for equality
			for (int i = 0; i < a1.Length; i++)
            {
                // compare the individual values
				T t1 = a1[i];
				T t2 = a2[i];

                // make sure neither value is null
	            if (t1 == null && t2 == null)
                {
                    continue;  // if both null, continue on
                }
	            // Exactly one of the pair is null here, so the arrays differ; CompareTo below is
	            // never called on null.
	            if (t1 == null || t2 == null)
	            {
		            return false;
	            }

                // do an explicit comparison
                if (t1.CompareTo(t2) != 0)
                {
                    return false;   // values do not match
                }
            }
            return true;
        }
	}
}
