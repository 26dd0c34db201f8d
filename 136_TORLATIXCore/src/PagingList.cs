/*
 * Adds a typed view over the non-generic paging list: every read casts the object held by the base
 * list to T, and every mutating member forwards to the base, which throws NotSupportedException.
 * Paging, caching and counting all happen in the base; this class adds constructors, typed members
 * and a typed enumerator.
 */
using System.Collections.Generic;
using System;
using System.Collections;

namespace TORLATIX.Core
{
    public class PagingList<T> : PagingList, IList<T>, IEnumerator<T>
    {        
        public PagingList(int pageSize) : base(pageSize)
        {   
        }

        public PagingList(int pageSize, int maxCount) : base(pageSize, maxCount)
        {   
        }
 
        ~PagingList()
        {            
        }

        #region IList<T> Member

        public void Insert(int index, T item)
        {
            base.Insert(index, item);
        }

        public int IndexOf(T item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Casts the base item to T, and the base loads the page on demand; the setter forwards to
        /// the base setter, which throws NotSupportedException.
        /// </summary>
        public new T this[int index]
        {
            get
            {
                return (T)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        /// <summary>
        /// The base Remove throws NotSupportedException, so the return statement is not reached.
        /// </summary>
        public bool Remove(T item)
        {            
            base.Remove(item);
            return true; 
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            base.CopyTo(array, arrayIndex);
        }

        public bool Contains(T item)
        {
            return base.Contains(item);
        }

        public void Clear()
        {
            base.Clear();
        }

        public void Add(T item)
        {
            base.Add(item);
        }

        public bool IsReadOnly
        {
            get { return base.IsReadOnly; }
        }

        public new int Count
        {
            get { return base.Count; }
        }

        /// <summary>
        /// Returns a fresh typed enumerator with its own index, independent of the list's own
        /// MoveNext and Reset.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            return new PagingListEnumerator<T>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IEnumerator<T> Member

        T IEnumerator<T>.Current
        {
            get { return (T)base.Current;  }
        }

        /// <summary>
        /// Reads the item at the list's MoveNext counter minus one, cast to T.
        /// </summary>
        public new T Current
        {
            get { return (T)base.Current; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        public new bool MoveNext()
        {
            return base.MoveNext();
        }

        public new void Reset()
        {
            base.Reset();
        }
        #endregion
    }
}
