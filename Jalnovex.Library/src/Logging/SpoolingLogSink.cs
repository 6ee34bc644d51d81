using System;
using System.Collections.Generic;
using System.Threading;

namespace Jalnovex.Library.Logging
{
	/// <summary>
	/// This class captures messages written by an ILogger and writes 
	/// them to an ILogSink.  This allows messages to be captured 
	/// without several which can be transferred to an ILogSink.  This 
	/// approach avoids deadlock situations that can occur when an ILogSink 
	/// sends messages to a monitor via a remoting channel.
	/// </summary>
	public class SpoolingLogSink : ILogSink, IDisposable
	{
		#region Constructors
		/// <summary>
		/// Initialize a new instance of the SpoolingLogSink class.
		/// </summary>
		public SpoolingLogSink(ILogSink destination, bool startSpoolingThread = true )
		{
			// This list is the only buffer between writers and the spooling thread, and access to
			// it is synchronised on the list itself.
			m_messages = new List<LogMessage>();
			m_spoolingThreadWaitEvent = new AutoResetEvent(false);
			m_spoolingThreadRun = true;
			MaxBufferCount = 10000;
			SpoolingFaultRetryLimit = 10;
			this.Destination = destination;

			// Destination is already assigned when this throws, but the object is never returned,
			// so the field value does not matter.
			if (destination == null)
			{
				throw new ArgumentNullException("destination");
			}
			
			// start the spooling thread.
			m_spoolingThread = new Thread(SpoolingThreadProc);
			// When the thread is not started, messages accumulate up to MaxBufferCount until
			// StartSpoolingThread is called.
			if (startSpoolingThread)	{ StartSpoolingThread(); }
		}
        #endregion
        #region IDisposable
		/// <summary>
		/// Performs the final clean up of the object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Performs the final clean up of the object.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_spoolingThread != null && m_spoolingThreadWaitEvent != null)
				{
					if (m_spoolingThread.IsAlive)
					{
						StopSpoolingThread();
						// Waits at most ten seconds for the buffer to drain. A thread still running
						// after that keeps its event and destination, and ends on its own.
						if (!m_spoolingThread.Join(new TimeSpan(0, 0, 10)))
						{
							return;
						}
					}

					m_spoolingThread = null;
				}

				if (m_spoolingThreadWaitEvent != null)
				{
					// The event is closed only after the thread has ended.
					m_spoolingThreadWaitEvent.Close();
					m_spoolingThreadWaitEvent = null;
				}

