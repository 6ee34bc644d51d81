/*
 * Every change made through the public Collection<T> members (Add, Insert, the indexer setter,
 * Remove, RemoveAt, Clear) reaches one of the four overridden hooks. Each hook calls CheckWritable
 * before the base change, so a set flag stops the change before the list is touched. The flag goes
 * one way only: ReadOnly can be set to true any number of times but never cleared.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Jalnovex.Library.Collections
{
    /// <summary>
    /// A list that can be made read-only once and for all. Making it read-only also makes every
    /// item that is a <see cref="CxIImmutable"/> read-only; from then on any change throws
    /// <see cref="InvalidOperationException"/>.
    /// </summary>
    [Serializable]
    public class CxImmutableList<T> : Collection<T>, CxIImmutable
    {
        private bool readOnly;

        public CxImmutableList()
        {
        }

        /// <summary>
        /// The capacity only presizes the backing List&lt;T&gt;; the list still starts empty.
        /// </summary>
        public CxImmutableList(int capacity)
            : base(new List<T>(capacity))
        {
        }

        /// <summary>
        /// The items are copied into a new List&lt;T&gt;, so later changes to the source collection
        /// don't reach this list, while the items themselves are shared.
        /// </summary>
        public CxImmutableList(IEnumerable<T> collection)
            : base(new List<T>(collection))
        {
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                // Only a change from true to false is refused; setting true again passes and walks
                // the items once more.
                if (readOnly && !value)
                {
                    throw new InvalidOperationException("Object is read-only");
                }
                readOnly = value;
                if (readOnly)
                {
                    foreach (T item in this)
                    {
                        CxIImmutable immutable = item as CxIImmutable;
                        if (immutable != null)
                        {
                            immutable.ReadOnly = true;
                        }
                    }
                }
            }
        }

        private void CheckWritable()
        {
            if (readOnly)
            {
                throw new InvalidOperationException("Object is read-only");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            CheckWritable();
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            CheckWritable();
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            CheckWritable();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            CheckWritable();
            base.ClearItems();
        }
    }
}
