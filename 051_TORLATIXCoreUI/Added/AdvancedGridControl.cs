using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Data grid that hands the changed cell to CurrentCellValueChanged and lets columns take digits only: bit n of
    /// OnlyNumericsMask set means column n accepts digits (and control keys) alone while it is edited.
    /// </summary>
    public class AdvancedGrid : DataGridView
    {
        public AdvancedGrid_CurrentCellValueChanged CurrentCellValueChanged { get; set; }

        public int OnlyNumericsMask { get; set; }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                CurrentCellValueChanged?.Invoke(this, this[e.ColumnIndex, e.RowIndex]);
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            e.Control.KeyPress -= DigitsOnly;
            if (CurrentCell != null && CurrentCell.ColumnIndex < 32 && (OnlyNumericsMask & (1 << CurrentCell.ColumnIndex)) != 0)
                e.Control.KeyPress += DigitsOnly;
        }

        private static void DigitsOnly(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }
    }
}
