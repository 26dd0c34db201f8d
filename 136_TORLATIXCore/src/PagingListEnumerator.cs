/*
 * Walks a paging list by index, reading each item through the list's indexer so pages load as the
 * walk reaches them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORLATIX.Core
{
    internal class PagingListEnumerator<T> : IEnumerator<T>
    {
        private PagingList m_pagingList;
        /// <summary>
        /// Starts before the first item; the first MoveNext moves it to 0.
        /// </summary>
        private int m_currentIndex = -1;
        
        public PagingListEnumerator(PagingList pagingList)
        {
            m_pagingList = pagingList;
        }

        #region IEnumerator<T> Member

        public void Dispose()
        {
            m_pagingList = null;
        }

        #endregion

        #region IEnumerator Member        
       
        public T Current
        {
            get { return (T)m_pagingList[m_currentIndex]; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            m_currentIndex++;

            // Count is read again on each step, so an unbounded list whose count grows as pages
            // load lets the walk continue.
            if (m_currentIndex >= m_pagingList.Count)
            {
                return false;
            }            
            return true;
        }

        public void Reset()
        {
            m_currentIndex = -1;
        }

        #endregion   
    }
}
