using System.Threading;
using Jalnovex.Library.Logging;

namespace Jalnovex.Library
{
	/// <summary>
	/// Call this routine to keep track of all threads associated with your application.
	/// </summary>
	public class ThreadMonitor
	{
		static int _threadCount = 0;

		/// <summary>
		/// The number of monitored threads currently running.
		/// </summary>
		public static int Count
		{
			// The count goes up only while a wrapped delegate is running; an Exchange call can
			// overwrite it at any time.
			get { return _threadCount; }
		}

		/// <summary>
		/// Set the total number of monitored threads to the value.
		/// </summary>
		/// <param name="value">If zero, this is often used when shutting down, to tell the thread monitor that all threads must be terminated now.</param>
		/// <returns>The old value of the thread count.</returns>
		public static int Exchange(int value)
		{
			// After setting zero, wrapped threads still running will decrement and can push the
			// count below zero.
			return Interlocked.Exchange( ref _threadCount, value);
		}

		/// <summary>
		/// Bundles the supplied ThreadStart, so that whenever it is run, it is counted.
		/// </summary>
		/// <param name="start">Original thread start function.</param>
		/// <returns>Equivalent thread start function, which is monitored.</returns>
		public static ThreadStart Create(ThreadStart start)
		{
			ThreadStart wrappedStart = delegate
				   {
					   // The increment happens on the new thread when it starts, not when Create
					   // is called.
					   Interlocked.Increment(ref _threadCount);
					   try
					   {
						   start();
					   }
					   finally
					   {
						   Interlocked.Decrement(ref _threadCount);
					   }
				   };
			return wrappedStart;
		}

		/// <summary>
		/// Bundles the supplied ParameterizedThreadStart, so that whenever it is run, it is counted.
		/// </summary>
		/// <param name="start">Original thread start function.</param>
		/// <returns>Equivalent thread start function, which is monitored.</returns>
		public static ParameterizedThreadStart Create( ParameterizedThreadStart start )
		{
			ParameterizedThreadStart wrappedStart = delegate( object parm )
			{
				// Same counting as the ThreadStart form, with the parameter passed straight to the
				// wrapped start.
				Interlocked.Increment( ref _threadCount );
				try
				{
					start(parm);
				}
				finally
				{
					Interlocked.Decrement(ref _threadCount);
				}
			};
			return wrappedStart;
		}
	}
}
