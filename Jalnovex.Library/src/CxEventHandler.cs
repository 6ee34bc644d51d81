using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
	/// <summary>
	/// Wrapper class for events
	/// </summary>
    public static class CxEventHandler
    {
		private static readonly object syncLock;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CxEventHandler()
		{
			syncLock = new object();
		}

		/// <summary>
		/// Adds a delegate to an event handler.
		/// </summary>
		/// <typeparam name="T">Event delegate type.</typeparam>
		/// <param name="eventHandler">Event handler to call delegate on.</param>
		/// <param name="d">Delegate to add to event handler</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddDelegate<T>(ref EventHandler<T> eventHandler, EventHandler<T> d) where T : EventArgs
        {
            // One lock is shared by all events using this class, so Combine and Remove never
            // interleave on the same field.
            lock (syncLock)
            {
                eventHandler = (EventHandler<T>) Delegate.Combine(eventHandler, d);
            }
		}

		/// <summary>
		/// Removes a delegate from an event handler.
		/// </summary>
		/// <typeparam name="T">Event delegate type.</typeparam>
        /// <param name="eventHandler">Event handler to call delegate on.</param>
		/// <param name="d">Delegate to remove from event handler.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RemoveDelegate<T>(ref EventHandler<T> eventHandler, EventHandler<T> d) where T : EventArgs
        {
            lock (syncLock)
            {
                eventHandler = (EventHandler<T>) Delegate.Remove(eventHandler, d);
            }
		}

		/// <summary>
		/// Calls an event handler synchronously.
		/// </summary>
		/// <typeparam name="T">Event delegate type.</typeparam>
		/// <param name="eventHandler">Event handler to call.</param>
		/// <param name="sender">Event sender argument.</param>
		/// <param name="e">Event event argument</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke<T>(EventHandler<T> eventHandler, object sender, T e) where T : EventArgs
        {
			EventHandler<T> eventHandler2 = eventHandler;
			// Copy first so a concurrent RemoveDelegate cannot null the field between the check
			// and the call.
			if (eventHandler2 == null) return;
		    Delegate[] eventHandlerDelegates = eventHandler2.GetInvocationList();
		    // For cancelable events, later handlers are skipped once any handler sets Cancel.
		    if (e is CancelEventArgs)
			{
				foreach (Object t in eventHandlerDelegates)
                {
					EventHandler<T> dmgEHElem = ((EventHandler<T>) t);
					// A handler that throws is ignored so the rest still run; for cancelable
					// events its Cancel setting is still checked.
					try
					{
						dmgEHElem(sender, e);
					}
					catch
					{
					}

					CancelEventArgs ev = (CancelEventArgs) (Object) e;
					if (ev.Cancel)
					{
						break;
					}
				}
				return;
			}
		    foreach (Object t in eventHandlerDelegates)
		    {
			    EventHandler<T> dmgEHElem = ((EventHandler<T>) t);
			    try
			    {
				    dmgEHElem(sender, e);
			    }
			    catch
			    {
			    }
		    }
	    }

		/// <summary>
        /// Calls an event handler asynchronously.
        /// </summary>
        /// <typeparam name="T">Event delegate type.</typeparam>
        /// <param name="eventHandler">Event handler to call.</param>
		/// <param name="sender">Event sender argument.</param>
		/// <param name="e">Event event argument</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BeginInvoke<T>(EventHandler<T> eventHandler, object sender, T e) where T : EventArgs
        {
			EventHandler<T> eventHandler2 = eventHandler;
			if (eventHandler2 == null) return;
		    Delegate[] eventHandlerDelegates = eventHandler2.GetInvocationList();
		    foreach (Object t in eventHandlerDelegates)
            {
                EventHandler<T> dmgEHElem = ((EventHandler<T>)t);
				try
				{
					// Each handler is queued separately so one failing to start cannot stop the
					// others; results and exceptions are never observed.
					dmgEHElem.BeginInvoke(sender, e, null, null);
				}
				catch
				{
				}
			}
	    }
	}
}
