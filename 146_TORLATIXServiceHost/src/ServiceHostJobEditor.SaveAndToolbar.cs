/*
 * Edits a service-host job in a form: the job held in m_serviceHostJob is a list of typed
 * parameter objects, and listAssignedJobTypes shows one entry per parameter in the same order.
 * Each type has its own panel. Selecting an entry first copies the open panel back into the
 * parameter object at m_lastAssignedType (GetParam) and then shows the new one. The toolbar
 * creates, opens and saves jobs, either as local .shf files or by publishing maintenance requests
 * when the job is kept on a server. Before a job is replaced, the user is offered a save of the
 * current one.
 */
#region usings

using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;


#endregion

namespace TORLATIX.ServiceHost
{
    public partial class ServiceHostJobEditor : Form
    {
        /// <summary>
        /// Copies the visible panel's controls back into the parameter object at index. Negative or
        /// out-of-range indexes do nothing, so a cleared box (m_lastAssignedType = -1) writes
        /// nothing. The bound is taken from the assigned list but the object comes from JobParams,
        /// so both must hold the same number of items in the same order.
        /// </summary>
        private void GetParam(int index)
        {
            if ((index >= 0) && (index < listAssignedJobTypes.Items.Count))
            {
                // The branch is chosen by the type selected in comboParamType, not by the stored
                // object's Type, so the stored object must be of the class that branch casts to.
                ServiceJobParamType type = (ServiceJobParamType)comboParamType.SelectedValue;
                BaseJobParams jobParams = m_serviceHostJob.JobParams[index];

                // These common fields are written first for every type. The Maintenance branch
                // then overwrites three of them.
                jobParams.Name = textParamName.Text;
                jobParams.DllLibrary = textParamDLL.Text;
                jobParams.EntryPoint = textParamEntry.Text;
                jobParams.StopOnError = checkParamStopOnError.Checked;

                switch (type)
                {
                    // Both transfer endpoints are filled from their own set of controls. The
                    // endpoint Type and Direction are stored as the combo boxes' selected indexes,
                    // so the order of the combo items must match the enum and direction numbering.
                    case ServiceJobParamType.Transfer:
                        {
                            (jobParams as TransferJobParams).Direction = comboDirection.SelectedIndex;
                            (jobParams as TransferJobParams).Timeout = CoreLib.ToInt(textTimeout.Text, 3000);

                            (jobParams as TransferJobParams).ServerOrPath1.Type = (ServiceHostTransferType)combo1Type.SelectedIndex;
                            (jobParams as TransferJobParams).ServerOrPath1.HostName = text1Host.Text;
                            (jobParams as TransferJobParams).ServerOrPath1.UserName = text1User.Text;
                            (jobParams as TransferJobParams).ServerOrPath1.Password = text1Password.Text;
                            (jobParams as TransferJobParams).ServerOrPath1.RemoteDir = text1Directory.Text;

                            (jobParams as TransferJobParams).ServerOrPath2.Type = (ServiceHostTransferType)combo2Type.SelectedIndex;
                            (jobParams as TransferJobParams).ServerOrPath2.HostName = text2Host.Text;
                            (jobParams as TransferJobParams).ServerOrPath2.UserName = text2User.Text;
                            (jobParams as TransferJobParams).ServerOrPath2.Password = text2Password.Text;
                            (jobParams as TransferJobParams).ServerOrPath2.RemoteDir = text2Directory.Text;
                            break;
                        }

                    // Fills four connection descriptions (source and destination, each with user
                    // and meta databases) from matching control groups, then the media root and
                    // option flags.
                    case ServiceJobParamType.Merger:
                        {
                            (jobParams as MergerJobParams).SrcUserInfo.DatabaseType = (DatabaseType)comboSrcUserDBType.SelectedValue;
                            (jobParams as MergerJobParams).SrcUserInfo.ServerOrPath = textSrcUserServerOrPath.Text;
                            (jobParams as MergerJobParams).SrcUserInfo.Service = textSrcUserService.Text;
                            (jobParams as MergerJobParams).SrcUserInfo.DatabaseName = textSrcUserDatabase.Text;
                            (jobParams as MergerJobParams).SrcUserInfo.Authentication = (AuthenticationType)comboSrcUserAuthentication.SelectedValue;
                            (jobParams as MergerJobParams).SrcUserInfo.UserName = textSrcUserName.Text;
                            (jobParams as MergerJobParams).SrcUserInfo.Password = textSrcUserPassword.Text;

                            (jobParams as MergerJobParams).SrcMetaInfo.DatabaseType = (DatabaseType)comboSrcMetaDBType.SelectedValue;
                            (jobParams as MergerJobParams).SrcMetaInfo.ServerOrPath = textSrcMetaServerOrPath.Text;
                            (jobParams as MergerJobParams).SrcMetaInfo.Service = textSrcMetaService.Text;
                            (jobParams as MergerJobParams).SrcMetaInfo.DatabaseName = textSrcMetaDatabase.Text;
                            (jobParams as MergerJobParams).SrcMetaInfo.Authentication = (AuthenticationType)comboSrcMetaAuthentication.SelectedValue;
                            (jobParams as MergerJobParams).SrcMetaInfo.UserName = textSrcMetaName.Text;
                            (jobParams as MergerJobParams).SrcMetaInfo.Password = textSrcMetaPassword.Text;

                            (jobParams as MergerJobParams).DstUserInfo.DatabaseType = (DatabaseType)comboDstUserDBType.SelectedValue;
                            (jobParams as MergerJobParams).DstUserInfo.ServerOrPath = textDstUserServerOrPath.Text;
                            (jobParams as MergerJobParams).DstUserInfo.Service = textDstUserService.Text;
                            (jobParams as MergerJobParams).DstUserInfo.DatabaseName = textDstUserDatabase.Text;
                            (jobParams as MergerJobParams).DstUserInfo.Authentication = (AuthenticationType)comboDstUserAuthentication.SelectedValue;
                            (jobParams as MergerJobParams).DstUserInfo.UserName = textDstUserName.Text;
                            (jobParams as MergerJobParams).DstUserInfo.Password = textDstUserPassword.Text;

                            (jobParams as MergerJobParams).DstMetaInfo.DatabaseType = (DatabaseType)comboDstMetaDBType.SelectedValue;
                            (jobParams as MergerJobParams).DstMetaInfo.ServerOrPath = textDstMetaServerOrPath.Text;
                            (jobParams as MergerJobParams).DstMetaInfo.Service = textDstMetaService.Text;
                            (jobParams as MergerJobParams).DstMetaInfo.DatabaseName = textDstMetaDatabase.Text;
                            (jobParams as MergerJobParams).DstMetaInfo.Authentication = (AuthenticationType)comboDstMetaAuthentication.SelectedValue;
                            (jobParams as MergerJobParams).DstMetaInfo.UserName = textDstMetaName.Text;
                            (jobParams as MergerJobParams).DstMetaInfo.Password = textDstMetaPassword.Text;

                            (jobParams as MergerJobParams).SrcMediaRoot = textSrcMedia.Text;

                            // options
                            (jobParams as MergerJobParams).ObjectHistory = checkObjectHistory.Checked;
                            (jobParams as MergerJobParams).ImportDrawings = checkImportDrawings.Checked;
                            (jobParams as MergerJobParams).UseTimestamps = checkUseTimestamps.Checked;
                            (jobParams as MergerJobParams).LogDuplicates = checkLogDuplicates.Checked;
                            (jobParams as MergerJobParams).SimulationMode = checkSimulation.Checked;
                            (jobParams as MergerJobParams).UseUpDownStream = checkUseUpDown.Checked;

                            (jobParams as MergerJobParams).ObjectHistory = checkObjectHistory.Checked;
                            (jobParams as MergerJobParams).ImportCleverScans = checkImportCleverScans.Checked;
                            (jobParams as MergerJobParams).ProtectObjects = checkProtectObjects.Checked;
                            (jobParams as MergerJobParams).UserOptions = textUserOptions.Text;
                            (jobParams as MergerJobParams).MetaOptions = textMetaOptions.Text;

                            (jobParams as MergerJobParams).StatusMergeEnabled = checkEnableStatusMerge.Checked;
                            (jobParams as MergerJobParams).MergeStatus = checkMergeForObjects.Checked ? 1 : 0;
                            // Maps the radio buttons to GaebStatus: radioMergeforMethods gives 1,
                            // radioGAEBTypeMerge gives 2, and when neither is checked the value
                            // also falls back to 1. WorkStatus is always stored as 0.
                            if (radioMergeforMethods.Checked)
                            {
                                (jobParams as MergerJobParams).GaebStatus = 1;
                            }
                            else if (radioGAEBTypeMerge.Checked)
                            {
                                (jobParams as MergerJobParams).GaebStatus = 2;
                            }
                            else
                            {
                                (jobParams as MergerJobParams).GaebStatus = 1;
                            }
                            (jobParams as MergerJobParams).WorkStatus = 0;

                            (jobParams as MergerJobParams).MultipleTargets = checkAcceptMultiTargets.Checked;
                            break;
                        }

                    // A maintenance step keeps no DLL, entry point or stop-on-error setting, so it
                    // overwrites the values just copied from the common controls.
                    case ServiceJobParamType.Maintenance:
                        {
                            jobParams.DllLibrary = null;
                            jobParams.EntryPoint = null;
                            jobParams.StopOnError = false;

                            (jobParams as MaintenanceJobParams).Maintenance = (ServiceHostMaintenance)comboMaintType.SelectedValue;
                            (jobParams as MaintenanceJobParams).Parameters = new object[10];
                            (jobParams as MaintenanceJobParams).Parameters[0] = textParam0.Text;
                            (jobParams as MaintenanceJobParams).Parameters[1] = textParam1.Text;
                            (jobParams as MaintenanceJobParams).Parameters[2] = textParam2.Text;
                            (jobParams as MaintenanceJobParams).Parameters[3] = textParam3.Text;
                            (jobParams as MaintenanceJobParams).Parameters[4] = textParam4.Text;
                            (jobParams as MaintenanceJobParams).Parameters[5] = textParam5.Text;
                            (jobParams as MaintenanceJobParams).Parameters[6] = textParam6.Text;
                            (jobParams as MaintenanceJobParams).Parameters[7] = textParam7.Text;
                            (jobParams as MaintenanceJobParams).Parameters[8] = textParam8.Text;
                            (jobParams as MaintenanceJobParams).Parameters[9] = textParam9.Text;
                            break;
                        }

                    // Media upload reuses TransferJobParams. Only the first endpoint is fully
                    // filled. The second endpoint gets just its RemoteDir, which here holds the
                    // local directory.
                    case ServiceJobParamType.UploadMediaFiles:
                        {
                            (jobParams as TransferJobParams).Direction = comboUploadDirection.SelectedIndex;
                            (jobParams as TransferJobParams).Timeout = CoreLib.ToInt(textUploadTimeout.Text, 3000);

                            (jobParams as TransferJobParams).ServerOrPath1.Type = (ServiceHostTransferType)comboUploadType.SelectedIndex;
                            (jobParams as TransferJobParams).ServerOrPath1.HostName = textUploadHost.Text;
                            (jobParams as TransferJobParams).ServerOrPath1.UserName = textUploadUser.Text;
                            (jobParams as TransferJobParams).ServerOrPath1.Password = textUploadPassword.Text;
                            (jobParams as TransferJobParams).ServerOrPath1.RemoteDir = textUploadDirectory.Text;

                            (jobParams as TransferJobParams).ServerOrPath2.RemoteDir = textLocalDirectory.Text;

                            (jobParams as TransferJobParams).FolderList = textUploadFolderList.Text;
                            (jobParams as TransferJobParams).FileMasks = textUploadFileMasks.Text;
                            break;
                        }

                    // This case takes every value from properties of a dedicated panel control
                    // instead of from individual form controls. It has no braces, so param is
                    // scoped to the whole switch block.
                    case ServiceJobParamType.CityworksExport:
                        CityworksExportParams param = jobParams as CityworksExportParams;

                        param.SrcUserInfo.DatabaseType = panelCityworksExport.SrcDatabaseType;
                        param.SrcUserInfo.ServerOrPath = panelCityworksExport.SrcUserServerOrPath;
                        param.SrcUserInfo.Service = panelCityworksExport.SrcUserService;
                        param.SrcUserInfo.DatabaseName = panelCityworksExport.SrcUserDatabase;
                        param.SrcUserInfo.Authentication = panelCityworksExport.SrcUserAuthentication;
                        param.SrcUserInfo.UserName = panelCityworksExport.SrcUserName;
                        param.SrcUserInfo.Password = panelCityworksExport.SrcUserPassword;

                        param.SrcMetaInfo.DatabaseType = panelCityworksExport.SrcMetaDatabaseType;
                        param.SrcMetaInfo.ServerOrPath = panelCityworksExport.SrcMetaServerOrPath;
                        param.SrcMetaInfo.Service = panelCityworksExport.SrcMetaService;
                        param.SrcMetaInfo.DatabaseName = panelCityworksExport.SrcMetaDatabase;
                        param.SrcMetaInfo.Authentication = panelCityworksExport.SrcMetaAuthentication;
                        param.SrcMetaInfo.UserName = panelCityworksExport.SrcMetaName;
                        param.SrcMetaInfo.Password = panelCityworksExport.SrcMetaPassword;

                        param.Login = panelCityworksExport.CityworksUser;
                        param.Password = panelCityworksExport.CitiworksPassword;
                        param.ServerUrl = panelCityworksExport.CitiworksServerURL;
                        param.PathToMedia = panelCityworksExport.CitiworksMediaPath;
                        param.EntityType = panelCityworksExport.EntityType;
                        param.WorkOrderTemplate = panelCityworksExport.WorkOrderTemplate;
                        break;
                }

                // always!
                jobParams.Result = null;
            }
        }

