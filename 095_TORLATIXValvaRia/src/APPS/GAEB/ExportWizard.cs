/*
 * Runs a two-step wizard that exports an invoice table as a GAEB REB (D11) file. The caller
 * assigns CurrentProject, CurrentJobPK, CurrentJobVariantPK and InvoiceTable, then calls
 * ShowDialog, which proposes a file path built from the project key and the exchange folder. The
 * first panel lets the user edit or browse for that path, and the summary panel shows its folder
 * and file name. Once the summary panel has loaded, Next passes the project database, job keys,
 * table and path to VX_REB, whose ShowProgress callbacks drive the progress bar and status label
 * until a success or error message is set. The error logging helpers write to an ErrorLogger held
 * in a field and record whether an error was logged.
 */
namespace TORLATIX.ValvaRia.APPS.GAEB
{
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    using TORLATIX.Core;
    using TORLATIX.Core.LOGIC;
    using TORLATIX.Core.UI;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Database.GAEB;
    using TORLATIX.ValvaRia.Properties;

    public class ExportWizard : WizardUI
    {
        /// <summary>
        /// Key under which every text of this wizard is looked up in Translation.Txt.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.GAEB.ExportWizard";

        /// <summary>
        /// Scale factor between progress callbacks and the progress bar value, set for each export
        /// run in btnNext_Click; the initial 1 maps one callback to one step.
        /// </summary>
        double m_cntDivider = 1;
        /// <summary>
        /// Number of ShowProgress callbacks received, divided by m_cntDivider to get the bar value.
        /// </summary>
        double m_cntRecords = 0;
        /// <summary>
        /// Set by the WriteErrorText overloads when an exception or an object state is logged.
        /// </summary>
        bool m_errorHappens = false;
        DateTime m_startTime;
        DateTime m_endTime;
        ErrorLogger m_errorLogger;
        /// <summary>
        /// Path of the last logger opened by OpenErrorLogger, exposed as ErrorLogFile and used as
        /// the link target when the export reports errors.
        /// </summary>
        string m_errorLoggerFile;

        string m_createdDataFilePath = "";

        private ProgramConfig m_configuration = null;                 // actual application configuration             

        private SystemDatabase m_systemDatabase = null;               // The used systemdatabase 

        private WCProject m_currentProject = null;                     // actual used project in ValvaRia
        private Guid m_currentJobPK = Guid.Empty;                     // actual used job PK in ValvaRia
        private Guid m_currentJobVariantPK = Guid.Empty;              // actual used job variant PK in ValvaRia
        private System.Data.DataTable m_invoiceTable = null;          // Table with the invoice data to export

        private Guid? m_selectedJobPk = null;

        #region WIZARD PANELS
        private System.Windows.Forms.Panel panTarget = null;
        private System.ComponentModel.IContainer components = null;
        private Button buttonExportFile;
        private TextBox textExportFile;
        private Label labelExportFile;
        private Label labelChooseExportFile;
        private SaveFileDialog saveFileDialog;
        #endregion

        /// <summary>
        /// Layout is suspended while the titles and labels are replaced with translated texts, and
        /// resumed without a forced layout pass at the end.
        /// </summary>
        public ExportWizard()
        {
            InitializeComponent();
            this.SuspendLayout();
            SetFinishAsAcceptButton();
            this.SetCancelAsCancelButton();

            m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitle", "ValvaRia REB (DA11) Export, Version ") + TORLATIXCommon.Application.Version;
            m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX REB (DA11) export wizard");
            m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard guides you through the export process.");

            Init();

            labelChooseExportFile.Text = Translation.Txt(CLASS_NAME, "lblChooseExportFile", "Step 1: Choose Export File");
            labelExportFile.Text = Translation.Txt(CLASS_NAME, "lblExportFile", "Export File (DA11):");

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hides the base ShowDialog, so the setup below runs only when the call is made through an
        /// ExportWizard reference. CurrentProject must be assigned first, because its UserDatabase
        /// is read without a null check. With no valid project the file is GAEB_Export.D11; with
        /// one, a key that GetValidFileName turns into Foo gives Foo.D11 in the target folder.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            if (m_configuration == null)
            {
                m_configuration = TORLATIXCommon.Application.Configuration;
            }

            if (m_systemDatabase == null)
            {
                m_systemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            }

            string strFile = "GAEB_Export.D11";
            var currproj = CurrentProject.UserDatabase.CurrentProject();

            if (currproj.IsValid())
            {
                strFile = V9FileStructure.GetValidFileName(currproj.Data.PRJ_Key) + ".D11";
            }

            textExportFile.Text = $"{Path.Combine(GetTargetPath(), strFile)}";

            SetPropertiesBtnFinish(true, false);

            return base.ShowDialog();
        }

