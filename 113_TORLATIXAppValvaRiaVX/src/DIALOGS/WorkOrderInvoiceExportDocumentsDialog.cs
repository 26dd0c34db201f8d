/*
 * Asks the user to confirm sending documents for an invoice and to choose which of five document
 * kinds to include; all five boxes start checked. The constructor fills the translated texts,
 * putting the given name into the prompt, and hooks the OK and Cancel buttons. Only OK turns the
 * box states into an ExportDocumentsResult, so Result stays null after Cancel or after closing the
 * window any other way.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
    public partial class WorkOrderInvoiceExportDocumentsDialog : DialogBase
    {
        /// <summary>
        /// Key prefix passed to every Translation lookup in this dialog.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderInvoiceExportDocumentsDialog";
        /// <summary>
        /// Null unless the dialog was closed through the OK button.
        /// </summary>
        public ExportDocumentsResult Result { get; private set; }

        public WorkOrderInvoiceExportDocumentsDialog(string name)
        {
            InitializeComponent();

            HideFunctionButtons(true);
            // The name fills the {0} slot of the prompt, so a name of R-12 gives the translated
            // form of: Are you sure you want to send documents for invoice "R-12"?
            InitializeTranslation(name);

            this.cmdOk.Click += this.CmdOk_Click;
            this.cmdCancel.Click += this.CmdCancel_Click;

            this.FormClosing += this.WorkOrderInvoiceExportDocumentsDialog_FormClosing;
        }

        /// <summary>
        /// Detaches both button handlers and this handler itself as the dialog closes.
        /// </summary>
        private void WorkOrderInvoiceExportDocumentsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.cmdOk.Click -= this.CmdOk_Click;
            this.cmdCancel.Click -= this.CmdCancel_Click;

            this.FormClosing -= this.WorkOrderInvoiceExportDocumentsDialog_FormClosing;
        }

        private void InitializeTranslation(string name)
        {
            label1.Text = Translation.Msg(CLASS_NAME, "SendInvoiceDocumentsConfirmation", @"Are you sure you want to send documents for invoice ""{0}""?", name);
            checkBox1.Text = Translation.Txt(CLASS_NAME, "Check_VideoFiles", @"Video files");
            checkBox2.Text = Translation.Txt(CLASS_NAME, "Check_PhotoFiles", @"Photo files");
            checkBox3.Text = Translation.Txt(CLASS_NAME, "Check_PlannedMethodReport", @"Planned method report");
            checkBox4.Text = Translation.Txt(CLASS_NAME, "Check_WorkInstallationProtocol", @"Work Installation Protocol");
            checkBox5.Text = Translation.Txt(CLASS_NAME, "Check_AllOtherFiles", @"All other files");
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void CmdOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // The constructor takes five positional bools in checkbox order (video, photo, planned
            // method report, installation protocol, all other files), so reordering either side
            // swaps flags without a compile error.
            Result = new ExportDocumentsResult(checkBox1.Checked, checkBox2.Checked, checkBox3.Checked, checkBox4.Checked, checkBox5.Checked);
            this.Close();
        }
    }

    /// <summary>
    /// Holds the five choices made in the dialog; the private setters are assigned only in the
    /// constructor.
    /// </summary>
    public class ExportDocumentsResult
    {
        public bool VideoFiles { get; private set; }

        public bool PhotoFiles { get; private set; }

        public bool PlannedMethodReport { get; private set; }

        public bool WorkInstallationProtocol { get; private set; }

        public bool AllOtherFiles { get; private set; }

        public ExportDocumentsResult(bool videoFiles, bool photoFiles, bool plannedMethodReport, bool workInstallationProtocol, bool allOtherFiles)
        {
            VideoFiles = videoFiles;
            PhotoFiles = photoFiles;
            PlannedMethodReport = plannedMethodReport;
            WorkInstallationProtocol = workInstallationProtocol;
            AllOtherFiles = allOtherFiles;
        }
    }
}
