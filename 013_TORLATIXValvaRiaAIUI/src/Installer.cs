using TORLATIX.Core;
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.UI.Services;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.AI.UI
{
    /// <summary>
    /// Installation form
    /// </summary>
    public partial class Installer : Form
    {
        #region Members

        private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.Installer";
        
        private InstallerService _installService = new InstallerService();
        #endregion Members

        #region Public Properties

        /// <summary>
        /// If no version is available, then close the form
        /// </summary>
        public bool CloseIfNoVersionAvailable { get; set; }

        /// <summary>
        /// Indicating whether a new update is available
        /// </summary>
        public bool IsNewVersionAvailable
        {
            get { return _installService.IsNewVersionAvailable; }
        }

        /// <summary>
        /// Whether or not to enable the AI module at start
        /// </summary>
        public bool AutoStartup
        {
            get { return this._installService.AutoStartup; }
            set { this._installService.AutoStartup = value; }
        }

        #endregion Public Properties

        #region Construction

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="connector">ai connector</param>
        public Installer(AIConnector connector)
        {
            InitializeComponent();

            this.TranslateUI();

            this._installService.Connector = connector;

            // The default is to keep the form open and show the up-to-date message.
            this.CloseIfNoVersionAvailable = false;
        }

        #endregion Construction

        #region Translate

        /// <summary>
        /// Translate the UI
        /// </summary>
        private void TranslateUI()
        {
            this.Text = Translation.Txt(CLASS_NAME, "Title", "ValvaRia AI Installer");
            this.btnInstall.Text = Translation.Txt(CLASS_NAME, "BtnInstallCaption", "Install new version");
        }

        #endregion Translate

        #region Private Methods

        /// <summary>
        /// Terminate the process
        /// </summary>
        private void Terminate()
        {
            // The downloaded files are deleted before the form closes, both on the Close button
            // and on the automatic close when no update exists.
            this._installService.DeteleAllFiles();
            this.Close();
        }

        #endregion Private Methods

        #region Click Evenets

        /// <summary>
        /// Click on close event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Terminate();
        }

        /// <summary>
        /// Click on install event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            lblRemark.Text = Translation.Txt(CLASS_NAME, "Downloading", "Downloading");
            btnInstall.Enabled = false;
            btnClose.Enabled = false;

            // The connector is shut down before the download starts, and both buttons stay
            // disabled until the install completes, so the dialog cannot be closed part way.
            _installService.Connector.Shutdown(true);

            this.downloadWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Form load event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void Installer_Load(object sender, EventArgs e)
        {
            this.CheckVersion();
        }

        #endregion Click events

        #region Worker check version

        /// <summary>
        /// Check version
        /// </summary>
        private void CheckVersion()
        {
            lblRemark.Text = Translation.Txt(CLASS_NAME, "CheckNewVersion", "Check if new version is available");
            btnClose.Enabled = false;
            btnInstall.Enabled = false;
            // Both buttons stay disabled while the version check runs, so neither can act before
            // the service result is known.
            this.checkVersionWorker.RunWorkerAsync();
        }

        #endregion Worker check version

        #region Worker Donwnload

        /// <summary>
        /// Worker do work event for the download
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void downloadworker_DoWork(object sender, DoWorkEventArgs e)
        {
            this._installService.DownloadNewVersion(downloadWorker);
        }

        /// <summary>
        /// worker Progress changed event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void downloadworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress equal to or above Maximum is ignored, since setting Value past Maximum
            // throws ArgumentOutOfRangeException.
            if (e.ProgressPercentage < progressBar1.Maximum)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Worker completed event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void downloadworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                lblRemark.Text = Translation.Txt(CLASS_NAME, "ErrorMessage", "An error occurred: {0}", e.Error.Message);
                btnClose.Enabled = true;
                return;
            }

            // Start install
            progressBar1.Value = 0;
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 200;
            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.MarqueeAnimationSpeed = 50;

            // The install starts only after the download worker has completed without error, so it
            // always runs on the files the download produced.
            this.installWorker.RunWorkerAsync();
        }

        #endregion Worker Donwnload

        #region Worker check version

        /// <summary>
        /// Worker do work event for the check version
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void checkVersionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this._installService.CheckVersion();
        }

        /// <summary>
        /// Worker completed event for the check version
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void checkVersionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.lblRemark.Text = Translation.Txt(CLASS_NAME, "ErrorMessage", "An error occurred: {0}", e.Error.Message);
                this.btnClose.Enabled = true;
                return;
            }

            if (this._installService.IsNewVersionAvailable)
            {
                progressBar1.Minimum = 0;
                // Maximum is the package size in bytes; for example a 12.5 MB package gives 12.5 *
                // 1024 * 1024 = 13107200. The cast truncates and overflows above about 2047 MB.
                progressBar1.Maximum = (int)(this._installService.Version.Size * 1024d * 1024d);
                btnInstall.Enabled = true;
                lblRemark.Text = Translation.Txt(CLASS_NAME, "NewVersionAvailableMessage", "The Version {0} is available", this._installService.Version.Version);
            }
            else
            {
                this.lblRemark.Text = Translation.Txt(CLASS_NAME, "UpToDateMessage", "Your version is up to date");
            
                // When CloseIfNoVersionAvailable is set, the form closes on its own here after the
                // up-to-date message is shown.
                if (this.CloseIfNoVersionAvailable)
                {
                  this.Terminate();  
                }
            }

            // Close stays disabled throughout the version check and is enabled only after the
            // check has finished.
            this.btnClose.Enabled = true;
        }

        #endregion Worker check version

        #region Worker install

        /// <summary>
        /// Worker progress changed event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void installWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Worker do work event for the install
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void installWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a worker thread, so the label is updated through BeginInvoke on the
            // UI thread rather than set directly.
            MethodInvoker action = () => { lblRemark.Text = Translation.Txt(CLASS_NAME, "Installing", "Installing"); };
            this.BeginInvoke(action);

            this._installService.InstallNewVersion(installWorker);
        }

        /// <summary>
        /// Worker completed event for the install
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event argument</param>
        private void installWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The success text is shown only when the install worker finishes without an error.
            if (e.Error != null)
            {
                lblRemark.Text = Translation.Txt(CLASS_NAME, "ErrorMessage", "An error occurred: {0}", e.Error.Message);
            }
            else
            {
                lblRemark.Text = Translation.Txt(CLASS_NAME, "NewVersionSuccessfullyInstalledMessage", "The new version has been successfully installed");
            }
            progressBar1.Style = ProgressBarStyle.Continuous;
            btnInstall.Enabled = false;
            btnClose.Enabled = true;
        }

        #endregion Worker install
    }
}
