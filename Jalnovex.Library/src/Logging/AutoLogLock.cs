using System;

namespace Jalnovex.Library.Logging
{
	/// <summary>
	/// This wrapper class for LogLock and automatically locks and unlocks a LogLock.
	/// </summary>
	public class AutoLogLock : IDisposable
	{
		#region Public Constructors

		// Create a new instance of AutoLogLock with the passed in parameters
		public AutoLogLock(LogLock ll, string source)
		{
			m_logLock = ll;
			m_source = source;

			// With a null lock or source nothing is locked, and Dispose then unlocks nothing.
			if (m_logLock != null && source != null)
			{
				m_logLock.Lock(m_source);
			}
		}

		#endregion

		#region Public Methods

		// Releases the lock on the destination used when it was created.
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region Protected Methods

		// Releases the log lock and marks the instance as disposed.
		protected virtual void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing)
				{
					// Marking disposed first means a second Dispose never unlocks twice.
					m_disposed = true;
					if (m_logLock != null && m_source != null)
					{
						// Unlock uses the same source as Lock, so pairing the two through this
						// object keeps the lock balanced.
						m_logLock.Unlock(m_source);
						m_logLock = null;
						m_source = null;
					}
				}
			}
		}
		#endregion

		#region Class Data Members
		// Keep track if the class has been disposed.
		private bool m_disposed;

		// The LogLock that will be lock/unlocked.
		private LogLock m_logLock;

		// The source of the message that created the lock.
		private string m_source;
		#endregion
	}
}
