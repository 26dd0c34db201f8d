/*
 * Modal dialog that asks for label text and lets the user pick a font and colour for it. The
 * caller may preset LabelFont and LabelFontColor before showing the form, then reads LabelText,
 * LabelFont and LabelFontColor once it closes with DialogResult.OK. The font and colour live in
 * the FontDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace TORLATIX.AlnoLor
{
    partial class frmLabel
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        public frmLabel()
        {
            InitializeComponent();
        }

        internal string LabelText
        {
            get
            {
                return this.txtLabel.Text;
            }
        }

        /// <summary>
        /// Setting this before the form is shown makes the value the FontDialog's starting
        /// selection; reading it afterwards returns whatever the FontDialog holds then.
        /// </summary>
        internal System.Drawing.Font LabelFont
        {
            get
            {
                return this.FontDialogLabelFont.Font;
            }

            set
            {
                this.FontDialogLabelFont.Font = value;
            }
        }

        internal Color LabelFontColor
        {
            get
            {
                return this.FontDialogLabelFont.Color;
            }

            set
            {
                this.FontDialogLabelFont.Color = value;
            }
        }

        /// <summary>
        /// Activated fires each time the form regains activation, so the caret returns to the text
        /// box each time.
        /// </summary>
        private void frmLabel_Activated(object sender, System.EventArgs e)
        {
            txtLabel.Focus();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void txtLabel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter accepts the dialog unless Shift is the only modifier held, so Shift+Enter
            // reaches the multiline box as a line break.
            if (e.KeyCode == Keys.Return &
                !(e.Modifiers == Keys.Shift))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        private void txtLabel_TextChanged(object sender, System.EventArgs e)
        {
            // The designer starts OK disabled; this keeps it disabled while the text is empty.
            btnOK.Enabled = !string.IsNullOrEmpty(txtLabel.Text);
        }

        private void frmLabel_Load(object sender, System.EventArgs e)
        {
            this.LabelFontName.Text = this.FontDialogLabelFont.Font.Name;
            this.txtLabel.ForeColor = this.FontDialogLabelFont.Color;
        }

        private void ButtonSelectFont_Click(object sender, System.EventArgs e)
        {
            // The dialog's result is not checked; the preview is refreshed from the FontDialog's
            // current font and colour either way.
            this.FontDialogLabelFont.ShowDialog();
            this.txtLabel.Font = this.FontDialogLabelFont.Font;
            this.LabelFontName.Text = this.FontDialogLabelFont.Font.Name;
            this.txtLabel.ForeColor = this.FontDialogLabelFont.Color;
        }

    }
}
