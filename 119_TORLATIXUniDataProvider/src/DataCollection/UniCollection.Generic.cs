/*
 * Holds the typed rows of one schema object and loads them through the provider. Load fetches them
 * all at once, and BatchLoad fetches them block by block, with a callback that appends each block.
 * A collection loads only once: a second call while loading or after loading throws. The base
 * class counters are kept in step, with CountLoaded following the list size and Count holding the
 * total, which batch mode knows before any rows arrive. Readers use GetItem, which waits until an
 * index has arrived, and the enumerator relies on that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.UniDataProvider.DataCollection
{
    public sealed class UniCollection<T> : UniCollection, ICollection<T>
         where T : UniObject
    {
        /// <summary>
        /// Row list; BatchLoad replaces it with one sized to the expected count, and Reset sets it
        /// to null.
        /// </summary>
        private List<T> m_items = new List<T>();
        /// <summary>
        /// Filter used by Load and by Add; null accepts every item.
        /// </summary>
        private Func<T, bool> m_predicate = null;

        public UniCollection(UniDataProvider provider, Schema.UniSchemaObject schemaObject)
            : base(provider, schemaObject)
        {
        }

        #region Load
        /// <summary>
        /// Load the collection in background, allow access the already loaded entries via griter access during loading.
        /// </summary>
        public void BatchLoad(int batchSize)
        {
            if (IsLoading || IsLoaded)
            {
                throw new NotSupportedException("Collection already loaded or still loading");
            }
            IsLoading = true;
            // The total is asked for first, so Count is known while blocks still arrive and the
            // enumerator stops at the right index.
            m_amountItems = m_provider.GetObjectCount(this);
            m_items = new List<T>(m_amountItems);
            // Each block the provider produces lands in Provider_DataReceiver.
            m_provider.GetObjectsInBlocks<T>(this, batchSize, Provider_DataReceiver);
        }

        public void SetPredicate(Func<T, bool> predicate)
        {
            m_predicate = predicate;
        }
        
        public void Load()
        {
            if (IsLoading || IsLoaded)
            {
                throw new NotSupportedException("Collection already loaded or still loading");
            }
            IsLoading = true;
            // The predicate goes to the provider, so rows it rejects never enter the list.
            m_items.AddRange(m_provider.GetCollectionObjects<T>(this, predicate: m_predicate));
            m_amountAlreadyLoaded = m_items.Count;
            m_amountItems = m_items.Count;
            IsLoaded = true;
            IsLoading = false;
        }

        #endregion Load

        public override void Reset()
        {
            base.Reset();
            // The raw value arrays of each row are wiped before the list is dropped.
            m_items?.ForEach(t => t.ClearRawValues());
            m_items?.Clear();
            m_items = null;
        }
        /// <summary>
        /// Appends one block; only the final call, with finished true, fixes Count to the number
        /// actually received and flips the loading flags.
        /// </summary>
        private void Provider_DataReceiver(List<T> items, bool finished)
        {
            m_items.AddRange(items);
            m_amountAlreadyLoaded += items.Count;
            if (finished)
            {
                m_amountItems = m_items.Count;
                IsLoaded = true;
                IsLoading = false;
            }
        }

        public T GetItem(int index)
        {
            // Waits in 100 ms steps until the item has arrived; for example, index 4 needs a
            // CountLoaded of at least 5.
            while (index + 1 > CountLoaded)
            {
                System.Threading.Thread.Sleep(100);
            }
            return m_items[index];
        }

        private IEnumerator<T> CreateEnumerator()
        {
            return new UniCollectionEnumerator<T>(this);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return CreateEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return CreateEnumerator();
        }

        public bool IsReadOnly => false;

        public void Add(T item)
        {
            // Items must pass the current predicate, the same one Load applies.
            if(m_predicate!=null && !m_predicate(item))
            {
                throw new ArgumentOutOfRangeException(nameof(item),"Item does not match predicate");
            }
            m_items.Add(item);
            SyncCount();
        }

        public void Clear()
        {
            m_items.Clear();
            SyncCount();
        }

        /// <summary>
        /// While loading, Count stays the total announced by the provider; otherwise it follows the
        /// list size.
        /// </summary>
        private void SyncCount()
        {
            m_amountAlreadyLoaded = m_items.Count;
            if (!IsLoading)
            {
                m_amountItems = m_items.Count;
            }
        }

        public bool Contains(T item)
        {
            // Matches by primary key value rather than by reference.
            return m_items.Select(t => t.GetPrimaryKey()).Contains(item.GetPrimaryKey());
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            m_items.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            // Uses the list's own equality, not the primary key match that Contains uses.
            bool removed = m_items.Remove(item);
            SyncCount();
            return removed;
        }
    }
}
