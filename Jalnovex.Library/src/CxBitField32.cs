using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
	/// <summary>
	/// Wrapper around a <see cref="BitVector32"/>
	/// </summary>
    public class CxBitField32
    {
		private static readonly int[] bitMasks;

		private BitVector32 bitVector;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CxBitField32()
		{
			// Masks are built once for all instances; mask i has only bit i set, so bitMasks[3] is
			// 8 and bitMasks[31] is int.MinValue.
			bitMasks = new int[32];
			bitMasks[0] = BitVector32.CreateMask();
			for (int i = 1; i < 32; i++)
			{
				// CreateMask(previous) shifts left by one, so each mask doubles the last.
				bitMasks[i] = BitVector32.CreateMask(bitMasks[i - 1]);
			}
		}

		/// <summary>Create a BitField from the specified data</summary>
		/// <param name="data">integer to use for the initial bit field values</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CxBitField32(int data)
        {
            bitVector = new BitVector32(data);
		}

		/// <summary>
		/// Get bit field contents as an integer or Set bit field contents via an integer.
		/// </summary>
        public int Data
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return bitVector.Data; }
			[MethodImpl(MethodImplOptions.NoInlining)]
            set { bitVector = new BitVector32(value); }
        }

		/// <summary>Read a bit.</summary>
		/// <param name="bit">the bit to read</param>
		/// <returns>true if bit is set, false otherwise</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsBitSet(int bit)
        {
            // bit must be 0 to 31; anything else throws IndexOutOfRangeException from the mask
            // table.
            return bitVector[bitMasks[bit]];
        }

		/// <summary>Sets a bit.</summary>
		/// <param name="bit">the bit to set</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBit(int bit)
        {
            bitVector[bitMasks[bit]] = true;
        }

		/// <summary>Clears a bit.</summary>
		/// <param name="bit">the bit to clear</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearBit(int bit)
        {
            bitVector[bitMasks[bit]] = false;
        }
	}
}