        /// <summary>
        /// Uses the exchange folder of the static WCProject.CurrentProject, and falls back to the
        /// shared Common Documents folder when that project or its MiscExchangePath is null.
        /// </summary>
        private string GetTargetPath()
        {
            return WCProject.CurrentProject?.Directory.MiscExchangePath ??
                   Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
        }
        #region "Step/Panels Table"

        // Defines the steps(table) to do.
        protected override void FillStepsTable()
        {
            // Registers the two panels under the names that ShowPanel switches on, so these names
            // must match its case labels.
            base.FillStepsTable();
            base.AddPanel(0, 1, Translation.Txt(CLASS_NAME, "panTarget", "Export Target"), "panTarget");
            base.AddPanel(1, 1, Translation.Txt(CLASS_NAME, "panSummary", "Summary"), "panSummary");
        }

        #endregion

        #region "Set Titles for the Steps and the Picturebox"

        // Resets all titles at the beginning.

        protected override void SetDefaultTitles()
        {
            base.SetDefaultTitles();
            // Step 0, nothing to do
            // Step 1, nothing to do
            // Step 2, nothing to do
            // Step 3, nothing to do
        }

        #endregion

        #region "Panel Handling"

        // Hides all panels and resets the enable property.

        protected override void HideAllPanels()
        {
            // Only panTarget is hidden and disabled here; the summary panel is left to the base
            // class.
            base.HideAllPanels();
            this.panTarget.Visible = false;
            this.panTarget.Enabled = false;
        }

        // Shows the selected panel from the BtnNext_Click handler.
        // Sets some standard buttons and calls the specific method for the step.

        protected override void ShowPanel()
        {
            // m_currentPanel holds the name given to AddPanel. The target panel is made visible
            // here directly, while the summary and any other panel go through the base. The
            // summary rows are rebuilt each time that panel is shown, so they follow the current
            // path.
            switch (m_currentPanel)
            {
                case "panTarget":
                    this.panTarget.Visible = true;
                    this.panTarget.Enabled = true;
                    ButtonHandler();
                    break;
                case "panSummary":
                    base.ShowPanel();
                    SetSummary();
                    break;
                default:
                    base.ShowPanel();
                    break;
            }
            ButtonHandler();
        }

        /// <summary>
        /// Only the target panel changes the button states; on other panels the states set
        /// elsewhere stay as they are.
        /// </summary>
        private void ButtonHandler()
        {
            if (m_currentPanel == "panTarget")
            {
                SetPropertiesBtnBack(true, false);
                SetPropertiesBtnNext(true, true, false);
            }
        }

        #endregion

