/*
 * Wraps a generic List<T> so that several threads can share it, guarding the list with one
 * ReaderWriterLock. Operations that only read take the reader lock, which several threads may hold
 * at once. Operations that change contents or capacity take the writer lock, which excludes every
 * other holder. Each guarded call acquires inside a try and releases in the finally, so the lock
 * is given back even when the list throws.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Jalnovex.Library.Collections
{
    public class CxList<T>
    {
        /// <summary>
        /// Created once in the constructor and never handed out, so callers reach its items only
        /// through the members below or through the copy that ToArray returns.
        /// </summary>
        private readonly System.Collections.Generic.List<T> _list;
        /// <summary>
        /// Shared by every guarded member; with Timeout.Infinite each caller waits as long as it
        /// takes for the lock to become free.
        /// </summary>
        private readonly ReaderWriterLock _rwLock;

        /// <summary>
        /// Initializes a new instance of the <see cref="CxList&lt;T&gt;"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxList()
        {
            _rwLock = new ReaderWriterLock();
            _list = new System.Collections.Generic.List<T>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CxList&lt;T&gt;"/> class that is empty and has the 
        /// specified initial capacity.
        /// </summary>
        /// <param name="capacity">The number of elements that the new list can initially store.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxList(int capacity)
        {
            _rwLock = new ReaderWriterLock();
            _list = new System.Collections.Generic.List<T>(capacity);
        }

        public int Capacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    _rwLock.AcquireReaderLock(Timeout.Infinite);
                    return _list.Capacity;
                }
                finally
                {
                    _rwLock.ReleaseReaderLock();
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    _rwLock.AcquireWriterLock(Timeout.Infinite);
                    // Setting a capacity smaller than Count makes List<T> throw
                    // ArgumentOutOfRangeException; the finally still releases the writer lock.
                    _list.Capacity = value;
                }
                finally
                {
                    _rwLock.ReleaseWriterLock();
                }
            }
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _list.Count; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(T item)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                _list.Add(item);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(System.Collections.Generic.IEnumerable<T> collection)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                // The whole source sequence is enumerated while the writer lock is held, so a
                // lazily evaluated sequence runs its code inside the lock, and all other readers
                // and writers wait until it finishes.
                _list.AddRange(collection);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                _list.Clear();
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(T item)
        {
            try
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                // Scans the items one by one, comparing with the default equality comparer for T.
                return _list.Contains(item);
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(T item)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                // Removes only the first matching item, and returns false when nothing matches,
                // leaving the list unchanged.
                return _list.Remove(item);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T[] ToArray()
        {
            try
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                // Returns a new array holding the items as they were while the reader lock was
                // held. Later changes to the list do not show in it, but reference-type items are
                // the same objects.
                return _list.ToArray();
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TrimExcess()
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                _list.TrimExcess();
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }
    }
}
