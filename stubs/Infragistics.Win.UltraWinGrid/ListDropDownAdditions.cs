// Stand-in for Infragistics.Win.UltraWinGrid (not served by any registry): a grid raises BeforeCellListDropDown
// when the list of the combo box a cell is edited in opens (a handler may cancel, the list then closes again),
// and keeps whether it follows its currency manager.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid
    {
        private ComboBox _listBox;

        /// <summary>Raised before the list of an edited cell's combo box opens.</summary>
        public event CancelableCellEventHandler BeforeCellListDropDown;

        /// <summary>Whether the active row follows the data source's currency manager (kept).</summary>
        public bool SyncWithCurrencyManager { get; set; } = true;

        private void HookCellList(Control control)
        {
            if (!(control is ComboBox box) || box == _listBox) return;
            _listBox = box;
            box.DropDown += (s, e) =>
            {
                var cell = _view.CurrentCell == null ? null : CellAt(_view.CurrentCell.RowIndex, _view.CurrentCell.ColumnIndex);
                if (cell == null) return;
                var args = new CancelableCellEventArgs(cell);
                BeforeCellListDropDown?.Invoke(this, args);
                if (args.Cancel) box.BeginInvoke(new Action(() => box.DroppedDown = false));
            };
        }
    }
}
