using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Jalnovex.Library.Collections
{
    /// <summary>
    /// A FIFO queue in which each operation locks the inner queue.
    /// </summary>
    public class CxQueue<T>
    {
        private readonly Queue<T> _queue;

        /// <summary>
        /// Initializes a new instance of the <see cref="CxQueue&lt;T&gt;"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxQueue()
        {
            _queue = new Queue<T>();
        }

        /// <summary>
        /// Gets the number of elements contained in the queue.
        /// </summary>
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The lock is taken on the private inner queue, which no outside code can reach.
                lock (_queue)
                {
                    return _queue.Count;
                }    
            }
        }

        /// <summary>
        /// Removes all of the items in the queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            lock (_queue)
            {
                _queue.Clear();
            }
        }

        /// <summary>
        /// Adds an item to the back of the queue.
        /// </summary>
        /// <param name="item">The item to add to the queue.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Enqueue(T item)
        {
            lock (_queue)
            {
                _queue.Enqueue(item);
            }
        }

        /// <summary>
        /// Removes and returns the first item in the queue.
        /// </summary>
        /// <returns>The first item in the queue.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Dequeue()
        {
            lock(_queue)
            {
                // Throws InvalidOperationException when the queue is empty; checking Count first
                // is not atomic with this call.
                return _queue.Dequeue();
            }
        }
    }
}
