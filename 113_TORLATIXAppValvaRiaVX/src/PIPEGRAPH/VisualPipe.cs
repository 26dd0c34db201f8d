/*
 * A WinForms control that shows one sewer section as a pipe drawing, with a grid of
 * section-general work orders above it in a split container. Model change events and broadcast
 * Messaging messages both lead to RedrawGraph. RedrawGraph rebuilds the graph Section from the
 * current section and inspection, then draws it. While the control is hidden, or a bulk update is
 * running, a pending redraw is only flagged in _updateRequired and replayed later. Rows dragged
 * from the SINGLEMETHOD table become WorkOrder objects, placed on the drawing or passed to the
 * work order panel. InitializePipeNetwork must run before any redraw reaches UpdateGraphObjects,
 * because only it creates _dataProvider.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.Models.PipeNetwork;
using TORLATIX.App.ValvaRia.VX.Models.View;
using TORLATIX.App.ValvaRia.VX.MVCP.Controllers;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Tech;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business.Managers;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using TORLATIX.ValvaRia.Ogid;
using TORLATIX.ValvaRia.Template;

#endregion

namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH {
    public class VisualPipe: UserControl, IVisibleControl {
        #region static fields

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PIPEGRAPH.VisualPipe";

        #endregion

    	#region members

        private ISectionObjectModel                  _model;
        private WorkOrderPositionsModel              _workOrderPositionsModel;
        /// <summary>
        /// The section now shown and the one shown before it; cmdBack goes back to
        /// m_LastSectionKey, and updateUI enables the button only while it has a value.
        /// </summary>
        private Guid?                                m_CurrentSectionKey;
        private Guid?                                m_LastSectionKey;
        /// <summary>
        /// Set when a redraw was skipped or put off; VisualPipe_VisibleChanged and
        /// MSG_BULK_UPDATE_FINISHED act on it.
        /// </summary>
        private bool                                 _updateRequired;
        /// <summary>
        /// True between MSG_BULK_UPDATE_STARTED and MSG_BULK_UPDATE_FINISHED; while set, modified
        /// observations only flag a redraw.
        /// </summary>
        private bool                                 _processingBulkUpdate;
        private GraphDataProvider                    _dataProvider;
        /// <summary>
        /// Built by UpdateGraphObjects; ShowSection(key, list, catalog) does nothing while this is
        /// still null.
        /// </summary>
        private Section                              _graphSection;
        /// <summary>
        /// Number of section-general work orders from the last ShowWorkOrderPositions; with zero,
        /// the grid panel stays collapsed.
        /// </summary>
        private int                                  sectionGeneralCount;
        /// <summary>
        /// Guards Dispose so its unsubscribing and child disposal run only once.
        /// </summary>
        private bool                                 IsDisposed_VisualPipe;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdBack;
        private PipeNetworkDrawing pipeGraph;
        private System.Windows.Forms.VScrollBar obsScrollBar;
        private System.Windows.Forms.SplitContainer split;
        private SectionGeneralView gridSectionGeneral;

        #endregion

        #region properties

        [Description("Is this a graph for a section or a lateral"), DefaultValue(false)]
        public bool SectionDrawing {
            get => pipeGraph.SectionDrawing;
            set => pipeGraph.SectionDrawing = value;
        }

        public VScrollBar ObsScrollBar => obsScrollBar;

        public PanelForWorkOrderPlanning WorkOrderPanel { get; set; }

        /// <summary>
        /// Casts the model to IObservationObjectModel, so it throws if no model is set or the model
        /// lacks that interface.
        /// </summary>
        public Guid CurrentObsId => ((IObservationObjectModel)_model).ObservationId;

        #endregion

        /// <summary>
        /// Subscribes both change events of the assigned model to handlers that call RedrawGraph;
        /// Dispose removes them from whatever model is held at that time.
        /// </summary>
        internal ISectionObjectModel Model {
            set {
                _model               = value;
                _model.BaseObjectChanged += OnSectionChanged;
                _model.InspectionChanged += OnInspectionChanged;
            }
        }
        public VisualPipe(WorkOrderPositionsModel workOrderPositionsModel) {
            _workOrderPositionsModel = workOrderPositionsModel;

            Initialize();
        }
        #region visual pipe events
        private void OnInspectionChanged(object sender, Guid inspectionId) {
            RedrawGraph();
        }

        private void OnSectionChanged(object sender, Guid sectionId) {
            RedrawGraph();
        }

        /// <summary>
        /// Rebuilds the graph data and redraws the current section, or defers the redraw while the
        /// control is invisible.
        /// </summary>
        public void RedrawGraph() {
            // Hidden controls don't draw; the flag makes VisualPipe_VisibleChanged redraw once the
            // control is shown.
            if(!Visible) {
                _updateRequired = true;
                return;
            }
            _updateRequired = false;

            // With no section, or while the base object is changing, nothing is drawn and the flag
            // stays cleared, so nothing is replayed later.
            if(_model?.CurrentSection == null || _model.IsBaseObjectChanging) {
                return;
            }
            // Must come before ShowSection, which draws from _graphSection and returns early while
            // it is null.
            UpdateGraphObjects();
            ShowSection(_model.SectionId);
        }
        #endregion

        #region Initialize

        /// <summary>
        /// Designer mode stops after InitializeComponent, so no handlers or resources are wired in
        /// the designer.
        /// </summary>
        private void Initialize() {
            InitializeComponent();
            if(DesignMode) {
                return;
            }

            InitializeEventHandlers();

            pipeGraph.VisualPipe = this;
            pipeGraph.InitResources();
            updateUI();
            // Sizes the scroll bar from the graph width minus its own X position; with the
            // designer values that is 215 - 199 = 16 pixels wide.
            obsScrollBar.Size      = new Size(pipeGraph.Size.Width - obsScrollBar.Location.X, obsScrollBar.Size.Height);
            gridSectionGeneral.m_visualPipe = this;
            // The section-general grid starts hidden; ShowSectionGeneral opens it when general
            // work orders exist.
            split.Panel1Collapsed  = true;
            ObsScrollBar.Visible   = false;
        }

        private void updateUI() {
            cmdBack.Enabled = m_LastSectionKey.HasValue;
        }

        /// <summary>
        /// obsScrollBar.ValueChanged is wired in InitializeComponent instead; Dispose removes all
        /// of these handlers.
        /// </summary>
        private void InitializeEventHandlers() {
            cmdBack.Click        += cmdBack_Click;
            VisibleChanged       += VisualPipe_VisibleChanged;
            Messaging.NewMessage += Messaging_NewMessage;
        }

        /// <summary>
        /// handles execute_delete events, modified_message 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        /// <param name="args"></param>
        private void Messaging_NewMessage(object sender, Messages message, params object[] args) {
            switch (message) {
                case Messages.MSG_BULK_UPDATE_STARTED:
                    _processingBulkUpdate = true;
                    break;
                case Messages.MSG_MODIFY_SUCCESS:
                    // Only changes to sections, inspections or observations matter here, and only
                    // when the changed object is passed as the first argument.
                    if (args != null && args.Length > 0 && (args[0] is SECTION || args[0] is SECINSP || args[0] is SECOBS)) {
                        // A modified observation outside a bulk update redraws at once. Section or
                        // inspection changes, and any change during a bulk update, only set the
                        // flag. That flag is acted on at the next MSG_BULK_UPDATE_FINISHED or when
                        // the control next becomes visible.
                        if (args[0] is SECOBS && !_processingBulkUpdate) {
                            RedrawGraph();
                        } else {
                            _updateRequired = true;
                        }
                    }
                    break;
                case Messages.MSG_BULK_UPDATE_FINISHED:
                    _processingBulkUpdate = false;
                    if (_updateRequired) {
                        RedrawGraph();
                    }
                    break;
                // Disables the whole control, graph and drag and drop included, until the matching
                // unlock message arrives.
                case Messages.MSG_LOCK_TREEVIEW:
                    Enabled = false;
                    break;
                case Messages.MSG_UNLOCK_TREEVIEW:
                    Enabled = true;
                    break;
                case Messages.MSG_DELETE_SUCCESS:
                    // A deleted observation only refreshes the draw data; the graph section is not
                    // rebuilt.
                    if (args != null && args.Length > 0) {
                        if (args[0] is SECOBS) {
                            RefreshPipeGraph();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Redraws the graph when the control becomes visible and an update is pending
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VisualPipe_VisibleChanged(object sender, EventArgs e) {
            if (Visible && _updateRequired) {
				_updateRequired = false;
	            RedrawGraph();
            }
        }

        /// <summary>
        /// remaps information received information into new graph objects and updates view
        /// </summary>
        private void UpdateGraphObjects() {
            // Copies inspection details onto the new graph section only when an inspection is
            // current; otherwise these fields keep whatever PrepareSectionData gave them.
            _graphSection = _dataProvider.PrepareSectionData(_model.CurrentSection);

            if(_model.CurrentSecInsp != null) {
                _graphSection.InspectionId = _model.CurrentSecInsp.INS_PK;
                _graphSection.IsInspectionCompleted = _model.CurrentSecInsp.V_INS_Completed;
                _graphSection.IsInspectionCombined = _model.CurrentSecInsp.V_INS_Combined;
                _graphSection.IsInspectionAbandoned = _model.CurrentSecInsp.V_INS_Abandoned;
                // The inclination lookup runs only when the extension is enabled for the current
                // template section name. It checks for a non-deleted SECMES row of type "INC"
                // belonging to this inspection.
                if (WrcAndDmsFeatures.PipeNetworkDrawing_CanUseHADDMSExtension(WCProject.CurrentProject.CurrentTemplateSection?.Name))
                {
                    _graphSection.HasInclinationMeasurement = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECMES
                        .Any(secmes => secmes.MES_Deleted == null
                                       && secmes.MES_Inspection_FK == _model.CurrentSecInsp.INS_PK
                                       && secmes.MES_Type == "INC"));
                }
                // A missing catalog or template reference becomes Guid.Empty.
                _graphSection.CatalogId = _model.CurrentSecInsp.INS_Catalog_REF ?? Guid.Empty;
                _graphSection.TemplateId = _model.CurrentSecInsp.INS_Template_REF ?? Guid.Empty;
                _graphSection.IsOldInspection = _model.CurrentSecInsp.V_INS_Old;
                // Null unless the inspection direction is 1 or 2. It is true when direction and
                // flow direction match (1 and 1, or 2 and 2), or when the flow direction is
                // neither 1 nor 2 and the direction is 1. For example, direction 2 with flow 1
                // gives false, and direction 1 with flow 0 gives true.
                _graphSection.FromNodeIsStart = _model.CurrentSecInsp.INS_InspectionDir == 1 || _model.CurrentSecInsp.INS_InspectionDir == 2 ?
                                                        ((_model.CurrentSecInsp.INS_InspectionDir == 1 && _model.CurrentSection.OBJ_FlowDir == 1) ||
                                                        (_model.CurrentSecInsp.INS_InspectionDir == 2 && _model.CurrentSection.OBJ_FlowDir == 2) ||
                                                        (_model.CurrentSection.OBJ_FlowDir != 1 && _model.CurrentSection.OBJ_FlowDir != 2 && _model.CurrentSecInsp.INS_InspectionDir == 1)) :
                                                        (bool?)null;
                // True for flow direction 1, false for 2, null for any other value.
                _graphSection.FlowDirIsDownstream = _model.CurrentSection.OBJ_FlowDir == 1 || _model.CurrentSection.OBJ_FlowDir == 2 ?
                                                        (_model.CurrentSection.OBJ_FlowDir == 1) : (bool?)null;
                _graphSection.INSP_UnknownLength = _model.CurrentSecInsp.V_INS_UnknownLength;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Show section - start of visual observation
        /// </summary>
        /// <param name="guid">section guid</param>
        public void ShowSection(Guid guid) {
            // Clears the old drawing, then gathers the model's observation data objects and the
            // inspection's catalog for the drawing overload. An object that is not an EntityObject
            // becomes a null entry through the as cast.
            ResetGraphic();

            EntityObject[] obsList = ((IObservationObjectModel)_model).Observations.Select(rowModel => rowModel.DataObject as EntityObject).ToArray();
            Guid catalogPK = _model.CurrentSecInsp != null ? _model.CurrentSecInsp.INS_Catalog_REF.DataField() : Guid.Empty;
            ShowSection(guid,
                        obsList,
                        catalogPK
            );
        }

        /// <summary>
        /// Forwards to the drawing only while it exists.
        /// </summary>
        public void UpdateJobGeneralMethodsInfo(JOBPOS[] positions, bool showingJobGeneralMethods) {
            if (pipeGraph != null)
                pipeGraph.UpdateJobGeneralMethodsInfo(positions, showingJobGeneralMethods);
        }

        /// <summary>
        /// Needs WorkOrderPanel to have been assigned from outside; with none set this throws.
        /// </summary>
        public void SwitchJobGeneralPositions() {
            this.WorkOrderPanel.PanelWorkOrderPositions.SwitchJobGeneralPositions();
        }

        protected override void OnDragDrop(DragEventArgs e) {
            base.OnDragDrop(e);
            // The drawing decides whether the drop landed on its section-general target area.
            OnDragDrop(e, pipeGraph.IsSectionGeneralMethodsDropTarget());
        }

        public void OnDragDrop(DragEventArgs e, bool onSectionGeneralView) {
            // validDragItem also sets the drag effect; anything other than a SINGLEMETHOD row, or
            // work orders being hidden, ends the drop here.
            DataRow workOrderSuggestion = validDragItem(e);
            if (workOrderSuggestion == null) {
                return;
            }
            Point p = new Point(e.X, e.Y);
            PointToClient(p);

            WorkOrder workOrder = WorkOrderFromDragEvent(workOrderSuggestion);
            // A drop on the general area registers a SectionGeneral method with the panel, then
            // clears the drop highlight and refreshes. Any other drop adds the work order to the
            // drawing at the drop point.
            if (onSectionGeneralView) {
                if (this.WorkOrderPanel != null) {
                    NotiFyWorkOrderPanel_New(workOrder, true);
                }
                pipeGraph.ResetDropTarget();
                pipeGraph.RefreshDrawData();
            } else {
                pipeGraph.AddWorkOrder(workOrder, true, p);
            }
        }

        /// <summary>
        /// Maps the dragged SINGLEMETHOD row to a WorkOrder. Field&lt;Guid&gt; on SM_PK throws if
        /// that column is DBNull, and the color is set only when SM_Color holds a value.
        /// </summary>
        private WorkOrder WorkOrderFromDragEvent(DataRow obj) {
            WorkOrder workOrder = new WorkOrder() {
                                                      SM_PK       = obj.Field<Guid>("SM_PK"),
                                                      Name        = obj.Field<string>("SM_Key"),
                                                      LengthType  = obj.Field<string>("SM_LengthType")
                                                  };
            
            if(obj["SM_Color"] != DBNull.Value) {
                workOrder.SetDrawColor(obj.Field<int>("SM_Color"));
            }
            
            workOrder.SetLength(obj.Field<decimal?>("SM_DefaultLength").DataField());

            return workOrder;
        }

        protected override void OnDragEnter(DragEventArgs e) {
            base.OnDragEnter(e);
            // Without a shown section the effect is left as the base handler set it, so nothing
            // can be dropped.
            if (!m_CurrentSectionKey.HasValue) {
                return;
            }
            validDragItem(e);
        }

        /// <summary>
        /// Accepts only a DataRow from a table named SINGLEMETHOD, and only while the drawing shows
        /// work orders. It sets the Link effect and returns the row, or sets None and returns null.
        /// </summary>
        public DataRow validDragItem(DragEventArgs e) {
            if (!pipeGraph.ShowWorkOrders) {
                return validDragItemNO(e);
            }
            DataRow isValid = (DataRow)e.Data.GetData(typeof(DataRow));

            if (isValid != null && isValid.Table.TableName == "SINGLEMETHOD") {
				e.Effect = DragDropEffects.Link;
                return isValid;
            }
            return validDragItemNO(e);
        }

        private static DataRow validDragItemNO(DragEventArgs e) {
            e.Effect = DragDropEffects.None;
            return null;
        }

        protected override void OnDragLeave(EventArgs e) {
            base.OnDragLeave(e);
            // Removes the drag preview the drawing shows during OnDragOver.
            pipeGraph.ClearDragWorkOrder();
        }

        protected override void OnDragOver(DragEventArgs e) {
            base.OnDragOver(e);
            if (!m_CurrentSectionKey.HasValue) {
                return;
            }
            // Runs on every mouse move of a drag and builds a fresh WorkOrder each time to
            // position the preview.
            DataRow workOrderSuggestion = validDragItem(e);
            if (workOrderSuggestion == null) {
                return;
            }
            pipeGraph.OnDragOver_public(e);
            WorkOrder workOrder = WorkOrderFromDragEvent(workOrderSuggestion);
            Point p = new Point(e.X, e.Y);
            bool sectionGeneralView = pipeGraph.IsSectionGeneralMethodsDropTarget();
            // Over the section-general area no positional preview is shown.
            if (sectionGeneralView) {
                pipeGraph.ClearDragWorkOrder();
            } else {
                pipeGraph.SetDragWorkOrder(workOrder, p);
            }
        }

        /// <summary>
        /// Section-general methods and positioned methods differ only in the WOM method type passed
        /// on. The JOBPOS returned by the panel is stored on the work order so later edits and
        /// deletes can find it.
        /// </summary>
        public void NotiFyWorkOrderPanel_New(WorkOrder workOrder, bool isSectionGeneralMethod = false) {
            WOMMethods.WOMMethodType womMethodType = isSectionGeneralMethod ? WOMMethods.WOMMethodType.SectionGeneral : WOMMethods.WOMMethodType.SectionPosition;
            workOrder.JobPos = this.WorkOrderPanel.New(workOrder.SM_PK, workOrder.Distance, workOrder.Length, womMethodType);
        }

        public void NotiFyWorkOrderPanel_Edit(JOBPOS jobPos) {
            this.WorkOrderPanel.Edit(jobPos);
        }

        /// <summary>
        /// Deletion goes straight to the project with SafeMarkDeleted, not through the work order
        /// panel.
        /// </summary>
        public void NotiFyWorkOrderPanel_Delete(JOBPOS jobPos) {
            WCProject.CurrentProject.SafeMarkDeleted(jobPos, true);
        }

        #endregion

		#region context menu actions

	    #region Propertie-Window msg-handling
        /// <summary>
        /// Unsubscribes every handler wired in InitializeEventHandlers, the Model setter and
        /// InitializeComponent. It also disposes the child controls and the externally assigned
        /// WorkOrderPanel, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (IsDisposed_VisualPipe) {
                return;
            }

	        IsDisposed_VisualPipe = true;

            if (disposing) {
                if(_model != null) {
                    _model.BaseObjectChanged -= OnSectionChanged;
                    _model.InspectionChanged -= OnInspectionChanged;
                }
                _model                         = null;
                obsScrollBar.ValueChanged                                                -= obsScrollBar_ValueChanged;
                cmdBack.Click                                                            -= cmdBack_Click;
                VisibleChanged                                                           -= VisualPipe_VisibleChanged;
                Messaging.NewMessage                                                     -= Messaging_NewMessage;
                gridSectionGeneral.Dispose();
                pipeGraph.Dispose();
                WorkOrderPanel?.Dispose();
                _dataProvider = null;
                _workOrderPositionsModel = null;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Asks for the previous section through a show-selected message. Clearing the key
        /// afterwards allows only one step back until ShowSection records a new previous section.
        /// </summary>
        private void cmdBack_Click(object sender, EventArgs e) {
            if (m_LastSectionKey.HasValue) {
                ShowSelectedObject(m_LastSectionKey ?? Guid.Empty, typeof(SECTION));
                m_LastSectionKey = null;
                updateUI();
            }
        }
        #endregion

		#region methods

        /// <summary>
        /// Must run before the first redraw. It builds the data provider from the current project's
        /// user database and template node, with the HasGroup and IsStrang flags, and hands it to
        /// the drawing.
        /// </summary>
        public void InitializePipeNetwork() {
            _dataProvider = new GraphDataProvider(WCProject.CurrentProject.UserDatabase, WCProject.CurrentProject.CurrentTemplateNode.Id(), WCProject.CurrentProject.HasGroup, WCProject.CurrentProject.IsStrang);
            pipeGraph.DataProvider = _dataProvider;
        }

        public float GetCurrentDistance() {
            return pipeGraph.GetCurrentDistance();
        }

        public void SetCurrentDistance(float distance) {
            pipeGraph.SetCurrentDistance(distance);
        }

        /// <summary>
        /// Clamps only from above, to the section length when one is set. With a length of 50 and a
        /// distance of 62.5, the message carries 50.0; negative values pass unchanged.
        /// </summary>
        public void DistanceChanged(float distance) {
            if(_model.CurrentSection.OBJ_Length.HasValue) {
                if(distance > (float)_model.CurrentSection.OBJ_Length.Value) {
                    distance = (float)_model.CurrentSection.OBJ_Length.Value;
                }
            }
            Messaging.SpreadMessage(this, Messages.MSG_DISTANCE_CHANGED, (double)distance, _model.InspectionId);
        }

        public void ResetGraphic() {
            pipeGraph.ResetGraphic();
            // Invalidate queues a repaint, so the cleared drawing appears on the next paint.
            pipeGraph.Invalidate();
        }

        public void ShowSection(Guid key, EntityObject[] observationList, Guid catalogPK) {
            if (_graphSection == null) {
                return;
            }
            // Showing a different key pushes the current key into the back history. Re-showing the
            // same section keeps the history as it is.
            if (key != m_CurrentSectionKey) {
                m_LastSectionKey    = m_CurrentSectionKey;
                m_CurrentSectionKey = key;
            }
            if (observationList.Length==0 || !(observationList[0] is SECOBS)) {
                observationList = new EntityObject[0];
            }
            // A catalog whose name contains "_BOREHOLE_" switches the drawing to borehole mode. An
            // unknown catalog gives an empty name, so the mode is off.
            CatalogHeader header    = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(catHeader => catHeader.CAT_PK == catalogPK);
            String        name      = header?.CatalogName ?? "";
            bool          isBrusher = name.Contains("_BOREHOLE_");

            // When the observation-group setting is off, the drawing gets Guid.Empty. The borehole
            // flag is already computed from the real catalog, so it is kept.
            if (!((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingBool("GeneralSettings_graphShowObsGroup", false)) {
                catalogPK = Guid.Empty;
            }

            pipeGraph.DrawSection(_graphSection, catalogPK, isBrusher);
            updateUI();
        }

        #region work order and work order planning actions
        
        /// <summary>
        /// Splits the positions between the section-general grid and the drawing, skipping null
        /// positions and those without a single method reference.
        /// </summary>
        public void ShowWorkOrderPositions(JOBPOS[] positions) {
            if (!m_CurrentSectionKey.HasValue) {
                return;
            }
            if(positions==null) {
                positions = new JOBPOS[0];
            }
            var workOrderList             = new List<WorkOrder>();
            var workOrderListSectionGeneral = new List<WorkOrder>();
            foreach(JOBPOS pos in positions) {
                if(pos != null && pos.POS_SingleMethod_REF.HasValue) {
                    WorkOrder workOrder = new WorkOrder(pos);
                    // Section-general positions get a 1-based SortNr in the order they arrive;
                    // three such positions get 1, 2 and 3.
                    if(pos.V_POS_Type) {
                        workOrderListSectionGeneral.Add(workOrder);
                        workOrder.SortNr = workOrderListSectionGeneral.Count;
                    } else {
                        workOrderList.Add(workOrder);
                    }
                }
            }
            ShowSectionGeneralMethods(workOrderListSectionGeneral);
            pipeGraph.UpdateSectionGeneralMethodsInfo(workOrderListSectionGeneral.Count);
            pipeGraph.SetWorkOrders(workOrderList);
        }

	    private void ShowSectionGeneralMethods(List<WorkOrder> workOrderListSectionGeneral) {
		    // The count is stored before ShowSectionGeneral so that zero collapses the panel. With
		    // zero, the grid is not rebound and keeps its old rows out of sight.
		    sectionGeneralCount	= workOrderListSectionGeneral.Count;
		    ShowSectionGeneral();
		    if (workOrderListSectionGeneral.Count == 0) return;
		    gridSectionGeneral.SetDataSource(workOrderListSectionGeneral);
	    }

	    public void ShowSectionGeneral(bool forceHide = false) {
            // The grid panel is hidden when forced, when there are no general work orders, or when
            // the drawing hides work orders.
            split.Panel1Collapsed = forceHide || (sectionGeneralCount == 0 || !pipeGraph.ShowWorkOrders);
        }
        #endregion

        private void obsScrollBar_ValueChanged(object sender, EventArgs e) {
            // Scrolling the observation bar rebuilds the drawing's linear shapes.
            pipeGraph.UpdateLinearGraphShapes();
        }

        public void RefreshPipeGraph() {
            pipeGraph.RefreshDrawData();
        }

        /// <summary>
        /// Redraws the graph of the given section after the section list was refreshed (for
        /// example by a new filter), then runs <paramref name="refreshed"/>, and
        /// <paramref name="selectRow"/> too when <paramref name="selectRowAfterwards"/> is set.
        /// The graph shows the section whatever page of the list it stands on.
        /// </summary>
        public void ForceRefresh(Guid sectionId, Action refreshed, Action selectRow, bool selectRowAfterwards, int pageNumber) {
            // Draw data is refreshed before ShowSection, which draws from the existing
            // _graphSection without rebuilding it as RedrawGraph does.
            RefreshPipeGraph();
            ShowSection(sectionId);
            refreshed?.Invoke();
            if (selectRowAfterwards) {
                selectRow?.Invoke();
            }
        }

        /// <summary>
        /// Loads the object and spreads a message to show it as selected
        /// </summary>
        /// <param name="id"></param>
        /// <param name="objectType"></param>
        public void ShowSelectedObject(Guid id, Type objectType) {
            // Only NODE, SECTION and SECOBS ids are looked up, and only rows not marked deleted.
            // Any other type, or no match, sends no message.
            EntityObject dataObject = null;
            
            if(objectType == typeof (NODE)) {
                dataObject = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODE.Where(nod => nod.OBJ_PK == id && nod.OBJ_Deleted == null).FirstOrDefault());
            } else if(objectType == typeof (SECTION)) {
                dataObject = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECTION.Where(sec => sec.OBJ_PK == id && sec.OBJ_Deleted == null).FirstOrDefault());
            } else if(objectType == typeof (SECOBS)) {
                dataObject = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.SECOBS.Where(obs => obs.OBS_PK == id && obs.OBS_Deleted == null).FirstOrDefault());
                // Selecting an observation also moves the drawing to its distance when that
                // distance is set.
                if(dataObject is SECOBS o) {
                    if(o.OBS_Distance.HasValue) SetCurrentDistance((float)o.OBS_Distance.Value);
                }
            }

            if (dataObject == null) {
	            return;
            }
            // The active form is passed with the message alongside the loaded object.
            Messaging.SpreadMessage(this, Messages.MSG_SHOW_SELECTED, dataObject, FormBase.ActiveForm);
        }
        #endregion
        
        /// <summary>
        /// IVisibleControl
        /// </summary>
        bool IVisibleControl.Visible => this.Visible;
        /// <summary>
        /// Designer layout: the back button sits at the top left, and the split container starts at
        /// y 27 below it. Its top panel holds the section-general grid, and its bottom panel holds
        /// the drawing with the observation scroll bar anchored to its right edge.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisualPipe));
            this.obsScrollBar = new System.Windows.Forms.VScrollBar();
            this.cmdBack = new System.Windows.Forms.Button();
            this.split = new System.Windows.Forms.SplitContainer();
            this.gridSectionGeneral = new TORLATIX.App.ValvaRia.VX.PIPEGRAPH.SectionGeneralView();
            this.pipeGraph = new TORLATIX.App.ValvaRia.VX.PIPEGRAPH.PipeNetworkDrawing();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSectionGeneral)).BeginInit();
            this.SuspendLayout();
            // 
            // obsScrollBar
            // 
            this.obsScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.obsScrollBar.Location = new System.Drawing.Point(199, 0);
            this.obsScrollBar.Name = "obsScrollBar";
            this.obsScrollBar.Size = new System.Drawing.Size(16, 250);
            this.obsScrollBar.TabIndex = 2;
            this.obsScrollBar.ValueChanged += new System.EventHandler(this.obsScrollBar_ValueChanged);
            // 
            // cmdBack
            // 
            this.cmdBack.Image = ((System.Drawing.Image)(resources.GetObject("cmdBack.Image")));
            this.cmdBack.Location = new System.Drawing.Point(0, 0);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new System.Drawing.Size(26, 26);
            this.cmdBack.TabIndex = 0;
            this.cmdBack.UseVisualStyleBackColor = true;
            // 
            // split
            // 
            this.split.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.split.Location = new System.Drawing.Point(0, 27);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.gridSectionGeneral);
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.obsScrollBar);
            this.split.Panel2.Controls.Add(this.pipeGraph);
            this.split.Size = new System.Drawing.Size(215, 329);
            this.split.SplitterDistance = 75;
            this.split.TabIndex = 3;
            // 
            // gridSectionGeneral
            // 
            this.gridSectionGeneral.AllowDrop = true;
            this.gridSectionGeneral.AllowUserToAddRows = false;
            this.gridSectionGeneral.AllowUserToDeleteRows = false;
            this.gridSectionGeneral.AllowUserToResizeColumns = false;
            this.gridSectionGeneral.AllowUserToResizeRows = false;
            this.gridSectionGeneral.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.gridSectionGeneral.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.gridSectionGeneral.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridSectionGeneral.ColumnHeadersVisible = false;
            this.gridSectionGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSectionGeneral.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridSectionGeneral.EnableHeadersVisualStyles = false;
            this.gridSectionGeneral.Location = new System.Drawing.Point(0, 0);
            this.gridSectionGeneral.MultiSelect = false;
            this.gridSectionGeneral.Name = "gridSectionGeneral";
            this.gridSectionGeneral.ReadOnly = true;
            this.gridSectionGeneral.RowHeadersVisible = false;
            this.gridSectionGeneral.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridSectionGeneral.Size = new System.Drawing.Size(215, 75);
            this.gridSectionGeneral.TabIndex = 0;
            // 
            // pipeGraph
            // 
            this.pipeGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pipeGraph.BackColor = System.Drawing.Color.White;
            this.pipeGraph.CausesValidation = false;
            this.pipeGraph.Location = new System.Drawing.Point(0, 0);
            this.pipeGraph.Margin = new System.Windows.Forms.Padding(0);
            this.pipeGraph.Name = "pipeGraph";
            this.pipeGraph.Size = new System.Drawing.Size(215, 250);
            this.pipeGraph.TabIndex = 1;
            this.pipeGraph.VisualPipe = null;
            // 
            // VisualPipe
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.split);
            this.Controls.Add(this.cmdBack);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "VisualPipe";
            this.Size = new System.Drawing.Size(215, 356);
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSectionGeneral)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
