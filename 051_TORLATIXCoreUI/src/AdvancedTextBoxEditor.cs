/*
 * Hosts an AdvancedTextButton as the editing control of a DataGridView cell. Text changes raised
 * by the inner text box or by the control itself both go through NotifyDataGridViewOfValueChange.
 * That method flags the grid's current cell dirty only on the first change, until
 * EditingControlValueChanged is cleared again. EditingControlDataGridView must be assigned before
 * any text changes, because the notification uses it. EditingControlWantsInputKey decides, key by
 * key, whether arrow, Home, End and Delete presses stay in the inner text box or go to the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    public class AdvancedTextBoxEditor : AdvancedTextButton, IDataGridViewEditingControl
    {
        /// <summary>
        /// constructor
        /// </summary>
        public AdvancedTextBoxEditor()
        {
            // Edits typed into the inner text box reach the grid through this subscription.
            this.InnerTextBox.TextChanged += delegate (object o, EventArgs e)
            {
                NotifyDataGridViewOfValueChange();
            };
        }

        #region IDataGridViewEditingControl Members
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;

            // Alpha below 255 is raised to full opacity while keeping the RGB channels, so ARGB
            // (128, 200, 200, 200) becomes (255, 200, 200, 200). The editing panel gets the same
            // color so the area around the control matches.
            if (dataGridViewCellStyle.BackColor.A < 255)
            {
                Color opaqueBackColor = Color.FromArgb(255, dataGridViewCellStyle.BackColor);

                this.BackColor = opaqueBackColor;
                this.EditingControlDataGridView.EditingPanel.BackColor = opaqueBackColor;
            }
            else
                this.BackColor = dataGridViewCellStyle.BackColor;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
        }

        /// <summary>
        /// GetEditingControlFormattedValue
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        /// <summary>
        /// EditingControlWantsInputKey
        /// </summary>
        /// <param name="keyData"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            TextBox tb = this.InnerTextBox;
            // Masking with KeyCode drops modifier bits, so Shift+Left is handled like Left.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                    {
                        if (tb != null)
                        {
                            // The text box keeps Left while text is selected or the caret can
                            // still move toward the start, and in right-to-left layout the start
                            // is the text's end. With text "abc", the caret at 0, nothing selected
                            // and left-to-right layout, the key falls through to the grid's
                            // decision below.
                            if ((this.RightToLeft == RightToLeft.No &&
                                ((tb.SelectionLength > 0) || (tb.SelectionStart != 0)))
                                ||
                                (this.RightToLeft == RightToLeft.Yes &&
                                ((tb.SelectionLength > 0) || (tb.SelectionStart != tb.Text.Length))))
                                return true;
                        }
                        // When the text box cannot use the key, the control takes it only if the
                        // grid does not want it.
                        return !dataGridViewWantsInputKey;
                    }
                case Keys.Right:
                    {
                        if (tb != null)
                        {
                            // Mirrors the Left case: the caret must still be able to move toward
                            // the end in the current reading direction.
                            if ((this.RightToLeft == RightToLeft.No &&
                                ((tb.SelectionLength > 0) || (tb.SelectionStart != tb.Text.Length)))
                                ||
                                (this.RightToLeft == RightToLeft.Yes &&
                                ((tb.SelectionLength > 0) || (tb.SelectionStart != 0))))
                                return true;
                        }
                        return !dataGridViewWantsInputKey;
                    }
                case Keys.Home:
                case Keys.End:
                    {
                        if (tb != null)
                        {

                            // Home and End stay in the text box unless the whole text is selected;
                            // with empty text both lengths are 0, so the key goes to the grid's
                            // decision.
                            if (tb.SelectionLength != tb.Text.Length)
                                return true;
                        }
                        return !dataGridViewWantsInputKey;
                    }
                case Keys.Delete:
                    {
                        // Let the TextBox handle the Delete key unless the caret is
                        // at the end of the text.
                        if (tb != null)
                        {
                            // Delete is kept while something is selected or the caret sits before
                            // the end; "abc" with the caret at 3 and no selection falls through.
                            if ((tb.SelectionLength > 0) || (tb.SelectionStart < tb.Text.Length))
                                return true;
                        }
                        return !dataGridViewWantsInputKey;
                    }
                default:
                    return !dataGridViewWantsInputKey;
            }
        }
        /// <summary>
        /// EditingControlDataGridView
        /// </summary>
        public DataGridView EditingControlDataGridView { get; set; }
        /// <summary>
        /// EditingControlFormattedValue must be Object in Framework 4.0
        /// </summary>
        public object EditingControlFormattedValue { get; set; }
        /// <summary>
        /// EditingControlRowIndex
        /// </summary>
        public int EditingControlRowIndex { get; set; }
        /// <summary>
        /// EditingControlValueChanged
        /// </summary>
        public bool EditingControlValueChanged { get; set; }
        /// <summary>
        /// EditingPanelCursor
        /// </summary>
        public Cursor EditingPanelCursor { get; private set; }

        /// <summary>
        /// PrepareEditingControlForEdit
        /// </summary>
        /// <param name="selectAll"></param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Either selects the whole text or places the caret after the last character.
            if (selectAll)
                InnerTextBox.SelectAll();
            else
                InnerTextBox.SelectionStart = InnerTextBox.Text.Length;
        }
        /// <summary>
        /// RepositionEditingControlOnValueChange
        /// </summary>
        public bool RepositionEditingControlOnValueChange { get; private set; }
        #endregion

        #region SAMPLE
        /// <summary>
        /// OnTextChanged 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // The control's own Text changes also notify the grid, in addition to the inner text
            // box's handler.
            NotifyDataGridViewOfValueChange();

        }
        /// <summary>
        /// Notify changed
        /// </summary>
        private void NotifyDataGridViewOfValueChange()
        {
            // Notify the DataGridView that the contents of the cell
            // have changed.
            if (!this.EditingControlValueChanged)  // Can be useful if we use OnValueChange other than OnTextChange
            {
                // The flag is set before notifying, so later keystrokes in the same edit skip the
                // repeated NotifyCurrentCellDirty call.
                this.EditingControlValueChanged = true;
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
        #endregion
    }
}
