using System;
using Jalnovex.Library.Services;

namespace Jalnovex.Library.Logging
{
	/// <summary>
	/// This class provides log sink implementation that acts as a client using the 
	/// log sink service.  Messages are written to a local buffer.  A thread then 
	/// transfers the messages from the buffer to the monitor.  This approach is 
	/// smoothes over failures in remoting.
	/// </summary>
	public class ClientLogSink : SpoolingLogSink
	{
		#region Constructors

		/// <summary>
		/// Initialize a new instance of the ClientLogSink class.
		/// </summary>
		public ClientLogSink()
		:
			this(true)
		{ }

		/// <summary>
		/// Configures the sink with settings loaded from the config file.
		/// </summary>
		/// <param name="endpointConfigurationName">The endpoint configuration name.</param>
		public ClientLogSink(string endpointConfigurationName)
		:
			this(endpointConfigurationName, true)
		{ }

		/// <summary>
		/// Initialize a new instance of the ClientLogSink class and starts 
		/// a thread to transfer messages to the server.
		/// </summary>
		public ClientLogSink(bool startSpoolingThread)
			:
			this((string) null, startSpoolingThread)
		{ }

		/// <summary>
		/// Initialize a new instance that spools to the log service named by the endpoint
		/// configuration, "LogServerEndpoint" when it is null.
		/// </summary>
		public ClientLogSink(string endpointConfigurationName, bool startSpoolingThread)
			:
			this(new LogSinkProxy(endpointConfigurationName), startSpoolingThread)
		{ }

		private ClientLogSink(LogSinkProxy logSinkProxy, bool startSpoolingThread)
			:
			base(logSinkProxy, startSpoolingThread)
		{
			m_logSinkProxy = logSinkProxy;
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Releases the sink.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// The base class drains the buffer through the proxy before it stops the
				// spooling thread.
				base.Dispose(disposing);
			}

			finally
			{
				// check if explicit disposal.
				if (disposing)
				{
					// The proxy is released only after the spooled messages were sent.
					if (m_logSinkProxy != null)
					{
						// clean up proxy.
						m_logSinkProxy.Dispose();
						m_logSinkProxy = null;
					}
				}
			}
		}
		#endregion

		#region Public Events
		public event EventHandler<EnabledCategoriesChangedEventArgs> EnabledCategoriesChanged
		{
			add
			{
				// Subscribing after dispose, or whenever no proxy exists, fails rather than being
				// silently ignored.
				if (m_logSinkProxy == null)
				{
					throw new ObjectDisposedException(string.Empty);
				}

				// Handlers are kept by the proxy, so they are dropped when the proxy is disposed.
				m_logSinkProxy.AddEnabledCategoriesChangedHandler(value);
			}

			remove
			{
				if (m_logSinkProxy == null)
				{
					throw new ObjectDisposedException(string.Empty);
				}

				m_logSinkProxy.RemoveEnabledCategoriesChangedHandler(value);
			}
		}
		#endregion

		#region Private Members
		// the proxy used to communicate with the log sink service.
		private LogSinkProxy m_logSinkProxy;
		#endregion
	}

	/// <summary>
	/// Describes the event fired when the value of the EnabledCategories property changes.
	/// </summary>
	public class EnabledCategoriesChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public EnabledCategoriesChangedEventArgs(LogCategory enabledCategories)
		{
			m_enabledCategories = enabledCategories;
		}

		/// <summary>
		/// The new value for the EnabledCategories property.
		/// </summary>
		public LogCategory EnabledCategories
		{
			get { return m_enabledCategories; }
		}

		#region Private Members
		// the new value for the EnabledCategories property.
		private readonly LogCategory m_enabledCategories;
		#endregion
	}
}
