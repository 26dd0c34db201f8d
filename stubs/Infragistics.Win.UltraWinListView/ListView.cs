// Stand-in for Infragistics.Win.UltraWinListView (not served by any registry): a list of items
// (key, text, value) shown with a WinForms ListView; the user's selection is SelectedItems and
// raises ItemSelectionChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle { Details, List, Icons, LargeIcons, SmallIcons, Thumbnails, Tiles }

    public enum SelectionType { Default, None, Single, Extended }

    public enum AutoFitColumns { None, ResizeAllColumns, ExtendLastColumn }

    public partial class UltraListViewItem : Infragistics.Shared.KeyedSubObjectBase
    {
        public UltraListViewItem() { }

        public UltraListViewItem(object value) { Value = value; }

        public object Value { get; set; }

        public string Text => Value?.ToString() ?? Key ?? string.Empty;

        public Appearance Appearance { get; set; } = new Appearance();

        public override string ToString() => Text;
    }

    public partial class UltraListViewItemsCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraListViewItem>
    {
        private readonly UltraListView _owner;

        internal UltraListViewItemsCollection(UltraListView owner) { _owner = owner; }

        protected override void OnChanged() => _owner.RefreshView();

        public UltraListViewItem this[int index] => (UltraListViewItem)GetItem(index);

        public UltraListViewItem this[string key] => (UltraListViewItem)GetItem(key);

        public UltraListViewItem Add(string key, object value)
        {
            var item = new UltraListViewItem(value) { Key = key };
            InternalAdd(item);
            return item;
        }

        public UltraListViewItem Add(UltraListViewItem item) { InternalAdd(item); return item; }

        public void AddRange(UltraListViewItem[] items)
        {
            InnerList.AddRange(items);
            OnChanged();
        }

        public void Remove(UltraListViewItem item) => InternalRemove(item);

        public void Clear() => InternalClear();

        public new IEnumerator<UltraListViewItem> GetEnumerator() => InnerList.Cast<UltraListViewItem>().ToList().GetEnumerator();
    }

    public partial class SelectedItemsCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<UltraListViewItem>
    {
        private readonly UltraListView _owner;

        internal SelectedItemsCollection(UltraListView owner) { _owner = owner; }

        public UltraListViewItem this[int index] => (UltraListViewItem)GetItem(index);

        public UltraListViewItem First => InnerList.Count > 0 ? (UltraListViewItem)InnerList[0] : null;

        public void Add(UltraListViewItem item)
        {
            if (_owner.ItemSettings.SelectionType != SelectionType.Extended) InnerList.Clear();
            if (!InnerList.Contains(item)) InnerList.Add(item);
            _owner.SelectionChanged();
        }

        public void Clear()
        {
            InnerList.Clear();
            _owner.SelectionChanged();
        }

        internal void Set(IEnumerable<UltraListViewItem> items)
        {
            InnerList.Clear();
            InnerList.AddRange(items);
        }

        public new IEnumerator<UltraListViewItem> GetEnumerator() => InnerList.Cast<UltraListViewItem>().ToList().GetEnumerator();
    }

    public partial class UltraListViewMainColumn
    {
        public string Key { get; set; }
        public string Text { get; set; }
    }

    public partial class ListViewItemSettings
    {
        public SelectionType SelectionType { get; set; } = SelectionType.Single;
        /// <summary>
        /// HideSelection and AllowEdit are only kept in this stub: the inner ListView always shows
        /// its selection and never edits in place, whereas Infragistics applies both settings.
        /// </summary>
        public bool HideSelection { get; set; } = true;
        public DefaultableBoolean AllowEdit { get; set; }
    }

    public partial class ViewSettingsDetails
    {
        /// <summary>
        /// ImageSize, AutoFitColumns and FullRowSelect are only kept in this stub; the inner list
        /// always selects whole rows and fits its single column, whatever these hold.
        /// </summary>
        public Size ImageSize { get; set; }
        public AutoFitColumns AutoFitColumns { get; set; }
        public bool FullRowSelect { get; set; }
    }

    public partial class ItemSelectionChangedEventArgs : EventArgs
    {
        public ItemSelectionChangedEventArgs(SelectedItemsCollection selectedItems) { SelectedItems = selectedItems; }
        public SelectedItemsCollection SelectedItems { get; }
    }
    public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

    public partial class UltraListView : UltraControlBase
    {
        private readonly ListView _view = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, HideSelection = false, HeaderStyle = ColumnHeaderStyle.Nonclickable };
        private bool _syncing;

        public UltraListView()
        {
            Items = new UltraListViewItemsCollection(this);
            SelectedItems = new SelectedItemsCollection(this);
            _view.Columns.Add(string.Empty, -2);
            Controls.Add(_view);
            _view.SelectedIndexChanged += (s, e) =>
            {
                if (_syncing) return;
                SelectedItems.Set(_view.SelectedItems.Cast<ListViewItem>().Select(i => (UltraListViewItem)i.Tag));
                ItemSelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(SelectedItems));
            };
        }

        public event ItemSelectionChangedEventHandler ItemSelectionChanged;

        public UltraListViewItemsCollection Items { get; }

        public SelectedItemsCollection SelectedItems { get; }

        public UltraListViewMainColumn MainColumn { get; } = new UltraListViewMainColumn();

        public ListViewItemSettings ItemSettings { get; } = new ListViewItemSettings();

        public ViewSettingsDetails ViewSettingsDetails { get; } = new ViewSettingsDetails();

        /// <summary>
        /// View is only kept in this stub: items are always shown as a one-column details list,
        /// whereas Infragistics lays them out in the chosen style.
        /// </summary>
        public UltraListViewStyle View { get; set; }

        internal void SelectionChanged()
        {
            ShowSelection();
            ItemSelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs(SelectedItems));
        }

        internal void RefreshView()
        {
            _syncing = true;
            try
            {
                // SelectionType and MainColumn.Text reach the shown list only here, when Items
                // change, whereas Infragistics applies them at once; SelectionType.None still lets
                // the user select one item in this stub.
                _view.MultiSelect = ItemSettings.SelectionType == SelectionType.Extended;
                _view.Columns[0].Text = MainColumn.Text ?? string.Empty;
                _view.Items.Clear();
                _view.Items.AddRange(Items.Select(i => new ListViewItem(i.Text) { Tag = i, Name = i.Key ?? string.Empty }).ToArray());
                _view.Columns[0].Width = -2;
                SelectedItems.Set(SelectedItems.Where(Items.Contains).ToList());
            }
            finally { _syncing = false; }
            ShowSelection();
        }

        private void ShowSelection()
        {
            _syncing = true;
            try
            {
                foreach (ListViewItem item in _view.Items)
                    item.Selected = SelectedItems.Contains(item.Tag);
            }
            finally { _syncing = false; }
        }
    }
}
