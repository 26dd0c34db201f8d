/*
 * Uploads the open project with ValvaRiaTransfer, taking the FTP or network target from the form.
 * The fields start from the program's transfer settings file and, once CurrentProject is set, are
 * overwritten by the project's own transfer plan when it has one. Reading TransferSettings copies
 * the fields back into the one shared m_settings object, so FillSummary and RunJob both use what
 * was last entered. RunJob feeds the transfer's progress events into the status text and progress
 * bar, and JobDone counts the upload as done only when StartTransfer returned true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Transfer;

namespace TORLATIX.ValvaRia.APPS.Transfer
{
    /// <summary>
    /// Uploads the open project (VX's work order transfer): the target step takes the FTP server or
    /// network folder (preset from ValvaRiaTransfer.xml beside the program), the summary step runs
    /// ValvaRiaTransfer with the project folder as its one "PRJ" item.
    /// </summary>
    public class TransferWizard : StepWizard
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Transfer.TransferWizard";

        private readonly ValvaRiaTransferSettings m_settings;
        private readonly RadioButton optFtp = new RadioButton { AutoSize = true };
        private readonly RadioButton optNetwork = new RadioButton { AutoSize = true };
        private readonly TextBox txtHost = new TextBox { Width = 320 };
        private readonly TextBox txtUser = new TextBox { Width = 320 };
        private readonly TextBox txtPassword = new TextBox { Width = 320, UseSystemPasswordChar = true };
        private readonly TextBox txtRemoteDir = new TextBox { Width = 320 };
        private readonly TextBox txtNetworkDir = new TextBox { Width = 320 };

        public TransferWizard()
        {
            // Made before the controls are filled, because the presets below read from it;
            // TransferSettings later writes into this same instance.
            m_settings = new ValvaRiaTransferSettings(Path.Combine(System.Windows.Forms.Application.StartupPath, "ValvaRiaTransfer.xml"));
            SuspendLayout();
            m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitle", "Project upload");
            m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX project upload wizard");
            m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard uploads the open project to the FTP server or network folder.");

            optFtp.Text = Translation.Txt(CLASS_NAME, "optFtp", "FTP server");
            optNetwork.Text = Translation.Txt(CLASS_NAME, "optNetwork", "Network folder");
            // Next is enabled only while a project is set; the entered fields themselves are not
            // checked here.
            var target = AddStep("panTarget", Translation.Txt(CLASS_NAME, "panTarget", "Target"), () => CurrentProject != null);
            AddField(target, Translation.Txt(CLASS_NAME, "lblMode", "Upload to:"), optFtp);
            // An empty caption puts the network option in the row under the FTP option, as a
            // second choice in the same panel.
            AddField(target, "", optNetwork);
            AddField(target, Translation.Txt(CLASS_NAME, "lblHost", "FTP host:"), txtHost);
            AddField(target, Translation.Txt(CLASS_NAME, "lblUser", "FTP user:"), txtUser);
            AddField(target, Translation.Txt(CLASS_NAME, "lblPassword", "FTP password:"), txtPassword);
            AddField(target, Translation.Txt(CLASS_NAME, "lblRemoteDir", "FTP remote folder:"), txtRemoteDir);
            // Only the network folder row gets a browse button; the other fields span both
            // remaining columns.
            AddField(target, Translation.Txt(CLASS_NAME, "lblNetworkDir", "Network folder:"), txtNetworkDir, BrowseFolder);

            txtHost.Text = m_settings.FtpHostname;
            txtUser.Text = m_settings.FtpUsername;
            txtPassword.Text = m_settings.FtpPassword;
            txtRemoteDir.Text = m_settings.FtpRemoteDir;
            txtNetworkDir.Text = m_settings.NetworkDestDir;
            optNetwork.Checked = m_settings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork;
            // Any mode other than UploadNetwork selects FTP.
            optFtp.Checked = !optNetwork.Checked;

            Init();
            ResumeLayout(false);
        }

        private PROJECT m_project;

        /// <summary>The project to upload; unset when no project is open.</summary>
        public PROJECT CurrentProject
        {
            get { return m_project; }
            // Each set applies the project's transfer plan again; setting null leaves the fields
            // as they are.
            set { m_project = value; PresetFromTransferPlan(); }
        }

        /// <summary>
        /// The project's transfer plan (Misc\Transfer\transfer.xml, kept by VX's transfer plan
        /// dialog) presets the FTP server it is uploaded to.
        /// </summary>
        private void PresetFromTransferPlan()
        {
            string planFile = m_project == null ? null : Path.Combine(new V9FileStructure(m_project.PRJ_Path).MiscTransferPath, "transfer.xml");
            if (planFile == null || !File.Exists(planFile))
                return;
            var plan = new TransferInfoFile();
            plan.ReadXml(planFile);
            // Only the first row of the plan's Transfer table is used.
            DataRow row = plan.Tables["Transfer"].Rows[0];
            string password = row["T_FtpPassword"].ToString();
            txtHost.Text = row["T_FtpHostName"].ToString();
            txtUser.Text = row["T_FtpUserName"].ToString();
            // The plan stores the password encrypted; an empty one stays empty and is not
            // decrypted.
            txtPassword.Text = string.IsNullOrEmpty(password) ? "" : TORLATIX.Core.Core.CryptoLib.DecryptString(password, null);
            txtRemoteDir.Text = row["T_FtpRemoteDir"].ToString();
            // The plan's method 2 is a network folder; any other is the FTP server.
            optNetwork.Checked = CoreLib.ToInt(row["T_Method"], 0) == 2;
            optFtp.Checked = !optNetwork.Checked;
        }

        /// <summary>The settings the upload runs with, from the target step.</summary>
        public ValvaRiaTransferSettings TransferSettings
        {
            get
            {
                // Every read overwrites m_settings from the controls and returns that same object,
                // not a copy.
                m_settings.TransferMode = optNetwork.Checked ? ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork : ValvaRiaTransferSettings.TransferModeEnum.UploadFtp;
                m_settings.FtpHostname = txtHost.Text;
                m_settings.FtpUsername = txtUser.Text;
                m_settings.FtpPassword = txtPassword.Text;
                m_settings.FtpRemoteDir = txtRemoteDir.Text;
                m_settings.NetworkDestDir = txtNetworkDir.Text;
                if (CurrentProject != null)
                    m_settings.NetworkSourceDir = Path.GetDirectoryName(ProjectFolder(CurrentProject));
                if (string.IsNullOrEmpty(m_settings.LogDir))
                    m_settings.LogDir = Path.GetTempPath();
                return m_settings;
            }
        }

        /// <summary>
        /// Trailing separators are removed so Path.GetFileName returns the folder's name rather
        /// than an empty string.
        /// </summary>
        private static string ProjectFolder(PROJECT project) => project.PRJ_Path.TrimEnd('\\', '/');

        /// <summary>The project folder as the transfer's one item.</summary>
        public static List<TransferItem> ProjectItems(PROJECT project)
        {
            string folder = ProjectFolder(project);
            // The project folder is the only item, with "PRJ" as its type, already selected and
            // with no plan attached.
            return new List<TransferItem>
            {
                new TransferItem { Selected = true, Type = "PRJ", Name = Path.GetFileName(folder), Path = folder, PlanAttached = "" }
            };
        }

        protected override void FillSummary()
        {
            var settings = TransferSettings;
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumProject", "Project"), CurrentProject?.PRJ_Key);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumPath", "Project folder"), CurrentProject?.PRJ_Path);
            // FTP targets show host and remote folder joined by a slash.
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumTarget", "Target"),
                optNetwork.Checked ? settings.NetworkDestDir : settings.FtpHostname + "/" + settings.FtpRemoteDir);
        }

        protected override object RunJob()
        {
            var transfer = new ValvaRiaTransfer(TransferSettings, ProjectItems(CurrentProject));
            // done accumulates the current value of every event: with a total of 200 and two
            // events of 50, done is 100 and the bar goes to 500 of 1000.
            int done = 0;
            transfer.ProgressBarEvent += (current, total, message) =>
            {
                done += current;
                UpdateStatusText(message);
                // A total of zero would divide by zero, so such events only update the status
                // text.
                if (total > 0)
                    UpdateProgressBar((int)(1000L * done / total));
            };
            return transfer.StartTransfer();
        }

        protected override void JobDone(object result, Exception error)
        {
            // Set before the outcome is chosen, so the log folder is shown whether the upload
            // succeeded or failed.
            DisplayFolder = m_settings.LogDir;
            // Only a result that is a bool true counts as success; null, false or any other value
            // is a failure.
            if (error == null && result is bool done && done)
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinished", "The project was uploaded.");
                SetSuccessfulMessage();
            }
            else
            {
                // When the job threw, its message follows the failure text.
                m_finishText = Translation.Txt(CLASS_NAME, "txtFailed", "The project was not uploaded; see the transfer log.") + (error == null ? "" : " " + error.Message);
                SetErrorsMessage();
            }
            ShowDisplayFolder();
        }
    }
}
