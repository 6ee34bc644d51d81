/*
 * Keeps log messages in an in-memory list, filtered by the category flags in EnabledCategories,
 * and passes accepted messages on to LiveLogMessages subscribers. The array Write always uses
 * WriteCommon, and the single Write uses it unless MaxSize is -1. WriteCommon filters, appends and
 * trims under a lock on _messages. GetMessages copies the list, while FetchMessages copies it and
 * then empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Jalnovex.Library.Logging
{
	/// <summary>
	/// Simple logging mechanism.
	/// </summary>
	public class MemoryLogSink: ILogSink
	{
		private readonly List<LogMessage> _messages = new List<LogMessage>();
		private LogCategory _log=LogCategory.All;
		private EventHandler<LiveLogEventArgs> _liveLogMessages;

		/// <summary>
		/// A value of -1 turns off storing, 0 keeps every message, and a positive value caps the
		/// list by dropping the oldest entries.
		/// </summary>
		public int MaxSize { get; set; }

		public int Count { get { lock (_messages) return _messages.Count; } }

		public event EventHandler<LiveLogEventArgs> LiveLogMessages
		{
			add
			{
				CxEventHandler.AddDelegate( ref _liveLogMessages, value );
				// The field is read after AddDelegate, so the logged count includes the new
				// listener.
				Log.WriteIfEnabled( LogCategory.Debug, "Log.MemoryLogSink", "Added listener count={0}", _liveLogMessages.GetInvocationList().GetLength( 0 ) );
			}
			remove
			{
				CxEventHandler.RemoveDelegate( ref _liveLogMessages, value );
				// Removing the last listener leaves the field null, so GetInvocationList cannot be
				// called on it.
				if ( _liveLogMessages == null )
				{
					Log.WriteIfEnabled(LogCategory.Debug, "Log.MemoryLogSink", "Removed listener count=0");
				}
				else
				{
					Log.WriteIfEnabled( LogCategory.Debug, "Log.MemoryLogSink", "Removed listener count={0}", _liveLogMessages.GetInvocationList().GetLength( 0 ) );
				}
			}
		}

		public LogCategory EnabledCategories
		{
			get { return _log; }
			set { _log = value; }
		}

		public bool IsCategoryEnabled( LogCategory logCategory )
		{
			// Categories are flags, so a message passes when it shares at least one bit with the
			// enabled set.
			return ( logCategory & _log ) != LogCategory.None;
		}

		public bool Write( LogMessage message )
		{
			if ( message == null )
				return true;

			var writeThrough = true;
			// With MaxSize -1, WriteCommon is skipped, so no category check runs and listeners get
			// every non-null message.
			if (MaxSize != -1)
				writeThrough = WriteCommon(message);		// write thru to the in-memory buffer if not a NullMemorySink

			if ( writeThrough && _liveLogMessages != null)
				CxEventHandler.Invoke(_liveLogMessages, this, new LiveLogEventArgs(new[] { message }));

			return writeThrough;
		}

		public int Write(LogMessage[] messages)
		{
			if (messages == null)
				return 0;
	
			var msgesToSend = new List<LogMessage>();
			
			// A null element makes WriteCommon return true, so it is still counted and handed to
			// listeners.
			for ( var i = 0; i <  messages.Length; i++ )
				if ( WriteCommon(messages[i]) )
					msgesToSend.Add(messages[i]);

			if (msgesToSend.Count > 0 && _liveLogMessages != null)
				CxEventHandler.Invoke(_liveLogMessages, this, new LiveLogEventArgs(msgesToSend.ToArray()));
		
			return msgesToSend.Count; //return the number of log messages that should be written to log file
		}

		public void Clear()
		{
			lock ( _messages )
				_messages.Clear();
		}

		public LogMessage[] GetMessages()
		{
			LogMessage[] result;
			lock ( _messages )
				result = _messages.ToArray();
			return result;
		}

		/// <summary>
		/// Retrieves log messages and removes them from the memory log
		/// </summary>
		/// <returns></returns>
		public LogMessage[] FetchMessages()
		{
			LogMessage[] result;
			lock (_messages)
			{
				result = _messages.ToArray();
				_messages.Clear();
			}
			return result;		
		}

		private bool WriteCommon(LogMessage message)
		{
			if (message == null)
				return true;

			try
			{
				//check if the message is supposed to be logged.
				if (IsCategoryEnabled(message.Category))
				{
					if (MaxSize != -1)
					{
						lock (_messages)
						{
							_messages.Add(message);
							// For example, with MaxSize 3 a fourth message makes Count 4, so
							// RemoveRange(0, 1) drops the oldest entry.
							if (MaxSize > 0 && _messages.Count > MaxSize)
								_messages.RemoveRange(0, _messages.Count - MaxSize);
						}
					}
					return true;
				}
			}
			catch {}	// If this is bad don't report it.
			// This is reached for a disabled category or when adding threw; the message is neither
			// stored nor sent to listeners.
			return false;
		}
	}
}
