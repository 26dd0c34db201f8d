/*
 * A question dialog built on DialogBase shows a message and, when options are given, lets the user
 * pick one option from a combo box or several from a checked list. The constructor binds the same
 * option list to both controls, hides the base dialog's extra buttons and applies the VX font to
 * every control. UseCheckList switches which control is shown, resizes the bottom panel and
 * attaches the ItemCheck handler, which keeps OK enabled only while at least one item is checked.
 * Callers read the choice through SelectedValue, SelectedText, SelectedItem or CheckedItems.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public class QuestionDialog : DialogBase
    {
        /// <summary>
        /// Only the UseCheckList setter changes this, so the layout changes in
        /// ToggleComboCheckedList always come in matched pairs.
        /// </summary>
        private bool _isCheckedListBox;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager1;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ComboBox OptionsCombo;
        private System.Windows.Forms.CheckedListBox OptionsCheckList;

        public object SelectedValue
        {
            get { return OptionsCombo.SelectedValue; }
            set { OptionsCombo.SelectedValue = value; }
        }

        public string SelectedText
        {
            // In DropDown mode this can hold typed text that matches no list item.
            get { return OptionsCombo.Text; }
        }

        public ListBoxItem SelectedItem
        {
            get { return OptionsCombo.SelectedItem as ListBoxItem; }
            set { OptionsCombo.SelectedItem = value; }
        }

        public List<ListBoxItem> CheckedItems
        {
            get
            {
                // In combo mode this returns an empty list instead of null, so callers can loop
                // over it without a null check.
                if (!_isCheckedListBox)
                {
                    return new List<ListBoxItem>();
                }
                return OptionsCheckList.CheckedItems.OfType<ListBoxItem>().ToList();
            }
        }

        public bool AllowNonListItems
        {
            get { return OptionsCombo.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown; }
            set
            {
                OptionsCombo.DropDownStyle = value
                    ? System.Windows.Forms.ComboBoxStyle.DropDown
                    : System.Windows.Forms.ComboBoxStyle.DropDownList;
            }
        }

        public bool UseCheckList
        {
            get { return _isCheckedListBox; }
            set
            {
                // The early return matters because the toggle changes heights by relative amounts
                // and adds or removes the event handler. Setting the same value twice would
                // stretch the panel twice or attach the handler twice.
                if (_isCheckedListBox == value)
                {
                    return;
                }
                _isCheckedListBox = value;
                ToggleComboCheckedList();
            }
        }

        public QuestionDialog(string message, string title, bool showCancelButton = false, List<ListBoxItem> options = null)
        {
            InitializeComponent();
            if (DesignMode)
            {
                return;
            }
            Title = title;
            lblMessage.Text = message;
            cmdOk.Visible = true;
            cmdCancel.Visible = showCancelButton;
            cmdSave.Visible = false;
            cmdDelete.Visible = false;
            cmdHelp.Visible = false;
            cmdOpenFile.Visible = false;
            if (options != null)
            {
                // Both controls share one list and bind to ListBoxItem's Text and Value
                // properties, so switching modes later shows the same options. With null options,
                // both controls stay empty.
                OptionsCombo.DataSource = options;
                OptionsCombo.DisplayMember = "Text";
                OptionsCombo.ValueMember = "Value";
                OptionsCheckList.DataSource = options;
                OptionsCheckList.DisplayMember = "Text";
                OptionsCheckList.ValueMember = "Value";
            }
            SetAllVXFont(this);
        }

        private void ToggleComboCheckedList()
        {
            if (_isCheckedListBox)
            {
                OptionsCombo.Visible = false;
                OptionsCheckList.Visible = true;
                OptionsCheckList.Size = new System.Drawing.Size(Width, 250);
                // The panel grows by the list height minus the combo height. With a 21-pixel
                // combo, that is 250 - 21 = 229 pixels.
                panelBottom.Height += 250 - OptionsCombo.Height;
                // Nothing is checked yet, so OK stays disabled until the handler sees a check.
                cmdOk.Enabled = false;
                OptionsCheckList.ItemCheck += OnOptionsCheckList_ItemCheck;
                return;
            }
            OptionsCombo.Visible = true;
            OptionsCheckList.Visible = false;
            OptionsCheckList.Size = new System.Drawing.Size(0, 0);
            // This removes the same 229 pixels from the panel and also from the form's Height.
            panelBottom.Height -= 250 - OptionsCombo.Height;
            Height -= 250 - OptionsCombo.Height;
            cmdOk.Enabled = true;
            OptionsCheckList.ItemCheck -= OnOptionsCheckList_ItemCheck;
        }

        private void OnOptionsCheckList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // ItemCheck fires before CheckedItems updates, so the count is adjusted by the pending
            // NewValue. For example, unchecking the only checked item gives 1 - 1 = 0, which
            // disables OK.
            int checkedCount = OptionsCheckList.CheckedItems.Count;
            if (e.NewValue == System.Windows.Forms.CheckState.Checked)
            {
                checkedCount++;
            }
            else
            {
                checkedCount--;
            }
            cmdOk.Enabled = checkedCount > 0;
        }

        private void SetAllVXFont(System.Windows.Forms.Control ctrl)
        {
            // Each control keeps its own font style and gets only the VX face and size. The method
            // then recurses into every child, depth first.
            ctrl.Font = CoreUI.VXFont(Super.Fontsize, ctrl.Font.Style);
            foreach (System.Windows.Forms.Control child in ctrl.Controls)
            {
                SetAllVXFont(child);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ultraFlowLayoutManager1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.lblHelp = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.OptionsCombo = new System.Windows.Forms.ComboBox();
            this.OptionsCheckList = new System.Windows.Forms.CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(346, 39);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(26, 48);
            this.cmdDelete.Size = new System.Drawing.Size(10, 44);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(14, 48);
            this.cmdSave.Size = new System.Drawing.Size(10, 44);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(232, 48);
            this.cmdHelp.Size = new System.Drawing.Size(10, 44);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(244, 39);
            // 
            // cmdOpenFile
            // 
            this.cmdOpenFile.Location = new System.Drawing.Point(2, 48);
            this.cmdOpenFile.Size = new System.Drawing.Size(10, 44);
            // 
            // panelBottom
            // 
            this.panelBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBottom.Controls.Add(this.OptionsCheckList);
            this.panelBottom.Controls.Add(this.OptionsCombo);
            this.panelBottom.Location = new System.Drawing.Point(0, 72);
            this.panelBottom.Size = new System.Drawing.Size(450, 86);
            this.panelBottom.Controls.SetChildIndex(this.cmdCancel, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOk, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdHelp, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdSave, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdDelete, 0);
            this.panelBottom.Controls.SetChildIndex(this.cmdOpenFile, 0);
            this.panelBottom.Controls.SetChildIndex(this.OptionsCombo, 0);
            this.panelBottom.Controls.SetChildIndex(this.OptionsCheckList, 0);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.lblMessage);
            this.panelContent.Controls.Add(this.lblHelp);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelContent.Location = new System.Drawing.Point(0, 25);
            this.panelContent.Size = new System.Drawing.Size(450, 47);
            // 
            // lblHelp
            // 
            this.lblHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHelp.AutoSize = true;
            this.lblHelp.CausesValidation = false;
            this.lblHelp.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.help2_32x32;
            this.lblHelp.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblHelp.Location = new System.Drawing.Point(43, 35);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(0, 13);
            this.lblHelp.TabIndex = 9;
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(450, 47);
            this.lblMessage.TabIndex = 28;
            this.lblMessage.Text = "{message}";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsCombo
            // 
            this.OptionsCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.OptionsCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.OptionsCombo.Location = new System.Drawing.Point(72, 7);
            this.OptionsCombo.Name = "OptionsCombo";
            this.OptionsCombo.Size = new System.Drawing.Size(285, 21);
            this.OptionsCombo.TabIndex = 6;
            // 
            // OptionsCheckList
            // 
            this.OptionsCheckList.CheckOnClick = true;
            this.OptionsCheckList.FormattingEnabled = true;
            this.OptionsCheckList.Location = new System.Drawing.Point(0, 0);
            this.OptionsCheckList.Name = "OptionsCheckList";
            this.OptionsCheckList.Size = new System.Drawing.Size(0, 4);
            this.OptionsCheckList.TabIndex = 7;
            this.OptionsCheckList.Visible = false;
            // 
            // QuestionDialog
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(450, 158);
            this.Name = "QuestionDialog";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// The Text and Value property names must match the DisplayMember and ValueMember strings in
    /// the QuestionDialog constructor, or the data binding stops finding them.
    /// </summary>
    public class ListBoxItem
    {
        public string Text { get; set; }

        public object Value { get; set; }

        public ListBoxItem(object value, string displayText)
        {
            Value = value;
            Text = displayText;
        }
    }
}
