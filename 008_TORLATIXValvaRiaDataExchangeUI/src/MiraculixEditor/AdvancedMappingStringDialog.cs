/*
 * Shows a small modal prompt for a single line of text, with a window title supplied by the
 * caller. The text box is limited to 30 characters. Ok closes the dialog with DialogResult.OK, and
 * the caller then reads InputString.
 */
namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    using TORLATIX.Core;
    using TORLATIX.Core.UI;
    using System;
    using System.Windows.Forms;

    public partial class AdvancedMappingStringDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.MiraculixEditor.AdvancedMappingStringDialog";

        public string InputString
        {
            get
            { return this.txtString.Text; }
        }

        public AdvancedMappingStringDialog(string title)
        {
            InitializeComponent();
            // Must follow InitializeComponent, or the designer's placeholder title would overwrite
            // the caller's title.
            Initialize(title);
        }

        private void Initialize(string title)
        {
            this.Icon = VxIconProvider.GetIcon();

            this.btnOk.Text = Translation.Txt(CLASS_NAME, "btnOk", "Ok");

            this.Text = title;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
