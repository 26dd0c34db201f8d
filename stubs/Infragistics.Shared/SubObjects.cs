// Stand-in for Infragistics.Shared (not served by any registry): the sub-object and keyed
// collection bases that grid columns, toolbar tools, tabs and tree nodes derive from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Shared
{
    /// <summary>An object owned by a control that carries a Tag.</summary>
    public partial class SubObjectBase : IDisposable
    {
        public object Tag { get; set; }

        public bool Disposed { get; private set; }

        public virtual void Dispose() { Disposed = true; OnDispose(); }

        protected virtual void OnDispose() { }
    }

    /// <summary>A sub-object found by its Key in a keyed collection.</summary>
    public partial class KeyedSubObjectBase : SubObjectBase
    {
        public KeyedSubObjectBase() { }

        public KeyedSubObjectBase(string key) { Key = key; }

        public virtual string Key { get; set; }

        public override string ToString() => Key ?? base.ToString();
    }

    /// <summary>Ordered collection of sub-objects.</summary>
    /// <summary>A collection whose items are disposed with it (the base the callers count items through).</summary>
    public abstract partial class DisposableObjectCollectionBase
    {
        public abstract int Count { get; }
    }

    public partial class SubObjectsCollectionBase : DisposableObjectCollectionBase, ICollection
    {
        protected readonly List<object> InnerList = new List<object>();

        public override int Count => InnerList.Count;

        public object[] All => InnerList.ToArray();

        public bool IsSynchronized => false;

        public object SyncRoot => InnerList;

        public void CopyTo(Array array, int index) => ((ICollection)InnerList).CopyTo(array, index);

        public IEnumerator GetEnumerator() => InnerList.ToList().GetEnumerator();

        public int IndexOf(object item) => InnerList.IndexOf(item);

        public bool Contains(object item) => InnerList.Contains(item);

        protected virtual void OnChanged() { }

        protected void InternalAdd(object item) { InnerList.Add(item); OnChanged(); }

        protected void InternalInsert(int index, object item) { InnerList.Insert(index, item); OnChanged(); }

        protected void InternalRemove(object item) { InnerList.Remove(item); OnChanged(); }

        protected void InternalRemoveAt(int index) { InnerList.RemoveAt(index); OnChanged(); }

        protected void InternalClear() { InnerList.Clear(); OnChanged(); }

        public object GetItem(int index) => InnerList[index];
    }

    /// <summary>Ordered collection of keyed sub-objects; keys compare ignoring case.</summary>
    public partial class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
    {
        public int IndexOf(string key)
        {
            for (int i = 0; i < InnerList.Count; i++)
                if (string.Equals((InnerList[i] as KeyedSubObjectBase)?.Key, key, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        public bool Exists(string key) => IndexOf(key) >= 0;

        /// <summary>The item of that key, if there is one.</summary>
        public bool TryGetItem(string key, out KeyedSubObjectBase item)
        {
            int i = IndexOf(key);
            item = i >= 0 ? InnerList[i] as KeyedSubObjectBase : null;
            return i >= 0;
        }

        protected object GetItem(string key)
        {
            int i = IndexOf(key);
            if (i < 0)
                throw new ArgumentException("Key not found: " + key, nameof(key));
            return InnerList[i];
        }

        public void Remove(string key)
        {
            int i = IndexOf(key);
            if (i >= 0)
                InternalRemoveAt(i);
        }
    }
}
