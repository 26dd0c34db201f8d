using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Combo box whose items can show an image from ImageList (by item index) before their text.
    /// </summary>
    public class AdvancedCombo : ComboBox
    {
        public ImageList ImageList { get; set; }

        /// <summary>
        /// Display text of the selected item as the designer sets it.
        /// </summary>
        public string SelectedDisplay { get; set; }

        /// <summary>
        /// Set while the caller changes the text, so text changes are not taken as a selection.
        /// </summary>
        public bool TextSyncInProgress { get; set; }

        /// <summary>
        /// Selects the item whose value equals the given value, or the first item when none does.
        /// </summary>
        public void GotoValueOrFirst(object value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                var itemValue = string.IsNullOrEmpty(ValueMember) ? Items[i] : FilterItemOnProperty(Items[i], ValueMember);
                if (Equals(itemValue, value) || (value != null && itemValue != null && itemValue.ToString() == value.ToString()))
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = Items.Count > 0 ? 0 : -1;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (TextSyncInProgress)
                return;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            AdvancedListDrawing.Draw(e, this, ImageList, e.Index >= 0 ? GetItemText(Items[e.Index]) : Text);
        }
    }

    /// <summary>
    /// List box that shows its items in Columns columns (of ColumnWidths pixels when given) with
    /// an image from ImageList before each item.
    /// </summary>
    public class AdvancedList : ListBox
    {
        /// <summary>
        /// A list that selects nothing (SelectionMode.None) takes a new DataSource without selecting
        /// its first item (Mono's list box would select it and throw).
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            SelectionMode mode = SelectionMode;
            if (mode == SelectionMode.None)
                SelectionMode = SelectionMode.One;
            base.OnDataSourceChanged(e);
            if (mode == SelectionMode.None)
                SelectionMode = mode;
        }

        private int _columns = 1;
        private int[] _columnWidths;

        public ImageList ImageList { get; set; }

        public string SelectedDisplay { get; set; }

        /// <summary>
        /// The display text of the selected item; setting it selects the first item showing that text.
        /// </summary>
        public new string SelectedText
        {
            get { return SelectedItem == null ? string.Empty : GetItemText(SelectedItem); }
            set { SelectedIndex = FindStringExact(value ?? string.Empty); }
        }

        public int Columns
        {
            get { return _columns; }
            set
            {
                _columns = Math.Max(1, value);
                MultiColumn = _columns > 1;
                UpdateColumnWidth();
            }
        }

        public int[] ColumnWidths
        {
            get { return _columnWidths; }
            set
            {
                _columnWidths = value;
                UpdateColumnWidth();
            }
        }

        private void UpdateColumnWidth()
        {
            if (!MultiColumn)
                return;
            ColumnWidth = _columnWidths != null && _columnWidths.Length > 0 ? _columnWidths.Max() : Math.Max(1, ClientSize.Width / _columns);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateColumnWidth();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            AdvancedListDrawing.Draw(e, this, ImageList, e.Index >= 0 ? GetItemText(Items[e.Index]) : string.Empty);
        }
    }

    /// <summary>
    /// Checked list box that can be read-only or allow a single checked item, and raises
    /// AfterItemCheck once an item's check state has changed.
    /// </summary>
    public class AdvancedCheckList : CheckedListBox
    {
        private bool _settingSingle;

        public event ItemCheckEventHandler AfterItemCheck;

        public ImageList ImageList { get; set; }

        public string SelectedDisplay { get; set; }

        /// <summary>
        /// The display text of the selected item; setting it selects the first item showing that text.
        /// </summary>
        public new string SelectedText
        {
            get { return SelectedItem == null ? string.Empty : GetItemText(SelectedItem); }
            set { SelectedIndex = FindStringExact(value ?? string.Empty); }
        }

        /// <summary>Unchecks every item.</summary>
        public void UncheckAllItems()
        {
            foreach (int i in CheckedIndices.Cast<int>().ToList())
                SetItemChecked(i, false);
        }

        /// <summary>Checks the item whose value (ValueMember, else an AdvancedItem's Value) is the given key (a Guid or its text).</summary>
        public void CheckItemGuid(object key)
        {
            if (key == null || key is DBNull)
                return;
            for (int i = 0; i < Items.Count; i++)
            {
                var itemValue = !string.IsNullOrEmpty(ValueMember) ? FilterItemOnProperty(Items[i], ValueMember)
                    : Items[i] is AdvancedItem advanced ? advanced.Value : Items[i];
                if (Equals(itemValue, key) || (itemValue != null && string.Equals(itemValue.ToString(), key.ToString(), StringComparison.OrdinalIgnoreCase)))
                    SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// The user cannot change check states.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Checking an item unchecks the others.
        /// </summary>
        public bool SingleSelection { get; set; }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (ReadOnly && !_settingSingle)
            {
                ice.NewValue = ice.CurrentValue;
                return;
            }
            base.OnItemCheck(ice);
            if (SingleSelection && ice.NewValue == CheckState.Checked && !_settingSingle)
            {
                _settingSingle = true;
                try
                {
                    foreach (int i in CheckedIndices.Cast<int>().Where(i => i != ice.Index).ToList())
                        SetItemChecked(i, false);
                }
                finally { _settingSingle = false; }
            }
            if (AfterItemCheck != null)
                BeginInvokeAfterCheck(ice);
        }

        private void BeginInvokeAfterCheck(ItemCheckEventArgs ice)
        {
            // The check state changes after ItemCheck returns, so AfterItemCheck is raised once it has.
            if (IsHandleCreated)
                BeginInvoke(new Action(() => AfterItemCheck?.Invoke(this, ice)));
            else
                AfterItemCheck?.Invoke(this, ice);
        }
    }

    internal static class AdvancedListDrawing
    {
        /// <summary>
        /// Draws an owner-drawn item: the image at the item's index (when there is one), then the text.
        /// </summary>
        public static void Draw(DrawItemEventArgs e, Control owner, ImageList images, string text)
        {
            e.DrawBackground();
            var x = e.Bounds.Left;
            if (images != null && e.Index >= 0 && e.Index < images.Images.Count)
            {
                e.Graphics.DrawImage(images.Images[e.Index], x, e.Bounds.Top, images.ImageSize.Width, Math.Min(images.ImageSize.Height, e.Bounds.Height));
                x += images.ImageSize.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, text, e.Font ?? owner.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height),
                (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : owner.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
    }
}
