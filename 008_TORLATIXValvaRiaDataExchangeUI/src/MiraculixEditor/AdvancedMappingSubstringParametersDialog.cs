/*
 * Dialog that collects the parameters of a substring mapping: a start character from 1 to 1000,
 * defaulting to 1, and an optional length from 1 to 10000, where an empty box means no limit.
 * Callers construct it, call Initialize to apply translated texts and the icon, show it, and read
 * the two nullable properties once a button has set DialogResult.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    public partial class AdvancedMappingSubstringParametersDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.MiraculixEditor.AdvancedMappingSubstringParametersDialog";

        public AdvancedMappingSubstringParametersDialog()
        {
            InitializeComponent();
        }

        public int? StartPositionInArrayFormat
        {
            // Read live from the editor, so it reflects whatever the box holds at the time of the
            // call.
            get { return numStartCharacter.Value as int?; }
        }

        public int? Length
        {
            // The designer makes this box nullable and starts it empty, so null is the no-limit
            // case.
            get { return numLength.Value as int?; }
        }

        /// <summary>
        /// Must be called after the constructor, otherwise the designer texts stay in place.
        /// </summary>
        public void Initialize()
        {
            this.Text = Translation.Txt(CLASS_NAME, "WindowTitle", "Substring parameters");

            this.Icon = VxIconProvider.GetIcon();

            this.lblStartCharacter.Text = Translation.Txt(CLASS_NAME, "lblLength", "Start character:");
            this.lblLength.Text = Translation.Txt(CLASS_NAME, "lblStartCharacter", "Length (leave empty if not limit):");

            this.btnOk.Text = Translation.Txt(CLASS_NAME, "btnOk", "Ok");
            this.btnCancel.Text = Translation.Txt(CLASS_NAME, "btnCancel", "Cancel");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog also closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
