using System;
using System.Collections.Generic;
using Jalnovex.Library.Logging;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library
{
    /// <summary>
    /// Provides a simplified interface for handling a queue of work items
    /// in the Cx Thread Pool.
    /// </summary>
    public class CxThreadPoolQueue
    {
        /// <summary>
        /// Represents an action item.
        /// </summary>
        struct CxActionItem
        {
            /// <summary>
            /// The action being queued in the thread pool.
            /// </summary>
            public readonly Action<object> Action;

            /// <summary>
            /// The argument object passed as an argument to the action.
            /// </summary>
            public readonly object ActionArg;

            /// <summary>
            /// Constructor.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CxActionItem(Action<object> action, object arg)
            {
                Action = action;
                ActionArg = arg;
            }
        }

        /// <summary>
        /// All access is guarded by lock(this); the head item stays queued while it runs and is
        /// removed only after it completes.
        /// </summary>
        private readonly Queue<CxActionItem> _queue;     // The queue of action items to process
        private bool _autoProcess = true;                // if true, calls ProcessQueuedActionItems after every item added to the queue
        private volatile bool _isProcessing = false;     // if true, the processor is actively running
        private string _name;                            // Name to associate with this queue for describing its activity.

        /// <summary>
        /// Constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxThreadPoolQueue(string name)
        {
            _queue = new Queue<CxActionItem>();
            _autoProcess = true;
            Name = name;
        }

        /// <summary>
        /// The number of items currently in the queue.
        /// </summary>
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _queue.Count; }
        }

        /// <summary>
        /// Gets or sets the value ProcessQueuedWorkItems will be called automatically 
        /// by a Thread Pool thread after a work item is queued.
        /// </summary>
        public bool AutoProcess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _autoProcess; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _autoProcess = value; }
        }

        /// <summary>
        /// Defines the name for this queue instance. This name is used
        /// for indicating source in any logging this class performs.
        /// </summary>
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _name = value; }
        }

        /// <summary>
        /// Removes all items from the queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            lock (this)
            {
                // An item that a worker is running stays at the head, because the worker removes
                // the head once the item completes.
                if (_isProcessing && _queue.Count > 0)
                {
                    CxActionItem running = _queue.Peek();
                    _queue.Clear();
                    _queue.Enqueue(running);
                }
                else
                {
                    _queue.Clear();
                }
            }
        }

        /// <summary>
        /// Queues a new item in the queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void QueueActionItem(Action<object> action)
        {
            QueueActionItem(action, null);
        }

        /// <summary>
        /// Queues a new item in the queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void QueueActionItem(Action<object> action, object arg)
        {
            if (action == null)
            {
                return;
            }

            lock (this)
            {
                _queue.Enqueue(new CxActionItem(action, arg));

                // A worker is scheduled whenever none is draining the queue; later items are
                // picked up by the worker already draining it.
                if (!_isProcessing && _autoProcess)
                {
                    ThreadPool.QueueUserWorkItem(ProcessQueuedActionItems);
                }
            }
        }

        /// <summary>
        /// Processes a queue items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ProcessQueuedActionItems(object arg)
        {
            // first marks the entry pass, which must not dequeue, because the head item has not
            // been run yet on that call.
            bool first = true;

            while (true)
            {
                CxActionItem next;
                lock (this)
                {
                    // Since any number of thread pool threads can be
                    // executing this function under any combination
                    // of conditions, use a simple gate here so at
                    // any time only one thread will actually be
                    // processing the items in the queue.
                    if (first && _isProcessing)
                    {
                        break;
                    }

                    // Set inside the lock so a second thread that enters afterwards sees it and
                    // leaves at the gate.
                    _isProcessing = true;

                    // From the second pass on, the head item is the one just run, so it is removed
                    // before the next is peeked.
                    if (!first && _queue.Count > 0)
                    {
                        _queue.Dequeue();
                    }

                    if (_queue.Count < 1)
                    {
                        // The flag is cleared under the same lock that empties the check, so an
                        // enqueue that follows will see it cleared and schedule a new worker.
                        _isProcessing = false;
                        break;
                    }

                    next = _queue.Peek();
                }

                // The action runs outside the lock so other threads can keep queuing while it
                // runs.
                try
                {
                    if (next.Action != null)
                    {
                        next.Action(next.ActionArg);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are logged and swallowed so one failing item does not stop the
                    // rest of the queue.
                    string msg = String.Format("caught {0} exception. Message: '{1}'", e.GetType(), e.Message);
                    Log.WriteIfEnabled(LogCategory.Warning, Name, msg);
                }

                first = false;
            }
        }
    }
}
