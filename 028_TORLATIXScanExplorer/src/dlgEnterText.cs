/*
 * Single-line text prompt: the constructor sets the title, label and length limit, the caller
 * reads enteredText after closing, TextChanged keeps it current, and Enter confirms with OK.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic; using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.ScanEx.Base.CS;

namespace TORLATIX.ScanExplorer

{
    internal partial class dlgEnterText
    {
        /// <summary>
        /// Stays null until the text changes, so confirming an untouched box returns null.
        /// </summary>
        internal string enteredText;

        internal dlgEnterText(string sDlgTitle, string sLabel, int maxLength = 50) : base()
        {
            InitializeComponent();
            Icon = My.Resources.Resources.ScanEx;
            Text = sDlgTitle;
            lblLabel.Text = sLabel;
            txtString.MaxLength = maxLength;
        }

        private void txtString_TextChanged(object sender, EventArgs e)
        {
            enteredText = txtString.Text;
        }

        private void txtString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                enteredText = txtString.Text;
                // On a modal dialog this closes it, like the OK button.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
