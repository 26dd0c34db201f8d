/*
 * Builds, displays and reads back service-host job definitions in an editor dialog. ShowDialog
 * hooks the message subscriber and locks the server load/save commands when the service is
 * enabled, and FormClosing unhooks the subscriber. CreateNew replaces the shared m_serviceHostJob
 * with a defaulted job, and CreateNewParam appends a defaulted step to that job's JobParams, so a
 * job with a list must exist before any step is added. ShowJob and ShowParam copy model values
 * into the controls and switch controls and panels on or off by type. GetJob copies the job-level
 * controls back into the same m_serviceHostJob.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Sx;
using TORLATIX.Sx.Message;
using TORLATIX.Sx.Settings;
using TORLATIX.Sx.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using ValvaRia.Interfaces;
using System.Runtime.CompilerServices;

namespace TORLATIX.ServiceHost
{
    public partial class ServiceHostJobEditor : System.Windows.Forms.Form
    {
        #region Init Form

        /// <summary>
        /// Declared with new rather than override, so this setup runs only when the call is made
        /// through a ServiceHostJobEditor reference; a call through a Form reference goes straight
        /// to Form.ShowDialog and skips the IP label, the subscription and the menu lockout.
        /// </summary>
        public new System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            // Filled on each show, so the label reflects the address at the moment the dialog
            // opens rather than when the form was constructed.
            this.labelLocalIP.Text = "Local IP: " + CoreLib.GetLocalIPAddress();

            // The subscriber is optional; without one the dialog still opens but no
            // MessageReceiver callbacks arrive while it is shown.
            if (m_subscriber != null)
            {
                // Added on each call. FormClosing removes one handler per close, so every show is
                // matched by one close and handlers do not pile up across repeated shows.
                m_subscriber.MessageHandler += new ServiceHost_MessageReceived(MessageReceiver);
            }

            // When the service is enabled, all four server load/save entry points are disabled:
            // the two menu items and the two toolbar buttons. Nothing here re-enables them, so
            // they stay off for the life of this form instance.
            if (ServiceHostHelper.ServiceEnabled)
            {
                menuItemFileLoadFromServer.Enabled = false;
                menuItemFileSaveToServer.Enabled = false;
                toolButtonOpenServer.Enabled = false;
                toolButtonSaveServer.Enabled = false;
            }

            // Blocks until the form closes. FormClosing has therefore already run and unsubscribed
            // by the time the result is returned.
            return base.ShowDialog(owner);
        }

        /// <summary>
        /// Counterpart of the subscription in ShowDialog, and it runs on every close path,
        /// including cancel and the window close box.
        /// </summary>
        private void ServiceHostNew_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_subscriber != null)
            {
                // A freshly created delegate still removes the earlier one, because delegate
                // equality compares the target object and the method, not the delegate instance.
                m_subscriber.MessageHandler -= new ServiceHost_MessageReceived(MessageReceiver);
            }
        }

        /// <summary>
        /// Discards any current job and starts a new one in memory only. The form is not refreshed
        /// here, so the caller has to follow with ShowJob to show the new values.
        /// </summary>
        private void CreateNew(ServiceHostJobType type)
        {
            // Hides every step panel, so no panel from a previously selected step stays visible
            // over the blank job.
            panelTransfer.Visible = false;
            panelConverter.Visible = false;
            panelMerger.Visible = false;
            panelDistribution.Visible = false;
            panelImport.Visible = false;
            panelExport.Visible = false;
            panelMaintenance.Visible = false;
            panelUploadMediaFiles.Visible = false;
            panelCityworksExport.Visible = false;

            m_serviceHostJob = new ServiceHostJob();

            // A new Guid on each call, so two jobs created in one session never share a key even
            // if the user leaves every other field unchanged.
            m_serviceHostJob.PrimaryKey = Guid.NewGuid();
            // Placeholder texts rather than empty strings. GetJob reads the text boxes back
            // verbatim, so a job saved without edits keeps these exact strings as its name and
            // description.
            m_serviceHostJob.Name = "<Enter new job name...>";
            m_serviceHostJob.Description = "<Enter new job description...>";
            m_serviceHostJob.Type = type;
            m_serviceHostJob.DateTime = System.DateTime.Now;
            // Neutral baseline shared by all types. The switch below overrides only the fields
            // that matter for each type.
            m_serviceHostJob.Priority = 0;
            m_serviceHostJob.Intervall = ServiceHostJobIntervall.Undefined;
            m_serviceHostJob.SenderId = ServiceHostHelper.SenderId();
            // Sender name is the computer name and login user joined by a backslash, for example a
            // machine PC01 and user jdoe give "PC01\jdoe".
            m_serviceHostJob.SenderName = CoreLib.ComputerName() + "\\" + ServiceHostHelper.LoginUser;
            m_serviceHostJob.JobParams = new List<BaseJobParams>();
            // The job-level server configuration starts with the editor's host name and fixed
            // credentials, and an empty remote directory. ShowJob places these in the FTP text
            // boxes, where they can be edited.
            m_serviceHostJob.ServerConfig = new ServerConfiguration();
            m_serviceHostJob.ServerConfig.HostName = m_serviceHost;
            m_serviceHostJob.ServerConfig.UserName = "FTP-User";
            m_serviceHostJob.ServerConfig.Password = "ftpuser";
            m_serviceHostJob.ServerConfig.RemoteDir = "";

            { // default values based on job definition type
                // Single jobs get priority 5 and Timed jobs a daily interval. Internal and Auto
                // keep priority 0 and an Undefined interval. Any other value matches no case and
                // also keeps those baseline values.
                switch (type)
                {
                    case ServiceHostJobType.Single:
                        m_serviceHostJob.Priority = 5;
                        break;
                    case ServiceHostJobType.Timed:
                        m_serviceHostJob.Intervall = ServiceHostJobIntervall.EveryDay;
                        break;
                    case ServiceHostJobType.Internal:
                        break;
                    case ServiceHostJobType.Auto:
                        break;
                }
            }
            // A new job has no run history, so status and result start null and textResult shows
            // empty after ShowJob.
            m_serviceHostJob.Status = null;
            m_serviceHostJob.Result = null;
        }

        /// <summary>
        /// Precondition: m_serviceHostJob and its JobParams list must be non-null. CreateNew sets
        /// up both, and GetJob creates the list if it is missing. The new step is appended at the
        /// end of the list.
        /// </summary>
        private void CreateNewParam(ServiceJobParamType type)
        {
            // The type must match one of the cases below. Otherwise param stays null, and the
            // shared assignments after the switch throw a NullReferenceException before anything
            // is added to the job.
            BaseJobParams param = null;

            switch (type)
            {
                case ServiceJobParamType.Transfer:
                    param = new TransferJobParams();
                    // Transfer steps have no external library or entry point. Both endpoints start
                    // as ServerConfiguration objects typed Undefined, so ShowParam can read their
                    // Type and fields without null checks.
                    param.DllLibrary = null;
                    param.EntryPoint = null;
                    (param as TransferJobParams).Direction = 0;
                    (param as TransferJobParams).Timeout = 3000;
                    (param as TransferJobParams).ServerOrPath1 = new ServerConfiguration();
                    (param as TransferJobParams).ServerOrPath1.Type = ServiceHostTransferType.Undefined;
                    (param as TransferJobParams).ServerOrPath2 = new ServerConfiguration();
                    (param as TransferJobParams).ServerOrPath2.Type = ServiceHostTransferType.Undefined;
                    break;
                case ServiceJobParamType.Converter:
                    param = new ConverterJobParams();
                    // Converter, Merger, Distribution, Import, Export and the last export type
                    // each name a library and an entry point "Start". ShowParam shows both in
                    // disabled text boxes, so they cannot be edited in this form.
                    param.DllLibrary = "TORLATIX.ValvaRia.Converter.dll";
                    param.EntryPoint = "Start";
                    break;
                case ServiceJobParamType.Merger:
                    param = new MergerJobParams();
                    param.DllLibrary = "TORLATIX.ValvaRia.Merger.dll";
                    param.EntryPoint = "Start";
                    // Merger steps get four connection descriptions: source user and meta, and
                    // destination user and meta. The two sources use DatabaseType.Oracle with "*"
                    // for server and database, and Authentication Unknown.
                    ServiceConnectionInfo srcUserInfo = new ServiceConnectionInfo();
                    srcUserInfo.DatabaseType = TORLATIX.Data.DatabaseType.Oracle;
                    srcUserInfo.ServerOrPath = "*";
                    srcUserInfo.DatabaseName = "*";
                    srcUserInfo.Authentication = TORLATIX.Data.AuthenticationType.Unknown;
                    srcUserInfo.Options = null;
                    ServiceConnectionInfo srcMetaInfo = new ServiceConnectionInfo();
                    srcMetaInfo.DatabaseType = TORLATIX.Data.DatabaseType.Oracle;
                    srcMetaInfo.ServerOrPath = "*";
                    srcMetaInfo.DatabaseName = "*";
                    srcMetaInfo.Authentication = TORLATIX.Data.AuthenticationType.Unknown;
                    srcMetaInfo.Options = null;
                    // The destinations use DatabaseType.MicrosoftSqlServer on server ".", service
                    // "SQLEXPRESS" and Windows authentication. They differ only in database name:
                    // WCUSER for user data and WCMETA for meta data.
                    ServiceConnectionInfo dstUserInfo = new ServiceConnectionInfo();
                    dstUserInfo.DatabaseType = TORLATIX.Data.DatabaseType.MicrosoftSqlServer;
                    dstUserInfo.ServerOrPath = ".";
                    dstUserInfo.Service = "SQLEXPRESS";
                    dstUserInfo.DatabaseName = "WCUSER";
                    dstUserInfo.Authentication = TORLATIX.Data.AuthenticationType.Windows;
                    srcMetaInfo.Options = null;
                    ServiceConnectionInfo dstMetaInfo = new ServiceConnectionInfo();
                    dstMetaInfo.DatabaseType = TORLATIX.Data.DatabaseType.MicrosoftSqlServer;
                    dstMetaInfo.ServerOrPath = ".";
                    dstMetaInfo.Service = "SQLEXPRESS";
                    dstMetaInfo.DatabaseName = "WCMETA";
                    dstMetaInfo.Authentication = TORLATIX.Data.AuthenticationType.Windows;
                    srcMetaInfo.Options = null;
                    
                    (param as MergerJobParams).SrcUserInfo = srcUserInfo;
                    (param as MergerJobParams).SrcMetaInfo = srcMetaInfo;
                    (param as MergerJobParams).DstUserInfo = dstUserInfo;
                    (param as MergerJobParams).DstMetaInfo = dstMetaInfo;
                    (param as MergerJobParams).SrcMediaRoot = "*";
                    (param as MergerJobParams).ObjectHistory = false;
                    (param as MergerJobParams).UseTimestamps = false;
                    (param as MergerJobParams).SimulationMode = false;
                    (param as MergerJobParams).FullCopyMode = false;
                    (param as MergerJobParams).LogDuplicates = true;
                    (param as MergerJobParams).UseUpDownStream = true;
                    (param as MergerJobParams).ImportDrawings = true;
                    (param as MergerJobParams).ImportCleverScans = true;
                    (param as MergerJobParams).UserOptions = "33111111111333111133320010000000";
                    (param as MergerJobParams).MetaOptions = "33333000033333300000000000000000";
                    (param as MergerJobParams).StatusMergeEnabled = false;
                    (param as MergerJobParams).MergeStatus = 0;
                    (param as MergerJobParams).GaebStatus = 0;
                    (param as MergerJobParams).WorkStatus = 0;
                    (param as MergerJobParams).MultipleTargets = false;

                    // The Merger defaults set above include fixed UserOptions and MetaOptions
                    // strings. ShowParam copies both unchanged into textUserOptions and
                    // textMetaOptions.
                    break;
                case ServiceJobParamType.Distribution:
                    param = new DistributionJobParams();
                    param.DllLibrary = "TORLATIX.ValvaRia.MediaDistribution.dll";
                    param.EntryPoint = "Start";
                    break;
                case ServiceJobParamType.Import:
                    param = new ImportJobParams();
                    param.DllLibrary = "TORLATIX.ValvaRia.ImportExport.dll";
                    param.EntryPoint = "Start";
                    break;
                case ServiceJobParamType.Export:
                    param = new ExportJobParams();
                    // Export shares its library with Import. The step type and the params class
                    // are all that tell the two apart.
                    param.DllLibrary = "TORLATIX.ValvaRia.ImportExport.dll";
                    param.EntryPoint = "Start";
                    break;
                case ServiceJobParamType.Maintenance:
                    param = new MaintenanceJobParams();
                    param.DllLibrary = null;
                    param.EntryPoint = null;
                    (param as MaintenanceJobParams).Parameters = new object[10];
                    // The only case that also touches form controls. It clears the maintenance
                    // combo and the ten parameter boxes directly, so the panel starts blank
                    // whether or not ShowParam is called afterwards.
                    comboMaintType.SelectedValue = ServiceHostMaintenance.Undefined;
                    textParam0.Text = null;
                    textParam1.Text = null;
                    textParam2.Text = null;
                    textParam3.Text = null;
                    textParam4.Text = null;
                    textParam5.Text = null;
                    textParam6.Text = null;
                    textParam7.Text = null;
                    textParam8.Text = null;
                    textParam9.Text = null;
                    break;
                case ServiceJobParamType.UploadMediaFiles:
                    // Upload steps reuse TransferJobParams with the same defaults as Transfer,
                    // plus a file mask of "*.*". The stored Type is still UploadMediaFiles, so
                    // ShowParam picks the upload panel by Type and not by the params class.
                    param = new TransferJobParams();
                    param.DllLibrary = null;
                    param.EntryPoint = null;
                    (param as TransferJobParams).Direction = 0;
                    (param as TransferJobParams).Timeout = 3000;
                    (param as TransferJobParams).ServerOrPath1 = new ServerConfiguration();
                    (param as TransferJobParams).ServerOrPath1.Type = ServiceHostTransferType.Undefined;
                    (param as TransferJobParams).ServerOrPath2 = new ServerConfiguration();
                    (param as TransferJobParams).ServerOrPath2.Type = ServiceHostTransferType.Undefined;
                    (param as TransferJobParams).FileMasks = "*.*";
                    break;
                case ServiceJobParamType.CityworksExport:
                    param = new CityworksExportParams();
                    param.DllLibrary = "TORLATIX.ValvaRia.DataExchange.DataExchangeServiceHost.dll";
                    param.EntryPoint = "Start";
                    break;
            }

            // Common fields for every step: a new Guid, a placeholder name, StopOnError off, and
            // no status or result yet.
            param.PrimaryKey = Guid.NewGuid();
            param.Name = "<Enter new parameter name...>";
            param.Type = type;
            param.StopOnError = false;
            param.Status = null;
            param.Result = null;

            // Only the in-memory list changes here. Nothing is saved or redrawn until other code
            // acts on the job.
            m_serviceHostJob.JobParams.Add(param);
        }

        /// <summary>
        /// The type argument, not m_serviceHostJob.Type, decides which scheduling controls are
        /// enabled. When no job exists the method does nothing, and even listAvailableJobTypes
        /// keeps its previous state.
        /// </summary>
        private void ShowJob(ServiceHostJobType type)
        {
            if (m_serviceHostJob != null)
            {
                // Single enables only priority. Timed enables the start time and interval. Auto
                // enables the trigger path and its button. Internal disables all of them. The
                // disabled controls are still filled below, so their values stay visible.
                switch (type)
                {
                    case ServiceHostJobType.Single:
                        textPriority.Enabled = true;
                        dateTimeStartTime.Enabled = false;
                        comboIntervall.Enabled = false;
                        textTrigger.Enabled = false;
                        buttonTrigger.Enabled = false;
                        break;
                    case ServiceHostJobType.Timed:
                        textPriority.Enabled = false;
                        dateTimeStartTime.Enabled = true;
                        comboIntervall.Enabled = true;
                        textTrigger.Enabled = false;
                        buttonTrigger.Enabled = false;
                        break;
                    case ServiceHostJobType.Auto:
                        textPriority.Enabled = false;
                        dateTimeStartTime.Enabled = false;
                        comboIntervall.Enabled = false;
                        textTrigger.Enabled = true;
                        buttonTrigger.Enabled = true;
                        break;
                    case ServiceHostJobType.Internal:
                        textPriority.Enabled = false;
                        dateTimeStartTime.Enabled = false;
                        comboIntervall.Enabled = false;
                        textTrigger.Enabled = false;
                        buttonTrigger.Enabled = false;
                        break;
                }

                textName.Text = m_serviceHostJob.Name;
                textDescription.Text = m_serviceHostJob.Description;
                comboType.SelectedValue = m_serviceHostJob.Type;
                // The creation timestamp is shown as text only. GetJob never reads textCreated
                // back, so it cannot be changed through this form.
                textCreated.Text = m_serviceHostJob.DateTime.ToString() ?? "";
                textPriority.Text = m_serviceHostJob.Priority.ToString() ?? "";
                // StartTime is nullable. When it is null the picker keeps whatever value it
                // already had, and GetJob later writes that value into StartTime unconditionally.
                // A job with no start time therefore gains one once GetJob runs.
                if(m_serviceHostJob.StartTime != null)
                {
                    dateTimeStartTime.Value = (DateTime)m_serviceHostJob.StartTime;
                }
                // Relies on SelectedValue of comboIntervall being bound to ServiceHostJobIntervall
                // values, which is also what GetJob casts back.
                comboIntervall.SelectedValue = m_serviceHostJob.Intervall;
                textSender.Text = m_serviceHostJob.SenderName;
                textTrigger.Text = m_serviceHostJob.TriggerPath;

                // A job without a server configuration leaves the four FTP boxes as they were.
                // GetJob then creates a new configuration from those leftover texts.
                if (m_serviceHostJob.ServerConfig != null)
                {
                    textFTPHost.Text = m_serviceHostJob.ServerConfig.HostName;
                    textFTPUser.Text = m_serviceHostJob.ServerConfig.UserName;
                    textFTPPassword.Text = m_serviceHostJob.ServerConfig.Password;
                    textFTPDirectory.Text = m_serviceHostJob.ServerConfig.RemoteDir;
                }

                textResult.Text = m_serviceHostJob.Result;

                // The available job types list opens only after a job has been shown. Step types
                // can then be picked only once a job exists to receive them, which is what
                // CreateNewParam needs.
                listAvailableJobTypes.Enabled = true;
            }
        }

        /// <summary>
        /// As with ShowJob, the type argument picks the panel. It should match param.Type, because
        /// each case casts param to the class built for that type in CreateNewParam. A null param
        /// leaves the form unchanged.
        /// </summary>
        private void ShowParam(ServiceJobParamType type, BaseJobParams param)
        {
            if (param != null)
            {
                // Hides every panel first, so exactly one panel, the one for the step's type, is
                // visible after the switch.
                panelTransfer.Visible = false;
                panelConverter.Visible = false;
                panelMerger.Visible = false;
                panelDistribution.Visible = false;
                panelImport.Visible = false;
                panelExport.Visible = false;
                panelMaintenance.Visible = false;
                panelUploadMediaFiles.Visible = false;
                panelCityworksExport.Visible = false;

                // DLL and entry point are display-only for every step type.
                textParamDLL.Enabled = false;
                textParamEntry.Enabled = false;
                textParamName.Text = param.Name;
                comboParamType.SelectedValue = param.Type;
                textParamDLL.Text = param.DllLibrary;
                textParamEntry.Text = param.EntryPoint;
                checkParamStopOnError.Checked = param.StopOnError;
                textParamResult.Text = param.Result;

                switch (type)
                {
                    case ServiceJobParamType.Transfer:
                        panelTransfer.Visible = true;
                        // Direction and the endpoint Type are used as combo positions, not as
                        // values. The enum's integer value must equal the item's position in the
                        // combo; a value with no item at that position makes the SelectedIndex
                        // setter throw ArgumentOutOfRangeException.
                        comboDirection.SelectedIndex = (param as TransferJobParams).Direction;
                        textTimeout.Text = (param as TransferJobParams).Timeout.ToString();
                        combo1Type.SelectedIndex = (int)(param as TransferJobParams).ServerOrPath1.Type;
                        text1Host.Text = (param as TransferJobParams).ServerOrPath1.HostName;
                        text1User.Text = (param as TransferJobParams).ServerOrPath1.UserName;
                        text1Password.Text = (param as TransferJobParams).ServerOrPath1.Password;
                        text1Directory.Text = (param as TransferJobParams).ServerOrPath1.RemoteDir;
                        combo2Type.SelectedIndex = (int)(param as TransferJobParams).ServerOrPath2.Type;
                        text2Host.Text = (param as TransferJobParams).ServerOrPath2.HostName;
                        text2User.Text = (param as TransferJobParams).ServerOrPath2.UserName;
                        text2Password.Text = (param as TransferJobParams).ServerOrPath2.Password;
                        text2Directory.Text = (param as TransferJobParams).ServerOrPath2.RemoteDir;
                        break;
                    case ServiceJobParamType.Converter:
                        panelConverter.Visible = true;
                        break;
                    case ServiceJobParamType.Merger:
                        panelMerger.Visible = true;
                        textParamDLL.Enabled = false;
                        textParamEntry.Enabled = false;
                        comboSrcUserDBType.SelectedValue = (param as MergerJobParams).SrcUserInfo.DatabaseType;
                        textSrcUserServerOrPath.Text = (param as MergerJobParams).SrcUserInfo.ServerOrPath;
                        textSrcUserService.Text = (param as MergerJobParams).SrcUserInfo.Service;
                        textSrcUserDatabase.Text = (param as MergerJobParams).SrcUserInfo.DatabaseName;
                        comboSrcUserAuthentication.SelectedValue = (param as MergerJobParams).SrcUserInfo.Authentication;
                        textSrcUserName.Text = (param as MergerJobParams).SrcUserInfo.UserName;
                        textSrcUserPassword.Text = (param as MergerJobParams).SrcUserInfo.Password;
                        comboSrcMetaDBType.SelectedValue = (param as MergerJobParams).SrcMetaInfo.DatabaseType;
                        textSrcMetaServerOrPath.Text = (param as MergerJobParams).SrcMetaInfo.ServerOrPath;
                        textSrcMetaService.Text = (param as MergerJobParams).SrcMetaInfo.Service;
                        textSrcMetaDatabase.Text = (param as MergerJobParams).SrcMetaInfo.DatabaseName;
                        comboSrcMetaAuthentication.SelectedValue = (param as MergerJobParams).SrcMetaInfo.Authentication;
                        textSrcMetaName.Text = (param as MergerJobParams).SrcMetaInfo.UserName;
                        textSrcMetaPassword.Text = (param as MergerJobParams).SrcMetaInfo.Password;
                        comboDstUserDBType.SelectedValue = (param as MergerJobParams).DstUserInfo.DatabaseType;
                        textDstUserServerOrPath.Text = (param as MergerJobParams).DstUserInfo.ServerOrPath;
                        textDstUserService.Text = (param as MergerJobParams).DstUserInfo.Service;
                        textDstUserDatabase.Text = (param as MergerJobParams).DstUserInfo.DatabaseName;
                        comboDstUserAuthentication.SelectedValue = (param as MergerJobParams).DstUserInfo.Authentication;
                        textDstUserName.Text = (param as MergerJobParams).DstUserInfo.UserName;
                        textDstUserPassword.Text = (param as MergerJobParams).DstUserInfo.Password;
                        comboDstMetaDBType.SelectedValue = (param as MergerJobParams).DstMetaInfo.DatabaseType;
                        textDstMetaServerOrPath.Text = (param as MergerJobParams).DstMetaInfo.ServerOrPath;
                        textDstMetaService.Text = (param as MergerJobParams).DstMetaInfo.Service;
                        textDstMetaDatabase.Text = (param as MergerJobParams).DstMetaInfo.DatabaseName;
                        comboDstMetaAuthentication.SelectedValue = (param as MergerJobParams).DstMetaInfo.Authentication;
                        textDstMetaName.Text = (param as MergerJobParams).DstMetaInfo.UserName;
                        textDstMetaPassword.Text = (param as MergerJobParams).DstMetaInfo.Password;
                        textSrcMedia.Text = (param as MergerJobParams).SrcMediaRoot;
                        checkObjectHistory.Checked = (param as MergerJobParams).ObjectHistory;
                        checkImportDrawings.Checked = (param as MergerJobParams).ImportDrawings;
                        checkUseTimestamps.Checked = (param as MergerJobParams).UseTimestamps;
                        checkLogDuplicates.Checked = (param as MergerJobParams).LogDuplicates;
                        checkSimulation.Checked = (param as MergerJobParams).SimulationMode;
                        checkUseUpDown.Checked = (param as MergerJobParams).UseUpDownStream;
                        checkObjectHistory.Checked = (param as MergerJobParams).ObjectHistory;
                        checkImportCleverScans.Checked = (param as MergerJobParams).ImportCleverScans;
                        checkProtectObjects.Checked = (param as MergerJobParams).ProtectObjects;
                        textUserOptions.Text = (param as MergerJobParams).UserOptions;
                        textMetaOptions.Text = (param as MergerJobParams).MetaOptions;
                        checkEnableStatusMerge.Checked = (param as MergerJobParams).StatusMergeEnabled;
                        // MergeStatus is stored as an integer, but only the value 1 checks the
                        // box; 0 or any other value leaves it unchecked.
                        checkMergeForObjects.Checked = (param as MergerJobParams).MergeStatus == 1;
                        // GaebStatus 1 selects radioMergeforMethods and 2 selects
                        // radioGAEBTypeMerge. Any other value, including the default 0 from
                        // CreateNewParam, leaves both radio buttons as a previously shown step
                        // left them.
                        switch ((param as MergerJobParams).GaebStatus)
                        {
                            case 1:
                                radioMergeforMethods.Checked = true;
                                break;
                            case 2:
                                radioGAEBTypeMerge.Checked = true;
                                break;
                        }
                        
                        checkAcceptMultiTargets.Checked = (param as MergerJobParams).MultipleTargets;
                        // Called directly because setting Checked to its current value raises no
                        // CheckedChanged event. Without this call the controls that depend on the
                        // status-merge box could be out of step with it.
                        checkEnableStatusMerge_CheckedChanged(checkEnableStatusMerge, new EventArgs());
                        break;
                    case ServiceJobParamType.Distribution:
                        panelDistribution.Visible = true;
                        break;
                    case ServiceJobParamType.Import:
                        panelImport.Visible = true;
                        break;
                    case ServiceJobParamType.Export:
                        panelExport.Visible = true;
                        break;
                    case ServiceJobParamType.Maintenance:
                        panelMaintenance.Visible = true;
                        // The loop always visits all ten boxes, so boxes from a previously shown
                        // step with more parameters are overwritten as well.
                        comboMaintType.SelectedValue = (param as MaintenanceJobParams).Maintenance;
                        for (int i = 0; i < 10; i++)
                        {
                            string str;
                            // Slots inside the array show the element's text, or "" when the
                            // element is null. Positions beyond the array clear the box with null.
                            // For example, a 3-element array fills textParam0 to textParam2 and
                            // clears textParam3 to textParam9. A longer array shows only its first
                            // ten.
                            if ((param as MaintenanceJobParams).Parameters.Count() > i)
                            {
                                str = (param as MaintenanceJobParams).Parameters[i]?.ToString() ?? "";
                            }
                            else
                            {
                                str = null;
                            }
                            // Maps the loop index to one of the ten fixed text boxes, since each
                            // box is a separate field.
                            switch (i)
                            {
                                case 0:
                                    textParam0.Text = str;
                                    break;
                                case 1:
                                    textParam1.Text = str;
                                    break;
                                case 2:
                                    textParam2.Text = str;
                                    break;
                                case 3:
                                    textParam3.Text = str;
                                    break;
                                case 4:
                                    textParam4.Text = str;
                                    break;
                                case 5:
                                    textParam5.Text = str;
                                    break;
                                case 6:
                                    textParam6.Text = str;
                                    break;
                                case 7:
                                    textParam7.Text = str;
                                    break;
                                case 8:
                                    textParam8.Text = str;
                                    break;
                                case 9:
                                    textParam9.Text = str;
                                    break;
                            }
                        }
                        break;
                    case ServiceJobParamType.UploadMediaFiles:
                        panelUploadMediaFiles.Visible = true;
                        // Upload steps show only part of the transfer model: ServerOrPath1 as the
                        // remote endpoint, and the RemoteDir of ServerOrPath2 as the local
                        // directory. Direction and Type are used as combo positions, just as in
                        // the Transfer case.
                        comboUploadDirection.SelectedIndex = (param as TransferJobParams).Direction;
                        textUploadTimeout.Text = (param as TransferJobParams).Timeout.ToString();
                        comboUploadType.SelectedIndex = (int)(param as TransferJobParams).ServerOrPath1.Type;
                        textUploadHost.Text = (param as TransferJobParams).ServerOrPath1.HostName;
                        textUploadUser.Text = (param as TransferJobParams).ServerOrPath1.UserName;
                        textUploadPassword.Text = (param as TransferJobParams).ServerOrPath1.Password;
                        textUploadDirectory.Text = (param as TransferJobParams).ServerOrPath1.RemoteDir;
                        textLocalDirectory.Text = (param as TransferJobParams).ServerOrPath2.RemoteDir;
                        textUploadFolderList.Text = (param as TransferJobParams).FolderList;
                        textUploadFileMasks.Text = (param as TransferJobParams).FileMasks;
                        break;
                    case ServiceJobParamType.CityworksExport:
                        panelCityworksExport.Visible = true;
                        // This params type is shown through properties of a dedicated panel
                        // control rather than through individual form fields. The source user and
                        // meta connections, login, password, server URL, media path, entity type
                        // and work order template are handed to it.
                        var cwParam = param as CityworksExportParams;

                        panelCityworksExport.SrcDatabaseType = cwParam.SrcUserInfo.DatabaseType;
                        panelCityworksExport.SrcUserServerOrPath = cwParam.SrcUserInfo.ServerOrPath;
                        panelCityworksExport.SrcUserService = cwParam.SrcUserInfo.Service;
                        panelCityworksExport.SrcUserDatabase = cwParam.SrcUserInfo.DatabaseName;
                        panelCityworksExport.SrcUserAuthentication = cwParam.SrcUserInfo.Authentication;
                        panelCityworksExport.SrcUserName = cwParam.SrcUserInfo.UserName;
                        panelCityworksExport.SrcUserPassword = cwParam.SrcUserInfo.Password;

                        panelCityworksExport.SrcMetaDatabaseType = cwParam.SrcMetaInfo.DatabaseType;
                        panelCityworksExport.SrcMetaServerOrPath = cwParam.SrcMetaInfo.ServerOrPath;
                        panelCityworksExport.SrcMetaService = cwParam.SrcMetaInfo.Service;
                        panelCityworksExport.SrcMetaDatabase = cwParam.SrcMetaInfo.DatabaseName;
                        panelCityworksExport.SrcMetaAuthentication = cwParam.SrcMetaInfo.Authentication;
                        panelCityworksExport.SrcMetaName = cwParam.SrcMetaInfo.UserName;
                        panelCityworksExport.SrcMetaPassword = cwParam.SrcMetaInfo.Password;

                        // The panel property names are spelled differently from the params fields.
                        // The mapping here pairs Login, Password, ServerUrl and PathToMedia with
                        // them one to one.
                        panelCityworksExport.CityworksUser = cwParam.Login;
                        panelCityworksExport.CitiworksPassword = cwParam.Password;
                        panelCityworksExport.CitiworksServerURL = cwParam.ServerUrl;
                        panelCityworksExport.CitiworksMediaPath = cwParam.PathToMedia;
                        panelCityworksExport.EntityType = cwParam.EntityType;
                        panelCityworksExport.WorkOrderTemplate = cwParam.WorkOrderTemplate;

                        break;
                }
            }
        }

        /// <summary>
        /// Reverse of ShowJob for job-level fields only. Type, PrimaryKey and the creation time are
        /// not read back, and the step entries in JobParams are left untouched. A null job is
        /// ignored.
        /// </summary>
        private void GetJob()
        {
            if (m_serviceHostJob != null)
            {
                m_serviceHostJob.Name = textName.Text;
                m_serviceHostJob.Description = textDescription.Text;
                // The priority text is converted through CoreLib.ToInt with 0 as its second
                // argument. The value is read even when textPriority is disabled, so non-Single
                // jobs keep whatever the box shows.
                m_serviceHostJob.Priority = CoreLib.ToInt(textPriority.Text, 0);
                // Always assigned, even for job types whose picker is disabled, so every job
                // leaves here with a StartTime.
                m_serviceHostJob.StartTime = dateTimeStartTime.Value;
                // Unboxing cast: SelectedValue must hold a ServiceHostJobIntervall. A null
                // SelectedValue throws NullReferenceException and a value of another type throws
                // InvalidCastException.
                m_serviceHostJob.Intervall = (ServiceHostJobIntervall)comboIntervall.SelectedValue;
                m_serviceHostJob.SenderName = textSender.Text;
                m_serviceHostJob.TriggerPath = textTrigger.Text;

                // Created on demand so that the four FTP assignments below always have a target,
                // even for a job loaded without a server configuration.
                if (m_serviceHostJob.ServerConfig == null)
                {
                    m_serviceHostJob.ServerConfig = new ServerConfiguration();
                }
                m_serviceHostJob.ServerConfig.HostName = textFTPHost.Text;
                m_serviceHostJob.ServerConfig.UserName = textFTPUser.Text;
                m_serviceHostJob.ServerConfig.Password = textFTPPassword.Text;
                m_serviceHostJob.ServerConfig.RemoteDir = textFTPDirectory.Text;

                // Ensures the list exists, so CreateNewParam can append to this job afterwards.
                if (m_serviceHostJob.JobParams == null)
                {
                    m_serviceHostJob.JobParams = new List<BaseJobParams>();
                }

                // Status and result from any earlier run are cleared, so a job read back from the
                // form carries no stale outcome.
                m_serviceHostJob.Status = null;
                m_serviceHostJob.Result = null;
            }
        }
        #endregion

    }
}
