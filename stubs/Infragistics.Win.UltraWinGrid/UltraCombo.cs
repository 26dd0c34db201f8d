// Stand-in for Infragistics.Win.UltraWinGrid.UltraCombo (not served by any registry): a
// data-bound combo whose list is the rows of its data source (shown with a WinForms ComboBox).
// DisplayMember names the column shown, ValueMember the column whose value is the Value; with
// CheckedListSettings.CheckStateMember set, the Value is the checked rows' display texts.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum UltraComboStyle { DropDown, DropDownList }

    public partial class CheckedListSettings
    {
        public string CheckStateMember { get; set; }
        public EditorWithComboValueSource EditorValueSource { get; set; }
        public ItemCheckArea ItemCheckArea { get; set; }
        public string ListSeparator { get; set; } = ", ";
    }

    public partial class UltraCombo : UltraGridBase
    {
        /// <summary>
        /// The list is a plain ComboBox that shows one text per row. UltraCombo drops down a grid
        /// with a column for each field of the row.
        /// </summary>
        private readonly ComboBox _combo = new ComboBox { Dock = DockStyle.Fill, FormattingEnabled = true };
        private string _displayMember;
        private string _valueMember;
        private UltraComboStyle _style;
        private bool _syncing;

        public UltraCombo()
        {
            Height = _combo.PreferredHeight;
            Controls.Add(_combo);
            _combo.Format += (s, e) => e.Value = e.ListItem is UltraGridRow row ? DisplayText(row) : e.Value;
            _combo.SelectedIndexChanged += (s, e) =>
            {
                if (_syncing) return;
                SelectedRow = _combo.SelectedItem as UltraGridRow;
            };
            _combo.TextChanged += (s, e) => { if (!_syncing) OnTextChanged(e); };
            // The Cancel flag a BeforeDropDown handler may set is never read, so the list opens
            // anyway. In UltraCombo, a handler that sets Cancel keeps the list closed.
            _combo.DropDown += (s, e) => BeforeDropDown?.Invoke(this, new CancelEventArgs());
        }

        public event EventHandler ValueChanged;

        public event RowSelectedEventHandler RowSelected;

        public event CancelEventHandler BeforeDropDown;

        public CheckedListSettings CheckedListSettings { get; } = new CheckedListSettings();

        public string DisplayMember { get => _displayMember; set { _displayMember = value; RefreshView(); } }

        public string ValueMember { get => _valueMember; set { _valueMember = value; RefreshView(); } }

        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public AutoCompleteMode AutoCompleteMode { get; set; }

        public DropDownResizeHandleStyle DropDownResizeHandleStyle { get; set; }

        /// <summary>Whether only texts of the list are taken.</summary>
        public bool LimitToList { get; set; }

        public bool ReadOnly { get => !_combo.Enabled; set => _combo.Enabled = !value; }

        public int DropDownWidth { get => _combo.DropDownWidth; set { if (value > 0) _combo.DropDownWidth = value; } }

        public UltraComboStyle DropDownStyle
        {
            get => _style;
            set
            {
                _style = value;
                _combo.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        private UltraGridRow _selectedRow;

        public UltraGridRow SelectedRow
        {
            get => _selectedRow;
            set
            {
                if (_selectedRow == value) return;
                _selectedRow = value;
                ShowSelectedRow();
                RowSelected?.Invoke(this, new RowSelectedEventArgs(value));
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private string DisplayText(UltraGridRow row) =>
            !string.IsNullOrEmpty(_displayMember) && row.Band.Columns.Exists(_displayMember) ? row.Cells[_displayMember].Text : row.ListObject?.ToString();

        private object RowValue(UltraGridRow row) =>
            !string.IsNullOrEmpty(_valueMember) && row.Band.Columns.Exists(_valueMember) ? row.Cells[_valueMember].Value : row.ListObject;

        /// <summary>The rows whose check state (CheckedListSettings.CheckStateMember) is set.</summary>
        public System.Collections.Generic.IEnumerable<UltraGridRow> CheckedRows => Rows.Where(IsChecked).ToList();

        private bool IsChecked(UltraGridRow row) =>
            !string.IsNullOrEmpty(CheckedListSettings.CheckStateMember) && row.Band.Columns.Exists(CheckedListSettings.CheckStateMember)
            && row.Cells[CheckedListSettings.CheckStateMember].Value is bool b && b;

        /// <summary>The selected row's ValueMember value; for a checked list, the checked rows' texts joined.</summary>
        public object Value
        {
            get
            {
                if (CheckedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems)
                    return string.Join(CheckedListSettings.ListSeparator, Rows.Where(IsChecked).Select(DisplayText));
                return _selectedRow == null ? null : RowValue(_selectedRow);
            }
            set => SelectedRow = Rows.FirstOrDefault(r => Equals(RowValue(r), value));
        }

        public override string Text
        {
            get => _combo.Text;
            set
            {
                var row = Rows.FirstOrDefault(r => DisplayText(r) == value);
                if (row != null) SelectedRow = row;
                else _combo.Text = value;
            }
        }

        public bool IsDroppedDown => _combo.DroppedDown;

        public void ToggleDropdown() => _combo.DroppedDown = !_combo.DroppedDown;

        public override void RefreshView()
        {
            if (IsUpdating) return;
            _syncing = true;
            try
            {
                _combo.Items.Clear();
                _combo.Items.AddRange(VisibleRows.Cast<object>().ToArray());
                if (_selectedRow != null && !Rows.Contains(_selectedRow)) _selectedRow = null;
                _combo.SelectedItem = _selectedRow;
            }
            finally { _syncing = false; }
        }

        private void ShowSelectedRow()
        {
            _syncing = true;
            try { _combo.SelectedItem = _selectedRow; }
            finally { _syncing = false; }
        }
    }

    public partial class RowSelectedEventArgs : EventArgs
    {
        public RowSelectedEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }

    public delegate void RowSelectedEventHandler(object sender, RowSelectedEventArgs e);
}
