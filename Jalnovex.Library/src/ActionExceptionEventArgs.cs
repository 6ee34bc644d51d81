using System;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    /// <summary>
    /// Event argument for an exception raised by an action.
    /// </summary>
    public class ActionExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// The exception that was raised.
        /// </summary>
        public readonly Exception Exception;

        /// <summary>
        /// Constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ActionExceptionEventArgs(Exception exception)
        {
            // Stored as given; null is not rejected.
            Exception = exception;
        }
    }
}
