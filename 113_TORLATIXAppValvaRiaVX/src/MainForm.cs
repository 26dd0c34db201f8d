/*
 * Ribbon command handlers of the main window, each opening a dialog, wizard or MDI child against
 * WCProject.CurrentProject. Database work mostly runs inside UserDatabase.ExecuteAction or
 * ExecuteFunc, which hand a WCUSEREntities context to the callback. Handlers that may change
 * project data usually end with RunFunction_ProjectRefresh so the open lists reload. The global
 * meta editor copies the bundled WCUSER.db3 to a temporary SQLite file, prepares a project and job
 * in it, and makes a project over that copy current. Work-order handlers manage the work-order MDI
 * child, GAEB import, group export, catalog queries and a transfer that is gated by validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.APPS.Migration;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro;
using TORLATIX.App.ValvaRia.VX.LOGIC.Macro.ActionHandlers;
using TORLATIX.App.ValvaRia.VX.LOGIC.MacroMessaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList;
using TORLATIX.App.ValvaRia.VX.LOGIC.ProjectList.SourceTypes;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.App.ValvaRia.VX.LOGIC.Userprofile;
using TORLATIX.App.ValvaRia.VX.LOGIC.WebIntegration;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.Evaluate;
using TORLATIX.App.ValvaRia.VX.UI.MethodForm;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.RehabWorkOrderCatalogs;
using TORLATIX.App.ValvaRia.VX.UI.ViewerSettings;
using TORLATIX.Core;
using TORLATIX.Core.Environment;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Models;
using TORLATIX.Data;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APPS;
using TORLATIX.ValvaRia.APPS.GAEB;
using TORLATIX.ValvaRia.APPS.Inclination;
using TORLATIX.ValvaRia.APPS.Printing;
using TORLATIX.ValvaRia.APPS.Transfer;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.JOBPXR;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Extensions;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.DataExchange.Base.OMM.OMP;
using TORLATIX.ValvaRia.DataExchange.Base.UI;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.CommonFeatures;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.Template.APPS.Importer;
using TORLATIX.ValvaRia.Template.APPS.Importer.OMM;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.Model;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.WebIntegration.UI.Dialogs.Projects;
using TORLATIX.ValvaRia.WebIntegration.UI.Enterprise;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.SupportDialogs.RibbonCustomizationProvider;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using ValueListItem = Infragistics.Win.ValueListItem;

namespace TORLATIX.App.ValvaRia.VX {
    /// <summary>
    ///     Summary description for MainForm.
    /// </summary>
    public partial class MainForm : Form, IMainForm {
        private const string CLASS_NAME_ToolbarEvent = "TORLATIX.App.ValvaRia.VX.MainForm";
        private const string CLASS_NAME_MainFormToolbarHandle = "TORLATIX.App.ValvaRia.VX.MainForm";

        /// <summary>
        /// Scope key passed to Translation.Msg so the message texts of this form are looked up
        /// under one class name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.MainForm";

        //Defines
        private const string VALVARIA = "VALVARIA";
        private const string VALVARIA_MAP = "VALVARIA_MAP";
        private const string VALVARIA_3D = "VALVARIA_3D";
        private const string VALVARIA_WEB = "VALVARIA_WEB";
        private const string VALVARIA_INCLINATION = "VALVARIA_INCLINATION";
        private const string VALVARIA_CLEVERSCAN = "VALVARIA_CLEVERSCAN";
        private const string VALVARIA_DRAW = "VALVARIA_DRAW";
        private const string VALVARIA_PRINTING = "VALVARIA_PRINTING";
        private const string VALVARIA_EXPORT = "VALVARIA_EXPORT";
        private const string VALVARIA_VALIDATION = "VALVARIA_VALIDATION";
        private const string VER_URSLOG_LIC_RECORD_IS_MANDATORY = "1.0.0.58";

        #region Private Members

        /// <summary>
        /// Win32 call that brings the window with the given handle to the foreground; it returns
        /// false when the system refuses the request.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private bool _formLoaded;

        private bool _canUpdateIcon;

        private bool unloadigProjectInProgress;
        private string m_ommType;
        private string m_ommPath;
        private string m_ommFile;
        private long m_ommSize;
        private List<string> m_ommFileList;

        private bool m_LayoutProfileChange;
        private UserDatabase m_userDatabase;
        private ProgressNotificationReceiver m_ProgressNotificationReceiver;
        private ProgressNotification m_ProgressNotification;
        private System.Windows.Forms.Timer m_TimerActivateModuleValvaRia;
        private System.Windows.Forms.Timer m_TimerCheckFreeSpace;
        private InterprocessServer m_NamedPipeServer;
        private ProgramInfoControl m_ProgramInfoControl;
        private bool m_suppressFilterEvents;
        /// <summary>
        /// Connection of the current user database; group export needs it to be valid and takes its
        /// export source name from it.
        /// </summary>
        private ConnectionInfo m_currUserInfo;
        private VXFilterDialog m_filterDialog;
        private Task refreshListTask;
        private Task refreshEnterpriseLocalListTask;
        private MacroActionHandlerRouter m_macros;
        private WebProjectManageForm m_WebProjectManager;
        private NewCatalogEditor m_catalogEditor;
        private VxRibbonBarCustomization ribbonCustomization;
        private bool m_SectionsViewerModeFirstLoad;
        private bool m_LateralsViewerModeFirstLoad;
        private bool m_NodesViewerModeFirstLoad;
        private Task _regenerateSortOrderTask;
        private WorkOrderJobModel m_WorkOrderCurrentJob;
        private SettingsDialog m_settingsDialog;
        private bool m_enterpriseIsSynchronizing;
        private WebLoginHandler webLoginHandler;
        private TaskCompletionSource<WebLoginStatus> _waitWebLoginTCS;
        private Form m_lastMdiChildActivated;
        /// <summary>
        /// When set, the work-order transfer validates the open section, lateral and node forms
        /// before uploading.
        /// </summary>
        private bool m_isWorkOrderModuleOn;
        private bool _menuItemsForPluginsAdded;
        private DirectoryInfo m_ViewerTempDir;

        private IContainer components;
        private UltraToolbarsManager tlbrManager;
        private UltraRibbonCustomizationProvider ribbonCustomizationProvider;
        private UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Top;
        private UltraStatusBar barStatus;
        private UltraExplorerBar tlbrModules;
        private Splitter splitter1;
        private UltraPanel pnlDocFunctions;
        private UltraTabControl tabDocument;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraLabel lblModuleItem;
        private UltraPanel upOpenProject;
        private UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
        private ProjectListControl tlbrProjectGroups;
        private UltraTextEditor uteSearch;
        private PipeBackgroundControl pipeBackgroundControl;
        private ProjectListEnterprise tlbrEnterpriseProjectGroups;

        #endregion

        /// <summary>
        /// Executes a MoveInspection request
        /// </summary>
        public void RunFunction_MoveInspection() {
            // The dialog is built from the active form's base object type, so FormBase.ActiveForm
            // must be set whenever a project is open.
            if (WCProject.CurrentProject != null) {
                using (MoveInspectionDialog dlg = new MoveInspectionDialog(FormBase.ActiveForm.Model.BaseObjectType)) {
                    dlg.ShowDialog();
                    // Lists are reloaded only when the dialog reports at least one change; closing
                    // without changes skips the refresh.
                    if (dlg.Modifications > 0) {
                        RunFunction_ProjectRefresh();
                    }
                }
            }
        }

        /// <summary>
        /// Executes a PipelineSplit request
        /// </summary>
        public void RunFunction_PipelineSplit() {
            // The model is read before the project check, so an active form is a precondition of
            // this command.
            IBaseObjectModel model = FormBase.ActiveForm.Model;

            // Only a section model with a current section can be split; for any other active view
            // the command silently does nothing.
            if (!(model is SectionModel sectionModel) || sectionModel.CurrentSection == null ||
                WCProject.CurrentProject == null) {
                return;
            }

            // A manhole can only be placed between two known nodes, so both node references must
            // have values; otherwise the user is warned and nothing is opened.
            if (!sectionModel.CurrentSection.OBJ_FromNode_REF.HasValue ||
                !sectionModel.CurrentSection.OBJ_ToNode_REF.HasValue) {
                VXMessageBox.Show(
                    Translation.Msg(CLASS_NAME,
                        "RunFunction_PipelineSplitNodeMissing",
                        "Inserting a manhole into a section requires both upper/lower node specified"),
                    TORLATIXCommon.Application.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            // The dialog is created and disposed inside the callback, so it uses the context only
            // while ExecuteAction keeps it available.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(
                delegate(WCUSEREntities context) {
                    using (PipelineSplitDialog dlg = new PipelineSplitDialog(context)) {
                        dlg.Split(sectionModel.CurrentSection);

                        dlg.ShowDialog();
                    }
                });
        }

        /// <summary>
        /// Executes a InvertLevelsCalculator
        /// </summary>
        private void CalculateInvertLevels(params Guid[] mainObjectIds) {
            // Empty id arrays are treated like null below, so a call with no ids means "use the
            // filter or the active view" rather than "calculate nothing".
            InvertLevelsCalculator invertCalculator = new InvertLevelsCalculator(this);
            VxFilter currentFilter = (VxFilter)VxFilterProvider.VxFilter;
            if ((mainObjectIds != null) && mainObjectIds.Length.Equals(0)) {
                mainObjectIds = null;
            }
            // With no explicit ids, all three object kinds are calculated when no filter is active
            // or a connected filter is active. Example: ids null and filter off gives sections,
            // laterals and nodes with their full id lists; ids [a, b] with the section form active
            // gives only CalculateSections([a, b]).
            bool filterAffectsAll = (mainObjectIds == null) && ((!currentFilter.IsFilterActive) || (currentFilter.IsAnyConnectedFilterActive()));
            if (filterAffectsAll || FormBase.ActiveForm.Equals(WCProject.CurrentProject.SectionForm)) {
                IEnumerable<Guid> sectionIds = mainObjectIds ?? WCProject.CurrentProject.GetSectionIds();
                invertCalculator.CalculateSections(sectionIds);
            }
            // Laterals are computed with CalculateSections as well, but their ids come from
            // GetLateralIds when none are passed.
            if (filterAffectsAll || FormBase.ActiveForm.Equals(WCProject.CurrentProject.LSForm)) {
                IEnumerable<Guid> sectionIds = mainObjectIds ?? WCProject.CurrentProject.GetLateralIds();
                invertCalculator.CalculateSections(sectionIds);
            }
            if (filterAffectsAll || FormBase.ActiveForm.Equals(WCProject.CurrentProject.NodeForm)) {
                IEnumerable<Guid> nodeIds = mainObjectIds ?? WCProject.CurrentProject.GetNodeIds();
                invertCalculator.CalculateNodes(nodeIds);
            }
            // Lists are always reloaded afterwards, so the views show the recalculated invert
            // levels.
            RunFunction_ProjectRefresh();
        }

        /// <summary>
        /// Executes a MultiCombineInspectionDialog dialog
        /// </summary>
        public void RunFunction_CombineAbandoned() {
            // The combine dialog is modal and owned by this window; the refresh after it runs
            // however the dialog is closed.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(
                dbContext => {
                    using (var combineDialog = new MultiCombineInspectionDialog(dbContext)) {
                        combineDialog.ShowDialog((IWin32Window)this);
                    }
                });

            RunFunction_ProjectRefresh();
        }

        /// <summary>
        /// Executes a ContractorSettings dialog
        /// </summary>
        public void RunFunction_ContractorSettings() {
            // Shown non-modal with this form as owner, so the editor stays open beside the main
            // window and is not disposed here.
            NewContractorSettingsEditor dlg = new NewContractorSettingsEditor();
            dlg.Show((IWin32Window)this);
        }

        /// <summary>
        /// Executes a Sonar dialog
        /// </summary>
        public void RunFunction_Sonar(bool recorder) {
            if (WCProject.CurrentProject == null) {
                return;
            }

            // The recorder also receives Super.ValvaRiaCOMM, while the viewer only needs the
            // window and the database context.
            if (recorder) {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(
                    delegate(WCUSEREntities context) {
                        Sonar.StartRecorder(this, context, Super.ValvaRiaCOMM);
                    });
            } else {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(
                    delegate(WCUSEREntities context) {
                        Sonar.StartViewer(this, context);
                    });
            }
        }

        /// <summary>
        /// Executes the global meta editor form
        /// </summary>
        public void RunFunction_GlobalMetaEditor() {
            // Opens the global meta editor without preselecting a participant.
            RunFunction_GlobalMetaEditor(null);
        }

        /// <summary>
        /// Builds a fresh SQLite user database that the global meta editor can work on without
        /// touching the open project. Each call copies the bundled WCUSER.db3 to a new file,
        /// ensures it holds one project and one default job, and links it to the global meta
        /// database.
        /// </summary>
        private UserDatabase CreateTempDbForGlobalMetaEditor() {
            // The temporary-file message is spread before the copy is created.
            Messaging.SpreadMessage(this, Messages.MESSAGE_TEMPORARYFILESITE_CREATE);

            // A GUID file name keeps repeated calls from overwriting each other's copy.
            string tempFilePath = Guid.NewGuid() + ".db3";
            File.Copy(
                Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, @"sqlCE\WCUSER.db3"),
                Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, @"sqlCE\" + tempFilePath));
            // The copy is registered for deletion when the application exits, not when the editor
            // closes, so it stays on disk for the rest of the session.
            Super.TemporaryFilesToDeleteOnExit.Add(
                Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, @"sqlCE\" + tempFilePath));

            // The connector points at the sqlCE resource folder and the freshly copied file name.
            DataConnector tempDbConnector = new DataConnector(new DataConnector(new ConnectionInfo(DatabaseType.SQLITE) {
                   DataSource = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE"),
                   DatabaseName = tempFilePath }),
                "WCUSER",
                true);
            UserDatabase tempUserDb = new UserDatabase(tempDbConnector, false);

            // The first project in the copy is reused; a new project is created only when none is
            // valid.
            Project tempUserProject = tempUserDb.FirstProject();
            if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(tempUserProject)) {
                tempUserProject = tempUserDb.NewProject("New Project", "UKN", false);
            }
            tempUserDb.Insert(tempUserProject);

            // The project path is set to a fixed folder under the sqlCE resources rather than a
            // real project folder.
            tempUserProject.Data.PRJ_Path = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, @"sqlCE\TempPath_DoNotUse");
            tempUserDb.Commit(true);

            DataConnector globalMetaConnector = DataConnectorProvider.GetGlobalMetaConnector();
            // The global meta connector is attached before the template lookup, and it is attached
            // again at the end after the job commits.
            tempUserDb.SetMetaDbInfo(globalMetaConnector, null);

            // The template key is country and language joined by an underscore, for example
            // "XX_yy" for country "XX" and language "yy"; when no template has that key, the
            // language key alone is tried.
            SysTemplate tempUserTemplate = TORLATIXCommon.Application.Environment.SystemDatabase.FindSysTemplateByKey(
                string.Format("{0}_{1}", ValvaRiaCommon.Application.PresetCountry(), ValvaRiaCommon.Application.PresetLanguage()));

            if (!TORLATIX.ValvaRia.Business.BaseObjects.IsFound(tempUserTemplate)) {
                tempUserTemplate =
                    TORLATIXCommon.Application.Environment.SystemDatabase.FindSysTemplateByKey(
                        ValvaRiaCommon.Application.PresetLanguage());
            }

            // When neither lookup finds a template, the fixed template id below is used instead.
            if (TORLATIX.ValvaRia.Business.BaseObjects.IsFound(tempUserTemplate)) {
                tempUserProject.Data.PRJ_DefTemplate_REF = tempUserTemplate.PrimaryKey;
            } else {
                tempUserProject.Data.PRJ_DefTemplate_REF = Guid.Parse("31BAF53F-E7BB-4BA7-95BA-B11EC81597DB");
            }
            // Found decides whether the template assignment is written as an update or as an
            // insert.
            if (tempUserProject.Found) {
                tempUserDb.Update(tempUserProject);
            } else {
                tempUserDb.Insert(tempUserProject);
            }

            tempUserDb.Commit(true);

            // Creates a job only when the copy has none, so the First call below cannot throw on
            // an empty table.
            if (tempUserDb.Entity.JOB.FirstOrDefault() == null) {
                Job tempUserJob = tempUserDb.NewJob("1", "TVI", false);
                tempUserDb.Insert(tempUserJob);
                tempUserDb.Commit(true);
            }

            JOB tempJob = tempUserDb.Entity.JOB.First();

            // The first job becomes the default job, and its default section template is the one
            // just chosen for the project.
            tempJob.JOB_IsDefault = true;
            tempJob.JOB_DefSectionTpl_REF = tempUserProject.Data.PRJ_DefTemplate_REF;
            tempUserDb.Commit(true);

            tempUserDb.SetMetaDbInfo(globalMetaConnector, null);

            return tempUserDb;
        }

        /// <summary>
        /// Executes a MetaEditor form
        /// </summary>
        public void RunFunction_GlobalMetaEditor(JOBPX participantToEdit) {
            // Every call creates a new temporary database file.
            UserDatabase tempUserDb = CreateTempDbForGlobalMetaEditor();

            // The current project is captured before SetCurrent, because afterwards
            // WCProject.CurrentProject returns the temporary project.
            WCProject currProject = WCProject.CurrentProject;

            // The temporary project combines the system database with the temporary user database;
            // no project file is given.
            WCProject tempGlobalProject = new WCProject(TORLATIXCommon.Application.Environment.SystemDatabase, tempUserDb, null);

            tempGlobalProject.SetCurrent();

            // Both the previous and the temporary project are handed on, together with the
            // participant to edit, which may be null.
            RunFunction_MetaEditorGlobal(currProject, tempGlobalProject, participantToEdit);
        }

        /// <summary>
        /// Executes a TransferData dialog
        /// </summary>
        public void RunFunction_TransferData() {
            // Does nothing while no project is open.
            if (WCProject.CurrentProject != null) {
                using (TransferDataDialog dlg = new TransferDataDialog()) {
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Executes the WO Manage Dialog (MDI child)
        /// </summary>
        public void RunFunction_WorkOrderManage() {
            // Clears the document tab selection so no section, lateral or node tab stays marked
            // while the work-order window is in front.
            Cursor = Cursors.AppStarting;
            tabDocument.SelectedTab = null;
            tabDocument.ActiveTab = null;
            Form mdiChild = null;
            bool alreadyOpen = false;

            // Only one work-order window is kept. An existing one is found by exact type, so a
            // derived form type would not be matched.
            foreach (Form o in MdiChildren) {
                if (o.GetType() == typeof(WorkOrdersForm)) {
                    mdiChild = o;
                    alreadyOpen = true;
                    break;
                }
            }

            // A new window is created for the current project and made an MDI child of this form
            // before it is shown.
            if (!alreadyOpen) {
                Cursor = Cursors.AppStarting;
                mdiChild = new WorkOrdersForm(WCProject.CurrentProject);
                mdiChild.MdiParent = this;
                mdiChild.Show();
            } else {
                mdiChild.Focus();
            }

            // The cursor is reset before the MDI activation and the GUI update run.
            Cursor = Cursors.Default;
            OpenOrActivateMdiChild(mdiChild);
            UpdateGUI();
        }

        /// <summary>
        /// Executes the Job Overview Dialog
        /// </summary>
        public void RunFunction_WorkOrderJobOverview() {
            JOB job = null;
            JOBVAR variant = null;

            // The current job's Tag may hold either a job variant, whose job is then taken from
            // it, or a plain job.
            if (WorkOrderCurrentJob.Tag is JOBVAR) {
                variant = (JOBVAR)WorkOrderCurrentJob.Tag;
                job = variant.JOB;
            } else if (WorkOrderCurrentJob.Tag is JOB) {
                job = (JOB)WorkOrderCurrentJob.Tag;
            }

            if (job == null || variant == null) {
                return;
            }

            WorkOrderJobOverviewDialog.OpenCurrent(job, variant);
        }

        /// <summary>
        /// Executes the GAEB import
        /// </summary>
        public void RunFunction_WorkOrderGAEBImport() {
            // The ?. chain yields null when no project or user database is open; null counts as no
            // GAEB job, so the import wizard still opens.
            Boolean? gaebFileExisting = WCProject.CurrentProject?.UserDatabase?.ExecuteFunc(
                (context) => {
                    // A GAEB import already exists when any non-deleted job of type "REH" has a
                    // default standard starting with "GAEB"; only one is allowed per project.
                    return context.JOB.Any(
                        t => t.JOB_Type == "REH" && t.JOB_DefStandard != null && t.JOB_DefStandard.StartsWith("GAEB") &&
                                t.JOB_Deleted == null);
                });
            if (gaebFileExisting == true) {
                VXMessageBox.Show(
                   Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm",
                       "RunFunction_WorkOrderGAEBImport_GAEBImportFileExisting",
                       "Import not possible. There is already a GAEB file in this project"),
                   Core.Core.Application.Title,
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Warning);
            } else {
                using (WorkOrderMiniEditor wizard = new WorkOrderMiniEditor()) {
                    wizard.CurrentProject = WCProject.CurrentProject;
                    wizard.ShowDialog((IWin32Window)this);

                    // The import counts only when the wizard returns both a valid job and a valid
                    // variant.
                    bool imported = wizard.ImportedJob.IsValid() && wizard.ImportedVariant.IsValid();
                    // No refresh when the project is opened again below: the refresh loads the windows' lists in
                    // the background, and the reopen would close the project under those loads.
                    if (!imported || wizard.CurrentProject == null)
                        RunFunction_ProjectRefresh();

                    if (imported) {
                        // The current work-order job is cleared after an import.
                        WorkOrderCurrentJob.Tag = null;

                        if (wizard.CurrentProject != null) {
                            // The imported project is reopened by its primary key.
                            ValvaRiaOpenProject(wizard.CurrentProject.ThisProject.PRJ_PK, false);
                        }
                    }
                }
            }

            // The project list is shown in every case, including after the GAEB warning.
            ShowProjects();
        }

        /// <summary>
        /// Executes the Group Export
        /// </summary>
        public void RunFunction_WorkOrderGroupExport() {
            // CurrentProject is dereferenced directly here, so an open project is a precondition
            // of the export.
            if (ConnectionInfo.IsValid(m_currUserInfo) && WCProject.CurrentProject.ThisProject != null) {
                // WorkOrderBasicsDialog.SyncOnly runs before the export wizard opens.
                WorkOrderBasicsDialog.SyncOnly();

                var project = WCProject.CurrentProject.ThisProject;

                var sourcePath = Path.Combine(project.PRJ_Path, "DB");
                string sourceName = null;
                // Oracle sources are named by the user name; file databases by the file name
                // without extension, for example "C:\data\WCUSER.db3" gives "WCUSER".
                if(m_currUserInfo.DatabaseType == DatabaseType.ORACLE) {
                    sourceName = m_currUserInfo.UserName;
                } else {
                    sourceName = Path.GetFileNameWithoutExtension(m_currUserInfo.DatabaseName);
                }

                using (TORLATIX.ValvaRia.UI.ExportWizard wizard = new TORLATIX.ValvaRia.UI.ExportWizard()) {
                    wizard.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
                    wizard.Configuration = TORLATIXCommon.Application.Configuration;
                    wizard.CurrentProject = WCProject.CurrentProject;
                    wizard.SourcePath = sourcePath;
                    wizard.SourceName = sourceName;
                    wizard.FilterActive = VxFilterProvider.VxFilter.IsFilterActive;
                    // With an active filter, the ids currently listed in each open section,
                    // lateral and node form go to the wizard; forms that are not open contribute
                    // nothing.
                    if (wizard.FilterActive) {
                        if (WCProject.CurrentProject.SectionForm != null) {
                            wizard.FilteredSections = ((SectionForm)WCProject.CurrentProject.SectionForm).CurrentMainObjectIds();
                        }
                        if (WCProject.CurrentProject.LSForm != null) {
                            wizard.FilteredLaterals = ((LSForm)WCProject.CurrentProject.LSForm).CurrentMainObjectIds();
                        }
                        if (WCProject.CurrentProject.NodeForm != null) {
                            wizard.FilteredNodes = ((NodeForm)WCProject.CurrentProject.NodeForm).CurrentMainObjectIds();
                        }
                    }
                    DialogResult dialogResult = wizard.ShowDialog();
                    // Only a confirmed export writes project.vx into the project folder with the
                    // selected job and the created data file, then reloads the lists.
                    if (dialogResult == DialogResult.OK) {
                        var projectFileName = Path.Combine(project.PRJ_Path, "project.vx");
                        var wcFile = WCFile.NewProjectFile();
                        wcFile.WCProject.FillOrUpdateData(WCProject.CurrentProject, wizard.SelectedJobPk, wizard.CreatedDataFilePath);
                        wcFile.Save(projectFileName, true);

                        RunFunction_ProjectRefresh();
                    }
                }

                // Runs after the wizard is disposed, so export temp files under the project DB
                // folder are removed whether the export was confirmed or cancelled.
                Core.Core.DeleteExportTempFiles(sourcePath);
            }
        }

        /// <summary>
        /// Executes the WO Wizard Dialog
        /// </summary>
        public void RunFunction_WorkOrderWizard() {
            // Modal, owned by this window; the wizard is disposed as soon as it closes.
            using (WorkOrderWizardView wizard = new WorkOrderWizardView(WCProject.CurrentProject)) {
                wizard.ShowDialog(this);
            }
        }

        /// <summary>
        /// Executes the Queries Dialog
        /// </summary>
        public void RunFunction_WorkOrderQueries() {
            if (WCProject.CurrentProject != null) {
                // The catalog comes from the active control only when that control is a FormBase;
                // otherwise null is passed to the query builder.
                RehabCatalogHeader catalog = (ActiveControl as FormBase)?.CurrentWorkOrderPlanningPanel.CatalogHeader;
                DialogResult dialogResult = DialogResult.None;

                // The active tab key selects the item type. Any other key, or no active tab,
                // leaves the result at None, so nothing is opened or applied.
                switch (tabDocument.ActiveTab?.Key) {
                case "SECTION":
                    using (RehabWorkOrderQueryBuilder queryBuilder = new RehabWorkOrderQueryBuilder(
                        WCProject.CurrentProject, SewerItemType.Section, catalog)) {
                        dialogResult = queryBuilder.ShowDialog(this);
                    }

                    break;

                case "MANHOLE":
                    using (RehabWorkOrderQueryBuilder queryBuilder = new RehabWorkOrderQueryBuilder(
                        WCProject.CurrentProject, SewerItemType.Node, catalog)) {
                        dialogResult = queryBuilder.ShowDialog(this);
                    }

                    break;

                case "LATERAL":
                    using (RehabWorkOrderQueryBuilder queryBuilder = new RehabWorkOrderQueryBuilder(
                        WCProject.CurrentProject, SewerItemType.Lateral, catalog)) {
                        dialogResult = queryBuilder.ShowDialog(this);
                    }

                    break;
                }

                // Only a confirmed query reapplies the active form's work-order catalog header
                // through CatalogHeaderChanged.
                if (dialogResult == DialogResult.OK) {
                    CatalogHeaderChanged(FormBase.ActiveForm?.CurrentWorkOrderPlanningPanel?.CatalogHeader);
                }
            }
        }

        /// <summary>
        /// Executes the Transfer Dialog
        /// </summary>
        public void RunFunction_WorkOrderTransfer() {
            // The whole transfer is passed to whenLicenseAllows together with Modules.WorkOrder.
            whenLicenseAllows(Modules.WorkOrder, () => {
                // Starts permissive: without the work-order module or an open project no
                // validation runs and the wizard opens directly.
                bool continueOperation = true;

                if (m_isWorkOrderModuleOn && WCProject.CurrentProject != null) {
                    FormBase currentForm;

                    // Sections, then laterals, then nodes are validated. Each later check runs
                    // only while continueOperation is still true, so the first form with failures
                    // stops the chain; for example, failing sections skip lateral and node
                    // validation.
                    if (WCProject.CurrentProject.SectionForm != null) {
                        currentForm = WCProject.CurrentProject.SectionForm as FormBase;

                        currentForm.ExecuteValidation(null, true, true);

                        // A form without a validation panel leaves the previous decision
                        // unchanged.
                        if (currentForm.CurrentValidationPanel != null) {
                            continueOperation = !currentForm.CurrentValidationPanel.CurrentResultHasFailures();
                        }
                    }

                    if (continueOperation && WCProject.CurrentProject.LSForm != null) {
                        currentForm = WCProject.CurrentProject.LSForm as FormBase;

                        currentForm.ExecuteValidation(null, true, true);

                        if (currentForm.CurrentValidationPanel != null) {
                            continueOperation = !currentForm.CurrentValidationPanel.CurrentResultHasFailures();
                        }
                    }

                    if (continueOperation && WCProject.CurrentProject.NodeForm != null) {
                        currentForm = WCProject.CurrentProject.NodeForm as FormBase;

                        currentForm.ExecuteValidation(null, true, true);

                        if (currentForm.CurrentValidationPanel != null) {
                            continueOperation = !currentForm.CurrentValidationPanel.CurrentResultHasFailures();
                        }
                    }

                    // After a failed validation the user can still upload; the default button is
                    // No, so pressing Enter cancels.
                    if (!continueOperation) {
                        continueOperation = VXMessageBox.Show(
                                                Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm",
                                                    "RunFunction_WorkOrderTransfer_ValidationFailed",
                                                    "Validation failed." + Environment.NewLine +
                                                    "Do you still want to upload the project?"),
                                                TORLATIXCommon.Application.Title,
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Warning,
                                                MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                    }
                }

                if (continueOperation) {
                    using (TransferWizard wizard = new TransferWizard()) {
                        // Without an open project the wizard is opened with no project assigned.
                        if (WCProject.CurrentProject != null) {
                            wizard.CurrentProject = WCProject.CurrentProject.ThisProject;
                        }

                        wizard.ShowDialog();
                    }
                }
            });
        }
    }
}
