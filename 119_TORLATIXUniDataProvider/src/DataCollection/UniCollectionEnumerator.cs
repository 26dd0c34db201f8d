/*
 * Walks a UniCollection by index and reads each item through GetItem, so it waits for rows still
 * being loaded in batches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.UniDataProvider.DataCollection
{
    public sealed class UniCollectionEnumerator<TUniObject> : IEnumerator<TUniObject>
    where TUniObject : UniObject
    {
        private UniCollection<TUniObject> m_col;

        public UniCollectionEnumerator(UniCollection<TUniObject> collection)
        {
            this.m_col = collection;
        }

        private int m_currentIndex = -1;

        private TUniObject GetItemAtIndex(int index) => m_col.GetItem(index);

        public TUniObject Current => GetItemAtIndex(m_currentIndex);
        object IEnumerator.Current => GetItemAtIndex(m_currentIndex);

        public bool MoveNext()
        {
            // Stops at Count. Before any load Count is -1, so enumeration ends at once; during
            // batch loading it is the announced total.
            if (m_currentIndex + 1 >= m_col.Count)
            {
                return false;
            }
            m_currentIndex += 1;
            return true;
        }

        public void Reset()
        {
            m_currentIndex = -1;
        }

        #region IDisposable Support
        private bool disposedValue = false; // Dient zur Erkennung redundanter Aufrufe.

        private void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
