/*
 * Wraps a SortedList<TKey, TValue> for use from several threads, guarding the list with one
 * ReaderWriterLock. Lookups take the shared reader lock, and changes take the exclusive writer
 * lock. Entries stay ordered by key under the list's default key comparer. The indices returned by
 * IndexOfKey and IndexOfValue, and the index accepted by RemoveAt, are positions in that order.
 * Such an index stays meaningful only while no other thread changes the list, because the lock is
 * released between calls.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Jalnovex.Library.Collections
{
    public class CxSortedList<TKey,TValue>
    {
        /// <summary>
        /// Created once in the constructor and never handed out; every read and change goes through
        /// the members below.
        /// </summary>
        private readonly SortedList<TKey, TValue> _list;
        /// <summary>
        /// Shared by every guarded member; with Timeout.Infinite each caller waits as long as it
        /// takes for the lock to become free.
        /// </summary>
        private readonly ReaderWriterLock _rwLock;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSortedList()
        {
            _rwLock = new ReaderWriterLock();
            _list = new SortedList<TKey, TValue>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSortedList(int capacity)
        {
            _rwLock = new ReaderWriterLock();
            _list = new SortedList<TKey, TValue>(capacity);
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
                    // A capacity smaller than Count makes SortedList throw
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

        public TValue this[TKey key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    _rwLock.AcquireReaderLock(Timeout.Infinite);
                    // A missing key makes the getter throw KeyNotFoundException; TryGetValue
                    // returns false instead.
                    return _list[key];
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
                    // Unlike Add, the setter inserts the key when it is absent and replaces its
                    // value when it is present.
                    _list[key] = value;
                }
                finally
                {
                    _rwLock.ReleaseWriterLock();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(out TKey[] keys, out TValue[] values)
        {
            try
            {
                // Both arrays are filled under one reader lock, so they have equal length and
                // keys[i] belongs with values[i]. For example, after adding (3, "c") and then (1,
                // "a"), keys is [1, 3] and values is ["a", "c"]. An empty list gives two empty
                // arrays.
                _rwLock.AcquireReaderLock(Timeout.Infinite);

                int count = _list.Count;
                keys = new TKey[count];
                values = new TValue[count];
                _list.Keys.CopyTo(keys, 0);
                _list.Values.CopyTo(values, 0);
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(TKey key, TValue value)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                // A key that is already present makes Add throw ArgumentException. A new key is
                // inserted at its sorted position, which shifts every later entry up by one index.
                _list.Add(key, value);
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
        public bool ContainsKey(TKey key)
        {
            try
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                return _list.ContainsKey(key);
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsValue(TValue value)
        {
            try
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                // Compares each value in turn with the default equality comparer for TValue.
                return _list.ContainsValue(value);
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOfKey(TKey key)
        {
            try
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                // Found by binary search over the sorted keys; returns -1 when the key is absent.
                return _list.IndexOfKey(key);
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOfValue(TValue value)
        {
            try
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                // Scans the values in key order and returns the index of the first match, or -1
                // when none matches.
                return _list.IndexOfValue(value);
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(TKey key)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                return _list.Remove(key);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                // The index must lie between 0 and Count - 1, otherwise SortedList throws
                // ArgumentOutOfRangeException.
                _list.RemoveAt(index);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetValue(TKey key, out TValue value)
        {
            try
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                // When the key is absent, this returns false and value holds default(TValue).
                return _list.TryGetValue(key, out value);
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }
    }
}
