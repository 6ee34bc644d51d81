using System;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    /// <summary>
    /// Null-aware equality and disposal helpers for values that may be null or of differing runtime
    /// types.
    /// </summary>
    public static class CxObject
    {
        /// <summary>
        /// Indicates whether the current object is equal to another.
        /// </summary>
        /// <param name="o1">The object to compare to o2.</param>
        /// <param name="o2">The object to compare to o1.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AreEqual(object o1, object o2)
        {
            // Reference equality, which also makes two nulls equal.
            if (o1 == o2)
                return true;

            if (o1 == null || o2 == null)
                return false;

            // Objects of different runtime types are never equal here, even when their own Equals
            // would say otherwise, such as a boxed int and a boxed long.
            if (o1.GetType() != o2.GetType())
                return false;

            return o1.Equals(o2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DisposeIfNeeded(this IDisposable disposableObject)
        {
            if (disposableObject != null)
                disposableObject.Dispose();
        }
    }
}
