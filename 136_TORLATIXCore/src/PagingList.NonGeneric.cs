/*
 * Presents a large result set as a read-only list that loads items one page at a time. Reading an
 * index computes its 1-based page; if that page is not in the page store, it is filled by the
 * RequestPage event or, when nothing subscribes, by the virtual GetObjectPage. Count is either a
 * fixed maximum given at construction or an estimate derived from the highest page loaded so far.
 * The list's own MoveNext and its separate enumerators both stop at that count.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace TORLATIX.Core
{
    public class PagingList : IList, IEnumerator
    {
        /// <summary>
        /// Handlers fill container with the items of the 1-based page; fromIndex and toIndex are
        /// the inclusive zero-based item range of that page.
        /// </summary>
        public delegate void RequestPageHandler(object sender, int page, int pageSize, int fromIndex, int toIndex, object[] container);
        public event RequestPageHandler RequestPage;
        /// <summary>
        /// One slot per page, indexed by page minus one; a null slot means the page is not loaded.
        /// </summary>
        private object[][] m_objectPageStore = null;        
        private object m_lastGetItemObject = null;
        /// <summary>
        /// Index and value of the last indexer read, returned directly when the same index is read
        /// again.
        /// </summary>
        private int m_lastGetItemIndex = -1;
        private int m_highestPage;		
        private int m_highestPageAmountObjects;
        private int m_highestPageOverallObjectsCount;
        private int m_moveNextCounter = 0;
        /// <summary>
        /// Both stay -1 for an unbounded list; the second constructor sets them from maxCount.
        /// </summary>
        private int m_fixCount = -1;
        private int m_fixPages = -1;
        /// <summary>
        /// Store indexes of the most recent and the previous loaded page; the older one is cleared
        /// when another page loads.
        /// </summary>
        private int m_lastPageStoreIndex1 = -1, m_lastPageStoreIndex2 = -1;

        public PagingList(int pageSize)
		{
			PageSize = pageSize;	
			CurrentPage = 0;
			// Starting at 1 makes Count positive before any page loads, so enumeration reads index
			// 0 and loads page 1.
			m_highestPageOverallObjectsCount = 1;			
			m_objectPageStore = new object[20000][];
		}

        public PagingList(int pageSize, int maxCount)
        {
            PageSize = pageSize;
            CurrentPage = 0;
            m_highestPageOverallObjectsCount = 1;
            // One slot more than whole pages: maxCount 25 with pageSize 10 gives floor(2.5) + 1 =
            // 3 slots, and maxCount 20 also gives 3.
            m_fixPages = (int)Math.Floor((double)maxCount / (double)pageSize) + 1; 
            m_objectPageStore = new object[m_fixPages][];
            m_fixCount = maxCount;
        }

		~PagingList()
		{         
			if (m_objectPageStore != null)
			{
				for (int i = 0; i <= m_objectPageStore.GetUpperBound(0); i++)
				{                
					m_objectPageStore[i] = null;
				}
			}            
		}

        private void LoadStoreObjectPage()
		{			
			if (m_objectPageStore[CurrentPage - 1] == null)
			{
                // Clearing only happens for slots within the fixed page count, so an unbounded
                // list keeps every page it has loaded.
                if (m_lastPageStoreIndex2 >= 0)
                    ClearStoreObjectPage(m_lastPageStoreIndex2);
                m_lastPageStoreIndex2 = m_lastPageStoreIndex1;
                m_lastPageStoreIndex1 = CurrentPage - 1;
				 	
				int fromIndex = (CurrentPage -1) * PageSize;
				int toIndex = CurrentPage * PageSize - 1;				
				object[] container = new object[PageSize];
				
				// A subscribed RequestPage handler replaces GetObjectPage; exactly one of them
				// fills the container.
				if (RequestPage == null)
				{
                    GetObjectPage(CurrentPage, PageSize, fromIndex, toIndex, container);
                }
                else
				{					
					RequestPage(this, CurrentPage, PageSize, fromIndex, toIndex, container);						
				}								
				
				m_objectPageStore[CurrentPage - 1] = container;
				
				if (CurrentPage > m_highestPage)
				{					
					m_highestPage = CurrentPage;

					m_highestPageAmountObjects = 0;
					// The fill count is the position of the last non-null item, so trailing nulls
					// count as missing items.
					for (int i = container.Length - 1; i >= 0; i--)
					{
						if (container[i] != null)
						{
							m_highestPageAmountObjects = i + 1;
							break; 
						}
					}

					if (m_highestPageAmountObjects == PageSize)
					{
                        // A full highest page reports 20 items beyond it: page 3 full at size 10
                        // gives 30 + 20 = 50, so enumeration goes on into page 4; a page 3 holding
                        // 7 items gives exactly 27.
                        m_highestPageOverallObjectsCount = ((m_highestPage - 1) * PageSize) + m_highestPageAmountObjects + 20;
					}
					else
					{
						m_highestPageOverallObjectsCount = ((m_highestPage - 1) * PageSize) + m_highestPageAmountObjects;
					}
				}
			}
		}

        private void ClearStoreObjectPage(int pageIndex)
        {
            if ((pageIndex >= 0) && (pageIndex <= m_fixPages-1))
                m_objectPageStore[pageIndex] = null;
        }

        public int PageSize { get; set; }

        /// <summary>
        /// Current selected page. 
        /// Index 1 based.
        /// </summary>
        public int CurrentPage { get; set; }

        /// <summary>
        /// Default page source for subclasses; leaving the container untouched yields an all-null
        /// page.
        /// </summary>
        public virtual void GetObjectPage(int page, int pageSize, int fromIndex, int toIndex, object[] container)
        {            
        }

        #region IEnumerator Member

        public object Current
        {
            // MoveNext increments the counter before checking it, so after the first MoveNext this
            // reads index 0.
            get { return this[m_moveNextCounter - 1]; }
        }

        public virtual void Dispose()
        {
            if (m_objectPageStore != null)
            {
                for (int i = 0; i <= m_objectPageStore.GetUpperBound(0); i++)
                {
                    m_objectPageStore[i] = null;
                }
                m_objectPageStore = null;
            }

            if (RequestPage != null)
            {
                RequestPage = null;
            }

            m_lastGetItemObject = null;
        }

        public bool MoveNext()
        {
            m_moveNextCounter++;            

            if (m_moveNextCounter > this.Count)
            {
                return false;
            }
            return true;
        }

        public void Reset()
        {
            m_moveNextCounter = 0;
        }

        #endregion

        #region IList Member

        public object this[int index]
        {
            get
            {
				if (m_lastGetItemIndex == index)
                {
                    return m_lastGetItemObject;
				}
                   
                // Example with PageSize 10: index 25 lies on page ceil(26 / 10) = 3 at offset 25 %
                // 10 = 5.
                int page = (int)Math.Ceiling((double)(index + 1) / (double)PageSize);
                int pageIndex = index % PageSize;                       

				if (CurrentPage != page)
                {
					CurrentPage = page;                    
					LoadStoreObjectPage();
                }

				object obj = m_objectPageStore[page - 1][pageIndex];
				m_lastGetItemIndex = index;
				m_lastGetItemObject = obj;
				return obj;
            }
        
			set
            {
                throw new NotSupportedException();
            }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        public bool Contains(object value)
        {
            return true;
        }

        public int IndexOf(object value)
        {
            return -1;
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void Remove(object value)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ICollection Member
        public int Count
        {
			get
            {
                if (m_fixCount > -1)
                {
                    return m_fixCount;
                }
                return m_highestPageOverallObjectsCount; 
            }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return null; }
        }

        public void CopyTo(Array array, int index)
        {            
        }

        #endregion

        #region IEnumerable Member

        public IEnumerator GetEnumerator()
        {
            return new PagingListEnumerator<object>(this);
        }

        #endregion
    }
}
