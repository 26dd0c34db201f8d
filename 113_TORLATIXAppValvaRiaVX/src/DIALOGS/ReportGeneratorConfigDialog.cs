/*
 * Edits the static report generator settings. The constructor builds the controls, puts translated
 * texts on them and copies the current ReportGeneratorConfig values into them. Pressing OK parses
 * the PDF column count and copies the checkbox states back into the config, then saves it only if
 * the parse succeeded. IsFormValid links the OK handler and the FormClosing handler, so a dialog
 * closing with DialogResult OK stays open after a failed parse. Cancel clears that flag.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using System;
using System.Windows.Forms;
namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public partial class ReportGeneratorConfigDialog : Form
    {
        /// <summary>
        /// Key prefix passed to Translation.Txt for every text on this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.ReportGeneratorConfigDialog";

        /// <summary>
        /// Starts true so closing without pressing OK is never blocked; only a failed column parse
        /// sets it false.
        /// </summary>
        private bool IsFormValid = true;

        public ReportGeneratorConfigDialog()
        {
            // Controls must exist before translations and config values are written into them, so
            // InitializeComponent runs first.
            InitializeComponent();
            InitializeTranslations();
            LoadConfig();
        }


        /// <summary>
        /// Each call passes the class name, a key and a fallback text, and its result replaces the
        /// text set by the designer.
        /// </summary>
        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Settings");
            #region General
            groupGeneral.Text = Translation.Txt(CLASS_NAME, "groupGeneral", "General");
            groupCellFormatting.Text = Translation.Txt(CLASS_NAME, "groupCellFormatting", "Cell formatting");
            cbTakeValuesFromTemplate.Text = Translation.Txt(CLASS_NAME, "cbTakeValuesFromTemplate", "Take values from template");
            cbCenterHorizontal.Text = Translation.Txt(CLASS_NAME, "cbCenterHorizontal", "Center alignment in horizontal");
            cbCenterVertical.Text = Translation.Txt(CLASS_NAME, "cbCenterVertical", "Center alignment in vertical");
            groupPdf.Text = Translation.Txt(CLASS_NAME, "groupPdf_Text", "PDF");
            lblNumberOfColumnsInPdf.Text = Translation.Txt(CLASS_NAME, "lblNumberOfColumnsInPdf", "Number of columns in report:");
            cbIncludeProject.Text = Translation.Txt(CLASS_NAME, "IncludeProjectData", "Include Project Data");
            cbIncludeJob.Text = Translation.Txt(CLASS_NAME, "IncludeJobInformation", "Include JobInformation");
            groupAdditionalReports.Text = Translation.Txt(CLASS_NAME, "GroupAdditionalReports", "Additional Reports");

            #endregion

        }


        private void LoadConfig()
        {
            cbTakeValuesFromTemplate.Checked = ReportGeneratorConfig.IsTakeValuesFromTemplate;
            cbCenterHorizontal.Checked = ReportGeneratorConfig.IsCenterAlignmentHorizontal;
            cbCenterVertical.Checked = ReportGeneratorConfig.IsCenterAlignmentVertical;
            cbIncludeProject.Checked = ReportGeneratorConfig.IncludeProjectData;
            cbIncludeJob.Checked = ReportGeneratorConfig.IncludeJobInfo;

            // The integer is shown as text, e.g. 3 becomes "3", and is parsed back on OK.
            tbxNumberOfColumnsInPdf.Text = ReportGeneratorConfig.NumberOfColumnsInPdf.ToString();
        }

        private void ValidateAndAssignConfig()
        {
            // Reset first so a failure from an earlier OK press does not carry over.
            IsFormValid = true;

            // Any text that int.TryParse accepts is stored, including "0" or "-2"; "", "4.5" or
            // "abc" fails and shows the error message.
            if (int.TryParse(tbxNumberOfColumnsInPdf.Text, out int numberOfCols))
            {
                ReportGeneratorConfig.NumberOfColumnsInPdf = numberOfCols;
            }
            else
            {
                IsFormValid = false;
                VXMessageBox.Show(Translation.Txt(CLASS_NAME, "ReportGeneratorConfig_NumberOfColumnsOnPdf_Content", "Please specify correct number of column in PDF file"),
                    Translation.Txt(CLASS_NAME, "ReportGeneratorConfig_NumberOfColumnsOnPdf_Title", "Wrong format"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // These flags are assigned only when the column count passes, so the static config
            // keeps no unconfirmed checkbox values in memory.
            if (IsFormValid)
            {
                ReportGeneratorConfig.IsTakeValuesFromTemplate = cbTakeValuesFromTemplate.Checked;
                ReportGeneratorConfig.IsCenterAlignmentHorizontal = cbCenterHorizontal.Checked;
                ReportGeneratorConfig.IsCenterAlignmentVertical = cbCenterVertical.Checked;
                ReportGeneratorConfig.IncludeProjectData = cbIncludeProject.Checked;
                ReportGeneratorConfig.IncludeJobInfo = cbIncludeJob.Checked;
            }
        }

        //This is the OK button. It will apply and save the configuration for future use.
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Both assignment and Save depend on IsFormValid, so invalid column text leaves the
            // saved config untouched.
            ValidateAndAssignConfig();

            if (IsFormValid)
            {
                ReportGeneratorConfig.Save();
            }
        }

        private void ReportGeneratorConfigDialog_Load(object sender, EventArgs e)
        {
            // Gives OK the initial focus.
            this.ActiveControl = cmdOk;
        }

        private void ReportGeneratorConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only for a failed parse combined with DialogResult OK; for
            // example, "abc" plus OK keeps the dialog open, while any other result closes it.
            e.Cancel = !IsFormValid && DialogResult == DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Clears a failure left by an earlier OK press.
            IsFormValid = true;
        }
    }
}