				Destination = null;

			}
		}
        #endregion

		#region Public Methods
		/// <summary>
		/// Gets the log sink the messages are forwarded to.
		/// </summary>
		public ILogSink Destination { get; private set; }

		/// <summary>
		/// The maximum number of messages held in the buffer.
		/// </summary>
		public int MaxBufferCount { get; set; }

		/// <summary>
		/// Gets the number of messages currently in the buffer.
		/// </summary>
		public int BufferCount
		{
			get
			{
				// Read without the lock, so the count may be stale by the time the caller uses it.
				return m_messages.Count;
			}
		}

		/// <summary>
		/// The priority of the spooling thread.
		/// </summary>
		public ThreadPriority ThreadPriority
		{
			get
			{
				// Thread priority can be set before the thread starts, which is why the
				// constructor creates the thread even when it does not start it.
				return m_spoolingThread.Priority;
			}
			set
			{
				m_spoolingThread.Priority = value;
			}
		}

		/// <summary>
		/// Gets the number of messages lost because the buffer was full.
		/// </summary>
		public int MessagesLost { get; private set; }


		/// <summary>
		/// Gets or sets the number of times the spooling thread can  
		/// failure to write the messages to the destination.
		/// </summary>
		public int SpoolingFaultRetryLimit { get; set; }

		/// <summary>
		/// Gets the setting the determines whether the thread is currently
		/// in a faulted state.
		/// </summary>
		public bool	SpoolingFaultState
		{
			get
			{
				return m_spoolingFaultState;
			}

			private set
			{
				m_spoolingFaultState = value;
			}
		}

		/// <summary>
		/// Occurs when the value of the SpoolingFaultState changes.
		/// </summary>
		public event EventHandler<SpoolingFaultStateChangedEventArgs> SpoolingFaultStateChanged
		{
			add
			{
				CxEventHandler.AddDelegate(ref m_spoolingFaultStateChanged, value);
			}

			remove
			{
				CxEventHandler.RemoveDelegate(ref m_spoolingFaultStateChanged, value);
			}
		}
		#endregion

		#region ILogSink Members
		/// <summary>
		/// Gets or sets the categories that will be logged by the spooling log sink.
		/// </summary>
		public LogCategory EnabledCategories
		{
			get
			{
				// Throws once Dispose has cleared Destination, unlike IsCategoryEnabled, which
				// returns false.
				return Destination.EnabledCategories;
			}

			set
			{
				Destination.EnabledCategories = value;
			}
		}

		/// <summary>
		/// Determines if a specific category is enabled to be logged.
		/// </summary>
		/// <param name="logCategory"></param>
		/// <returns></returns>
		public bool IsCategoryEnabled(LogCategory logCategory)
		{
			return(Destination != null && Destination.IsCategoryEnabled(logCategory));
		}

		/// <summary>
		/// Writes the message to the destination log sink.
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool Write(LogMessage message)
		{
			bool ret = Queue(message);

			// The wake-up is sent after queueing, so the thread never sleeps while a message it
			// could send is waiting.
			if (m_messages.Count > 0 && m_spoolingThreadWaitEvent != null)
			{
				m_spoolingThreadWaitEvent.Set();
			}

			return ret;
		}

		/// <summary>
		/// Writes the messages to the destination log sink.
		/// </summary>
		/// <param name="messages"></param>
		/// <returns></returns>
		public int Write(LogMessage[] messages)
		{
			// check for a null argument
			if (messages == null)
			{
				return 0;
			}

			// write the messages to the destination.
			for (int ii=0; ii<messages.Length; ii++)
			{
				if (!Queue(messages[ii]))
				{
					// Returns how many were accepted before the first refusal. Queue currently
					// always returns true, so this path never runs.
					return ii;
				}
			}

			if (m_messages.Count > 0 && m_spoolingThreadWaitEvent != null)
			{
				m_spoolingThreadWaitEvent.Set();
			}

			return messages.Length;
		}
		#endregion

		/// <summary>
		/// Starts the write thread which will write the messages to the destination
		/// log sink.
		/// </summary>
		public void StartSpoolingThread()
		{
			// A Thread can be started only once, so a thread that has ended is replaced by a new
			// one.
			m_spoolingThreadRun = true;
			if (!m_spoolingThread.IsAlive)
			{
				if ((m_spoolingThread.ThreadState & ThreadState.Stopped) != 0)
				{
					m_spoolingThread = new Thread(SpoolingThreadProc);
				}
				m_spoolingThread.Start();
				// Background is set after Start, so a process exit can cut the spooling short if
				// it lands in that window.
				m_spoolingThread.IsBackground = true;
			}
		}

		/// <summary>
		/// Stops the write thread.
		/// </summary>
		public void StopSpoolingThread()
		{
			// Clearing the flag ends the loop only after the buffer is empty; the Set wakes a
			// thread blocked on an empty buffer.
			m_spoolingThreadRun = false;
			m_spoolingThreadWaitEvent.Set();
		}

		#region Private Methods
		/// <summary>
		/// Adds a message to the buffer.
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		private bool Queue(LogMessage message)
		{
			bool ret = true;

			// don't bother queueing null messages.
			if (message == null)
			{
				return ret;
			}

			// don't bother log messages for disabled categories.
			if (!IsCategoryEnabled(message.Category))
			{
				return ret;
			}

			// lock queue.
			lock (m_messages)
			{
				// drop the message if the buffer is full.
				if (MaxBufferCount <= 0 || m_messages.Count < MaxBufferCount)
				{
					m_messages.Add(message);
				}
				else
				{
					MessagesLost++;
				}
			}

			// all done.
			return ret;
		}

		/// <summary>
		/// This method is runs the spooling thread which forwards messages written
		/// to the destination log sink.
		/// </summary>
		private void SpoolingThreadProc()
		{
			int failureCount = 0;

			LogMessage[] messages = null;
			// The loop continues after a stop request until nothing is pending, so stopping drains
			// the buffer rather than discarding it.
			while (
				m_spoolingThreadRun ||
				messages == null && BufferCount > 0
				)
			{
				// check for new messages.
				if (messages == null)
				{
					// wait if no messages to write.
					if (BufferCount == 0)
					{
						// Blocks with no timeout, so only Write or StopSpoolingThread can wake the
						// thread.
						m_spoolingThreadWaitEvent.WaitOne(Timeout.Infinite, true);
					}

					messages = GetNextMessages();
				}

				// write to the output port.
				if (messages != null)
				{
					messages = WriteMessages(messages);

					// a success written
					if (messages == null)
					{
						SetSpoolingFault(false);
						failureCount = 0;
					}

					// wait before trying again.
					else
					{
						// The same remaining batch is retried forever. The fault flag only reports
						// trouble, it never drops messages.
						failureCount++;

						if (failureCount >= SpoolingFaultRetryLimit)
						{
							SetSpoolingFault(true);
						}

						// The pause is cut short by any new Write, so under steady traffic retries
						// happen faster than once a second.
						m_spoolingThreadWaitEvent.WaitOne(1000, true);
					}
				}
			}
		}

		/// <summary>
		/// Set the current value for SpoolingFaultState.
		/// </summary>
		/// <param name="value"></param>
		private void SetSpoolingFault(bool value)
		{
			// Handlers are raised on the spooling thread, and only when the state actually
			// changes.
			if (SpoolingFaultState != value)
			{
				SpoolingFaultState = value;

				if (m_spoolingFaultStateChanged != null)
				{
					CxEventHandler.Invoke(m_spoolingFaultStateChanged, this, new SpoolingFaultStateChangedEventArgs(SpoolingFaultState));
				}
			}
		}

		/// <summary>
		/// Writes the messages to the destination.
		/// </summary>
		/// <param name="messages"></param>
		/// <returns></returns>
		private LogMessage[] WriteMessages(LogMessage[] messages)
		{
			if (messages == null)
			{
				return null;
			}

			int written = 0;

			try
			{
				// A throwing destination counts as zero written, so the whole batch is retried.
				written = Destination.Write(messages);
			}
			catch (Exception) {}

			if (written >= messages.Length)
			{
				return null;
			}

			// On a partial write only the unsent tail is kept. For example, 150 sent with 60
			// written leaves 90 to retry.
			if (written > 0)
			{
				int count = messages.Length - written;
				LogMessage[] extra = new LogMessage[count];
				Array.Copy(messages, written, extra, 0, count);
				return extra;
			}
			return messages;
		}

		/// <summary>
		/// Retrieves the next set of messages from the buffer.
		/// </summary>
		/// <returns></returns>
		private LogMessage[] GetNextMessages()
		{
			// check for messages.
			if (m_messages.Count == 0)
			{
				return null;
			}

			lock (m_messages)
			{
				// send all as an array.
				if (m_messages.Count <= 150)
				{
					LogMessage[] result = m_messages.ToArray();
					m_messages.Clear();
					return result;
				}

				// send only 150 as an array.
				LogMessage[] result2 = new LogMessage[150];
				m_messages.CopyTo(0, result2, 0, 150);
				m_messages.RemoveRange(0, 150);
				return result2;
			}
		}
		#endregion

		#region Private Members
		private readonly List<LogMessage> m_messages;

		private AutoResetEvent m_spoolingThreadWaitEvent;

		private EventHandler<SpoolingFaultStateChangedEventArgs> m_spoolingFaultStateChanged;

		private Thread m_spoolingThread;

		private bool m_spoolingThreadRun;

		private bool m_spoolingFaultState;
		#endregion
	}
}
