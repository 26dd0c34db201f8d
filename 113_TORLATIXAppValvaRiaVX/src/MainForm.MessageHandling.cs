/*
 * Routes application-wide messages to the main form and keeps the ribbon, status bar and open
 * project in step with them. Messaging_NewMessage is the single entry point: it switches on the
 * message kind, reads its arguments by position from args, and either acts inline or hands off to
 * the Handle… helpers below. UpdateGUI recomputes which ribbon tools apply to the active child
 * window. It first restores the states recorded in _contextDisabledToolButtons and
 * _contextDisabledModules on the previous pass, then disables the tools the current window cannot
 * use. License changes go through RefreshUiAfterLicenseStatusChange, which reaches the UI thread
 * before it rebuilds the interface and reopens any open project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using TORLATIX.App.ValvaRia.VX.BIOS;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers;
using TORLATIX.App.ValvaRia.VX.LOGIC.Professional;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.App.ValvaRia.VX.LOGIC.Transfer.UI;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.App.ValvaRia.VX.UTIL;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.Logs.Business;
using TORLATIX.Core.UI.Dialogs;
using TORLATIX.Core.UI.Extensions;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Net;
using TORLATIX.Net.Entities;
using TORLATIX.Net.Enums;
using TORLATIX.Tech.IO;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.TORLATIXComponents;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.Classes;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.Database.Enums;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Filter.Ribbon;
using TORLATIX.ValvaRia.Database.UserMgmt;
using TORLATIX.ValvaRia.DataValidation;
using TORLATIX.ValvaRia.LOGIC.AutoCreateLateral;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Monitoring.BaseClasses;
using TORLATIX.ValvaRia.Monitoring.Dialogs;
using TORLATIX.ValvaRia.Monitoring.QuickObservationsEditor.UI;
using TORLATIX.ValvaRia.Plugins;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.UI.Dialogs;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Transfer.Shared;
using TORLATIX.ValvaRia.UI;
using static TORLATIX.ValvaRia.UISettings;
using TORLATIX.ValvaRia.UnmanagedLib;
using TORLATIX.ValvaRia.Workorders;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.MMS;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Projects;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.WebIntegration.UI.LOGIC;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using Environment = System.Environment;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// MainForm of the VX application; MDI parent of the main view
    /// </summary>
    public partial class MainForm : Form, IMainForm
    {
        /// <summary>
        /// Dispatches one message; args has no fixed shape, and each case reads the positions and
        /// types that its message kind carries, so a sender must match the layout the case expects.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            switch (message)
            {
                case Messages.LoginSuccessful:
                    EnableFunctions(true);
                    break;

                case Messages.ClearFilter:
                    ClearFilter();
                    break;

                case Messages.TemplateChanged:
                    // With no arguments every open form reapplies its template; with a SysTemplate
                    // in args[0], only forms whose CurrentTemplate id equals that template's
                    // TPL_PK do so.
                    foreach (FormBase form in FormBase.All)
                    {
                        if (args.Length != 0 && !((SysTemplate)args[0]).Data.TPL_PK.Equals(form.CurrentTemplate.Id()))
                        {
                            continue;
                        }

                        form.ReApplyTemplate();
                    }
                    break;

                case Messages.LiveVideoAutostartReset:
                    FormBase.LiveVideoAutostartProceeded = false;
                    break;

                case Messages.Logout:
                    DisableRibbonBar();
                    tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["MAIN_LOGIN"].SharedProps.Enabled = true;
                    tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["MAIN_EXIT"].SharedProps.Enabled = true;
                    tlbrManager.Ribbon.ApplicationMenu2010.NavigationMenu.Tools["MAIN_INFO"].SharedProps.Enabled = true;
                    break;

                case Messages.OpenProject:
                    // Opening needs a logged-in system database; without one the user only gets an
                    // error box and nothing is opened.
                    if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase == null)
                    {
                        VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "Messaging_OpenProjectError1", "In order to open a project, you need to login first."),
                            TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (args.Length > 1 && args[1] is WCFile wcFile)
                    {
                        ValvaRia_OpenProjectFromWCFile(wcFile);
                    }
                    else
                    {
                        ValvaRia_OpenProject((Guid)args[0], false, null);
                    }
                    break;

                case Messages.LicenseChanged:
                // Both license events fall through to the same refresh, which does nothing until
                // the form has loaded.
                case Messages.LicenseExpired:
                    RefreshUiAfterLicenseStatusChange();
                    break;

                case Messages.MetaDBCommand:
                {
                    // Commands without arguments and any command other than "open" are ignored.
                    if (args == null || args.Length == 0)
                    {
                        break;
                    }

                    var command = (MetaDBInteraction.MetaDBCommand)args[0];
                    if (command.Command != "open")
                    {
                        break;
                    }

                    // Builds a throwaway project directory entry from the command's connection
                    // details, with a fresh primary key on each call.
                    var projDir = new PROJDIR
                    {
                        PDIR_PK = Guid.NewGuid(),
                        PDIR_Key = command.DatabaseKey,
                        PDIR_DatabaseType = command.DatabaseType,
                        PDIR_Authentication = command.Authentication,
                        PDIR_ServerOrPath = command.ServerOrPath,
                        PDIR_Service = command.Service,
                        PDIR_Database = command.Database,
                        PDIR_DatabaseOption = command.DatabaseOption,
                        PDIR_User = command.UserName,
                        PDIR_Password = command.Password,
                        PDIR_Encrypted = command.Encrypted
                    };

                    var projectPk = projDir.PDIR_PK;
                    var projectOpened = false;
                    // The project is reopened only when the connection built from the command
                    // differs from m_currUserInfo, as judged by the != operator of their type;
                    // otherwise the selection goes to the project already open.
                    if (new ProjectDir(projDir).GetConnection() != m_currUserInfo)
                    {
                        ValvaRia_OpenProject(projectPk, false, projDir);
                        projectOpened = true;
                    }

                    var objectPk = command.ObjectPK;
                    // After a fresh open, waits through CoreLib.Wait(60) before asking the project
                    // to select the object.
                    if (projectOpened)
                    {
                        CoreLib.Wait(60);
                    }

                    WCProject.CurrentProject.CallSelectObjectForAny(objectPk);
                    break;
                }

                case Messages.ActivateTrialLicense:
                    // Only unlicensed or trial installs can start a trial; LicenseIsValid is set
                    // before activation and the UI refresh runs only after the license object has
                    // changed.
                    if (TORLATIX.Net.Net.VXKeyMode == LicMode.Unlicensed || TORLATIX.Net.Net.VXKeyMode == LicMode.Trial)
                    {
                        TORLATIX.Core.Core.Application.LicenseIsValid = true;
                        TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.ActivateTrialLicense();
                        RefreshUiAfterLicenseStatusChange();
                    }
                    break;

                case Messages.DeactivateTrialLicense:
                    // Mirrors activation: acts only when a trial license is current, clears
                    // LicenseIsValid, then refreshes the UI.
                    if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.TrialLicense)
                    {
                        TORLATIX.Core.Core.Application.LicenseIsValid = false;
                        TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.DeactivateTrialLicense();
                        RefreshUiAfterLicenseStatusChange();
                    }
                    break;

                case Messages.ExecuteMacro:
                    HandleExecuteMacroMessage(args);
                    break;

                // the section and lateral lists end their loading with EndProcessing: the open project's windows are ready
                case Messages.EndProcessing:
                case Messages.HideOpenProjectPanel:
                    upOpenProject.Hide();
                    break;

                case Messages.ValvariaLicenseInstall:
                    HandleValvariaLicenseInstallMessage(args);
                    break;

                case Messages.ProjectImportFinished:
                    HandleProjectImportFinishedMessage(args);
                    break;

                case Messages.LicenseFeaturesExpirationChanged:
                    HandleLicenseFeaturesExpirationChangeMessage();
                    break;

                case Messages.MetaDBUpdated:
                {
                    // Starts from the generic text; a "metadb_updated" command replaces it with
                    // one that names the source as ServerOrPath\DatabaseKey.
                    var text = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MsgMetaDBHasUpdated", "MetaDB index has updated!");
                    if (args != null && args.Length != 0)
                    {
                        var command = (MetaDBInteraction.MetaDBCommand)args[0];
                        if (command.Command == "metadb_updated")
                        {
                            text = Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MsgMetaDBHasUpdatedFrom", "MetaDB index has updated from [" + command.ServerOrPath + "\\" + command.DatabaseKey + "]!");
                        }
                    }

                    var popup = new TORLATIX.Core.UI.InfoPopup(text);
                    // Places the popup at half the form's own size, so a 1200×800 form gives the
                    // point (600, 400).
                    popup.SetLocation(new Point(Width / 2, Height / 2));
                    popup.Show(false);
                    break;
                }

                case Messages.LicenseReadyForUpdate:
                    new TORLATIX.Core.UI.InfoPopup(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_ValvaRiaVXLicenseIsReadyForUpadate", "License was changed, please restart VX."), DefaultableBoolean.False).Show(false);
                    break;

                case Messages.LicenseUpdated:
                    new TORLATIX.Core.UI.InfoPopup(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_ValvaRiaVXLicenseUpadated", "License has been updated.")).Show(false);
                    break;

                case Messages.LicensingServerConnectionProblem:
                    // The message text comes from args[0]; with no argument nothing is shown.
                    if (args != null && args.Length != 0)
                    {
                        VXMessageBox.Show(args[0].ToString(), Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplasScreen_LicensingServerConnectionProblem", "Connection problem with the license server"), MessageBoxButtons.OK);
                    }
                    break;

                case Messages.SelectBusinessObject:
                    // A missing target is reported through a progress notification instead of an
                    // exception.
                    if (args.Length < 1)
                    {
                        ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "Messaging_NewMessage_SelectBusinessObjectWrongParam",
                            "Select object message has been received by {0} but the object to be selected was missing", TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Name));
                        break;
                    }

                    WCProject.CurrentProject.CallSelectObjectForAny(args[0]);
                    break;

                case Messages.ProjectDataChanged:
                case Messages.ProjectDataDeleted:
                    // Changes are queued for enterprise upload only while a project is open and
                    // the enterprise connector is logged in; the upload is keyed by that project's
                    // PRJ_PK.
                    if (WCProject.CurrentProject != null && EnterpriseWebConnector.Instance.IsLogged)
                    {
                        EnterpriseAutoUploadManager.Instance.ScheduleUpdate(WCProject.CurrentProject.ThisProject.PRJ_PK);
                    }
                    break;

                case Messages.FilterChanged:
                    UpdateFilterUI();
                    break;

                case Messages.AutomatiBackupCreated:
                    // Both backup-created messages share HandleBackupCreating and expect the
                    // backup path as a string in args[0].
                    HandleBackupCreating((string)args[0]);
                    break;

                case Messages.RestoreDatabaseFileReceived:
                    // Both restore messages share HandleBackupRestore and expect the database file
                    // path as a string in args[0].
                    HandleBackupRestore((string)args[0]);
                    break;

                case Messages.ShowProjects:
                    ShowProjects();
                    break;

                case Messages.ShowWebProjectManager:
                    // Modal; the using block disposes the form once the dialog closes.
                    using (var webProjectManager = new WebProjectManageForm())
                    {
                        webProjectManager.ShowDialog();
                    }
                    break;

                case Messages.FilterActivation:
                    HandleFilterActivation(args);
                    break;

                case Messages.WebValidation:
                    RunFunction_Validation(null, false, false, null);
                    break;

                case Messages.BackupCreating:
                    HandleBackupCreating((string)args[0]);
                    break;

                case Messages.BackupRestore:
                    HandleBackupRestore((string)args[0]);
                    break;

                case Messages.RegisterProject:
                {
                    // Expects exactly two arguments, the project path and a flag; any other count
                    // is ignored.
                    if (args.Length != 2)
                    {
                        break;
                    }

                    var projectPath = (string)args[0];
                    // args[1] marks a non-interactive request, so it is negated to get the
                    // interactive flag passed on.
                    var interactive = !(bool)args[1];
                    // The extension test is case-insensitive. .sdf goes to the SQL CE registration
                    // and .db3 to the SQLite one, and any other extension is ignored; after
                    // registration the project list is shown.
                    if (projectPath.ToLowerInvariant().EndsWith(".sdf"))
                    {
                        RunFunction_CheckAndUpdateAndRegisterProjectSQLCEVX(projectPath, _ => ShowProjects(), interactive, null);
                    }
                    else if (projectPath.ToLowerInvariant().EndsWith(".db3"))
                    {
                        RunFunction_CheckAndUpdateAndRegisterProjectSQLITE(projectPath, _ => ShowProjects(), interactive, null);
                    }
                    break;
                }

                case Messages.VideoRecordingStarted:
                    // While recording, the stop and pause buttons and the hidden-panel button
                    // become available.
                    tlbrManager.Tools["WINDOWS_DOCK_SHOWHIDDEN"].SharedProps.Enabled = true;
                    tlbrManager.Tools["CUSTOM_STOP_RECORDING"].SharedProps.Enabled = true;
                    tlbrManager.Tools["CUSTOM_PAUSE_RECORDING"].SharedProps.Enabled = true;
                    break;

                case Messages.VideoRecordingPaused:
                    // Pause and resume swap the start and pause buttons, so only one of them is
                    // enabled at a time.
                    tlbrManager.Tools["CUSTOM_START_RECORDING"].SharedProps.Enabled = true;
                    tlbrManager.Tools["CUSTOM_PAUSE_RECORDING"].SharedProps.Enabled = false;
                    break;

                case Messages.VideoRecordingResumed:
                    tlbrManager.Tools["CUSTOM_START_RECORDING"].SharedProps.Enabled = false;
                    tlbrManager.Tools["CUSTOM_PAUSE_RECORDING"].SharedProps.Enabled = true;
                    break;

                case Messages.VideoRecordingStopped:
                    // Functions come back only if no 3D measurement is running;
                    // Measurement3DFinished applies the same check for recording, so the ribbon is
                    // re-enabled only when both have ended.
                    if (!Measurement3DInProgress)
                    {
                        EnableFunctions(true);
                    }
                    break;

                case Messages.Measurement3DStarted:
                    // The flag is set before the toolbar check, so the video-stop case still sees
                    // the measurement even when the ribbon has no tools yet.
                    Measurement3DInProgress = true;
                    if (tlbrManager.Tools.Count == 0)
                    {
                        break;
                    }

                    DisableFunctions();
                    tlbrProjectGroups.Enabled = false;
                    tlbrManager.Tools["WINDOWS_DOCK_SHOWHIDDEN"].SharedProps.Enabled = true;
                    break;

                case Messages.Measurement3DFinished:
                    Measurement3DInProgress = false;
                    // Leaves functions disabled while a video recording is still active; the
                    // project groups toolbar is re-enabled either way.
                    if (!Super.MainVideoContainer.IsVideoRecording)
                    {
                        EnableFunctions(true);
                    }

                    tlbrProjectGroups.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Syncs the filter ribbon with the filter state: the apply buttons are unchecked when the
        /// active tab has no filter, and the TOOLS tab is tinted while any filter is active.
        /// </summary>
        private void UpdateFilterUI()
        {
            if (!VxFilterProvider.VxFilter.IsActiveTabFilterActive)
            {
                var applyFilterButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
                var applyUserFilterButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"];
                ChangeFilterButtonState(applyFilterButton, false);
                ChangeFilterButtonState(applyUserFilterButton, false);
            }

            // A connected filter alone still tints the tab, even though both apply buttons were
            // just unchecked.
            if (!VxFilterProvider.VxFilter.IsActiveTabFilterActive && !VxFilterProvider.VxFilter.IsAnyConnectedFilterActive())
            {
                tlbrManager.Ribbon.Tabs["TOOLS"].Settings.TabItemAppearance.Reset();
                return;
            }

            // Uses the configured active-filter colour so the user can see data is filtered
            // without opening the tab.
            tlbrManager.Ribbon.Tabs["TOOLS"].Settings.TabItemAppearance.BackColor = UISettings.Current.GeneralColors_ActiveFilterInformation;
        }

        /// <summary>
        /// Applies or clears a user filter sent by message: args[0] is the active flag and args[1]
        /// the VXFilterQueryDefinition. Calls with fewer than two arguments do nothing.
        /// </summary>
        private void HandleFilterActivation(params object[] args)
        {
            if (args == null || args.Length < 2)
            {
                return;
            }

            var isActive = (bool)args[0];
            var filterDefinition = (VXFilterQueryDefinition)args[1];

            // m_suppressFilterEvents stays raised while the button's Checked state and the tab
            // filter change, and is lowered before ApplyUserFilter runs.
            m_suppressFilterEvents = true;
            ((StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"]).Checked = isActive;

            // Casts to the concrete VxFilter, so the provider must hold that type.
            var vxFilter = (VxFilter)VxFilterProvider.VxFilter;
            // Any open filter dialog is closed, so it cannot keep editing a filter that is being
            // replaced.
            m_filterDialog?.Close();
            if (isActive)
            {
                vxFilter.ApplyFilterToActiveTab(filterDefinition);
            }

            m_suppressFilterEvents = false;
            ApplyUserFilter();
        }

        /// <summary>
        /// Shows the license install dialog; args[0], when args is present, decides whether the key
        /// is checked first.
        /// </summary>
        private void HandleValvariaLicenseInstallMessage(params object[] args)
        {
            var checkKey = args != null && (bool)args[0];
            if (checkKey)
            {
                TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckKey("", false);
            }

            var isOnlineMode = TORLATIX.Net.Net.VXKeyMode == LicMode.Online;
            // The dialog is told to work in online mode only when the key was just checked and the
            // license mode is Online.
            using (var dialog = new ValvariaLicenseInstallDialog(checkKey && isOnlineMode))
            {
                dialog.ShowDialog();
            }
        }

        private void HandleLicenseFeaturesExpirationChangeMessage()
        {
            TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckKey("", false);
        }

        private void HandleProjectImportFinishedMessage(params object[] args)
        {
            // With a ConnectionInfo, opens that database and builds a UserDatabase on a connector
            // named "WCUSER", discarding the instance; with no argument it only reads
            // Environment.UserDatabase, also discarding the value.
            if (args != null && args.Length != 0)
            {
                var connector = new DataConnector((ConnectionInfo)args[0]);
                connector.Open();
                new TORLATIX.ValvaRia.Database.UserDatabase(new DataConnector(connector, "WCUSER", true), false);
            }
            else
            {
                _ = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.UserDatabase;
            }
        }

        /// <summary>
        /// Returns early until the form has loaded; off the UI thread it calls itself again through
        /// Invoke, and that second call passes the check and does the work.
        /// </summary>
        private void RefreshUiAfterLicenseStatusChange()
        {
            if (!_formLoaded)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new Action(RefreshUiAfterLicenseStatusChange));
                return;
            }

            RefreshUI();
            UpdateRibbonCustomization();
        }

        /// <summary>
        /// Rebuilds every license-dependent part of the interface and then reopens the current
        /// project so that its windows pick up the new feature set.
        /// </summary>
        private void RefreshUI()
        {
            UpdateProgramInfoControl();
            ShowHideObjects(true);
            ApplyLicensingToInterface();
            UpdateStatusBarLicensePanel();
            UpdateButtonStates();

            if (WCProject.CurrentProject != null)
            {
                // The key is read before closing so that the same project can be reopened.
                var projectPk = WCProject.CurrentProject.ThisProject.PRJ_PK;
                RunFunction_ProjectClose(false);
                ValvaRia_OpenProject(projectPk, false, null);
            }
        }

        private void HandleExecuteMacroMessage(object[] args)
        {
            // args[0] names the macro source and args[1] carries its data: KeyEventArgs for a
            // shortcut, a Guid for a key, nothing for a new observation. Any other source throws.
            switch ((MacroConst.ExecuteMacroFrom)args[0])
            {
                case MacroConst.ExecuteMacroFrom.Shortcut:
                    // The as cast passes null when args[1] is not KeyEventArgs.
                    m_macros.ExecuteMacro(args[1] as KeyEventArgs);
                    break;
                case MacroConst.ExecuteMacroFrom.Key:
                    m_macros.ExecuteMacro((Guid)args[1]);
                    break;
                case MacroConst.ExecuteMacroFrom.NewObservation:
                    m_macros.ExecuteMacroForNewObservation();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Recomputes ribbon tool states for the active child window; nothing changes without an
        /// open project and an active FormBase.
        /// </summary>
        protected void UpdateGUI()
        {
            if (WCProject.CurrentProject == null || FormBase.ActiveForm == null)
            {
                return;
            }

            // Finds the first MDI child that is a Document or derives directly from it; deeper
            // subclasses are not matched.
            var currentActiveMdiChild = MdiChildren.FirstOrDefault(o => o.GetType() == typeof(Document) || o.GetType().BaseType == typeof(Document));
            // The document rules apply only when that child is also the active MDI child.
            var isTypeDocument = currentActiveMdiChild != null && ActiveMdiChild == currentActiveMdiChild;

            //Print Documentation
            var isProjectView = FormBase.ActiveForm.Equals(WCProject.CurrentProject.SectionForm) || FormBase.ActiveForm.Equals(WCProject.CurrentProject.LSForm) || FormBase.ActiveForm.Equals(WCProject.CurrentProject.NodeForm);

            // isProjectView is overwritten here, so the report and statistics tools below also
            // require that no document is active and that the active form has no group active.
            tlbrManager.Tools["REPORT_DOCCENTER"].SharedProps.Enabled = isProjectView = isProjectView && !isTypeDocument && !FormBase.ActiveForm.HasGroupActive;

            tlbrManager.Tools["REPORT_DOCCENTER"].SharedProps.ShowInCustomizer = false;

            tlbrManager.Tools["REPORT_DOCCENTER"].SharedProps.Shortcut = UISettings.Current.CheckShortcutFromRegisteredKeyAction(UISettings.RegisteredKeyActions.PrintForm);

            // Report designer and generator additionally need full mode (not ViewerMode) and a
            // valid license feature 1103.
            var enable = (isProjectView) && !Super.ViewerMode && TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(1103).Value == LicResult.Valid;

            tlbrManager.Tools["REPORT_DESIGNER"].SharedProps.Enabled = enable;
            tlbrManager.Tools["REPORT_GENERATOR"].SharedProps.Enabled = enable;

            tlbrManager.Tools["STATISTICS_REPORTS"].SharedProps.Enabled = isProjectView;

            // Previous context disabling must be undone first; otherwise a button disabled for the
            // last window would stay disabled after switching.
            RestoreGuiToolButtonsState();

            // Branches are tested in order and the first match wins; the document and work order
            // lists also disable WINDOWS_DOCK_SHOWHIDDEN, the generic project form list does not.
            if (isTypeDocument)
            {
                //---------- Document ----------
                DisableToolButtons("DATAEXCHANGE_VALIDATION"
                    , "AUTOLATERALS"
                    , "FILTER_SHOW_INSPECTED_ONLY"
                    , "WINDOWS_DOCK_SHOWHIDDEN"
                    , "FILTER_EDIT_FILTER"
                    , "FILTER_QUICK_FILTER"
                    , "FILTER_QUICK_FILTER_OPTIONS"
                    , "FILTER_APPLY_USER_FILTER"
                    , "FILTER_APPLY_FILTER"
                    , "MOVE_INSPECTION"
                    , "PIPELINESPLIT"
                    , "SEARCH_AND_REPLACE"
                    , "WORK_ORDER_PRINT_PLANNED_METHOD"
                    , "SORT"
                    , "CALCULATE_INVERT_LEVELS"
                    );
            }
            else if (FormBase.ActiveForm is ProjectForm)
            {
                //---------- Section - Node - Lateral ----------
                DisableToolButtons("FILTER_EDIT_FILTER"
                    , "FILTER_QUICK_FILTER"
                    , "FILTER_QUICK_FILTER_OPTIONS"
                    , "FILTER_APPLY_USER_FILTER"
                    , "FILTER_APPLY_FILTER"
                    , "FILTER_SHOW_INSPECTED_ONLY"
                    , "AUTOLATERALS"
                    , "MOVE_INSPECTION"
                    , "DATAEXCHANGE_VALIDATION"
                    , "PIPELINESPLIT"
                    , "SEARCH_AND_REPLACE"
                    , "WORK_ORDER_PRINT_PLANNED_METHOD"
                    , "SORT"
                    , "CALCULATE_INVERT_LEVELS"
                    );
            }
            else if (FormBase.ActiveForm is WorkOrdersForm)
            {
                //---------- Work Order ----------
                DisableToolButtons("FILTER_EDIT_FILTER"
                    , "FILTER_QUICK_FILTER"
                    , "FILTER_QUICK_FILTER_OPTIONS"
                    , "FILTER_APPLY_USER_FILTER"
                    , "FILTER_APPLY_FILTER"
                    , "FILTER_SHOW_INSPECTED_ONLY"
                    , "AUTOLATERALS"
                    , "MOVE_INSPECTION"
                    , "DATAEXCHANGE_VALIDATION"
                    , "PIPELINESPLIT"
                    , "SEARCH_AND_REPLACE"
                    , "WINDOWS_DOCK_SHOWHIDDEN"
                    , "WORK_ORDER_PRINT_PLANNED_METHOD"
                    , "SORT"
                    , "CALCULATE_INVERT_LEVELS"
                    );
            }
            else if (FormBase.ActiveForm is LSForm)
            {
                DisableToolButtons("WORK_ORDER_PRINT_PLANNED_METHOD");
            }
            else if (FormBase.ActiveForm is NodeForm)
            {
                DisableToolButtons("AUTOLATERALS", "PIPELINESPLIT", "WORK_ORDER_PRINT_PLANNED_METHOD");
            }

            // Module folders are restored in the same way before this pass changes them.
            RestoreModulesState();

            if (FormBase.ActiveForm is ProjectForm)
            {
                // Maps the printing, export and validation module keys to false for
                // SetModulesEnableAttribute.
                var modulesSize = new Dictionary<string, bool>
                {
                    { VALVARIA_PRINTING, false }
                    , { VALVARIA_EXPORT, false }
                    , { VALVARIA_VALIDATION, false }
                };

                SetModulesEnableAttribute(modulesSize, true);
            }
        }

        /// <summary>
        /// Enables auto-lateral and auto-connection tools only when a pattern name is stored;
        /// otherwise they are disabled with a tooltip saying the feature is not set up.
        /// </summary>
        private void CheckSelectedPatternAndHideAutoLaterals()
        {
            //if there is no selected pattern - hide AutoLateral buttons
            if (string.IsNullOrEmpty(AutoCreateConnections.GetStringSettingValue("SelectedPatternName")))
            {
                tlbrManager.Tools["AUTOLATERALS"].SharedProps.Enabled = false;
                tlbrManager.Tools["AUTOLATERALS"].SharedProps.ToolTipText = RibbonInitialization.AutoCreateLateralsNotSetTooltipText;

                tlbrManager.Tools["AUTO_CREATE_CONNECTIONS_EXECUTE"].SharedProps.Enabled = false;
                tlbrManager.Tools["AUTO_CREATE_CONNECTIONS_EXECUTE"].SharedProps.ToolTipText = RibbonInitialization.AutoCreateLateralsNotSetTooltipText;
            }
            else
            {
                // With a pattern, enabling still depends on the feature list, so a stored pattern
                // alone does not enable the tools.
                EnableRibbonBarByFeatureList_Tool(tlbrManager.Tools["AUTOLATERALS"]);
                tlbrManager.Tools["AUTOLATERALS"].SharedProps.ToolTipText = RibbonInitialization.AutoCreateLateralsCaption;

                EnableRibbonBarByFeatureList_Tool(tlbrManager.Tools["AUTO_CREATE_CONNECTIONS_EXECUTE"]);
                tlbrManager.Tools["AUTO_CREATE_CONNECTIONS_EXECUTE"].SharedProps.ToolTipText = RibbonInitialization.AutoCreateConnectionsCaption;
            }
        }

        /// <summary>
        /// Returns the validation file for the project from UploadManager, logging in to the web
        /// service first if needed; the result is null when the user cancels the login.
        /// </summary>
        internal async Task<FileInfo> GetWebValidationFile(PROJECT project)
        {
            if (!WebConnector.Instance.IsLogged)
            {
                // Reuses the open project manager window if it is still alive; a disposed or
                // missing one is replaced and shown modeless.
                if (m_WebProjectManager == null || m_WebProjectManager.IsDisposed)
                {
                    m_WebProjectManager = new WebProjectManageForm();
                    m_WebProjectManager.Show();
                }
                else
                {
                    m_WebProjectManager.Focus();
                }
                try
                {
                    // Waits until the manager reports a login; cancellation ends in a log entry, a
                    // popup and a null result, while other exceptions propagate to the caller.
                    await m_WebProjectManager.UntilLoggedIn();
                }
                catch (TaskCanceledException e)
                {
                    _logger.Exception(e, "Web Validation cancelled");
                    var message = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "WebValidationCancelled", "Web Validation cancelled.");
                    new TORLATIX.Core.UI.InfoPopup(Screen.FromControl(Super.TheMainForm), message, String.Empty, Core.UI.InfoPopup.Type.Simple).Show(false);
                    return null;
                }
            }

            return UploadManager.Instance.GetValidationFile(project);
        }

        /// <summary>
        /// Puts every button recorded on the last UpdateGUI pass back to its saved Enabled value,
        /// then empties the record so the next pass starts clean.
        /// </summary>
        private void RestoreGuiToolButtonsState()
        {
            foreach (var toolButtonState in _contextDisabledToolButtons)
            {
                var button = toolButtonState.Key;
                var state = toolButtonState.Value;

                button.SharedProps.Enabled = state;
            }

            _contextDisabledToolButtons.Clear();
        }

        /// <summary>
        /// Same restore for module folders: each saved Enabled value is written back, and the
        /// record is then cleared.
        /// </summary>
        private void RestoreModulesState()
        {
            foreach (var moduleState in _contextDisabledModules)
            {
                var folder = moduleState.Key;
                var state = moduleState.Value;

                folder.Enabled = state;
            }

            _contextDisabledModules.Clear();
        }
    }
}