        private void textExportFile_Validated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts the dialog in the folder of the current path, or in GetTargetPath when the box is
        /// empty; a text with no folder part yields an empty directory. The file name is cleared,
        /// and only OK copies the choice back, so cancelling leaves the box unchanged.
        /// </summary>
        private void buttonExportFile_Click(object sender, EventArgs e)
        {
            // Choose Export File (D11)

            string strFile = string.IsNullOrEmpty(textExportFile.Text) ? GetTargetPath() : Path.GetDirectoryName(textExportFile.Text);

            saveFileDialog.AddExtension = true;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.DefaultExt = ".D11";
            saveFileDialog.FileName = "";
            saveFileDialog.Filter = "GAEB REB file (*.d11)|*.d11|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.Title = Translation.Txt(CLASS_NAME, "txtTitle", "Title");
            saveFileDialog.InitialDirectory = strFile;

            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                textExportFile.Text = saveFileDialog.FileName;
            }
        }
        /// <summary>
        /// Rebuilds the summary from the text box alone, split into folder and file name; for
        /// example Exch\A.D11 shows Exch and A.D11.
        /// </summary>
        private void SetSummary()
        {
            m_summary.Rows.Clear();
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary01", "Export path"),
                Path.GetDirectoryName(textExportFile.Text));
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "txtSummary02", "Export file"),
                Path.GetFileName(textExportFile.Text));
        }

        #region "Buttons Handling"

        protected override void btnBack_Click(object sender, EventArgs e)
        {
            base.btnBack_Click(sender, e);
        }

        // continues with the actions from the previous steps, after pressing Done.
        protected override void btnNext_Click(object sender, EventArgs e)
        {
            // Before the summary panel has loaded, Next only moves through the wizard; once it
            // has, the same button starts the export.
            if (!m_panSummaryOnLoaded)
            {
                base.btnNext_Click(sender, e);
                return;
            }

            SetAllButtonEnable();
            SetAllPanelLoadPermissionToFalse();

            SetProgressBarValues();

            // Scales progress to 750 bar steps when one callback arrives per row: 3000 rows give a
            // divider of 4, so the 300th callback sets 75 and the 3000th sets 750.
            m_cntDivider = InvoiceTable.Rows.Count / 750.0;

            VX_REB exporter = new VX_REB();

            exporter.ShowProgress += ShowProgress;
            exporter.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;

            // A false return takes the success branch and a true return the error branch. Only the
            // error branch links ErrorLogFile, which stays null unless OpenErrorLogger has
            // succeeded.
            if (!exporter.REB_ExportForInvoice(CurrentProject.UserDatabase, CurrentJobPK, CurrentJobVariantPK, InvoiceTable, textExportFile.Text))
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinishSuccess", "GAEB-REB Invoice sucessfully exported!");
                LinkFilePath = null;
                m_projectLogFile = null;

                SetSuccessfulMessage();

                ProgressMaximum();
            }
            else
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinishErrors", "GAEB-REB Invoice exported with errors!");
                LinkFilePath = ErrorLogFile;
                m_projectLogFile = ErrorLogFile;

                SetErrorsMessage();
            }

            // Detaching the handler stops this exporter from calling back into the wizard after
            // the run.
            exporter.ShowProgress -= ShowProgress;
        }

        /// <summary>
        /// Setting DialogResult on a form shown modally closes it, so Finish ends ShowDialog with
        /// OK.
        /// </summary>
        protected override void btnFinish_Click(object sender, EventArgs e)
        {
            this.IsFinished = true;
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        /// <summary>
        /// Matches the exporter's ShowProgress event. Only the sender and the text are used;
        /// colour, font style and option are ignored.
        /// </summary>
        private void ShowProgress(object sender,
               string text,
               System.Drawing.Color foreColor,
               System.Drawing.FontStyle style,
               int option)
        {
            m_cntRecords++;

            UpdateProgressBar(sender, (int)(m_cntRecords / m_cntDivider));
            UpdateStatusLabel(text);
        }


        #region "Miscellaneous"

        public string ErrorLogFile => m_errorLoggerFile;

        /// <summary>
        /// Closes any open logger first, then writes the content and program headers. The path is
        /// stored only after all of these steps succeed. On any exception the method returns null
        /// and ErrorLogFile keeps its earlier value.
        /// </summary>
        protected ErrorLogger OpenErrorLogger(string filePath)
        {
            CloseErrorLogger();

            try
            {
                m_errorLogger = new ErrorLogger();
                m_errorLogger.OpenWriter(filePath, true);
                m_errorLogger.WriteContentInfo();
                m_errorLogger.WriteProgramInfo();
                m_errorLoggerFile = filePath;
                return m_errorLogger;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Writes the header followed by a blank line. Without an open logger nothing happens, and
        /// logging exceptions are swallowed, so none reaches the caller.
        /// </summary>
        protected void WriteErrorLine(string header = null)
        {
            try
            {
                if (m_errorLogger != null)
                {
                    m_errorLogger.WriteLine(header);
                    m_errorLogger.WriteNewLine();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Either argument may be null. Only a logged exception sets m_errorHappens; plain text
        /// does not. The writer is flushed after every call that has a logger.
        /// </summary>
        protected void WriteErrorText(string text, Exception err = null)
        {
            try
            {
                if (m_errorLogger != null)
                {
                    if (text != null)
                    {
                        m_errorLogger.WriteText(text);
                        m_errorLogger.WriteNewLine();
                    }
                    if (err != null)
                    {
                        m_errorLogger.WriteError(err);
                        m_errorLogger.WriteNewLine();
                        m_errorHappens = true;
                    }
                    m_errorLogger.Flush();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only when WriteObjectState reports that it wrote something is the log flushed, the given
        /// database rolled back and m_errorHappens set. A null database skips the rollback.
        /// </summary>
        protected void WriteErrorText(string text, TORLATIX.ValvaRia.Business.BaseObjects obj, TORLATIX.ValvaRia.Business.ObjectState os, Exception err = null, TORLATIX.ValvaRia.Database.Database database = null)
        {
            try
            {
                if (m_errorLogger != null)
                {
                    if (m_errorLogger.WriteObjectState(obj, os, err))
                    {
                        m_errorLogger.Flush();

                        if (database != null)
                        {
                            database.Rollback();
                        }
                        m_errorHappens = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the field after disposing, so a second call does nothing and OpenErrorLogger can
        /// call it unconditionally.
        /// </summary>
        protected void CloseErrorLogger()
        {

            if (m_errorLogger != null)
            {
                m_errorLogger.Dispose();
            }
            m_errorLogger = null;
        }

        public ProgramConfig Configuration
        {
            get { return m_configuration; }
            set { m_configuration = value; }
        }

        public SystemDatabase SystemDatabase
        {
            get { return m_systemDatabase; }
            set { m_systemDatabase = value; }
        }

        public WCProject CurrentProject
        {
            get { return m_currentProject; }
            set { m_currentProject = value; }
        }
        public Guid CurrentJobPK
        {
            get { return m_currentJobPK; }
            set { m_currentJobPK = value; }
        }

        public Guid CurrentJobVariantPK
        {
            get { return m_currentJobVariantPK; }
            set { m_currentJobVariantPK = value; }
        }

        public DataTable InvoiceTable
        {
            get { return m_invoiceTable; }
            set { m_invoiceTable = value; }
        }

        public string CreatedDataFilePath
        {
            get { return m_createdDataFilePath; }
        }

        public Guid? SelectedJobPk
        {
            get { return m_selectedJobPk; }
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the target panel and adds it to the base panContent at child index 0, which
        /// places it in front of the other content. The label texts set here are replaced with
        /// translated texts in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panTarget = new System.Windows.Forms.Panel();
            this.buttonExportFile = new System.Windows.Forms.Button();
            this.textExportFile = new System.Windows.Forms.TextBox();
            this.labelExportFile = new System.Windows.Forms.Label();
            this.labelChooseExportFile = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panTarget.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTarget
            // 
            this.panTarget.Controls.Add(this.buttonExportFile);
            this.panTarget.Controls.Add(this.textExportFile);
            this.panTarget.Controls.Add(this.labelExportFile);
            this.panTarget.Controls.Add(this.labelChooseExportFile);
            this.panTarget.Location = new System.Drawing.Point(0, 0);
            this.panTarget.Name = "panTarget";
            this.panTarget.Size = new System.Drawing.Size(784, 477);
            this.panTarget.TabIndex = 5;
            // 
            // buttonExportFile
            // 
            this.buttonExportFile.Image = global::TORLATIX.ValvaRia.Properties.Resources.Save_32x32;
            this.buttonExportFile.Location = new System.Drawing.Point(701, 213);
            this.buttonExportFile.Name = "buttonExportFile";
            this.buttonExportFile.Size = new System.Drawing.Size(64, 64);
            this.buttonExportFile.TabIndex = 3;
            this.buttonExportFile.UseVisualStyleBackColor = true;
            this.buttonExportFile.Click += new System.EventHandler(this.buttonExportFile_Click);
            // 
            // textExportFile
            // 
            this.textExportFile.Location = new System.Drawing.Point(13, 236);
            this.textExportFile.Name = "textExportFile";
            this.textExportFile.Size = new System.Drawing.Size(675, 20);
            this.textExportFile.TabIndex = 2;
            this.textExportFile.Validated += new System.EventHandler(this.textExportFile_Validated);
            // 
            // labelExportFile
            // 
            this.labelExportFile.AutoSize = true;
            this.labelExportFile.Location = new System.Drawing.Point(10, 213);
            this.labelExportFile.Name = "labelExportFile";
            this.labelExportFile.Size = new System.Drawing.Size(95, 13);
            this.labelExportFile.TabIndex = 1;
            this.labelExportFile.Text = "Export File (DA11):";
            // 
            // labelChooseExportFile
            // 
            this.labelChooseExportFile.AutoSize = true;
            this.labelChooseExportFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChooseExportFile.Location = new System.Drawing.Point(10, 6);
            this.labelChooseExportFile.Name = "labelChooseExportFile";
            this.labelChooseExportFile.Size = new System.Drawing.Size(284, 16);
            this.labelChooseExportFile.TabIndex = 0;
            this.labelChooseExportFile.Text = "Step 1: Choose Export File and Location";
            // 
            // ExportWizard
            // 
            this.panContent.Controls.Add(this.panTarget);
            this.panContent.Controls.SetChildIndex(this.panTarget, 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 686);
            this.Name = "ExportWizard";
            this.Text = "ExportWizard";
            this.panTarget.ResumeLayout(false);
            this.panTarget.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
