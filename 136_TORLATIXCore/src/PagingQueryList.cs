/*
 * Fills a paging list from a LINQ query. The query is counted once at construction to fix the
 * list's size, and each page request copies one range of its items into the page container:
 * ordered queries through Skip and Take, others by enumerating from the start up to the end of the
 * range.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Core
{
    public class PagingQueryList<T> : PagingList<T>
    {
        private IEnumerable<T> m_query;
        private bool m_queryIsSorted = false;

        public PagingQueryList(int pageSize, IQueryable<T> query)
            : base(pageSize, query.Count())
        {   
            m_query = query;
        }

        public PagingQueryList(int pageSize, IEnumerable<T> query)
            : base(pageSize, query.Count())
        {   
            m_query = query;
        }

        public PagingQueryList(int pageSize, IOrderedQueryable<T> query)
            : base(pageSize, query.Count())
        {   
            m_query = query;
            // The overload is picked by compile-time type, so only a query typed as ordered takes
            // the Skip and Take path.
            m_queryIsSorted = true;
        }

        public PagingQueryList(int pageSize, IOrderedEnumerable<T> query)
            : base(pageSize, query.Count())
        {
            m_query = query;
            m_queryIsSorted = true;
        }


        ~PagingQueryList()
        {
        }

        public override void Dispose()
        {
            m_query = null;
            base.Dispose();
        }


        public override void GetObjectPage(int page, int pageSize, int fromIndex, int toIndex, object[] container)
        {
            int i = 0;
            if (m_queryIsSorted)
            {
                foreach (var item in m_query.Skip(fromIndex).Take(pageSize))
                {
                    container[i] = item;
                    i++;
                }
            }
            else
            {
                // Example: page 3 of size 10 has fromIndex 20 and toIndex 29; items 20 to 29 go
                // into slots 0 to 9 and the loop returns at item 30. If the query ends early,
                // later slots stay null.
                foreach (T item in m_query)
                {
                    if (i >= fromIndex && i <= toIndex)
                    {
                        container[i - fromIndex] = item;
                    }
                    else if (i > toIndex)
                    {
                        return;
                    }
                    i++;
                }
            }            
        }                
    }
}
