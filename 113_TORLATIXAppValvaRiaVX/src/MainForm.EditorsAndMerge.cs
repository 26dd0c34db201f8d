/*
 * Opens the main window's editors and runs project-level functions. Each object editor (section,
 * lateral, manhole) is tied to a document tab. A first call from another tab only switches to that
 * tab. A call made while the tab is already active builds the MDI child form once, stores it on
 * the current project, and on later calls just refreshes its grid. Closing a project shuts down
 * the project and its work order and document children and hides the tabs, with a flag marking the
 * unload as in progress. Merging needs a permission and may close the open project; when a filter
 * or multi-selection is in place, it first exports that data to a temporary SQLite project, points
 * the merger wizard at it and deletes it afterwards.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DataTransfer;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.DIALOGS.ADDONS;
using TORLATIX.App.ValvaRia.VX.DIALOGS.WizardDialog;
using TORLATIX.App.ValvaRia.VX.DIALOGS.WizardDialog.Media;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.Serialization;
using TORLATIX.Core.UI.Configuration;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Reporting;
using TORLATIX.Core.UI.Reporting.Denso;
using TORLATIX.Core.Xml.Serialization;
using TORLATIX.Data;
using TORLATIX.Global;
using TORLATIX.Net.Enums;
using TORLATIX.Setup;
using TORLATIX.Tech.Utils;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APPS.Merger;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Components;
using TORLATIX.ValvaRia.Configuration;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Builder.CreateDataQuestionary;
using static TORLATIX.ValvaRia.Database.Filter.VxFilterProvider;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Boxnet;
using TORLATIX.ValvaRia.DataExchange.Boxnet.Model;
using TORLATIX.ValvaRia.DataExchange.Common;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Export.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Import.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.DataExchange.UI.ImportExport;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Labels;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.MiscTools.Helper;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;
using TORLATIX.ValvaRia.LOGIC.MQReceiver;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Reporting.UI.ReporterDesigner;
using TORLATIX.ValvaRia.Reporting.UI.ReporterDesigner.DataValidator;
using TORLATIX.ValvaRia.SchemaProvider;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.TEMPLATE;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.UI.Component;
using TORLATIX.ValvaRia.UI.Component.Dialog;
using TORLATIX.ValvaRia.UI.Component.Frame;
using TORLATIX.ValvaRia.UI.Controls;
using TORLATIX.ValvaRia.UI.GRID_ANALYSIS;
using TORLATIX.ValvaRia.UI.PermissionExtensions;
using TORLATIX.ValvaRia.UI.PROJECT_OPEN;
using TORLATIX.ValvaRia.Unfolding.Unfolding.Media;
using TORLATIX.ValvaRia.Utils;
using TORLATIX.ValvaRia.Utils.Converters.VX;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using ValvaRia.Core.Models.Database.Options;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// This is the main window of ValvaRiaVX.
    /// </summary>
    public partial class MainForm : Form, TORLATIX.ValvaRia.IMainForm
    {
        #region volani funkci

        /// <summary>
        /// Shows the global meta editor modally for the given participant. The busy cursor stays
        /// until the dialog closes, and the using block disposes the dialog afterwards.
        /// </summary>
        public void RunFunction_MetaEditorGlobal(WCProject currentProject, WCProject globalMetaProject, JOBPX participantToEdit)
        {
            Cursor = Cursors.AppStarting;
            using (var dlg = new GlobalMetaForm(globalMetaProject, currentProject, participantToEdit))
            {
                dlg.ShowDialog();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// otevreni Projektu
        /// </summary>
        public void RunFunction_ProjectEditor()
        {
            // Without an open project there is nothing to edit, so the call returns before
            // touching the tabs.
            if (WCProject.CurrentProject == null) { return; }
            tabDocument.SelectedTab = tabDocument.Tabs["PROJECT"];

            var p = WCProject.CurrentProject;
            // The project form is created once per project and kept on the project; later calls
            // only bring the stored form forward.
            if (p.ProjectForm == null)
            {
                //show
                Cursor = Cursors.AppStarting;
                {
                    p.ProjectForm = new ProjectForm(p);
                    ((ProjectForm)p.ProjectForm).MdiParent = this;
                    ((ProjectForm)p.ProjectForm).Show();
                }
                Cursor = Cursors.Default;
            }
            // Runs for both a new and an existing form, so the project form is activated in either
            // case.
            OpenOrActivateMdiChild((Form)p.ProjectForm);
        }




        /// <summary>
        /// Callback for the planning panel's catalog header. It enables the logic-query toolbar
        /// tool only when the catalog has positions for the active tab's sewer type, and passes
        /// that result and the license check to the active form's positions grid.
        /// </summary>
        private void CatalogHeaderChanged(RehabCatalogHeader header)
        {
            // A null header changes nothing, so the toolbar tool and the grid keep their previous
            // state.
            if (header != null)
            {
                var hasSomePositions = header != null && new RehabLogicQueriesProvider().CheckExistenceOfCatalogPk(header.Pk, WCProject.CurrentProject.ActiveTabSewerType);
                // True only when the license reports this feature as Valid; any other result
                // passes false to the grid.
                var licValidLogicQueries = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(LicFeature.DLL_CANALYSIS).Value == LicResult.Valid;

                tlbrManager.Tools["WORK_ORDER_LOGIC_QUERIES_EXECUTE"].SharedProps.Enabled = hasSomePositions;

                // The null-conditional chain makes this step do nothing when no form is active, or
                // the form has no positions panel or grid container.
                FormBase.ActiveForm?.CurrentWorkOrderPositionsPanel?.GridContainer?.ActivateLogicQueries(hasSomePositions, licValidLogicQueries);
            }

        }

        /// <summary>
        /// otevreni sekce
        /// </summary>
        public void RunFunction_SectionEditor()
        {
            // A first call from another tab only switches to the SECTION tab and returns; the
            // editor is opened by a later call made while that tab is already active.
            var sectiontab = tabDocument.Tabs["SECTION"];
            if (tabDocument.ActiveTab != sectiontab)
            {
                tabDocument.ActiveTab = sectiontab;
                return;
            }
            tabDocument.SelectedTab = tabDocument.Tabs["SECTION"];
            // Refresh repaints the tab strip synchronously, so the selected tab is drawn before
            // the form below is built.
            tabDocument.Refresh();

            var currProj = WCProject.CurrentProject;
            // Captured before the form is created, so UpdateGroupingOptions learns whether this
            // call built the form (false) or reused it (true).
            var formAlreadyExists = currProj.SectionForm != null;
            if (currProj.SectionForm == null)
            {
                LoadingBoxGateway.Show(this);
                //show
                Cursor = Cursors.AppStarting;
                {
                    var sw = new SectionForm(currProj);
                    // The current header is pushed once through CatalogHeaderChanged so the
                    // toolbar matches the new form's catalog. The method is then registered so
                    // later header changes update it too.
                    this.CatalogHeaderChanged(sw.CurrentWorkOrderPlanningPanel.CatalogHeader);
                    sw.CurrentWorkOrderPlanningPanel.CatalogHeaderChanged = this.CatalogHeaderChanged;

                    currProj.SectionForm = sw;

                    sw.MdiParent = this;

                    // With the preset on, custom grouping is applied when the main grid is first
                    // prepared; AutoApplyCustomGrouping removes itself after that event. The
                    // subscription is made before Show, so it is already in place when the form
                    // first shows.
                    if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("Presets_AutoApplyCustomGrouping"))
                    {
                        sw.SubscribeMainGridPrepared(AutoApplyCustomGrouping);
                    }

                    sw.Show();
                }
                Cursor = Cursors.Default;
            }
            else
            {
                // An existing form is reused and only its object grid is refreshed, which keeps a
                // single section form per project.
                currProj.SectionForm.RefreshObjectsGrid();
            }
            OpenOrActivateMdiChild((Form)currProj.SectionForm);
            UpdateGroupingOptions(formAlreadyExists);
        }

        /// <summary>
        /// otevreni lateral
        /// </summary>
        public void RunFunction_LSEditor()
        {
            // Same two-step flow as the section editor, for the LATERAL tab and without the
            // catalog header wiring.
            if (tabDocument.ActiveTab != tabDocument.Tabs["LATERAL"])
            {
                tabDocument.ActiveTab = tabDocument.Tabs["LATERAL"];
                return;
            }
            tabDocument.SelectedTab = tabDocument.Tabs["LATERAL"];
            tabDocument.Refresh();

            var p = WCProject.CurrentProject;
            // Tells UpdateGroupingOptions whether the lateral form existed before this call.
            var formAlreadyExists = p.LSForm != null;
            if (p.LSForm == null)
            {
                //show
                LoadingBoxGateway.Show(this);
                Cursor = Cursors.AppStarting;
                {
                    LSForm lsf = new LSForm(p);
                    p.LSForm = lsf;
                    lsf.MdiParent = this;

                    if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("Presets_AutoApplyCustomGrouping"))
                    {
                        lsf.SubscribeMainGridPrepared(AutoApplyCustomGrouping);
                    }

                    lsf.Show();
                }
                Cursor = Cursors.Default;
            }
            else
            {
                p.LSForm.RefreshObjectsGrid();
            }
            OpenOrActivateMdiChild((Form)p.LSForm);
            UpdateGroupingOptions(formAlreadyExists);
        }

        /// <summary>
        /// otevreni manhole
        /// </summary>
        public void RunFunction_NodeEditor()
        {
            // Same two-step flow for the MANHOLE tab: a call from another tab only switches tabs.
            if (tabDocument.ActiveTab != tabDocument.Tabs["MANHOLE"])
            {
                tabDocument.ActiveTab = tabDocument.Tabs["MANHOLE"];
                return;
            }
            tabDocument.SelectedTab = tabDocument.Tabs["MANHOLE"];
            tabDocument.Refresh();

            var p = WCProject.CurrentProject;
            if (p != null)
            {
                // Node part and entry shape translations are set up for the project on every call
                // made while the tab is active, before the form is created or refreshed.
                MQHandler.setupNodePartShapeTranslation(p);
                MQHandler.setupNodeEntryShapeTranslation(p);
            }

            var formAlreadyExists = p.NodeForm != null;
            if (p.NodeForm == null)
            {
                //show
                LoadingBoxGateway.Show(this);
                Cursor = Cursors.AppStarting;
                NodeForm nsf = new NodeForm(p);
                p.NodeForm = nsf;

                nsf.MdiParent = this;
                nsf.Show();
                Cursor = Cursors.Default;
                // Here the grouping subscription follows Show, so it catches grid preparations
                // raised after that point.
                if (TORLATIXCommon.Application.Configuration.GetFirstSettingBool("Presets_AutoApplyCustomGrouping"))
                {
                    nsf.SubscribeMainGridPrepared(AutoApplyCustomGrouping);
                }
            }
            else
            {
                p.NodeForm.RefreshObjectsGrid();
            }
            UpdateGroupingOptions(formAlreadyExists);
            // The node form is brought forward only when the project's active tab sewer type is
            // defined. With NotDefined it is still created or refreshed, but it is not activated.
            if (p.ActiveTabSewerType != TORLATIX.Core.SewerItemType.NotDefined)
            {
                OpenOrActivateMdiChild((Form)p.NodeForm);
            }
        }




        /// <summary>
        /// One-shot handler for a form's main-grid-prepared event. It ignores senders that are not
        /// FormBase; otherwise it first unsubscribes from that form, so grouping is enabled only on
        /// the first preparation, then calls EnableCustomGrouping.
        /// </summary>
        private void AutoApplyCustomGrouping(object sender, EventArgs e)
        {
            if (!(sender is FormBase))
                return;

            var formBase = (FormBase)sender;
            formBase.UnsubscribeMainGridPrepared(AutoApplyCustomGrouping);

            EnableCustomGrouping();
        }

        public void RunFunction_TemplateEditor()
        {
            // The template document has a fixed id: a constant prefix plus the TEMPLATE type name,
            // upper-cased. FindDocument therefore finds an open one, and no second template
            // document is created.
            var id = ("A07F9C86-983B-4FDA-83DD-379D6CA03B99_" + DocumentType.TEMPLATE.ToString()).ToUpperInvariant();
            Document document;
            if ((document = this.FindDocument(id)) != null)
            {
                document.Focus();
            }
            else
            {
                // m_docNumber is post-incremented, so each new document takes the current number
                // and the next document gets the following one.
                document = new Document(this, m_docNumber++, id, DocumentType.TEMPLATE);
                document.MdiParent = this;
                document.MinimizeBox = false;
                document.MaximizeBox = false;
                // When this document closes without an open project, the welcome tab is shown
                // again.
                document.FormClosed += new FormClosedEventHandler(Document_FormClosed);
                // The width is taken from the MDI container assigned as parent just above.
                document.Width = document.Parent.Width;
                document.Show();
                SetWelcomeTabVisibility(false);

                // Pumps window messages until the document's DocumentEditor is set; OpenTemplate
                // is called only after that.
                while (document.DocumentEditor == null)
                {
                    //wait for editor
                    System.Windows.Forms.Application.DoEvents();
                }
                document.OpenTemplate(m_userDatabase);
                // Maximized only after the template has been opened into the editor.
                document.WindowState = FormWindowState.Maximized;
            }
        }

        private void Document_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Senders that are not a Document are left alone. For a document, the welcome tab
            // returns only when no project is open, and the handler then detaches itself from that
            // document.
            Document document = sender as Document;
            if (sender is Document && WCProject.CurrentProject == null)
            {
                SetWelcomeTabVisibility(true);
            }
            document.FormClosed -= Document_FormClosed;
        }

        /// <summary>
        /// zavreni projektu
        /// </summary>
        public void RunFunction_ProjectClose(bool reopenProject = false)
        {
            // The close is bracketed by unloadigProjectInProgress, which the finally block resets
            // even if a step throws.
            try
            {
                ValidationHelper.ClearValidationHelper();
                // User filter presets are kept when the project is about to be reopened and
                // cleared on a plain close.
                if (!reopenProject)
                {
                    UISettings.Current.Presets_ClearUserFilters();
                }
                unloadigProjectInProgress = true;
                MediaRenamingFacade.StopLiveRenamingService();

                // The project-specific steps in this block run only when a project is open. The
                // overview dialog, the unload message, the button update and the filter dialog
                // reset below run in every case.
                if (WCProject.CurrentProject != null)
                {
                    Super.MainVideoContainerShutDown();
                    //close project and any open forms
                    WCProject.CurrentProject.Close();
                    // CurrentProject is cleared before the child forms close. Their handlers then
                    // see no open project; for example, Document_FormClosed shows the welcome tab.
                    WCProject.CurrentProject = null;

                    //close doc tabs
                    foreach (Form form in this.MdiChildren)
                    {
                        // Only work order forms and document children are closed in this loop.
                        if (form is WorkOrdersForm)
                        {
                            form.Close();
                        }

                        if (form is Document)
                        {
                            form.Close();
                        }
                    }

                    // The current work order job is dropped; its control is disabled only when the
                    // work order module is on.
                    this.m_WorkOrderCurrentJob = null;
                    if (m_isWorkOrderModuleOn)
                    {
                        WorkOrderCurrentJob.Enabled = false;
                    }

                    SetWelcomeTabVisibility(true);

                    // Every tab except WELCOME is hidden, leaving only the welcome page visible.
                    foreach (var tab in tabDocument.Tabs)
                        if (tab.Key != "WELCOME")
                            tab.Visible = false;

                    tabDocument.Refresh();

                    //clean up explorer bar
                    tlbrModules.NavigationPaneExpandedState = NavigationPaneExpandedState.Collapsed;
                    tlbrModules.Refresh();
                    this.Refresh();
                }

                // The overview dialog is held in a static property. It is closed and disposed, and
                // the static reference is cleared so no reference to the disposed dialog remains.
                if (WorkOrderJobOverviewDialog.Current != null)
                {
                    WorkOrderJobOverviewDialog.Current.Close();
                    WorkOrderJobOverviewDialog.Current.Dispose();
                    WorkOrderJobOverviewDialog.Current = null;
                }

                // The last activated child is forgotten, and listeners are told the project is
                // unloaded before the buttons are updated.
                m_lastMdiChildActivated = null;
                Messaging.SpreadMessage(this, Messages.m_nProject_Unloaded);

                UpdateButtonStates();

                m_filterDialog = null;
            }
            finally
            {
                unloadigProjectInProgress = false;
            }
        }

        public void RunFunction_ProjectRefresh()
        {
            // Re-invokes itself on the UI thread when called from another thread; Invoke blocks
            // until that call has run.
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => RunFunction_ProjectRefresh()));
            }
            else
            {
                //return when no project is loaded
                if (WCProject.CurrentProject == null) { return; }

                var projectGuid = WCProject.CurrentProject.ThisProject.PRJ_PK;
                IObjectInspection currentInspection = FormBase.ActiveForm.CurrentInspection;
                EntityObject currentObject = FormBase.ActiveForm.CurrentMainObject;

                // The key is read by reflection from an OBJ_PK property, because the main object
                // is typed only as EntityObject. A missing object or property gives null.
                Guid? currentObjectPk = (Guid?)currentObject?.GetType().GetProperty("OBJ_PK")?.GetValue(currentObject, null);

                var currentInspectionId = currentInspection?.INS_PK;

                // The filter is cleared before the editors are reset, so the editors reload
                // without it.
                ClearFilter();

                var ret = WCProject.CurrentProject.ProjectModel;

                //reload oebject forms
                if (WCProject.CurrentProject.SectionForm != null)
                    ((SectionForm)(object)WCProject.CurrentProject.SectionForm).ResetControl();
                if (WCProject.CurrentProject.LSForm != null)
                    ((LSForm)(object)WCProject.CurrentProject.LSForm).ResetControl();
                if (WCProject.CurrentProject.NodeForm != null)
                    ((NodeForm)(object)WCProject.CurrentProject.NodeForm).ResetControl();

                // Closes the loading box at the end of the refresh.
                LoadingBoxGateway.Close(false);
            }
        }

        /// <summary>
        /// Commits pending user database changes first. Validation then runs on the active MDI
        /// child only if it is the project's section, lateral or node form; otherwise nothing
        /// happens.
        /// </summary>
        public void RunFunction_Validation(Guid? inspPk = null, bool jobPosOnly = false, bool suppressWarning = false, string validationXmlFile = null)
        {
            if (WCProject.CurrentProject == null) { return; }

            TORLATIXCommon.Application.Environment.UserDatabase.Commit(true, false);
            FormBase formBase = null;

            if (WCProject.CurrentProject.SectionForm == ActiveMdiChild
                || WCProject.CurrentProject.LSForm == ActiveMdiChild
                || WCProject.CurrentProject.NodeForm == ActiveMdiChild)
            {
                formBase = (FormBase)ActiveMdiChild;
            }


            formBase?.ExecuteValidation(inspPk, jobPosOnly, suppressWarning, validationXmlFile);
        }

        public void RunFunction_MergeProjects()
        {
            // The whole merge runs only if the current user holds the MERGE_PROJECTS permission.
            TORLATIX.ValvaRia.Database.Permissions.PermissionExtensions.ExecuteIfHasPermission(TORLATIXCommon.Application.CurrentUser, TORLATIX.ValvaRia.Business.Permissions.PermissionType.MERGE_PROJECTS, () =>
            {
                // A project counts as open here only with an active NasSync. A project without it
                // stays loaded and can serve below as the export source.
                bool isProjectOpen = WCProject.CurrentProject != null
                    && WCProject.CurrentProject.UserDatabase.NasSync != null
                    && WCProject.CurrentProject.UserDatabase.NasSync.IsActive;

                // If the user agrees, the project is closed and the merge continues. Declining
                // keeps isProjectOpen true, and the method ends without showing the wizard.
                if (isProjectOpen && TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_MergeProjects_CloseActiveProject", "Project, which is currently open, needs to be closed\r\n\r\nDo you want to continue?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    isProjectOpen = false;
                    RunFunction_ProjectClose();
                }

                if (!isProjectOpen)
                {
                    ConnectionInfo userInfo = null;
                    string originName = null;
                    bool createExport = false;
                    string userFile = null;

                    // After the close above, CurrentProject is null, so this branch is skipped and
                    // the wizard opens without default project or origin.
                    if (ConnectionInfo.IsValid(m_currUserInfo))
                    {
                        if (WCProject.CurrentProject?.ThisProject != null)
                        {
                            Project source = new Project(WCProject.CurrentProject.ThisProject);
                            if (BaseObjects.IsValid(source))
                            {
                                userInfo = new ConnectionInfo(m_currUserInfo);
                                // The origin defaults to the current database file name without
                                // extension.
                                originName = Path.GetFileNameWithoutExtension(m_currUserInfo.DatabaseName);

                                // check filter is active
                                bool isFilterActive = VxFilter.IsFilterActive;
                                if (!isFilterActive)
                                {
                                    // Without an active filter, a multi-selection with at least
                                    // one main object selected is treated like a filter. A null id
                                    // list or no multi-select counts as no selection.
                                    var currentObjectIds = FormBase.ActiveForm.IsMultiSelectActive()
                                        ? FormBase.ActiveForm.CurrentMainObjectIds()?.Count() > 0
                                        : false;
                                    isFilterActive = currentObjectIds == true;
                                }

                                // A SQLite connection with no database file name falls back to the
                                // user name as origin.
                                if (string.IsNullOrEmpty(originName) && userInfo.DatabaseType == DatabaseType.SQLite)
                                    originName = m_currUserInfo.UserName;

                                if (isFilterActive)
                                    createExport = true;


                                if (createExport)
                                {
                                    //getExchangeConfig
                                    Func<DbConnectionProperties, DbConnectionProperties, string, DataExchangeCopyProjectConfig> getExchangeConfig = (sourceProp, destProp, fileName) =>
                                    {
                                        var cfg = new DataExchangeCopyProjectConfig()
                                        {
                                            ProjectName = source.Data.PRJ_Path.Substring(source.Data.PRJ_Path.LastIndexOf("\\") + 1),
                                            ProjectRootCatalog = Path.GetFullPath(Path.Combine(source.Data.PRJ_Path, @"..\")),
                                            OriginalDatabaseConnection = sourceProp,
                                            TargetDatabaseConnection = destProp,
                                            CopyMediaFiles = true,
                                            CopyInspectionData = true,
                                            LimitExportedData = LimitExportedData.Projects | LimitExportedData.Sections | LimitExportedData.Laterals,
                                            AttachToProjectList = false,
                                            CreateDatabaseFileOnly = true,
                                            AfterRecordContextChangedList = null,

                                            AfterRecordContextChanged = null,
                                            OriginalProjectPath = source.Data.PRJ_Path

                                        };

                                        // An active filter is applied as is; otherwise the filter
                                        // is built from whichever editor is active: section,
                                        // lateral or node.
                                        if (VxFilter.IsFilterActive)
                                            cfg.SetFilter(VxFilter, ExportQueriesDefinitionProviderBase.Instance);
                                        else
                                            cfg.SetFilter(VxFilter, FormBase.ActiveForm is SectionForm, FormBase.ActiveForm is LSForm, FormBase.ActiveForm is NodeForm, ExportQueriesDefinitionProviderBase.Instance);

                                        return cfg;
                                    };

                                    // On success, userInfo points at the temporary SQLite copy and
                                    // originName and userFile hold the project folder name; on
                                    // failure, userInfo comes back null.
                                    userInfo = ExportFilteredProject(userInfo, out originName, out userFile, source, getExchangeConfig);
                                }
                            }
                        }
                    }

                    // The wizard is shown in every case that reaches here; defaults are set only
                    // when a filtered export succeeded.
                    using (MergerWizard m = new MergerWizard())
                    {
                        if (createExport)
                        {
                            if (ConnectionInfo.IsValid(userInfo))
                            {
                                m.DefaultProject = userInfo.FullName;
                                m.DefaultOrigin = originName;
                            }
                        }
                        m.ShowDialog();
                        // After the wizard closes, the project list and the open project are
                        // reloaded.
                        this.ShowProjects();
                        this.RunFunction_ProjectRefresh();

                        // The temporary export is removed only when one was made, since only
                        // ExportFilteredProject sets userFile, and userInfo is non-null only after
                        // success. The folder above ServerOrPath is deleted, e.g.
                        // <PRJ_Path>\DB\P1\DB leads to <PRJ_Path>\DB\P1.
                        if (ConnectionInfo.IsValid(m_currUserInfo) && !string.IsNullOrEmpty(userFile) && userInfo != null)
                        {
                            CoreLib.DeleteDirectory(Path.Combine(userInfo.ServerOrPath, ".."));
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Copies the filtered project data into a new pair of SQLite databases, user and meta,
        /// under the project folder. It returns the connection to the copy, or null when the import
        /// throws.
        /// </summary>
        private ConnectionInfo ExportFilteredProject(ConnectionInfo userInfo,
                                                    out string originName,
                                                    out string userFile,
                                                    Project source,
                                                    Func<DbConnectionProperties, DbConnectionProperties, string, DataExchangeCopyProjectConfig> getExchangeConfig
                                                    )
        {
            Cursor.Current = Cursors.WaitCursor;
            LoadingBoxGateway.Show(this, "Filtering data");
            ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_MergeProjects1", "Creating filtered project database..."));

            // For PRJ_Path C:\Data\P1 both become P1. A path ending in a separator gives an empty
            // name, which for SQLite falls back to the user name.
            originName = userFile = Path.GetFileName(source.Data.PRJ_Path);
            if (string.IsNullOrEmpty(originName) && m_currUserInfo.DatabaseType == DatabaseType.SQLite)
                userFile = originName = m_currUserInfo.UserName;

            // E.g. C:\Data\P1 gives C:\Data\P1\DB\P1\DB, the folder that will hold P1.db3 and
            // P1_Meta.db3.
            string projPath = Path.Combine(source.Data.PRJ_Path, "DB", Path.GetFileName(source.Data.PRJ_Path), "DB");
            // userInfo is rewritten in place to describe the target SQLite file with file access,
            // and its options are cleared.
            userInfo.DatabaseType = DatabaseType.SQLite;
            userInfo.ServerOrPath = projPath;
            userInfo.DatabaseName = userFile + ".db3";
            userInfo.Authentication = AuthenticationType.FileAccess;
            userInfo.Options = "";

            var metaConn = source.GetMetaConnection();

            // The source side comes from the current user connection and the project's meta
            // connection; each key is the database file name without extension.
            var originalConnection = new DbConnectionProperties
            {
                WcuserDbType = m_currUserInfo.DatabaseType,
                WcuserAutentication = m_currUserInfo.Authentication,
                WcuserDatabase = m_currUserInfo.DatabaseName,
                WcuserServer = m_currUserInfo.DataSource,
                WcuserUsername = m_currUserInfo.UserName,
                WcuserPassword = m_currUserInfo.Password,
                WcuserOptions = m_currUserInfo.Options,
                WcuserKey = Path.GetFileNameWithoutExtension(m_currUserInfo.DatabaseName),
                WcmetaDbType = metaConn.DatabaseType,
                WcmetaAutentication = metaConn.Authentication,
                WcmetaDatabase = metaConn.DatabaseName,
                WcmetaServer = metaConn.DataSource,
                WcmetaUsername = metaConn.UserName,
                WcmetaPassword = metaConn.Password,
                WcmetaOptions = metaConn.Options,
                WcmetaKey = Path.GetFileNameWithoutExtension(metaConn.DatabaseName)
            };
            // The target side puts both databases in the same SQLite folder, named <userFile>.db3
            // and <userFile>_Meta.db3, without user name or password.
            var targetConnection = new DbConnectionProperties()
            {
                WcuserDbType = userInfo.DatabaseType,
                WcuserAutentication = userInfo.Authentication,
                WcuserDatabase = userInfo.DatabaseName,
                WcuserServer = userInfo.ServerOrPath,
                WcuserKey = userFile,
                WcmetaDbType = userInfo.DatabaseType,
                WcmetaAutentication = userInfo.Authentication,
                WcmetaDatabase = userFile + "_Meta.db3",

                WcmetaServer = userInfo.ServerOrPath,

                WcmetaKey = userFile + "_Meta"
            };
            var exchangeConfig = getExchangeConfig.Invoke(originalConnection, targetConnection, userFile);

            //export
            using (ErrorLogger errLog = new ErrorLogger())
            {
                try
                {
                    // "HH" is the 24-hour clock, so runs at the same clock time in the morning and
                    // the evening get different log names. An existing log with that name is deleted before writing.
                    string logPath = Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, userFile + "_CopyProject_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
                    if (File.Exists(logPath))
                        File.Delete(logPath);
                    // Program info is written only if the log writer opened; the export runs
                    // either way.
                    if (errLog.OpenWriter(logPath, true))
                        errLog.WriteProgramInfo();

                    var exchangeFactory = new DataExchangeHandlerFactory();

                    //Import
                    var context = exchangeFactory.GetImportContext("COPY_PROJECT", exchangeConfig);
                    var handler = exchangeFactory.GetImportHandler("COPY_PROJECT");
                    handler.EstimateRequest(context);
                    context.Logger = new DataExchangeLogger(errLog);
                    handler.HandleRequest(context);

                    errLog.Close();
                }
                catch (Exception ex)
                {
                    // Any exception is logged and turns the result into null, which the caller
                    // treats as a failed export.
                    _logger.Exception(ex);
                    userInfo = null;
                }
            }

            // The status line reports success or failure according to whether the returned
            // connection is valid.
            if (!ConnectionInfo.IsValid(userInfo))
            {
                ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_MergeProjects4", "Filtered export failed!"));
            }
            else
            {
                ProgressNotification.ProgressSimple(this, 1, Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "RunFunction_MergeProjects5", "Filtered export done!"));
            }

            // The loading box and wait cursor are cleared on both paths before returning.
            LoadingBoxGateway.Close();
            Cursor.Current = Cursors.Default;

            return userInfo;
        }

        #endregion

    }
}
