/*
 * Asks for a name for a new filter and accepts it only if it passes validation. The name is
 * checked on every text change and again on OK. A failed check shows a red error label and keeps
 * the dialog open, while Cancel closes it without any check. Callers read the typed text through
 * FilterName after an OK result.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public partial class VXFilterDialogNewFilterName : TORLATIX.Core.UI.DialogBase
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.VXFilterDialogNewFilterName";

        public VXFilterDialogNewFilterName()
        {
            InitializeComponent();
            this.Text = Translation.Txt(CLASS_NAME, "VXFilterDialogNewNameTitle", "Filter name");
            this.lblName.Text = Translation.Txt(CLASS_NAME, "VXFilterDialogNewNameLabel", "New filter name");
            this.lblError.Text = Translation.Txt(CLASS_NAME, "VXFilterDialogNewNameLabelError_Empty", "Filter name cannot be empty");
            // The error label starts hidden even though a new dialog has an empty name; it appears
            // on the first edit or OK.
            this.lblError.Visible = false;
        }

        public string FilterName
        {
            // Returns the raw text, while validation compares a trimmed copy, so leading or
            // trailing spaces are still returned.
            get { return this.txName.Text; }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (FilterNameIsUnique())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void txName_ValueChanged(object sender, EventArgs e)
        {
            FilterNameIsUnique();
        }

        private bool FilterNameIsUnique()
        {
            // An empty or whitespace-only name fails first. A name then fails if any query that is
            // not predefined has the same name by EqualsCaseLess, so reusing the name of a
            // predefined query passes.
            var newFilterName = this.txName.Text.Trim();
            var filter = (VxFilter)VxFilterProvider.VxFilter;
            if (string.IsNullOrWhiteSpace(newFilterName))
            {
                this.lblError.Text = Translation.Txt(CLASS_NAME, "VXFilterDialogNewNameLabelError_Empty", "Filter name cannot be empty");
                this.lblError.Visible = true;
            }
            else if (filter.Queries.Any(x => !x.Predefined && x.Name.EqualsCaseLess(newFilterName)))
            {
                this.lblError.Text = Translation.Txt(CLASS_NAME, "VXFilterDialogNewNameLabelError_NotUnique", "There is already filter" +
                    " with a given name");
                this.lblError.Visible = true;
            }
            else
            {
                this.lblError.Visible = false;
                return true;
            }

            return false;
        }
    }
}
