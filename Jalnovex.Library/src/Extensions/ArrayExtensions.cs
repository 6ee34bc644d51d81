using System.Runtime.CompilerServices;

namespace Jalnovex.Library.Extensions
{
    /// <summary>
    /// Extensions on an array.
    /// </summary>
    public static class ArrayExtensions
    {
        /// <summary>
        /// Places the value in every array index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Populate<T>(this T[] arr, T value)
        {
            // Overwrites every slot; for a reference type all slots share the same object.
            for (int i = 0; i < arr.Length; ++i)
            {
                arr[i] = value;
            }
        }
    }
}
