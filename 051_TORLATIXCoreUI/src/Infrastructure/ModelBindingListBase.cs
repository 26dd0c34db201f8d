using TORLATIX.Core.UI.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.Core.UI.Infrastructure
{
    public abstract class ModelBindingListBase<T> : BindingList<T>,
        IGridModelBindingList, ITypedList where T : IBaseGridRowModel
    {
        /// <summary>
        ///     Gets or sets column descriptors.
        /// </summary>
        protected GridModelPropertyDescriptor[] _propertyDescriptors;

        /// <summary>
        ///     Whether T implements IComparable or IComparable&lt;T&gt;; worked out once per T for
        ///     Insert and Sort.
        /// </summary>
        private static readonly bool _isComparable =
            typeof(T).GetInterface("IComparable") != null || typeof(IComparable<T>).IsAssignableFrom(typeof(T));

        /// <summary>
        /// Descriptors are built once from Columns here. Later changes to the sequence are not
        /// reflected, and a null Columns leaves _propertyDescriptors null.
        /// </summary>
        protected ModelBindingListBase(IEnumerable<GridColumnInfo> columns)
        {
            Columns = columns;
            PreparePropertyDescriptors();
        }


        protected ModelBindingListBase(IEnumerable<GridColumnInfo> columns, IList<T> data)
            : base(data)
        {
            Columns = columns;
            PreparePropertyDescriptors();
        }


        /// <summary>
        ///     Gets columns.
        /// </summary>
        public IEnumerable<GridColumnInfo> Columns { get; }


        /// <summary>
        ///     Implements typed list interface.
        /// </summary>
        /// <param name="listAccessors">List accessors (not used).</param>
        /// <returns>List name.</returns>
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }


        /// <summary>
        ///     Implements typed list interface.
        /// </summary>
        /// <param name="listAccessors"> List accessors(not used).</param>
        /// <returns>Property descriptor collection.</returns>
        public virtual PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // A null _propertyDescriptors gives a collection with no properties.
            var collection = _propertyDescriptors as PropertyDescriptor[];
            return new PropertyDescriptorCollection(collection);
        }


        /// <summary>
        /// Clears the current list and adds items from the given source or an empty collection.
        /// </summary>
        /// <param name="data">
        /// The items to add to the current list or <code>null</code> to just clear
        /// the current list.
        /// </param>
        /// <param name="preventRiseListChangedEvent">
        /// When <code>false</code> the ItemsSource is prepared to rise
        /// ListChangedTypes.Reset ListChangeEvent by seting RaiseListChangedEvents to it's
        /// default value <code>true</code>.
        /// </param>
        public void ReplaceWith(IList<T> data, bool preventRiseListChangedEvent = false)
        {
            // Clear runs while events are still enabled, so binders see a Reset even when
            // preventRiseListChangedEvent is true.
            this.Clear();
            RaiseListChangedEvents = false;
            if (data != null)
            {
                foreach (var item in data)
                {
                    Add(item);
                }
            }
            // With preventRiseListChangedEvent true, RaiseListChangedEvents stays false
            // afterwards, and later changes stay silent until it is set back.
            if (!preventRiseListChangedEvent)
            {
                RaiseOnListChanged(ListChangedType.Reset);
            }
        }


        /// <summary>
        ///     Rises list changed event copied from BindingList class <see cref="ResetBindings" />
        /// </summary>
        /// <param name="typeOfEvent">Type of event to raised.</param>
        public void RaiseOnListChanged(ListChangedType typeOfEvent)
        {
            if (!RaiseListChangedEvents)
            {
                RaiseListChangedEvents = true;
            }

            // Raise the ListChanged event with the new event args
            OnListChanged(new ListChangedEventArgs(typeOfEvent, -1));
        }


        /// <summary>
        ///     Removes item from list.
        /// </summary>
        /// <param name="id">Id of the item to remove.</param>
        public void Remove(Guid id)
        {
            // Only the first row with a matching Id is removed.
            for (int i = 0; i < Items.Count; i++)
            {
                if (this[i].Id == id)
                {
                    RemoveItem(i);
                    break;
                }
            }
        }

        public void RemoveAll(Guid id)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (this[i].Id == id)
                {
                    RemoveItem(i);
                    // Stepping back re-checks the index that the next row shifted into after
                    // removal.
                    i--;
                }
            }
        }

        /// <summary>
        ///     Adds range of rows to existing ones.
        /// </summary>
        /// <param name="data">Data to add.</param>
        public void AddRange(IList<T> data)
        {
            // A null data throws here, after events were turned off, so they stay off.
            RaiseListChangedEvents = false;

            foreach (var item in data)
            {
                Add(item);
            }

            RaiseListChangedEvents = true;
            ResetBindings();
        }


        private void PreparePropertyDescriptors() =>
            _propertyDescriptors = Columns?.Select(column => new GridModelPropertyDescriptor(column, this.GetType()))
                .ToArray();


        /// <summary>
        /// This hides BindingList.Insert(int, T). It raises ItemAdded itself because Items.Insert
        /// bypasses the list's own notification.
        /// </summary>
        public void Insert(T item)
        {
            // if T is not comparable, add as usual (at the end of the list)
            if (!_isComparable)
            {
                Items.Insert(Items.Count, item);

                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, Items.Count - 1));
                return;
            }


            // as T is comparable...
            bool inserted = false;

            // The default comparer uses IComparable<T> when T implements it, otherwise the
            // non-generic IComparable.
            var comparer = Comparer<T>.Default;

            int i = 0;

            for (; i < Items.Count; i++)
            {
                // Using <= places the item before the first equal element. For example, inserting
                // 5 into [3,5,7] puts it at index 1.
                if (comparer.Compare(item, Items[i]) <= 0)
                {
                    base.Insert(i, item);

                    inserted = true;

                    break;
                }
            }

            if (!inserted)
            {
                Items.Insert(Items.Count, item);

                if (RaiseListChangedEvents)
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, Items.Count - 1));
            }
        }


        public IEnumerable<TEntity> ToEntity<TEntity>()
        {
            return this.Select(t => (TEntity)t.DataObject);
        }


        public void RemoveCloneRows(IEnumerable<Guid> markedForRemoval = null)
        {
            // Iterating backwards keeps the remaining indices valid as rows are removed.
            for (int i = Count - 1; i >= 0; i--)
            {
                // A null markedForRemoval removes every clone row. An empty sequence removes none.
                bool isMarked = markedForRemoval == null || (markedForRemoval?.Contains(this[i].Id) ?? false);
                if (this[i].IsClone && isMarked) RemoveAt(i);
            }
        }

        public void Sort()
        {
            // if T is not comparable, list cannot be sorted
            if (!_isComparable)
                return;


            // as T is comparable...
            RaiseListChangedEvents = false;


            // The snapshot is needed because Clear empties Items before re-insertion.
            List<T> temp = new List<T>{ };

            foreach(T item in Items)
            {
                temp.Add(item);
            }

            Clear();

            foreach(T item in temp)
            {
                Insert(item);
            }

            RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        public void Update(Guid id, object updatedItem)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (this[i].Id == id)
                {
                    var item = this[i];
                    item.Update(updatedItem);
                    // SetItem with the same instance raises ItemChanged so bound grids refresh the
                    // row.
                    this.SetItem(i, item);
                    break;
                }
            }
        }


        public event EventHandler<OnGetValueEventArgs> OnGetValue
        {
            // Each handler is attached to every column descriptor. This throws if Columns was
            // null.
            add { _propertyDescriptors.ForEach(x => { x.OnGetValue += value; }); }
            remove { _propertyDescriptors.ForEach(x => { x.OnGetValue -= value; }); }
        }

        public event EventHandler<OnSetValueEventArgs> OnSetValue
        {
            add { _propertyDescriptors.ForEach(x => { x.OnSetValue += value; }); }
            remove { _propertyDescriptors.ForEach(x => { x.OnSetValue -= value; }); }
        }
    }
}
