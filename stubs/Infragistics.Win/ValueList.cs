// Stand-in for Infragistics.Win (not served by any registry): ValueList, the list of
// data value / display text pairs that combo editors and grid columns drop down.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win
{
    public partial interface IValueList
    {
        string GetText(object dataValue, ref int index);
    }

    public partial class ValueListItem : Infragistics.Shared.KeyedSubObjectBase
    {
        private Appearance _appearance;

        public ValueListItem() { }

        public ValueListItem(object dataValue) { DataValue = dataValue; }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        public object DataValue { get; set; }

        private string _displayText;

        public string DisplayText
        {
            get => _displayText ?? DataValue?.ToString() ?? string.Empty;
            set => _displayText = value;
        }

        public object ListObject { get; set; }

        public Appearance Appearance
        {
            get => _appearance ??= new Appearance();
            set => _appearance = value;
        }

        public override string ToString() => DisplayText;
    }

    public partial class ValueListItemsCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<ValueListItem>
    {
        internal event EventHandler Changed;

        protected override void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public ValueListItem this[int index] => (ValueListItem)GetItem(index);

        public ValueListItem Add(ValueListItem item)
        {
            item.ValueList = Owner;
            InternalAdd(item);
            return item;
        }

        public ValueListItem Add(object dataValue) => Add(new ValueListItem(dataValue));

        public ValueListItem Add(object dataValue, string displayText) => Add(new ValueListItem(dataValue, displayText));

        public void AddRange(params ValueListItem[] items)
        {
            foreach (var item in items) { item.ValueList = Owner; InnerList.Add(item); }
            OnChanged();
        }

        public void Insert(int index, ValueListItem item) { item.ValueList = Owner; InternalInsert(index, item); }

        public ValueListItem Insert(int index, object dataValue, string displayText)
        {
            var item = new ValueListItem(dataValue, displayText) { ValueList = Owner };
            InternalInsert(index, item);
            return item;
        }

        public void Remove(ValueListItem item) => InternalRemove(item);

        public void RemoveAt(int index) => InternalRemoveAt(index);

        public void Clear() => InternalClear();

        public new IEnumerator<ValueListItem> GetEnumerator() => InnerList.Cast<ValueListItem>().ToList().GetEnumerator();
    }

    public partial class ValueList : Infragistics.Shared.KeyedSubObjectBase, IValueList
    {
        public ValueList() { ValueListItems.Owner = this; }

        public ValueList(string key) : this() { Key = key; }

        /// <summary>A list the designer makes with its own id (the id names nothing the callers look up).</summary>
        public ValueList(int designerId) : this() { }

        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();

        public ValueListDisplayStyle DisplayStyle { get; set; }

        /// <summary>
        /// Only stored in this stub: nothing here sorts ValueListItems by it, while the
        /// Infragistics list orders its drop-down items by the chosen style.
        /// </summary>
        public ValueListSortStyle SortStyle { get; set; }

        public int MaxDropDownItems { get; set; } = 8;

        public Appearance Appearance { get; } = new Appearance();

        /// <summary>Display text of the item holding dataValue; index is set to its position or -1.</summary>
        public string GetText(object dataValue, ref int index)
        {
            for (int i = 0; i < ValueListItems.Count; i++)
            {
                if (Equals(ValueListItems[i].DataValue, dataValue))
                {
                    index = i;
                    return ValueListItems[i].DisplayText;
                }
            }
            index = -1;
            return null;
        }

        public string GetText(object dataValue)
        {
            int index = -1;
            return GetText(dataValue, ref index);
        }

        /// <summary>Item whose display text equals text (ignoring case), or null.</summary>
        public ValueListItem FindByDisplayText(string text) =>
            ValueListItems.FirstOrDefault(i => string.Equals(i.DisplayText, text, StringComparison.CurrentCultureIgnoreCase));

        /// <summary>Index of the first item whose display text starts with text (ignoring case), or -1: what a typed prefix completes to.</summary>
        public int FindString(string text) =>
            ValueListItems.IndexOf(ValueListItems.FirstOrDefault(i => (i.DisplayText ?? string.Empty).StartsWith(text ?? string.Empty, StringComparison.CurrentCultureIgnoreCase)));

        public ValueListItem FindByDataValue(object dataValue) => ValueListItems.FirstOrDefault(i => Equals(i.DataValue, dataValue));
    }

    public enum ValueListSortStyle { None, Ascending, Descending, AscendingByValue, DescendingByValue }

    public partial class ValueListsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<ValueList>
    {
        public ValueList this[int index] => (ValueList)GetItem(index);

        public ValueList this[string key] => (ValueList)GetItem(key);

        public ValueList Add(ValueList list)
        {
            if (!InnerList.Contains(list))
                InternalAdd(list);
            return list;
        }

        public ValueList Add(string key) => Add(new ValueList(key));

        /// <summary>Adds a new list without a key.</summary>
        public ValueList Add() => Add(new ValueList());

        public void Clear() => InternalClear();

        public new IEnumerator<ValueList> GetEnumerator() => InnerList.Cast<ValueList>().ToList().GetEnumerator();
    }
}
