using System;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
	/// <summary>
	/// Implements a mark of immutability
	/// </summary>
	[Serializable]
    public class CxImmutable : CxIImmutable
    {
		private bool readOnly;

		/// <summary>
		/// Whether the object is read-only or not. You cannot set this value back to false
		/// once it is set to true, any attempt to restore this value to false will cause an
		/// <see cref="InvalidOperationException"/> to be thrown.
		/// </summary>
		public virtual bool ReadOnly
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { return readOnly; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                // Setting the same value again is allowed; only a true-to-false change throws.
                if (value != readOnly)
                {
                    if (readOnly)
                    {
                        throw new InvalidOperationException("Object is read-only");
                    }
                    readOnly = value;
                }
            }
        }
    }
}