        /// <summary>
        /// Offers to save only when a job with at least one parameter exists. The save target
        /// depends on ServiceEnabled: when it is set, the job is saved as a local file, and
        /// otherwise it is sent to the server. Callers run this before replacing or closing the
        /// job, while m_serviceHostJob still holds the old job.
        /// </summary>
        private void SaveJob()
        {
            if (((m_serviceHostJob != null) && (m_serviceHostJob.JobParams != null)) && (m_serviceHostJob.JobParams.Count > 0))
            {
                if (VXMessageBox.Show("Save current job [Yes/No]?", "ValvaRiaServiceHost", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (ServiceHostHelper.ServiceEnabled)
                    {
                        toolButtonSaveLocal_Click(toolButtonSaveLocal, new EventArgs());
                    }
                    else
                    {
                        toolButtonSaveServer_Click(toolButtonSaveServer, new EventArgs());
                    }
                }
            }
        }

        private void SaveParam()
        {
        }

        /// <summary>
        /// Empties the assigned list and resets the state tied to it. The move and delete buttons
        /// are disabled until an entry is selected. m_lastAssignedType = -1 keeps later GetParam
        /// calls from writing into a parameter that is no longer shown.
        /// </summary>
        private void ClearAssignedJobBox()
        {
            listAssignedJobTypes.Items.Clear();

            buttonAssignedUp.Enabled = false;
            buttonAssignedDn.Enabled = false;
            buttonAssignedDelete.Enabled = false;

            m_first = null;
            m_lastAssignedType = -1;
        }

        /// <summary>
        /// Fills the list of step types that can be added. Internal jobs only offer maintenance,
        /// and every other job type offers transfer, merger, media upload and the export step.
        /// Converter, distribution, import and export entries are never offered here, but they can
        /// still appear in a loaded job.
        /// </summary>
        private void ClearAvailableJobs(ServiceHostJobType type)
        {
            listAvailableJobTypes.Items.Clear();
            if (type == ServiceHostJobType.Internal)
            {
                listAvailableJobTypes.Items.Add(P_MAINTENANCE);
            }
            else
            {
                listAvailableJobTypes.Items.Add(P_TRANSFER);
                listAvailableJobTypes.Items.Add(P_MERGER);
                listAvailableJobTypes.Items.Add(P_UPLOADMEDIAFILES);
                listAvailableJobTypes.Items.Add(P_CITYWORKS_EXPORT);

            }
        }

        #region toolbar events

        /// <summary>
        /// Each "new" handler runs in the same order: first the save prompt for the old job, then
        /// clearing the lists, then creating and showing the new job. Creating before the prompt
        /// would discard the old job unsaved.
        /// </summary>
        private void toolStripNewSingle_Click(object sender, EventArgs e)
        {
            SaveJob();

            ClearAssignedJobBox();
            ClearAvailableJobs(ServiceHostJobType.Single);
            CreateNew(ServiceHostJobType.Single);
            ShowJob(ServiceHostJobType.Single);
        }

        private void toolStripNewTimed_Click(object sender, EventArgs e)
        {
            SaveJob();

            ClearAssignedJobBox();
            ClearAvailableJobs(ServiceHostJobType.Timed);
            CreateNew(ServiceHostJobType.Timed);
            ShowJob(ServiceHostJobType.Timed);
        }

        private void toolStripNewAuto_Click(object sender, EventArgs e)
        {
            SaveJob();

            ClearAssignedJobBox();
            ClearAvailableJobs(ServiceHostJobType.Auto);
            CreateNew(ServiceHostJobType.Auto);
            ShowJob(ServiceHostJobType.Auto);
        }

        private void toolStripNewInternal_Click(object sender, EventArgs e)
        {
            SaveJob();

            ClearAssignedJobBox();
            ClearAvailableJobs(ServiceHostJobType.Internal);
            CreateNew(ServiceHostJobType.Internal);
            ShowJob(ServiceHostJobType.Internal);
        }

        /// <summary>
        /// Opens a local .shf file into the editor. The current job is offered for saving only
        /// after the user has picked a file, so cancelling the dialog leaves everything unchanged.
        /// </summary>
        private void toolButtonOpenLocal_Click(object sender, EventArgs e)
        {
            openFileDialog.Title = "Open job file";
            openFileDialog.InitialDirectory = ServiceHostHelper.JobsPoolPath;
            openFileDialog.Filter = "Job Files (*.shf)|*.shf|All Files (*.*)|*.*";
            openFileDialog.FilterIndex = 0;
            openFileDialog.AddExtension = true;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.DefaultExt = "shf";
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                SaveJob();

                // The assigned list is cleared before loading. If LoadJob returns null, the list
                // stays empty and m_serviceHostJob is null, so the later steps are skipped.
                ClearAssignedJobBox();

                // load the job file
                m_serviceHostJob = ServiceHostHelper.LoadJob(openFileDialog.FileName);

                if (m_serviceHostJob != null)
                {
                    ClearAvailableJobs(m_serviceHostJob.Type);
                    ShowJob(m_serviceHostJob.Type);

                    // Rebuilds the assigned list from the loaded parameters in their stored order,
                    // which keeps list indexes and JobParams indexes aligned. m_first records the
                    // label of the first recognised parameter, and parameters of any other type
                    // get no list entry.
                    foreach (BaseJobParams jobParam in m_serviceHostJob.JobParams)
                    {
                        switch (jobParam.Type)
                        {
                            case ServiceJobParamType.Transfer:
                                listAssignedJobTypes.Items.Add(P_TRANSFER);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_TRANSFER;
                                break;

                            case ServiceJobParamType.Converter:
                                listAssignedJobTypes.Items.Add(P_CONVERTER);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_CONVERTER;
                                break;

                            case ServiceJobParamType.Merger:
                                listAssignedJobTypes.Items.Add(P_MERGER);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_MERGER;
                                break;

                            case ServiceJobParamType.Distribution:
                                listAssignedJobTypes.Items.Add(P_DISTRIBUTION);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_DISTRIBUTION;
                                break;

                            case ServiceJobParamType.Import:
                                listAssignedJobTypes.Items.Add(P_IMPORT);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_IMPORT;
                                break;

                            case ServiceJobParamType.Export:
                                listAssignedJobTypes.Items.Add(P_EXPORT);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_EXPORT;
                                break;

                            case ServiceJobParamType.Maintenance:
                                listAssignedJobTypes.Items.Add(P_MAINTENANCE);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_MAINTENANCE;
                                break;

                            case ServiceJobParamType.UploadMediaFiles:
                                listAssignedJobTypes.Items.Add(P_UPLOADMEDIAFILES);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_UPLOADMEDIAFILES;
                                break;

                            case ServiceJobParamType.CityworksExport:
                                listAssignedJobTypes.Items.Add(P_CITYWORKS_EXPORT);
                                if (string.IsNullOrEmpty(m_first)) m_first = P_CITYWORKS_EXPORT;
                                break;
                        }
                    }

                    // Setting the list's Text selects the first entry with that label, so the
                    // first step is shown after loading.
                    if (!string.IsNullOrEmpty(m_first))
                    {
                        listAssignedJobTypes.Text = m_first;
                    }

                    VXMessageBox.Show("Job sucessfully loaded!", "ValvaRiaServiceHost", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Before asking for a file, GetJob and GetParam(m_lastAssignedType) write the form's
        /// pending edits into the job. The file name defaults to the job name plus ".shf". On a
        /// successful save, the name box takes the chosen file name without its extension, for
        /// example "Nightly.shf" becomes "Nightly".
        /// </summary>
        private void toolButtonSaveLocal_Click(object sender, EventArgs e)
        {
            // save selected job file
            if (m_serviceHostJob != null)
            {
                // get and save current assigned type in corresponding job
                GetJob();
                GetParam(m_lastAssignedType);

                saveFileDialog.Title = "Save job file";
                saveFileDialog.InitialDirectory = ServiceHostHelper.JobsPoolPath;
                saveFileDialog.Filter = "Job Files (*.shf)|*.shf|All Files (*.*)|*.*";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.AddExtension = true;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.DefaultExt = "shf";
                saveFileDialog.FileName = m_serviceHostJob.Name + ".shf";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    if (ServiceHostHelper.SaveJob(m_serviceHostJob, saveFileDialog.FileName))
                    {
                        textName.Text = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                    }

                    VXMessageBox.Show("Job sucessfully saved!", "ValvaRiaServiceHost", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Sends a request for the server's JobsPool file list. Nothing is loaded here. The request
        /// is only sent when no browser window is open, so a second click while it is open does
        /// nothing.
        /// </summary>
        private void toolButtonOpenServer_Click(object sender, EventArgs e)
        {
            if ((m_browser == null) || m_browser.IsDisposed)
            {
                Publish("Maintenance.RequestFileList", new string[] { "JobsPool" });
            }
        }

        /// <summary>
        /// Saves the job on the server. Nothing is done while a browser window is open or when no
        /// publisher exists. The user enters a file name, with the job name plus ".shf" as the
        /// default. The pending edits are then copied into the job, and the job name is set to that
        /// file name without its extension. The job is serialized to a string and published
        /// together with the file name. An empty input or an empty serialization sends nothing.
        /// </summary>
        private void toolButtonSaveServer_Click(object sender, EventArgs e)
        {
            if ((m_browser == null) || m_browser.IsDisposed)
            {
                if ((m_serviceHostJob != null) && (m_publisher != null))
                {
                    BaseInputBox inputBox = new BaseInputBox();
                    if (inputBox.ShowDialog("File name?", "ValvaRiaServiceHost", "", m_serviceHostJob.Name + ".shf") == DialogResult.OK)
                    {
                        string fname = inputBox.Input;
                        if (!string.IsNullOrEmpty(fname))
                        {
                            // get and save current assigned type in corresponding job
                            GetJob();
                            GetParam(m_lastAssignedType);

                            m_serviceHostJob.Name = Path.GetFileNameWithoutExtension(fname);
                            string job = ServiceHostHelper.JobToSerial(m_serviceHostJob);
                            if (!string.IsNullOrEmpty(job))
                            {
                                Publish("Maintenance.RequestSaveJob", new string[] { fname, job });

                                textName.Text = m_serviceHostJob.Name;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The exit button offers to save the job and then closes the form.
        /// </summary>
        private void toolStipButtonExit_Click(object sender, EventArgs e)
        {
            SaveJob();

            Close();
        }

        #endregion

        #region button events

        /// <summary>
        /// With ServiceEnabled set, the trigger directory is picked locally. The FTP directory box
        /// gets the last path segment, for example C:\Jobs\In gives "In". Otherwise the trigger
        /// list is requested from the maintenance target, again only while no browser window is
        /// open.
        /// </summary>
        private void buttonTrigger_Click(object sender, EventArgs e)
        {
            if (ServiceHostHelper.ServiceEnabled)
            {
                folderBrowserDialog.Description = "Choose the trigger directory";
                folderBrowserDialog.SelectedPath = @"C:\";
                folderBrowserDialog.ShowNewFolderButton = false;
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textTrigger.Text = folderBrowserDialog.SelectedPath;
                    textFTPDirectory.Text = Path.GetFileName(folderBrowserDialog.SelectedPath);
                }
            }
            else if ((m_browser == null) || m_browser.IsDisposed)
            {
                Publish("Maintenance.RequestTriggers", new string[] { ServiceHostHelper.MaintenanceName });
            }
        }

        /// <summary>
        /// Adds a new step of the type double-clicked in the available list. All panels are hidden
        /// first, so at most one panel is visible afterwards.
        /// </summary>
        private void listTools_DoubleClick(object sender, EventArgs e)
        {
            if (m_serviceHostJob != null)
            {
                // we save current parameters, if any, before switching
                SaveParam();

                // Stays Undefined when the list text matches no known label, and CreateNewParam
                // then receives Undefined.
                ServiceJobParamType type = ServiceJobParamType.Undefined;

                panelTransfer.Visible = false;
                panelConverter.Visible = false;
                panelMerger.Visible = false;
                panelDistribution.Visible = false;
                panelImport.Visible = false;
                panelExport.Visible = false;
                panelMaintenance.Visible = false;
                panelUploadMediaFiles.Visible = false;
                panelCityworksExport.Visible = false;

                switch (listAvailableJobTypes.Text)
                {
                    case P_TRANSFER:
                        type = ServiceJobParamType.Transfer;
                        panelTransfer.Visible = true;
                        break;

                    case P_CONVERTER:
                        type = ServiceJobParamType.Converter;
                        panelConverter.Visible = true;
                        break;

                    case P_MERGER:
                        type = ServiceJobParamType.Merger;
                        panelMerger.Visible = true;
                        break;

                    case P_DISTRIBUTION:
                        type = ServiceJobParamType.Distribution;
                        panelDistribution.Visible = true;
                        break;

                    case P_IMPORT:
                        type = ServiceJobParamType.Import;
                        panelImport.Visible = true;
                        break;

                    case P_EXPORT:
                        type = ServiceJobParamType.Export;
                        panelExport.Visible = true;
                        break;

                    case P_MAINTENANCE:
                        type = ServiceJobParamType.Maintenance;
                        panelMaintenance.Visible = true;
                        break;

                    case P_UPLOADMEDIAFILES:
                        type = ServiceJobParamType.UploadMediaFiles;
                        panelUploadMediaFiles.Visible = true;
                        break;

                    case P_CITYWORKS_EXPORT:
                        type = ServiceJobParamType.CityworksExport;
                        panelCityworksExport.Visible = false;
                        break;
                }

                // The new parameter is created before its label is added, and the new last entry
                // is then selected. The label and the parameter must end up at the same index,
                // because later lookups go by list index.
                CreateNewParam(type);

                listAssignedJobTypes.Items.Add(listAvailableJobTypes.Text);
                listAssignedJobTypes.SelectedIndex = listAssignedJobTypes.Items.Count - 1;
            }
        }

        #endregion

        #region general events

        /// <summary>
        /// Runs when the assigned list's selection changes. It first saves the previously shown
        /// parameter through GetParam, then shows the panel for the new entry and loads its values.
        /// Example: moving from entry 0 to entry 2 writes the panel into JobParams[0], shows
        /// JobParams[2], and stores 2 in m_lastAssignedType.
        /// </summary>
        private void listItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_serviceHostJob != null)
            {
                // we save current parameters, if any, before switching
                if (m_lastAssignedType >= 0)
                {
                    GetParam(m_lastAssignedType);
                }

                // enable buttons
                buttonAssignedUp.Enabled = true;
                // Once any entry is selected, the move and delete buttons are enabled without
                // checking its position in the list.
                buttonAssignedDn.Enabled = true;
                buttonAssignedDelete.Enabled = true;

                panelTransfer.Visible = false;
                panelConverter.Visible = false;
                panelMerger.Visible = false;
                panelDistribution.Visible = false;
                panelImport.Visible = false;
                panelExport.Visible = false;
                panelMaintenance.Visible = false;
                panelUploadMediaFiles.Visible = false;
                panelCityworksExport.Visible = false;

                // get selected assigned items
                int selected = listAssignedJobTypes.SelectedIndex;
                // The panel is chosen from the entry's label, and the data from its index. An
                // unmatched label leaves Undefined and no panel visible.
                ServiceJobParamType type = ServiceJobParamType.Undefined;

                switch (listAssignedJobTypes.Text)
                {
                    case P_TRANSFER:
                        type = ServiceJobParamType.Transfer;
                        panelTransfer.Visible = true;
                        break;

                    case P_CONVERTER:
                        type = ServiceJobParamType.Converter;
                        panelConverter.Visible = true;
                        break;

                    case P_MERGER:
                        type = ServiceJobParamType.Merger;
                        panelMerger.Visible = true;
                        break;

                    case P_DISTRIBUTION:
                        type = ServiceJobParamType.Distribution;
                        panelDistribution.Visible = true;
                        break;

                    case P_IMPORT:
                        type = ServiceJobParamType.Import;
                        panelImport.Visible = true;
                        break;

                    case P_EXPORT:
                        type = ServiceJobParamType.Export;
                        panelExport.Visible = true;
                        break;

                    case P_MAINTENANCE:
                        type = ServiceJobParamType.Maintenance;
                        panelMaintenance.Visible = true;
                        break;

                    case P_UPLOADMEDIAFILES:
                        type = ServiceJobParamType.UploadMediaFiles;
                        panelUploadMediaFiles.Visible = true;
                        break;

                    case P_CITYWORKS_EXPORT:
                        type = ServiceJobParamType.CityworksExport;
                        panelCityworksExport.Visible = true;
                        break;
                }

                // if job is correct, we show selected one in the panel
                if ((selected >= 0) && (selected < m_serviceHostJob.JobParams.Count()))
                {
                    // ShowParam is only called for an index inside JobParams, so a selection of -1
                    // or a list longer than JobParams shows no data. The index is still stored
                    // below.
                    ShowParam(type, m_serviceHostJob.JobParams[selected]);
                }

                // save new index
                m_lastAssignedType = selected;
            }
        }

        /// <summary>
        /// Opens the merger settings dialog with strategy 0 and the current user and meta option
        /// strings. The two text boxes are updated only when the dialog returns OK, so cancelling
        /// keeps the old options.
        /// </summary>
        private void buttonMergerOptions_Click(object sender, EventArgs e)
        {
            ServiceHostMergerSettings options = new ServiceHostMergerSettings();
            options.StartPosition = FormStartPosition.CenterScreen;
            options.Strategy = 0;
            options.UserOptions = textUserOptions.Text;
            options.MetaOptions = textMetaOptions.Text;
            if (options.ShowDialog(this) == DialogResult.OK)
            {
                textUserOptions.Text = options.UserOptions;
                textMetaOptions.Text = options.MetaOptions;
            }
        }

        #endregion
    }
}
