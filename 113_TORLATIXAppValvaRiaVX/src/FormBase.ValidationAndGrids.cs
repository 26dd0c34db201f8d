/*
 * Checks generated pipe and node keys against the length limits in the standard templates, runs
 * the validation panel and keeps this form's grids and ribbon state in step with the project.
 * After automatic key generation, the newly created laterals and the nodes at their ends are
 * compared with those limits, and any violations are listed in one warning box. Validation runs
 * through a single docked PanelForValidation that is created on first use and reused afterwards.
 * Its jump event saves pending grid edits before the selection moves to the chosen object. Grid
 * reset, refresh and cache clearing are passed to every registered grid container.
 * Messaging_NewMessage reacts to application-wide messages by recomputing status, reloading
 * observations, navigating to objects or disabling and enabling the UI.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.TORLATIXExceptions;
using TORLATIX.App.ValvaRia.VX.LOGIC.Security;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.Models.MeasuringIntervalCalculation;
using TORLATIX.App.ValvaRia.VX.UI.GridPanel;
using TORLATIX.App.ValvaRia.VX.UI.MessageDialogs;
using TORLATIX.App.ValvaRia.VX.UI.ObjectEditor;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.TOCTreeControl;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.TOCTreeControl.TreeViewManagers;
using TORLATIX.App.ValvaRia.VX.UI.Resinject;
using TORLATIX.App.ValvaRia.VX.UI.WorkOrder;
using TORLATIX.App.ValvaRia.VX.UI.WorkOrder.MapControl;
using TORLATIX.App.ValvaRia.VX.UI.ZustandsanalyzeEditor;
using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.Loggers;
using TORLATIX.Core.Logs;
using static TORLATIX.Core.Messaging;
using TORLATIX.Core.MVVM;
using TORLATIX.Core.Translate;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.Utilities;
using TORLATIX.Data;
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Data.Utility;
using TORLATIX.ValvaRia.Database.TORLATIXExceptions;
using TORLATIX.ValvaRia.Database.Management.DatabaseGeneration;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataValidator;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Transfer.DB;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.Unfolding.UI;
using TORLATIX.ValvaRia.Visual;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX
{
    public abstract partial class FormBase : Form, IFormBase
    {
        /// <summary>
        /// Reports nothing and returns early without the auto-key licence. Otherwise it collects
        /// length violations for the created laterals and for the nodes they reference, and shows
        /// one warning listing them. No data is changed; the user only gets a message.
        /// </summary>
        private void ValidateLengthsOfKeysOfGeneratedItems(WCUSEREntities context, List<SECTION> createdLaterals)
        {
            // Without this licence feature no keys, groups or asset numbers were generated
            // automatically, so there is nothing to check.
            if (!TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.HasLicenseForFeature(FeatureCode.eCDLicenseFeature_AutoKeyGenerator))
            {
                // if license is not available - object key/group generation not available -> no keys to check
                return;
            }

            // get length restrictions from standard tables
            var maxSectionObjKeyLength = 
                (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.detail_s, "OBJ_Key")
                ?? (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.grid_s, "OBJ_Key");
            // Each limit is read from the detail view first. The grid view is used only
            // when the detail view yields no value.
            var maxSectionObjGroup =
                (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.detail_s, "OBJ_Group")
                ?? (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.grid_s, "OBJ_Group");
            // The same detail-then-grid lookup is used for the asset number. A limit that neither
            // view yields stays null and disables that particular check.
            var maxSectionObjAssetNumber =
                (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.detail_s, "OBJ_AssetNumber")
                ?? (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.grid_s, "OBJ_AssetNumber");

            // Node limits come from the node views (detail_n, grid_n), while the pipe limits above
            // come from the section views (detail_s, grid_s).
            var maxNodeObjKeyLength =
                (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.detail_n, "OBJ_Key")
                ?? (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.grid_n, "OBJ_Key");
            var maxNodeObjGroup =
                (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.detail_n, "OBJ_Group")
                ?? (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.grid_n, "OBJ_Group");
            var maxNodeObjAssetNumber =
                (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.detail_n, "OBJ_AssetNumber")
                ?? (int?)TemplateHelper.GetMaximumObjectFieldLength(TemplateViewType.grid_n, "OBJ_AssetNumber");

            // Gathers the from-node and to-node references of every created lateral. A node shared
            // by several laterals appears once in the set, so each node is checked and reported
            // only once.
            var nodePks = new HashSet<Guid?>(createdLaterals.SelectMany(x => new[] { x.OBJ_FromNode_REF, x.OBJ_ToNode_REF }).Distinct());
            // Loads only the nodes whose primary key is in the set, in one query, and materialises
            // them before the checks run.
            var nodes = context.NODE.Where(n => nodePks.Contains(n.OBJ_PK)).ToArray();

            // check maximum length of created object keys
            var tooLongSectionKeys = TORLATIX.Core.Translation.Txt(CLASS_NAME, "tooLongSectionKeys", "Pipes with too long key");
            var tooLongSectionGroupOrAssetNumber = TORLATIX.Core.Translation.Txt(CLASS_NAME, "tooLongSectionGroupsOrAssetNumber", "Pipes with too long group or asset number");
            var tooLongNodeKeys = TORLATIX.Core.Translation.Txt(CLASS_NAME, "tooLongNodeKeys", "Nodes with too long key");
            var tooLongNodeGroupOrAssetNumber = TORLATIX.Core.Translation.Txt(CLASS_NAME, "tooLongNodeGroupsOrAssetNumber", "Nodes with too long group or asset number");

            // Each translated heading maps to its list of offending values, and each heading
            // becomes one block of the warning text.
            var problemObjects = new Dictionary<string, List<string>>();
            // A lifted comparison with a null limit is false, so an unknown limit flags nothing.
            // Example: with a limit of 20, a 23-character key is listed and a 20-character key is
            // not.
            problemObjects[tooLongSectionKeys] = createdLaterals.Where(s => s.OBJ_Key.Length > maxSectionObjKeyLength).Select(s => s.OBJ_Key).ToList();
            // A pipe is listed once if either its group or its asset number is too long. Null
            // values count as length zero through NullSafeLength and join as empty text, so group
            // "A1" with no asset number shows as "A1__".
            problemObjects[tooLongSectionGroupOrAssetNumber] = createdLaterals.Where(s => s.OBJ_Group.NullSafeLength() > maxSectionObjGroup || s.OBJ_AssetNumber.NullSafeLength() > maxSectionObjAssetNumber).Select(s => (s.OBJ_Group + "__" + s.OBJ_AssetNumber)).ToList(); // use __ as separator..

            // Node keys use NullSafeLength, so a node without a key is never flagged for key
            // length.
            problemObjects[tooLongNodeKeys] = nodes.Where(s => s.OBJ_Key.NullSafeLength() > maxNodeObjKeyLength).Select(s => s.OBJ_Key).ToList();
            problemObjects[tooLongNodeGroupOrAssetNumber] = nodes.Where(s => s.OBJ_Group.NullSafeLength() > maxNodeObjGroup || s.OBJ_AssetNumber.NullSafeLength() > maxNodeObjAssetNumber).Select(s => (s.OBJ_Group + "__" + s.OBJ_AssetNumber)).ToList(); // use __ as separator..

            // The box is shown only when at least one of the four lists has entries.
            if (problemObjects.Values.Any(x => x.Any()))
            {
                //build message and show result
                var resultMessage = new StringBuilder();
                resultMessage.AppendLine(TORLATIX.Core.Translation.Msg(CLASS_NAME, "AutoCreatedKeysTooLong", "Created objects violate lengths defined in standard. Please review following objects."));
                resultMessage.AppendLine();
                // Empty categories are skipped, so only headings with offending objects appear,
                // each followed by its comma-separated values and a blank line.
                foreach (var problemKey in problemObjects.Where(kv => kv.Value.Any()))
                {
                    resultMessage.AppendLine(problemKey.Key);
                    resultMessage.AppendLine(string.Join(", ", problemKey.Value));
                    resultMessage.AppendLine();
                }
                // A warning with only an OK button; the generated objects stay as they are.
                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(resultMessage.ToString(), TORLATIX.Core.Translation.Txt(CLASS_NAME, "tooLongKeysMsgBoxTitle", "Too long keys generated"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// The parameters are copied onto the panel before RunValidation, because the run reads
        /// them from the panel. The wait cursor and loading box are shown for the whole run and
        /// removed once it returns.
        /// </summary>
        public void ExecuteValidation(Guid? inspPk, bool jobPosOnly, bool suppressWarning, string validationXmlFile = null)
        {
            LoadingBoxGateway.Show(this, TORLATIX.Core.Translation.Txt(CLASS_NAME, "FormBaseValidating", "Validating..."));
            Cursor.Current = Cursors.WaitCursor;

            // Only the form's direct child controls are disabled here, which blocks user input
            // while validation runs.
            foreach (Control ctrl in Controls) ctrl.Enabled = false;

            // Passing the current field means an existing panel is re-shown and activated, and a
            // new one is created only when none exists yet.
            LaunchPanelForValidation(m_PanelForValidation);
            m_PanelForValidation.InspPk = inspPk;
            m_PanelForValidation.IsJobPosOnly = jobPosOnly;

            // A null file name is passed on unchanged when no external validation file is given.
            m_PanelForValidation.SetExternalValidationFile(validationXmlFile);
            m_PanelForValidation.RunValidation(suppressWarning);
            foreach (Control ctrl in Controls) ctrl.Enabled = true;


            Cursor.Current = Cursors.Default;
            LoadingBoxGateway.Close(false);
        }


        /// <summary>
        /// The field is overwritten with the argument first. A null argument creates, wires, adds
        /// and docks a new panel. A non-null argument must already be registered with
        /// m_DockManager, because its pane is looked up there.
        /// </summary>
        protected void LaunchPanelForValidation(PanelForValidation panelForValidation)
        {
            m_PanelForValidation = panelForValidation;

            if (m_PanelForValidation == null)
            {
                m_PanelForValidation = new PanelForValidation();
                m_PanelForValidation.SetModel(Model, this);
                // Lets a click on a validation result navigate this form to the related main
                // object.
                m_PanelForValidation.JumpToMainObject += m_PanelForValidation_JumpToMainObject;

                // The panel must be in the form's Controls before m_DockManager can dock it.
                Controls.Add(m_PanelForValidation);
                m_PanelForValidation.Visible = true;

                // Dock control
               
                var paneNew =m_DockManager.DockControls(new Control[] { m_PanelForValidation },
                                               DockedLocation.DockedBottom,
                                               ChildPaneStyle.TabGroup);

                // Gives the pane a starting size of 300 by 400 pixels. The next call then turns it
                // into a floating window.
                paneNew.Size = new Size(300, 400);
                m_DockManager.ControlPanes[m_PanelForValidation].Text = lngValidationWindowTitle;

                // Docking comes before Float so the pane is registered in ControlPanes under its
                // title and can later be found and re-activated.
                paneNew.Float();
            }
            else
            {
                var pane = m_DockManager.ControlPanes[m_PanelForValidation];

                // Show makes a hidden pane visible again and Activate brings it to the front for
                // the reused panel.
                pane.Show();
                pane.Activate();
            }
        }


        /// <summary>
        /// The base version ignores its arguments and only writes a debug log entry, so any display
        /// of results has to come from an override.
        /// </summary>
        public virtual void ShowResultsOnValidationPanel(TORLATIX.ValvaRia.DataValidator.BelleRen.DatasetResult results, bool bringValidationPanelToFront = false, int currentView = 1)
        {
            _logger.Debug("ShowResultsOnValidationPanel executed on wrong object");
        }


        /// <summary>
        /// sucht in m_DockManager.ControlPanes nach einem ControlPane, dessen Control
        /// den übergebenen Typ hat
        /// </summary>
        /// <param name="type">zu suchender Typ des control-Elements des ControlPane-Objekts</param>
        /// <returns>
        /// true, wenn ein solches ControlPane gefunden wird,
        /// ansonsten false
        /// </returns>
        public bool IsPaneVisible(Type type)
        {
            // The match uses the exact runtime type, so a control of a derived type does not
            // count. Only the presence of a pane is checked, not whether it is currently shown or
            // collapsed.
            if (m_DockManager.ControlPanes.Count < 1)
                return false;

            foreach (var cp in m_DockManager.ControlPanes)
            {
                if (cp.Control.GetType() == type)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// When the main grid is in edit mode, the inspection grid is saved first and then the main
        /// grid. If either save reports false, the jump is abandoned. After selecting the object,
        /// edit mode is re-entered.
        /// </summary>
        private void m_PanelForValidation_JumpToMainObject(object sender, Guid objPk)
        {
            var gc = GetMainObjectGridContainer();
            var gcInspection = GetInspectionGridContainer();

            // The edit state is read before saving so it can be restored after the selection has
            // moved.
            var bgc = gc.IsInEditMode;

            if (bgc)
            {
                if (gcInspection.ExecuteSave(true, true, true) == false)
                    return;

                if (gc.ExecuteSave(true, true, true) == false)
                    return;
            }

            // The selection happens only after both saves succeeded, so unsaved edits are not
            // carried over to another object.
            SelectObject(objPk, null, false);

            if (bgc)
                gc.ExecuteEdit();
        }


        /// <summary>
        /// Replacing the panel detaches this form's jump handler from the old panel and disposes
        /// it. A non-null new panel is bound to the current model and this form.
        /// </summary>
        public PanelForValidation CurrentValidationPanel
        {
            get
            {
                return m_PanelForValidation;
            }
            set
            {
                if (m_PanelForValidation != null)
                {
                    m_PanelForValidation.JumpToMainObject -= m_PanelForValidation_JumpToMainObject;
                    m_PanelForValidation.Dispose();
                }

                m_PanelForValidation = value;
                if (m_PanelForValidation != null) m_PanelForValidation.SetModel(Model, this);
            }
        }

        /// <summary>
        /// Assigning a panel also hands it the current project and this form as its grid owner.
        /// </summary>
        public PanelForWorkOrderPlanning CurrentWorkOrderPlanningPanel
        {
            get
            {
                return m_PanelForWorkOrderPlanning;
            }
            set
            {
                m_PanelForWorkOrderPlanning = value;
                m_PanelForWorkOrderPlanning.SetWCProjectAndGrid(m_WCProject, this);
            }
        }

        public PanelForWorkOrderPositions CurrentWorkOrderPositionsPanel
        {
            get
            {
                return m_PanelForWorkOrderPositions;
            }
            set
            {
                m_PanelForWorkOrderPositions = value;
            }
        }

        /// <summary>
        /// ContainsFocus is true when the panel itself or any of its child controls has the input
        /// focus. With no panel set, the result is false.
        /// </summary>
        public bool IsWorkOrderPositionsPanelFocused()
        {
            if (CurrentWorkOrderPositionsPanel == null)
                return false;
            return CurrentWorkOrderPositionsPanel.ContainsFocus;
        }

        /// <summary>
        /// All is used as a loop here: the lambda always returns true, so every grid container is
        /// visited and none are skipped.
        /// </summary>
        public void ResetDataGrids()
        {
            m_GridContainers.All((item) =>
            {
                // Setting the data source to null detaches each grid from its data.
                item.Value.SetDataSource(null);
                return true;
            });
        }

        /// <summary>
        /// Uses the same All-as-loop pattern, so every grid container reloads its data.
        /// </summary>
        public void RefreshDataGrids()
        {
            m_GridContainers.All((item) =>
            {
                item.Value.RefreshData();
                return true;
            });
        }

        /// <summary>
        /// Marks that the filter changed and the filtered data needs reloading. The base refresh
        /// below only clears it.
        /// </summary>
        protected bool VxFilterChanged { get; set; } = false;

        public virtual void RefreshVxFilteredData()
        {
            VxFilterChanged = false;
        }

        /// <summary>
        /// Clears cached values in every grid container, again through All with a lambda that
        /// always returns true.
        /// </summary>
        public void ResetCachedValuesDataGrids()
        {
            m_GridContainers.All((item) =>
            {
                item.Value.ResetCachedValues();
                return true;
            });
        }

        /// <summary>
        /// When no catalogue can be determined (Guid.Empty), the two ribbon items are left in
        /// whatever state they had before.
        /// </summary>
        public void PrepareCatalogHelper()
        {
            Guid catalogGUID = GetProjectCatalog();

            if (catalogGUID != Guid.Empty)
            {
                CatalogHelper catalogRow = CatalogHelper.GetCatalogHelper(catalogGUID);
                // Rating and statistics removal stay available when the catalogue carries the
                // HasRatings style flag, or when no catalogue row can be loaded. They are
                // disabled only for a loaded catalogue without that flag.
                if (catalogRow?.Catalog != null && !((CatalogStyleFlag)catalogRow.Catalog.Style).HasFlag(CatalogStyleFlag.HasRatings))
                {
                    Super.TheMainForm.EnableDisableRibbonMenuItem("STATISTICS_RATING", false);
                    Super.TheMainForm.EnableDisableRibbonMenuItem("STATISTICS_REMOVE", false);
                }
                else
                {
                    Super.TheMainForm.EnableDisableRibbonMenuItem("STATISTICS_RATING", true);
                    Super.TheMainForm.EnableDisableRibbonMenuItem("STATISTICS_REMOVE", true);
                }
            }
        }

        /// <summary>
        /// Looks up the catalogue in a fixed order and stops at the first hit. The order is the
        /// current catalogue, then the TVI job defaults, then non-deleted section inspections, then
        /// non-deleted node inspections, and Guid.Empty when none is found.
        /// </summary>
        private Guid GetProjectCatalog()
        {
            if (CurrentCatalog != null)
            {
                // The current catalogue wins over every other source.
                return CurrentCatalog.Catalog.Catalog_FK;
            }

            // use job defaults only if they exist
            var tviJob = m_WCProject.GetJobDefaultOrFirst("TVI");
            // The job defaults are checked in order section, node, lateral, and the first one that
            // is set is returned.
            if (tviJob != null)
            {
                if (tviJob.JOB_DefSectionCat_REF != null)
                    return tviJob.JOB_DefSectionCat_REF.Value;

                if (tviJob.JOB_DefNodeCat_REF != null)
                    return tviJob.JOB_DefNodeCat_REF.Value;

                if (tviJob.JOB_DefLateralCat_REF != null)
                    return tviJob.JOB_DefLateralCat_REF.Value;
            }


            // should be typical case, use first from assigned inspections
            var catalogIdsFromSecOrSecObs = new List<Guid?>(m_WCProject.UserDatabase.Entity.SECINSP
                .Where(t => t.INS_Deleted == null)
                .Select(t => t.INS_Catalog_REF)
                .Distinct());


            // The Count check ensures a non-null entry exists, so .Value after FirstOrDefault
            // cannot fail. With no ordering in the query, the catalogue picked among several
            // depends on the order the database returns them in.
            if (catalogIdsFromSecOrSecObs.Where(t => t != null).Count() > 0)
            {
                return catalogIdsFromSecOrSecObs.Where(t => t != null).FirstOrDefault().Value;
            }

            // Node inspections are consulted only when no section inspection carries a catalogue.
            var catalogIdsFromNodOrNodObs = new List<Guid?>(m_WCProject.UserDatabase.Entity.NODINSP
                .Where(t => t.INS_Deleted == null)
                .Select(t => t.INS_Catalog_REF)
                .Distinct());

            if (catalogIdsFromNodOrNodObs.Where(t => t != null).Count() > 0)
            {
                return catalogIdsFromNodOrNodObs.Where(t => t != null).FirstOrDefault().Value;
            }

            // project empty, no catalog found
            return Guid.Empty;
        }

        /// <summary>
        /// Enables each grid container only when the project has a current object of the grid's
        /// related record type. The form name is compared case-insensitively with "LSFORM", and the
        /// result is passed to the lookup.
        /// </summary>
        public void StateUpdateDataGrids()
        {
            var bIsInModeLSFRom = (InstancingForm.Name.ToUpperInvariant() == "LSFORM") ? true : false;

            // Holds one lookup result per record type. Grids that share a type, for example two
            // grids on one record type, cause only one GetCurrentObject call.
            Dictionary<Type, object> cache = new Dictionary<Type, object>();

            foreach (var item in m_GridContainers)
            {
                Type relatedType = item.Value.RelatedRecordType;

                // Grids without a related record type keep their current Enabled state.
                if (relatedType == null)
                {
                    continue;
                }

                object cacheValue;
                if (!cache.TryGetValue(relatedType, out cacheValue))
                {
                    // A null result is cached as well, so types without a current object are not
                    // looked up again in this pass.
                    cacheValue = m_WCProject.GetCurrentObject(relatedType, bIsInModeLSFRom);
                    cache[relatedType] = cacheValue;
                }

                var enabled = cacheValue != null;

                // Enabled is written only when it would change, which avoids needless state
                // updates on the grid containers.
                if (item.Value.Enabled != enabled)
                    item.Value.Enabled = enabled;
            }
        }

        /// <summary>
        /// Handles application-wide messages. In Cybetor projects some observation messages first
        /// refresh the main object's GAEB status. The switch then handles activation, selection,
        /// distance and UI enable or disable messages.
        /// </summary>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args)
        {
            if (m_WCProject != null && m_WCProject.IsCybetorProject)
            {
                // In Cybetor projects, these observation messages update the main object's GAEB
                // status. It becomes the lowest status among its job positions that are not
                // deleted.
                if (new List<Messages>{Messages.msgObsEditorStatusChanged, Messages.msgObsUnitChanged,Messages.msgObsRecordingMetaChanged,Messages.msgHindrancesChanged,Messages.msgObsMMChanged}.Contains(message))
                {
                    // The first argument must be a JOBPOS instance or the JOBPOS type itself.
                    // Otherwise the status is left unchanged.
                    if (args != null && args.Length > 0)
                    {
                        var jobPos = args[0] as JOBPOS;
                        if (jobPos != null || args[0] as Type == typeof(JOBPOS))
                        {
                            // Example: non-deleted positions with statuses 2 and 5 give the main
                            // object status 2. Deleted positions are ignored.
                            var mainObj = CurrentMainObject as IMainSewerObject;
                            if (mainObj != null)
                                mainObj.OBJ_GAEBStatus = m_WCProject.UserDatabase.Entity.JOBPOS
                                    .Where(t => t.POS_Deleted == null && t.POS_Object_REF == mainObj.OBJ_PK)
                                    .Min(t => t.POS_GAEBStatus);
                        }

                    }
                }
            }


            switch (message)
            {
                case Messages.msgActivateOSDPanel:
                    {
                        // Only the active MDI child opens the OSD panel, so one broadcast does not
                        // activate it on every open form.
                        if (Super.TheMainForm.ActiveMdiChild == this)
                        {
                            ActivateOSDPanel();
                        }
                        break;
                    }
                case Messages.msgObsMMChanged:
                    {
                        bool reloadObservations = false;
                        // Observations are reloaded only when the second argument is a section or
                        // node measurement with type "SP". Any other type leaves the observations
                        // as they are.
                        if (args.Length > 1 && args[1] != null)
                        {
                            if (args[1] is SECOBSMM ssObsMM)
                            {
                                reloadObservations = ssObsMM.OMM_Type == "SP";
                            }
                            else if (args[1] is NODOBSMM nnObsMM)
                            {
                                reloadObservations = nnObsMM.OMM_Type == "SP";
                            }
                        }

                        if (reloadObservations)
                        {
                            // observation changed, so reload current observation with new data
                            (Model as IObservationObjectModel).GetObservations();
                        }
                        break;
                    }
                case Messages.MSG_SHOW_SELECTED:
                case Messages.msgSelectObject:
                    // Acts only when the second argument is this form, so selection requests meant
                    // for other forms are ignored.
                    if (args.Length >= 2 && args[1] == this)
                    {
                        // For an observation, its id is stored in the observation model before the
                        // work-order method dialog opens for it.
                        if (args[0] is SECOBS obs)
                        {
                            ((IObservationObjectModel)Model).ObservationId = obs.OBS_PK;
                            OpenWorkOrderMethodSelectionDialog(obs);
                        }
                        else if (args[0] is NODE node)
                        {
                            // The node editor is opened first, then the node is selected in the
                            // project's node form if one exists.
                            Super.TheMainForm.RunFunction_NodeEditor();
                            TORLATIX.ValvaRia.WCProject.CurrentProject.NodeForm?.SelectObject(node, null, true);
                        }
                        else if (args[0] is SECTION section)
                        {
                            TrySelectSection(section);
                        }
                    }

                    break;
                case Messages.msgDistanceChanged:
                    // Unboxing requires the first argument to be a boxed double; any other numeric
                    // type throws InvalidCastException.
                    DistanceChanged((double)args[0]);
                    break;
                case Messages.msgRollingStarter3D_StartedWithoutDialog:
                    // The flag records that a 3D measurement is running, and the UI stays disabled
                    // until the matching stop message arrives.
                    m_Is3D_MeasurementStarted = true;
                    DisableUiElements();
                    break;
                case Messages.msgClosingOpenDatabase:
                    // While a database is being closed or opened, the UI is disabled. It is
                    // enabled again by msgOpenDatabaseFinished.
                    DisableUiElements();
                    break;
                case Messages.msgRollingStarter3D_StoppedWithoutDialog:
                    m_Is3D_MeasurementStarted = false;
                    EnableUiElements();
                    break;
                case Messages.msgOpenDatabaseFinished:
                    EnableUiElements();
                    break;
                case Messages.msgOpenDatabaseStarted:
                    DisableUiElements();
                    break;
            }
        }

        // navigate to node form and select node there
        public void TrySelectNode(NODE node, Guid? inspId = null, Guid? obsId = null)
        {
            // A null node is ignored without any message.
            if (node == null)
            {
                return;
            }

            // Switches to the node editor when the active form is not showing a node model. The
            // later cast expects ActiveForm to be a NodeForm at that point.
            if (!(ActiveForm.Model is NodeModel))
            {
                // switch to node form first
                Super.TheMainForm.RunFunction_NodeEditor();
            }

            //select
            var nodePageNum = ((ProjectModel)TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel).NodeModel.GetNodePageNumber(node.OBJ_PK);
            // A negative page number means the current filter excludes the node, so the user is
            // told and nothing is selected.
            if (nodePageNum < 0)
            {
                VXMessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "FindNodePageNumNotFound", "Node is excluded by currently applied filter."),
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ((NodeForm)ActiveForm).TrySelectNode(node.OBJ_PK, nodePageNum, inspId, obsId);
        }

        /// <summary>
        /// The base version selects nothing and always reports false.
        /// </summary>
        public virtual bool TrySelectMainObjectWithId(Guid id)
        {
            return false;
        }

        // navigate to section form and select section there (in lateral tab if section is lateral)
        public void TrySelectSection(SECTION section, Guid? inspId = null, Guid? obsId = null)
        {
            if (section == null)
            {
                return;
            }

            // Laterals are looked up in the lateral model and all other sections in the section
            // model, which determines the page number or tab used for selection.
            var sectionM = section.V_OBJ_IsLateral
                ? ((ProjectModel)TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel).LateralModel
                : ((ProjectModel)TORLATIX.ValvaRia.WCProject.CurrentProject.ProjectModel).SectionModel;
            var sectionPageNumOrTab = sectionM.GetSectionPageNumber(section.OBJ_PK, section.OBJ_Type == "LAT");
            // A negative result means the active filter hides the section. The user is informed
            // and the method returns without switching forms.
            if (sectionPageNumOrTab < 0)
            {
                VXMessageBox.Show(TORLATIX.Core.Translation.Txt(CLASS_NAME, "FindSecPageNumNotFound", "Main line is excluded by currently applied filter."),
                    TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            // The editor is switched when coming from the node form or when the section needs the
            // other tab. LayoutInProgress is raised on the chosen model for the duration of the
            // switch and lowered afterwards.
            if (ActiveForm.Model is NodeModel || SectionLateralTabSwitchRequired(section, ActiveForm.Model as SectionModel))
            {
                sectionM.LayoutInProgress = true;
                if (section.V_OBJ_IsLateral)
                {
                    Super.TheMainForm.RunFunction_LSEditor();
                }
                else
                {
                    Super.TheMainForm.RunFunction_SectionEditor();
                }
                sectionM.LayoutInProgress = false;
            }

            // The active form's model decides whether the lateral form or the section form
            // performs the selection. The cast must match the form type that is now active.
            if (((ISectionObjectModel)ActiveForm.Model).IsLateral)
            {
                ((LSForm)ActiveForm).TrySelectSection(section.OBJ_PK, sectionPageNumOrTab, inspId, obsId);
            }
            else
            {
                ((SectionForm)ActiveForm).TrySelectSection(section.OBJ_PK, sectionPageNumOrTab, inspId, obsId);
            }
        }

    }
}
