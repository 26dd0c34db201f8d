/*
 * Shuts down the main window, manages web and enterprise logins, and keeps ribbon tools and
 * document tabs in step with the open project and license. Closing asks for confirmation while
 * transfers or video recording are running. It then closes the project, stops interfaces and
 * services, saves layout settings, and deletes temporary files. Web logins share one
 * TaskCompletionSource, which the login and timeout handlers complete, so callers can await the
 * outcome. Button refreshes recompute tool states from the project, the license and settings,
 * while the enterprise connection is checked off the UI thread and applied back on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.SHARED;
using TORLATIX.App.ValvaRia.VX.Grids.EditorObjects;
using TORLATIX.App.ValvaRia.VX.Grids.Helpers;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.Logic.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.Logic.MQMessaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.NamedPipe;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.App.ValvaRia.VX.LOGIC.Reporting;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.TemplateManager.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.ConvertAssets.ConvertAssetsDataExchange;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.WebIntegration.UI.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.UI.Extensions;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using TORLATIX.ValvaRiaVX.Logic.ObservationEdit;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.ValvaRia.WCUtility;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.App.ValvaRia.VX.Grids;
using Microsoft.Win32;
using System.Threading.Tasks;
using System.Data;
using System.Windows.Forms.Integration;
using TORLATIX.App.ValvaRia.VX.LOGIC.Mapping;
using System.Speech.Synthesis;
using TORLATIX.App.ValvaRia.VX.LOGIC.UIViews;
using TORLATIX.App.ValvaRia.VX.Views;
using TORLATIX.ValvaRia.Connections;
using TORLATIX.ValvaRia.Transfer.UI.Helpers;
using TORLATIX.TvCapsule;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm : Form, IMainForm
    {
        /// <summary>
        /// Removes every non-deleted project directory whose connection test does not return Ok.
        /// The system database is committed and the project list refreshed only when at least one
        /// was removed, and the user is then told the restore finished.
        /// </summary>
        private void AfterSettingsRestored()
        {
            bool isRelevantRemoval = false;
            // The query is turned into a separate list before the loop, so deleting entities
            // inside the loop does not change the sequence being enumerated.
            foreach (ProjectDir dir in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.Where(t => t.PDIR_Deleted == null).ToArray().Select(BaseObjects<ProjectDir, PROJDIR>.Cast).ToList())
            {
                if (new DataConnector(dir.GetConnection()).TryConnect() != CheckStateType.Ok)
                {
                    TORLATIXCommon.Application.Environment.SystemDatabase.Delete(dir);
                    isRelevantRemoval = true;
                }
            }
            if (isRelevantRemoval)
            {
                // Runs once after all deletions instead of per directory, and is skipped entirely
                // when every connection succeeded.
                TORLATIXCommon.Application.Environment.SystemDatabase.Commit(true, false);
                RefreshProjectsList();
            }
            VXMessageBox.Show(this, Txt("VX_settings_restored_text", "VX settings restored"), Txt("VX_settings_restored_caption", "Done"));
            Shared.IsRestored = false;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Running transfers need an explicit OK. Any other answer cancels closing before
            // anything has been stopped, so the application keeps running unchanged.
            if(UploadManager.Instance.UploadProcessInProgress || DownloadManager.Instance.DownloadProcessInProgress)
            {
                var mesage = Txt("UploadDownloadInProgressConfirmCloseApplication", "Upload and/or download projects processes are in progress. \n" +
                    "If you close Application now processes will be terminated.\n" +
                    "Do you want to close application?");
                var caption = Txt("ConfirmCloseApplicationTitle", "Closing ValvaRia VX");

                if (VXMessageBox.Show(mesage, caption, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Upload sessions are logged out before download sessions, each inside a long action
            // that shows its own progress text.
            this.LongAction(() => UploadManager.Instance.LogOut(), Txt("CancelingAllUploadProcesses", "Canceling upload processes"));
            this.LongAction(() => DownloadManager.Instance.LogOut(), Txt("CancelingAllDownloadProcesses", "Canceling download processes"));

            if (m_catalogEditor != null)
            {
                m_catalogEditor.Close();
                // A field that is still set after Close() means the catalog editor stayed open, so
                // the whole application close is cancelled.
                if (m_catalogEditor != null) { e.Cancel = true; return; }
            }
            // A live-video container with a non-empty recorded file name means recording is in
            // progress, and only a Yes answer lets closing continue.
            if (Super.HasActiveVideoContainer &&
                Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo &&
                Super.MainVideoContainer.CurrentRecordedVideo != "")
            {
                if (VXMessageBox.Show(Msg("MainForm_QuitApplicationMessage", "Quitting ValvaRia VX will also stop video recording. Do you want to close ValvaRia VX anyway?"),
                    "ValvaRia VX", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // The open project is closed while the services stopped below are still running.
            if (WCProject.CurrentProject != null)
            {
                RunFunction_ProjectClose(false);
            }

            NamedPipeProcessor.StopServer();

            TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring.VXMonitoringGateway.TearDown();

            if (Settings.Default.StayAwake)
            {
                StayAwake.Stop();
            }
            // Screen settings are saved before the window is minimized and hidden, so they reflect
            // its visible layout rather than the minimized state.
            clsScreenSettingsHelper.SaveScreenSettings(this, TORLATIXCommon.Application.Environment.ScreenSettingsPath);

            // The window disappears now while the rest of the teardown runs.
            WindowState = FormWindowState.Minimized;
            Hide();

            if (m_NamedPipeServer != null)
            {
                m_NamedPipeServer.Stop();
                m_NamedPipeServer = null;
            }

            if (m_TimerCheckFreeSpace != null)
            {
                m_TimerCheckFreeSpace.Stop();
            }

            ScanExInteraction.StopInterface();
            LOGIC.Cleverscan.CleverscanInteraction.EnsureCleverScanStopped();
            LOGIC.Cleverscan.CleverscanInteraction.Dispose();
            ObservationWindowService.Instance.Dispose();
            PhotoAssistantInteraction.StopInterface();
            RuleMachineInteraction.StopInterface();
            LOGIC.MQMessaging.MQHandler.GetInstance().Dispose();
            Super.StopValvaRiaCOMM();

            // The true argument takes the save branch, writing panel width, ribbon state and last
            // project to the configuration.
            FormSettingsApplySave(true);

            Logout();
            ribbonCustomization.TerminateRibbonCustomization();

            // Each temporary file is deleted if present. A failed delete is logged and the loop
            // continues with the next file, so one locked file does not stop shutdown.
            foreach (string sFileName in Super.TemporaryFilesToDeleteOnExit)
            {
                if (File.Exists(sFileName))
                {
                    try
                    {
                        File.Delete(sFileName);
                    }
                    catch (Exception ex)
                    {
                        _logger.Exception(ex, "Error during deleting temporary files");
                    }
                }
            }
            // The license is disposed only after logout and ribbon teardown, which run before it.
            ValvaRiaCommon.Application.Environment.CurrentLicense.Dispose();

            if (m_ViewerTempDir != null)
            {
                try
                {
                    // Deletes recursively. A failure is only logged, so closing still completes.
                    m_ViewerTempDir.Delete(true);
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex, "Error during deleting temporary directory");
                }
            }
        }

        /// <summary>
        /// Shows splash progress, then updates the global meta database and then the global user
        /// data, passing the form on for notifications.
        /// </summary>
        private void UpdateGlobalMeta(Form formForNotifications)
        {
            SplashScreenGateway.UpdateProgress(Txt("SplashScreen_UpdateMeta", "Update meta database.."));

            TORLATIX.ValvaRia.DatabaseUpdater.CheckForUpdate.UpdateGlobalMeta(formForNotifications);
            TORLATIX.ValvaRia.DatabaseUpdater.CheckForUpdate.UpdateGlobalUser(formForNotifications);
        }

        /// <summary>
        /// Recomputes the visibility and enabled state of ribbon tools. Feature-list enabling runs
        /// first, and the specific checks afterwards override individual tools. The enterprise
        /// buttons are updated later, when the asynchronous connection check finishes.
        /// </summary>
        private void UpdateButtonStates()
        {
            _contextDisabledToolButtons.Clear();

            var isAnyProjectSelected = WCProject.CurrentProject != null;
            var currentLicense = ValvaRiaCommon.Application.Environment.CurrentLicense;
            // The template tool is shown only with an open project and the feature available, and
            // it is enabled only if the template can also be changed.
            var changeTemplateAvailable = isAnyProjectSelected && ChangeTemplateHelper.FeatureAvailable();

            tlbrManager.Tools["PROJECT_TEMPLATE_CONTROL"].SharedProps.Visible = changeTemplateAvailable;
            tlbrManager.Tools["PROJECT_TEMPLATE_CONTROL"].SharedProps.Enabled = changeTemplateAvailable && ChangeTemplateHelper.CanChangeTemplatetoLFD();

            // Only tools tagged with a VxButtonTag are enabled or disabled by the feature list.
            var toolsEnabledByFeatureList = tlbrManager.Tools.All.OfType<ToolBase>().Where(x => x.Tag is TORLATIX.Core.UI.VxButtonTag);
            toolsEnabledByFeatureList.ForEach(t => EnableRibbonBarByFeatureList_Tool(t));

            RefreshEnterpriseUIElements();

            // Disabling modules and setting the north-up toggle from the project's print settings
            // both need an open project. The null-conditional skips the toggle if that tool is
            // missing or not a StateButtonTool.
            if (isAnyProjectSelected)
            {
                DisableFeatures();
                (tlbrManager.GetTool("MANHOLE_NORTH_UP") as StateButtonTool)?.InitializeChecked(
                    new TORLATIX.ValvaRia.Reporting.VxPrintSettings(WCProject.CurrentProject).OptNodeDrawings.NorthUp);
            }
            CheckSelectedPatternAndHideAutoLaterals();

            CheckCoordinatesAndDisableButtons();
            CheckIfMeasurementsAvailable();
            CheckRehabLogicQueries();

            tlbrManager.Tools["INCLINATION_DATA"].SharedProps.Enabled = IsInclinationAvailable;
        }

        /// <summary>
        /// Enables query execution only when the active work order planning panel has a catalog
        /// selected. That catalog must have logic queries for the project's active sewer type, and
        /// license feature 1514 must be Valid. The provider is not queried when no catalog is
        /// selected.
        /// </summary>
        private void CheckRehabLogicQueries()
        {
            var selectedCatalog = FormBase.ActiveForm?.CurrentWorkOrderPlanningPanel?.CatalogHeader;
            var catalogHasQueries = selectedCatalog != null &&
                new RehabLogicQueriesProvider().CheckExistenceOfCatalogPk(selectedCatalog.Pk, WCProject.CurrentProject.ActiveTabSewerType);
            var hasFeature = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(1514).Value == TORLATIX.Net.Enums.LicResult.Valid;

            tlbrManager.Tools["WORK_ORDER_LOGIC_QUERIES_EXECUTE"].SharedProps.Enabled = catalogHasQueries && hasFeature;
        }

        private void CheckIfMeasurementsAvailable()
        {
            // Enabled when the project's user database has any SECMES or NODMES rows. With no
            // project, the null-conditional gives null and ?? turns it into false.
            tlbrManager.Tools["ADMIN_UPDATE_3D_MEASUREMENT"].SharedProps.Enabled =
                WCProject.CurrentProject?.UserDatabase.ExecuteFunc(x => x.SECMES.Any() || x.NODMES.Any()) ?? false;
        }

        private void CheckCoordinatesAndDisableButtons()
        {
            // When the parent coordinate tool is disabled, the clear tools keep their previous
            // state. Past this point the code dereferences WCProject.CurrentProject, so a project
            // must be open whenever that tool is enabled.
            if (!tlbrManager.Tools["ADMIN_COORDINATE_HANDLING"].SharedProps.Enabled)
            {
                return;
            }

            var service = ClearCoordinateService.Create(WCProject.CurrentProject.UserDatabase);
            tlbrManager.Tools["ADMIN_CLEAR_ALL_COORDINATE"].SharedProps.Enabled = service.IsAnyCoordinateClearable();
            tlbrManager.Tools["ADMIN_CLEAR_SECTION_COORDINATE"].SharedProps.Enabled = service.IsSectionCoordinateClearable();
            tlbrManager.Tools["ADMIN_CLEAR_NODE_COORDINATE"].SharedProps.Enabled = service.IsNodeCoordinateClearable();
            tlbrManager.Tools["ADMIN_CLEAR_LATERAL_COORDINATE"].SharedProps.Enabled = service.IsLateralCoordinateClearable();
            tlbrManager.Tools["ADMIN_CLEAR_OBSERVATIONS_COORDINATE"].SharedProps.Enabled = service.IsObservationCoordinateClearable();
            // The combined tool is enabled when either section or lateral coordinates can be
            // cleared.
            tlbrManager.Tools["ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE"].SharedProps.Enabled = service.IsSectionCoordinateClearable() || service.IsLateralCoordinateClearable();
        }

        /// <summary>
        /// Returns an already completed LOGGEDIN task when a session exists. Otherwise it creates a
        /// new handler and subscribes either the handler that opens the web project manager or the
        /// plain handler, plus the timeout handler. It starts the browser login and returns the
        /// shared task, which those handlers complete with SUCCESS or TIMEDOUT.
        /// </summary>
        private Task<WebLoginStatus> CheckWebProjectsLogin(bool showForm = true)
        {
            if (!WebConnector.Instance.IsLogged)
            {
                webLoginHandler = new WebLoginHandler();
                if (showForm)
                {
                    webLoginHandler.LoggedIn += this.ManageWebProjectLoggedInAndShowForm;
                }
                else
                {
                    webLoginHandler.LoggedIn += this.ManageWebProjectLoggedIn;
                }
                webLoginHandler.LoginTimeOut += WebLoginHandler_LoginTimeOut;

                webLoginHandler.ExecuteBrowserWebLogin(true);
                // A pending TaskCompletionSource is reused, so overlapping calls await the same
                // outcome. A completed one is replaced, so a new login never returns an earlier
                // result.
                if (_waitWebLoginTCS == null || _waitWebLoginTCS.Task.IsCompleted)
                {
                    _waitWebLoginTCS = new TaskCompletionSource<WebLoginStatus>();
                }
                return _waitWebLoginTCS.Task;
            }

            return Task.FromResult(WebLoginStatus.LOGGEDIN);
        }

        private void ShowEnterpriseView()
        {
            // With an existing enterprise session the view is updated at once, without a browser
            // login.
            if (EnterpriseWebConnector.Instance.IsLogged)
            {
                EnterpriseLoginHandlerLoggedIn(this, null);
            }
            else
            {
                // An existing handler is reused; EnterpriseLoginHandlerLoggedIn is attached once
                // to whichever handler is used.
                if (webLoginHandler == null)
                {
                    webLoginHandler = new WebLoginHandler();
                    webLoginHandler.LoginTimeOut += WebLoginHandler_LoginTimeOut;

                }
                webLoginHandler.LoggedIn -= this.EnterpriseLoginHandlerLoggedIn;
                webLoginHandler.LoggedIn += this.EnterpriseLoginHandlerLoggedIn;
                webLoginHandler.ExecuteBrowserWebLogin(false);
            }
        }

        /// <summary>
        /// After warning the user, completes a pending web-login task with TIMEDOUT so awaiting
        /// callers stop waiting. The guard covers a task that was never created, for example during
        /// enterprise-only logins. It also covers one already completed, because SetResult throws
        /// on a completed task.
        /// </summary>
        private void WebLoginHandler_LoginTimeOut(object sender, EventArgs e)
        {
            var message = Txt("timeOutLoginMessageText", "Login process has timed out. Please try again to login");
            var caption = Txt("timeOutLoginCaption", "Login time out");
            VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            if (_waitWebLoginTCS != null && !_waitWebLoginTCS.Task.IsCompleted)
            {
                _waitWebLoginTCS.SetResult(WebLoginStatus.TIMEDOUT);
            }
        }

        private void EnterpriseLoginHandlerLoggedIn(object sender, EventArgs e)
        {
            UpdateEnterpriseView();
        }

        /// <summary>
        /// Unsubscribes itself first so later logins through the same handler do not reopen the
        /// manager. It then opens or focuses the manager and completes the pending task with
        /// SUCCESS unless a timeout already completed it.
        /// </summary>
        private void ManageWebProjectLoggedInAndShowForm(object sender, EventArgs e)
        {
            this.webLoginHandler.LoggedIn -= this.ManageWebProjectLoggedInAndShowForm;
            ShowWebProjectManager();
            if (!_waitWebLoginTCS.Task.IsCompleted)
            {
                _waitWebLoginTCS.SetResult(WebLoginStatus.SUCCESS);
            }
        }

        /// <summary>
        /// Same as the show-form variant, except that only the pending task is completed.
        /// </summary>
        private void ManageWebProjectLoggedIn(object sender, EventArgs e)
        {
            this.webLoginHandler.LoggedIn -= this.ManageWebProjectLoggedIn;
            if (!_waitWebLoginTCS.Task.IsCompleted)
            {
                _waitWebLoginTCS.SetResult(WebLoginStatus.SUCCESS);
            }
        }

        /// <summary>
        /// Login events can arrive off the UI thread. Invoke runs the form code on the UI thread
        /// and waits for it.
        /// </summary>
        private void ShowWebProjectManager()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(ShowWebProjectManageForm));
            }
            else
            {
                ShowWebProjectManageForm();
            }
        }
        
        private void ShowWebProjectManageForm()
        {
            // Keeps one manager window: a new one is created only when none exists or the last was
            // disposed, otherwise the existing one gets focus.
            if (m_WebProjectManager == null || m_WebProjectManager.IsDisposed)
            {
                m_WebProjectManager = new WebProjectManageForm();
                m_WebProjectManager.Show();
            }
            else
            {
                m_WebProjectManager.Focus();
            }
        }

        /// <summary>
        /// Re-enters itself on the UI thread when needed and does nothing without an enterprise
        /// session. With enterprise access, the work order control's visibility follows the checked
        /// state of the ENTERPRISE_VIEW toggle. Without access, the user is told the account is
        /// limited to web use.
        /// </summary>
        private void UpdateEnterpriseView()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(UpdateEnterpriseView));
            }
            else
            {
                if (!EnterpriseWebConnector.Instance.IsLogged)
                {
                    return;
                }

                if (EnterpriseWebConnector.Instance.HasEnterpriseAccess)
                {
                    var shouldShow = tlbrManager.GetTool<StateButtonTool>("ENTERPRISE_VIEW").Checked;
                    EnterpriseWorkOrderControlVisibility(shouldShow);
                }
                else
                {
                    VXMessageBox.Show(Txt("messageBoxEnterpriseNoAccess", "Logged in user has access to ValvaRia Web only."));
                }
            }
        }

        /// <summary>
        /// The connection check runs on a thread-pool task. The continuation uses the caller's
        /// synchronization context so the toolbar is updated on the UI thread, which requires
        /// calling this from a thread that has one.
        /// </summary>
        private void RefreshEnterpriseUIElements()
        {
            Task.Factory.StartNew(() => CheckEnterpriseConnection())
            .ContinueWith(x =>
            {
                RefreshEnterpriseButtons(x.Result);
                RefreshEnterpriseUploadMediaButton();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private bool CheckEnterpriseConnection()
        {
            // Short-circuits, so no connection request is made for users without enterprise
            // access.
            return EnterpriseWebConnector.Instance.HasEnterpriseAccess && EnterpriseWebConnector.Instance.CheckEnterpriseConnection();
        }

        private void RefreshEnterpriseButtons(bool isEnterpriseConnected)
        {
            tlbrManager.GetTool("ENTERPRISE_UPLOADMEDIA").SharedProps.Enabled = isEnterpriseConnected;

            // While synchronizing, the sync tool stays disabled and shows the progress caption
            // whatever the connection result. Otherwise its enabled state follows the connection.
            if (m_enterpriseIsSynchronizing)
            {
                tlbrManager.GetTool("ENTERPRISE_SYNC").SharedProps.Enabled = false;
                tlbrManager.GetTool("ENTERPRISE_SYNC").SharedProps.Caption = Txt("RibbonTabEnterpriseSyncAction", "Synchronizing...");
            }
            else
            {
                tlbrManager.GetTool("ENTERPRISE_SYNC").SharedProps.Enabled = isEnterpriseConnected;
                tlbrManager.GetTool("ENTERPRISE_SYNC").SharedProps.Caption = Txt("RibbonTabEnterpriseSync", "Synchronize");
            }

            // A lost connection also unchecks the enterprise view toggle, and only then is that
            // tool re-evaluated against the feature list.
            if (!isEnterpriseConnected)
            {
                (tlbrManager.GetTool("ENTERPRISE_VIEW") as StateButtonTool).InitializeChecked(false);
            }
            EnableRibbonBarByFeatureList_Tool(tlbrManager.GetTool("ENTERPRISE_VIEW"), WCProject.CurrentProject != null, ValvaRiaCommon.Application.Environment.CurrentLicense);
        }

        private void RefreshEnterpriseUploadMediaButton()
        {
            // Upload media needs no running synchronization and the project groups toolbar
            // reporting that upload media should be shown.
            tlbrManager.GetTool("ENTERPRISE_UPLOADMEDIA").SharedProps.Enabled = !m_enterpriseIsSynchronizing && tlbrEnterpriseProjectGroups.ShouldDisplayUploadMedia;
        }

        private void OnResetWorkOrder(Guid projectId)
        {
            // With no open project the null-conditional yields null, which never equals the id, so
            // only a reset of the currently open project closes it.
            if (WCProject.CurrentProject?.ThisProject.PRJ_PK == projectId)
            {
                RunFunction_ProjectClose();
            }
        }

        private void DisableFeatures()
        {
            string sDisabled = Settings.Default.DisabledModules;
            if (!String.IsNullOrEmpty(sDisabled))
            {
                foreach (string sToDisable in sDisabled.Split(';'))
                {
                    if (!String.IsNullOrEmpty(sToDisable))
                    {

                        if (sToDisable.StartsWith("#"))
                        {
                            string[] items = sToDisable.Split(',');
                            //delete toolbar entry
                            try
                            {
                                // Replace strips every '#' in the first item to get the tab key.
                                RibbonTab mainTab = tlbrManager.Ribbon.Tabs[items[0].Replace("#", "")];
                                for (int i = 1; i < items.Count(); i++)
                                {
                                    if (!String.IsNullOrEmpty(items[i]))
                                    {
                                        string[] groupName = items[i].Split(':');
                                        RibbonGroup group = mainTab.Groups[groupName[0]];
                                        for (int j = 1; j < groupName.Count(); j++)
                                        {
                                            if (!String.IsNullOrEmpty(groupName[j]))
                                            {
                                                group.Tools.Remove(group.Tools[groupName[j]]);
                                            }
                                        }
                                        // A group listed without tools, like "#HOME,FILES", is
                                        // removed only if it is already empty.
                                        if (group.Tools.Count == 0)
                                        {
                                            mainTab.Groups.Remove(group);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex) { _logger.Exception(ex, ""); }
                        }

                        if (sToDisable.StartsWith("@"))
                        {
                            //delete explorer bar group
                            try { tlbrModules.Groups[sToDisable.Replace("@", "")].Visible = false; }
                            catch (Exception ex) { _logger.Exception(ex, ""); }
                        }
                    }
                }
            }
        }

        private void FormSettingsApplySave(bool save)
        {
            if (!save)
            {
                // The default of -1 marks a missing value. A stored width is applied only if
                // positive and narrower than the form, so with 350 stored and a 1200-pixel form
                // the panel becomes 350, while a 300-pixel form ignores it.
                float listWidth = TORLATIXCommon.Application.Configuration.GetFirstFloat("MainForm", "ModuleListWidth", -1);
                if (listWidth > 0)
                {
                    if (listWidth < this.Width)
                    {
                        tlbrModules.Width = (int)listWidth;
                    }
                }
                tlbrManager.Ribbon.IsMinimized = TORLATIXCommon.Application.Configuration.GetFirstBool("MainForm", "RibbonMinimized", false);
                // An unparsable or missing value leaves m_LastOpenProjectId as Guid.Empty.
                Guid.TryParse(TORLATIXCommon.Application.Configuration.GetFirstString("MainForm", "LastOpenProject", ""), out m_LastOpenProjectId);
            }
            else
            {
                // Widths below 100 are not saved. A panel narrowed to 80 keeps the previously
                // stored width.
                if (tlbrModules.Width >= 100)
                {
                    Super.ConfigSaveSingleFloat(TORLATIXCommon.Application.Configuration, "MainForm", "ModuleListWidth", tlbrModules.Width);
                }
                Super.ConfigSaveSingleBool(TORLATIXCommon.Application.Configuration, "MainForm", "RibbonMinimized", tlbrManager.Ribbon.IsMinimized);
                // An empty id is not written, so an earlier stored project id is not overwritten
                // with an empty one.
                if (!m_LastOpenProjectId.Equals(Guid.Empty))
                {
                    Super.ConfigSaveSingleString(TORLATIXCommon.Application.Configuration, "MainForm", "LastOpenProject", m_LastOpenProjectId.ToString());
                }
                TORLATIXCommon.Application.Configuration.Save();
            }
        }

        private void tabDocument_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            // Background validation is paused on every tab change, even when no project is open.
            ValidationHelper.PauseBackgroundValidation();

            if (WCProject.CurrentProject == null)
                return;

            // Child forms are moved off-screen in order until a WorkOrdersForm is found, which is
            // closed and stops the loop. Forms after it keep their position.
            foreach (Form frm in MdiChildren)
            {
                if (frm is WorkOrdersForm)
                {
                    frm.Close();
                    break;
                }
                frm.Location = new Point(-1000, -1000);
            }

            Cursor.Current = Cursors.WaitCursor;

            // A null or unknown tab key falls back to the section editor.
            switch (tabDocument.ActiveTab?.Key)
            {
                case "PROJECT":
                    RunFunction_ProjectEditor();
                    break;
                case "SECTION":
                    RunFunction_SectionEditor();
                    break;
                case "LATERAL":
                    RunFunction_LSEditor();
                    break;
                case "MANHOLE":
                    RunFunction_NodeEditor();
                    break;
                default:
                    RunFunction_SectionEditor();
                    break;
            }

            UpdateGUI();

            // Filters are refreshed for every tab except the project tab, including when no tab is
            // active.
            if (tabDocument.ActiveTab?.Key != "PROJECT")
            {
                UpdateFilterMenu();
                UpdateFilterDialog();
            }

            // Each first-load flag is cleared after use, so ShowInspectedOnly(true) runs once per
            // tab kind while its flag stays false.
            switch (tabDocument.ActiveTab?.Key)
            {
                case "SECTION":
                    if (m_SectionsViewerModeFirstLoad)
                    {
                        // nur beim 1. mal von SectionsViewer wegschalten
                        ShowInspectedOnly(true);
                        m_SectionsViewerModeFirstLoad = false;
                    }
                    break;
                case "LATERAL":
                    if (m_LateralsViewerModeFirstLoad)
                    {
                        // nur beim 1. mal von LateralsViewer wegschalten
                        ShowInspectedOnly(true);
                        m_LateralsViewerModeFirstLoad = false;
                    }
                    break;
                case "MANHOLE":
                    if (m_NodesViewerModeFirstLoad)
                    {
                        // nur beim 1. mal von NodesViewer wegschalten
                        ShowInspectedOnly(true);
                        m_NodesViewerModeFirstLoad = false;
                    }
                    break;
                default:
                    break;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Acts only when the active MDI child is a ProjectForm, before the tab actually changes. A
        /// refusal cancels the change. Otherwise pending project edits are saved when changeTab is
        /// true and discarded when it is false.
        /// </summary>
        private void tabDocument_ActiveTabChanging(object sender, ActiveTabChangingEventArgs e)
        {
            var projectForm = this.ActiveMdiChild as ProjectForm;
            if (projectForm != null)
            {
                if (!projectForm.AllowProjectTabChange(out var changeTab))
                {
                    e.Cancel = true;
                }
                else if (changeTab)
                {
                    projectForm.SaveProjectChanges();
                }
                else
                {
                    projectForm.ResetChanges();
                }
            }
        }
    }
}
