/*
 * Shows one page of manhole nodes in a grid, with a drop-down of inspections below it, and
 * connects the grid's action buttons to the node object model. These actions are create, edit,
 * delete, new or reverted inspection, copy data, apply preset and filter selected. Setting Model
 * subscribes to the model's events, binds the grid and combo, and loads the current page. After
 * each Reset of the node list, a background task counts inspections and documents per node and,
 * under custom grouping, loads grouping data; the results are then written into the rows on the UI
 * thread. Grid selection reaches the model's NodeId only after a 200 ms timer delay. Page changes
 * disable the controls and cache multi-selections until the new page has loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.CopyObject;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.LOGIC.InspectionOperations;
using TORLATIX.ValvaRia.SplashScreen;
using ValvaRia.UIExtensions;
using TORLATIX.ValvaRia.UIExtensions;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core.Collections;
using TORLATIX.ValvaRia.Database.ProjectModel;
using Infragistics.Win.UltraWinGrid;
using Super = TORLATIX.App.ValvaRia.VX.Super;
using System.Data.Entity;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures.CustomCellEditors;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    /// <summary>
    /// Grid-and-combo view over an INodeObjectModel. It does nothing useful until Model is set,
    /// because that setter binds the data and starts the first load.
    /// </summary>
    public class NodesControl : NodeListDesignerControl, IGridLayout
    {
        #region Private class ------------------------------------------------------------

        /// <summary>
        /// Result of one background load, handed from LoadData to UpdateGridWithLoadedData. A fresh
        /// instance, with an empty dictionary and empty grouping data, is used when the load is
        /// cancelled or fails, so every row then shows zero counts.
        /// </summary>
        private class NodeLoadedData
        {
            public Dictionary<Guid, NodeInfo> NodesInfo { get; set; } = new Dictionary<Guid, NodeInfo>();
            public CustomGroupByData GroupByData { get; set; } = new CustomGroupByData();
        }

        /// <summary>
        /// Per-node aggregates built by GetNodeInfo. Only nodes with at least one matching
        /// inspection get an entry.
        /// </summary>
        private class NodeInfo
        {
            public int InspectionsCount { get; set; }
            public int DocumentsCount { get; set; }
            /// <summary>
            /// True when any of the node's counted inspections has the value 2 set in INS_Control,
            /// tested as (INS_Control &amp; 2) &gt; 0.
            /// </summary>
            public bool Inspected { get; set; }
        }

        #endregion

        #region Private constants -------------------------------------------------------

        /// <summary>
        /// Scope key passed to every Translation.Txt and Translation.Msg lookup in this control.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";
        #endregion

        #region Fields -------------------------------------------------------------------

        private INodeObjectModel _model;
        /// <summary>
        /// Set by PrepareGrid. Both ListChanged handlers ignore events until it is true, so they
        /// never touch rows or the combo before they are bound.
        /// </summary>
        private bool _gridPrepared = false;
        /// <summary>
        /// True only while UpdateFilterInfo rewrites the grid's column filters.
        /// OnAfterRowFilterChanged returns early in that window, so these programmatic filter edits
        /// do not trigger a re-selection.
        /// </summary>
        private bool _updatingFilterInfo = false;
        /// <summary>
        /// Debounce timer that pushes the grid selection into _model.NodeId once the selection has
        /// stayed put for _delay milliseconds.
        /// </summary>
        private System.Windows.Forms.Timer _selectionDelayTimer;
        /// <summary>
        /// Token source of the most recent background load. RunDataLoadingTask cancels it before
        /// starting a new load, so a stale load stops at its next check.
        /// </summary>
        private CancellationTokenSource _dataLoadingTokenSource;
        /// <summary>
        /// Row-number creation filter. OnPageChanged sets its Offset to PageSize × (page − 1); for
        /// example, page 3 with a page size of 50 gives an offset of 100.
        /// </summary>
        private RowNumberCreationFilter _rowIndexHandler;
        /// <summary>
        /// While true, OnAfterSelectChange applies selections at once instead of through the timer.
        /// OnEditClick sets it only for as long as the node wizard is open.
        /// </summary>
        private bool _dontDelaySelection;
        private readonly int _delay = 200; //(ms)
        /// <summary>
        /// Keeps the selected rows of each page in multiple-action mode, so a selection survives
        /// moving to another page and back.
        /// </summary>
        private MultiSelectionGridCache<NodeRowModel> _multiSelectionGridCache;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinGrid.UltraCombo inspectionsCombo;
        private PagingControl pages;
        #endregion

        #region Properties ---------------------------------------------------------------

        /// <summary>
        /// Write-only and meant to be set once after construction. It subscribes seven model
        /// events, which Dispose removes again. It copies the model's Template, then calls
        /// PrepareGrid, which binds the data and loads the current page.
        /// </summary>
        internal INodeObjectModel Model
        {
            set
            {
                _model = value;

                _model.GridListFontChanged += OnGridListFontChanged;
                _model.Nodes.ListChanged += OnNodesListChanged;
                _model.Inspections.ListChanged += OnInspectionsListChanged;
                _model.BaseObjectChanged += OnNodeChanged;
                _model.InspectionChanged += OnInspectionChanged;
                _model.PageCountChanged += OnPageCountChanged;
                _model.SettingsSaved += OnSettingsSaved;

                Template = _model.Template;

                PrepareGrid();
            }
        }

        /// <summary>
        /// The UltraGrid inside the inherited object list, used for all row selection, columns and
        /// filters here.
        /// </summary>
        public UltraGrid Grid => objectList.Grid;

        public string GridName => "GridNodes";
        /// <summary>
        /// Row model of the selected grid row, or null when no row is selected.
        /// </summary>
        public NodeRowModel SelectedNode => Grid.GetSelected<NodeRowModel>();
        public MultiSelectionGridCache<NodeRowModel> MultiSelectionGridCache => _multiSelectionGridCache;

        #endregion

        #region Constructors -------------------------------------------------------------

        /// <summary>
        /// Order matters. InitializeComponent creates the combo and the paging control before the
        /// cache and the paging setup use them. The timer must exist before AttachEventHandlers
        /// subscribes to its Tick event.
        /// </summary>
        public NodesControl()
        {
            InitializeComponent();

            // ActionPanel is initialized!
            InitializeCommands();

            // Initialize the timer:
            InitializeDelayTimer();
            InitializeMultipleSelectionCache();
            InitializePagingControl();
            InitializeInspectionsCombo();

            AttachEventHandlers();
        }

        #endregion

        #region Member functions ---------------------------------------------------------

        /// <summary>
        /// Adds five right-aligned action buttons to the list's action panel. All except "Filter
        /// selected" are enabled only outside viewer mode and when the license grants editing of
        /// multiple relined inspections; the inherited ACTION_ADD button follows the same rule.
        /// </summary>
        protected override void InitializeCommands()
        {
            base.InitializeCommands();

            // set ActionItem options
            var actionItemOptions = new ItemOptions { Align = Alignment.Right, Size = new Size(24, 24), AcceptFocus = false, Margin = new Padding(0, 0, 6, 0) };
            // Computed once at construction, so a later license or viewer-mode change does not
            // update these buttons here.
            bool multipleActionsEnabled = !Super.ViewerMode && (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(TORLATIX.Core.Features.EditMultipleRelinedInspections).Value == TORLATIX.Net.Enums.LicResult.Granted);

            ActionItem revertInspection = ActionItem.CreateNewInspectionRevertItem(
                Translation.Txt(CLASS_NAME, "ContextMenuList_RevertInspection", "Create new inspection from other side"), OnRevertInspectionClick);
            revertInspection.Options = actionItemOptions;
            objectList.ActionPanel.Add(revertInspection);
            revertInspection.Enabled = multipleActionsEnabled;

            // adding extra command in List panel ActionsPanel
            ActionItem newInspection = ActionItem.CreateNewInspectionItem(Translation.Txt(CLASS_NAME, "contextMenuList_NewInspection", "Create new inspection"), OnNewInspectionClick);
            newInspection.Options = actionItemOptions;
            objectList.ActionPanel.Add(newInspection);
            newInspection.Enabled = multipleActionsEnabled;

            ActionItem copyData = ActionItem.TransferDataItem(Translation.Txt(CLASS_NAME, "ContextMenuList_CopyData", "Copy data"), OnCopyDataClick);
            copyData.Options = actionItemOptions;
            objectList.ActionPanel.Add(copyData);
            copyData.Enabled = multipleActionsEnabled;

            ActionItem applyPreset = ActionItem.ApplyPresetItem(Translation.Txt(CLASS_NAME, "ContextMenuList_ApplyPreset", "Apply preset"), OnApplyPresetClick);
            applyPreset.Options = actionItemOptions;
            objectList.ActionPanel.Add(applyPreset);
            applyPreset.Enabled = multipleActionsEnabled;

            // The lambda collects the selected ids from all pages each time the button is clicked,
            // not when the button is created.
            ActionItem filterSelected = ActionItem.CreateFilterSelectedItem(Translation.Txt(CLASS_NAME, "ContextMenuList_FilterSelected", "Filter selected"), () => OnFilterSelectedClick(GetSelectedNodeIdsFromAllPages().ToArray()));
            filterSelected.Options = actionItemOptions;
            objectList.ActionPanel.Add(filterSelected);
            // ACTION_ADD is added by the base InitializeCommands, so it exists only because
            // base.InitializeCommands ran first.
            objectList.ActionPanel["ACTION_ADD"].Enabled = multipleActionsEnabled;

            CheckLicenseAndPermissions();
        }


        /// <summary>
        /// The timer stays stopped until OnAfterSelectChange starts it, and OnDelayedSelectChange
        /// stops it after one tick.
        /// </summary>
        private void InitializeDelayTimer()
        {
            _selectionDelayTimer = new System.Windows.Forms.Timer();
            _selectionDelayTimer.Interval = _delay;
            _selectionDelayTimer.Enabled = false;
        }

        private void InitializeMultipleSelectionCache()
        {
            _multiSelectionGridCache = new MultiSelectionGridCache<NodeRowModel>(pages, Grid);
        }

        /// <summary>
        /// Brackets each page change. BeforePageChange pauses background validation, disables the
        /// grid, combo and action panel, and caches the current page's selections. OnPageChanged
        /// turns them back on after the new page has loaded.
        /// </summary>
        private void InitializePagingControl()
        {
            pages.CurrentPage = 1;

            pages.BeforePageChange += (sender, e) =>
            {
                ValidationHelper.PauseBackgroundValidation();
                Grid.Enabled = false;
                inspectionsCombo.Enabled = false;
                objectList.ActionPanel.Enabled = false;
                _multiSelectionGridCache.CacheCurrentPageSelections();
            };

            pages.OnPageChanged = OnPageChanged;
        }

        /// <summary>
        /// Shifts the row numbering, then loads the page. The continuation runs on the UI thread
        /// whatever the load's outcome: it re-enables the controls, restores cached selections,
        /// closes the loading box and announces that grid data has loaded.
        /// </summary>
        private void OnPageChanged()
        {
            _rowIndexHandler.Offset = _model.PageSize * (pages.CurrentPage - 1);
            var task = _model.GetNodesAsync(pages.CurrentPage);
            task.ContinueWith(ancestor =>
            {
                Grid.Enabled = true;
                inspectionsCombo.Enabled = true;
                objectList.ActionPanel.Enabled = true;
                _multiSelectionGridCache.RefreshSelections();
                LoadingBoxGateway.Close();
                Messaging.SpreadMessage(this, Messages.MSG_GRID_DATA_LOADED);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The drop-down width starts at the control's width and is set again before each drop-down
        /// by OnBeforeInspectionsDropDown, so it follows resizing.
        /// </summary>
        private void InitializeInspectionsCombo()
        {
            inspectionsCombo.ReadOnly = false;
            inspectionsCombo.DropDownWidth = Width;
            inspectionsCombo.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            inspectionsCombo.EditAreaDisplayStyle = EditAreaDisplayStyle.DisplayText;
        }

        /// <summary>
        /// Subscribes to selection, sort, combo and filter-info events. It also sets the
        /// clear-filter callback, which clears the active tab's filter, broadcasts MSG001 with the
        /// filter as sender and resets the main video container.
        /// </summary>
        protected override void AttachEventHandlers()
        {
            base.AttachEventHandlers();

            _selectionDelayTimer.Tick += OnDelayedSelectChange;
            Grid.AfterSelectChange += OnAfterSelectChange;
            Grid.AfterSortChange += OnAfterSortChange;

            inspectionsCombo.RowSelected += OnInspectionRowSelected;
            inspectionsCombo.InitializeRow += OnInitializeInspectionRow;
            inspectionsCombo.BeforeDropDown += OnBeforeInspectionsDropDown;

            objectList.FilterInfoUpdated += OnFilterInfoUpdated;
            this.objectList.ClearFilterCallback = () =>
            {

                VxFilter vxFilter = (VxFilter)VxFilterProvider.VxFilter;
                vxFilter.ClearActiveTabFilter();

                Messaging.SpreadMessage(vxFilter, Messages.MSG001);

                Super.MainVideoContainer.Reset();
            };
        }

        /// <summary>
        /// Removes the handlers added in AttachEventHandlers. Dispose calls it.
        /// </summary>
        protected override void DetachEventHandlers()
        {
            _selectionDelayTimer.Tick -= OnDelayedSelectChange;
            Grid.AfterSelectChange -= OnAfterSelectChange;
            Grid.AfterSortChange -= OnAfterSortChange;

            inspectionsCombo.RowSelected -= OnInspectionRowSelected;
            inspectionsCombo.InitializeRow -= OnInitializeInspectionRow;
            inspectionsCombo.BeforeDropDown -= OnBeforeInspectionsDropDown;

            objectList.FilterInfoUpdated -= OnFilterInfoUpdated;
        }

        /// <summary>
        /// A new filter changes which rows exist, so any cached multi-page selection is dropped.
        /// </summary>
        private void OnFilterInfoUpdated(object sender, EventArgs e) => _multiSelectionGridCache.Clear();

        /// <summary>
        /// Deletes one node, either the one given or the first selected row. Returns false when
        /// nothing is selected, when the node is still referenced, or when the user declines.
        /// Referencing sections are those not deleted whose from-node or to-node is this node; the
        /// user sees them split into sections and laterals.
        /// </summary>
        protected override bool SingleDelete(EntityObject obj = null)
        {
            if (Grid.Selected.Rows.Count == 0 && obj == null) return false;

            if (obj == null) obj = ((NodeRowModel)Grid.Selected.Rows[0].ListObject).DataObject as EntityObject;

            Guid nodePk = (obj as NODE)!.OBJ_PK;
            String secList = string.Empty;
            String latList = string.Empty;

            void LoadConnectedSections(WCUSEREntities dbContext)
            {
                var qr = dbContext.SECTION.Where((t) => t.OBJ_Deleted == null && (t.OBJ_FromNode_REF == nodePk || t.OBJ_ToNode_REF == nodePk));
                var nSecs = qr.Select(t => new { t.OBJ_Type, t.OBJ_Key, t.OBJ_SortOrder }).ToList();
                // A section without a key is listed by its sort order; a section with a null key
                // and sort order 7 appears as "#7".
                secList = string.Join(", ", nSecs.Where(t => t.OBJ_Type != "LAT").Select(t => t.OBJ_Key ?? "#" + Convert.ToString(t.OBJ_SortOrder)));
                latList = string.Join(", ", nSecs.Where(t => t.OBJ_Type == "LAT").Select(t => t.OBJ_Key ?? "#" + Convert.ToString(t.OBJ_SortOrder)));
            }

            WCProject.CurrentProject.UserDatabase.ExecuteAction(LoadConnectedSections);

            // Deletion is refused if either list has an entry. An empty list is shown as "-"; for
            // example, only laterals found gives "Sections: -".
            if (!(secList == string.Empty && latList == string.Empty))
            {
                if (secList == string.Empty) secList = "-";
                if (latList == string.Empty) latList = "-";

                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExecuteDelete_NodeConnectedToSection", "Can't delete this node because its used in following objects:\r\n\r\nSections: {0}\r\nLaterals: {1}", secList, latList), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (VXMessageBox.Show(_deleteSingleMessage, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes) return false;

            LoadingBoxGateway.Show(WCProject.MainForm);

            // The wait cursor is shown only around the save and the previous cursor is put back
            // afterwards.
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            WCProject.CurrentProject.MarkDeletedAndSave(obj);

            Cursor.Current = currentCursor;
            LoadingBoxGateway.Close();
            return true;
        }

        /// <summary>
        /// Deletes several nodes, by default the multi-selected rows, after one confirmation whose
        /// wording depends on the count. Nodes still referenced by sections are skipped and
        /// reported together at the end. The method returns true even when some nodes were skipped.
        /// </summary>
        protected override bool MultipleDelete(IEnumerable<EntityObject> toDelete = null, bool askUserForConfirmation = true)
        {
            // Materialised into a list so that the Count and Skip calls below do not re-read the
            // grid selection.
            toDelete ??= Grid.GetMultipleSelected<NodeRowModel>().Select((rowModel) => rowModel.DataObject as EntityObject).ToList();

            int deleteCount = toDelete.Count();

            if (deleteCount == 0) return false;

            if (askUserForConfirmation)
            {
                string deleteMsg = deleteCount > 1 ? _deleteMultipleMessage : _deleteSingleMessage;

                if (VXMessageBox.Show(deleteMsg, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return false;
            }

            LoadingBoxGateway.Show(WCProject.MainForm);

            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            StringBuilder cantDeleteMessages = new StringBuilder();
            List<ObjectContextChangeHandlingExtensions.ChangeMessage> changeMessages = new List<ObjectContextChangeHandlingExtensions.ChangeMessage>();

            // One timestamp is shared by every chunk, so all nodes deleted in this call carry the
            // same deletion time.
            var deleteTimestamp = DateTime.Now;
            // Works in chunks of 10. For 25 nodes, i takes the values 0, 10 and 20, giving chunks
            // of 10, 10 and 5.
            for (int i = 0; i < deleteCount; i += 10)
            {
                EntityObject[] deleteChunk = (i == 0
                    ? toDelete.Take(10)
                    : toDelete.Skip(i).Take(10)).ToArray();


                // Each chunk runs in its own ExecuteAction call. The reference check, the marking
                // and SaveChanges all happen within that chunk's context.
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    deleteChunk.ForEach(entity =>
                    {
                        if (CanDeleteNode(context, (NODE)entity, cantDeleteMessages))
                        {
                            // The entity comes from the grid's data objects, so it is attached to
                            // this context before it is marked deleted.
                            context.Attach(entity);
                            context.MarkDeleted(entity, true, deleteTimestamp);
                        }
                    });
                    // Change messages are collected before each save and broadcast once, after all
                    // chunks, by SpreadMessages.
                    changeMessages.AddRange(context.PrepareChangeMessages());
                    context.SaveChanges(true);
                });
            }

            changeMessages.SpreadMessages(this);

            Cursor.Current = currentCursor;
            LoadingBoxGateway.Close();

            if (cantDeleteMessages.Length > 0)
            {
                string title = Translation.Msg(CLASS_NAME, "ExecuteMultipleResultBoxCaption", "Delete problems");
                LongTextMessageBox.Show(cantDeleteMessages.ToString(), title, "", MessageBoxButtons.OK, ParentForm, false);
            }

            return true;
        }

        /// <summary>
        /// Adds a block to cantDeleteMessages and returns false when undeleted sections or laterals
        /// (sections of type "LAT") reference the node. The block holds a header with the node key,
        /// one line per non-empty list and a blank separator line.
        /// </summary>
        private bool CanDeleteNode(WCUSEREntities context, NODE node, StringBuilder cantDeleteMessages)
        {
            String secList = string.Join(", ",
                context.SECTION.Where((item) => item.OBJ_Deleted == null && item.OBJ_Type != "LAT" && (item.OBJ_FromNode_REF == node.OBJ_PK || item.OBJ_ToNode_REF == node.OBJ_PK)).Select(item => item.OBJ_Key));


            String latList = string.Join(", ",
                context.SECTION.Where((item) => item.OBJ_Deleted == null && item.OBJ_Type == "LAT" && (item.OBJ_FromNode_REF == node.OBJ_PK || item.OBJ_ToNode_REF == node.OBJ_PK)).Select(item => item.OBJ_Key));

            // The first test checks whether either list has content; the two inner tests decide
            // which of the two lines is written.
            if (secList.Trim() != "" || latList.Trim() != "")
            {
                cantDeleteMessages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedForNode", "Can't delete node: {0}", node.OBJ_Key));
                if (!string.IsNullOrWhiteSpace(secList))
                {
                    cantDeleteMessages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedNodeUsedBySections", "Related sections: {0}", secList));
                }
                if (!string.IsNullOrWhiteSpace(latList))
                {
                    cantDeleteMessages.AppendLine(Translation.Msg(CLASS_NAME, "ExecuteDelete_FailedNodeUsedByLaterals", "Related laterals: {0}", latList));
                }
                cantDeleteMessages.AppendLine();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Binds grid and combo, then starts loading the current page. _gridPrepared is set right
        /// after the load is started; the continuation, queued on the UI thread, broadcasts that
        /// grid data has loaded and calls OnGridPrepared.
        /// </summary>
        private void PrepareGrid()
        {
            SetNodesGrid();
            SetInspectionsCombo();

            Grid.SetupGridAccessibility();

            var task = _model.GetNodesAsync(pages.CurrentPage);
            task.ContinueWith(ancestor =>
            {
                Messaging.SpreadMessage(this, Messages.MSG_GRID_DATA_LOADED);
                OnGridPrepared();
            }, TaskScheduler.FromCurrentSynchronizationContext());

            _gridPrepared = true;
            ToggleDragAndDrop();
        }

        /// <summary>
        /// Enables drag and drop only when all undeleted nodes fit on one page. With a page size of
        /// 100, 80 nodes turn it on and 150 do not. Nothing here turns it off again.
        /// </summary>
        private void ToggleDragAndDrop()
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                if (context.NODE.Where(node => node.OBJ_Deleted == null).Count() <= _model.PageSize)
                {
                    EnableDragDrop();
                }
            });
        }

        /// <summary>
        /// Binds the inspections combo. A hidden extra column serves as DisplayMember;
        /// OnInitializeInspectionRow fills that column with a combined text, and that text is what
        /// the edit area shows.
        /// </summary>
        private void SetInspectionsCombo()
        {
            inspectionsCombo.DataSource = _model.Inspections;

            UltraGridColumn hiddenDisplayColumn = inspectionsCombo.DisplayLayout.Bands[0].Columns.Add("InspectionsComboHiddenColumn");
            hiddenDisplayColumn.Hidden = true;
            inspectionsCombo.DisplayMember = hiddenDisplayColumn.Key;
            inspectionsCombo.UpdateUltraComboLayout(_model.GridListFont, Color.LightSteelBlue);
            GridConfig colum = new GridConfig
            {
                Columns = _model.Inspections.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
                HeaderColor = Color.LightSteelBlue,
                ShowRowNumbersInsteadOfSortOrder = UISettings.Current.GeneralSettings_GridShowRowNumbers
            };
            inspectionsCombo.UpdateColumns(colum);
            inspectionsCombo.SetSelectedRecordStyle(UISettings.Current.GeneralColors_SelectedRecord);
        }

        /// <summary>
        /// Binds the nodes grid and adds the inspection-count and document-count columns, which
        /// UpdateGridWithLoadedData fills later. It installs the row-number filter and hides rows
        /// that a column filter excludes.
        /// </summary>
        private void SetNodesGrid()
        {
            Grid.DataSource = _model.Nodes;
            Grid.AppendInspectionCountColumn(UISettings.Current.GeneralColors_Nodes);
            Grid.AppendDocumentCountColumn(UISettings.Current.GeneralColors_Nodes);
            Grid.UpdateGridLayout(_model.GridListFont, Color.LightSteelBlue);
            GridConfig columns = new GridConfig
            {
                Columns = _model.Nodes.Columns,
                ApplicationConfig = TORLATIXCommon.Application.Configuration,
                UserPermissions = TORLATIXCommon.Application.CurrentUser.UserLevel,
                HeaderColor = UISettings.Current.GeneralColors_Nodes,
                ShowRowNumbersInsteadOfSortOrder= UISettings.Current.GeneralSettings_GridShowRowNumbers
            };
            Grid.UpdateColumns(columns);
            Grid.SetSelectedRecordStyle(UISettings.Current.GeneralColors_SelectedRecord);

            _rowIndexHandler = new RowNumberCreationFilter();
            Grid.CreationFilter = _rowIndexHandler;

            Grid.DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
        }

        /// <summary>
        /// Returns the base result. NodeId is written only when the row was found.
        /// </summary>
        public override bool TrySelectRowWithId(Guid nodeId)
        {
            bool ret = base.TrySelectRowWithId(nodeId);
            if (ret)
            {
                // This is neccessary for situation when database is updated and INodeObjectModel.NodeId is unchanged (model that is currently in grid does not contain changes done by DbUpdater)...
                _model.NodeId = nodeId;
            }
            return ret;
        }

        /// <summary>
        /// Revalidates everything when both the Face and Assessment modules are licensed. It then
        /// reloads page 1 and, once that is done, reloads inspections, node parts and node entries
        /// on the UI thread. The casts need the model to implement INodePartObjectModel and
        /// INodeEntryObjectModel.
        /// </summary>
        public override void ResetControl()
        {
            if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(TORLATIX.Net.Enums.Modules.Face).Value == TORLATIX.Net.Enums.LicResult.Granted
                && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(TORLATIX.Net.Enums.Modules.Assessment).Value == TORLATIX.Net.Enums.LicResult.Granted)
            {
                ValidationHelper.MarkToRevalidateAll();
            }

            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            var task = _model.GetNodesAsync(1, true);
            task.ContinueWith(nodesTask =>
            {
                _model.GetInspections();
                ((INodePartObjectModel)_model).GetNodeParts(false);
                ((INodeEntryObjectModel)_model).GetNodeEntries(false);
                Messaging.SpreadMessage(this, Messages.MSG_GRID_DATA_LOADED);
            }, scheduler);
        }

        /// <summary>
        /// In multiple-action mode this returns the ids selected on the current page. Otherwise it
        /// returns the ids of every node on the current page, not just the selected one.
        /// </summary>
        public IEnumerable<Guid> GetSelectedNodeIds()
        {
            return Grid.IsMultipleActionMode() ? _multiSelectionGridCache.GetSelectedItems().Select(t => t.Id) : _model.Nodes.Select(rowModel => rowModel.Id);
        }

        /// <summary>
        /// Same as GetSelectedNodeIds, but in multiple-action mode the selections cached for other
        /// pages are included.
        /// </summary>
        public IEnumerable<Guid> GetSelectedNodeIdsFromAllPages()
        {
            return Grid.IsMultipleActionMode() ? _multiSelectionGridCache.GetSelectedItemsFromAllPages().Select(t => t.Id) : _model.Nodes.Select(rowModel => rowModel.Id);
        }

        /// <summary>
        /// Returns a completed task when the page is already current; otherwise it sets the page
        /// and returns the load task.
        /// </summary>
        public Task GoToPage(int pageNumber)
        {
            if (pages.CurrentPage == pageNumber) return Task.CompletedTask;
            pages.CurrentPage = pageNumber;
            return _model.GetNodesAsync(pageNumber);
        }

        public int GetCurrentPageNumber() => pages.CurrentPage;

        public void EditCurrentNode()
        {
            OnEditClick();
        }

        /// <summary>
        /// A pending delayed selection is applied first, so the wizard opens for the row the user
        /// sees selected. Nothing happens when no node is current. If the wizard is cancelled, the
        /// model is reset.
        /// </summary>
        protected override void OnEditClick()
        {
            if (_selectionDelayTimer.Enabled)
            {
                // Stop the timer and re-select the active node if necessary:
                OnDelayedSelectChange(this, EventArgs.Empty);
            }

            if (_model.NodeId == Guid.Empty) return;

            // During the wizard, selection changes go straight to the model, without the timer
            // delay.
            _dontDelaySelection = true;

            if (NodeWizard.ShowDialog(Super.TheMainForm, ((NodeModel)_model).PrepareWizardModel(false), Grid) == DialogResult.Cancel)
            {
                ((NodeModel)_model).Reset();
            }

            _dontDelaySelection = false;

            // A row may no longer be selected after the wizard closes. SelectedNode is null
            // then, and nothing is invalidated.
            SelectedNode?.InvalidateLastInspectionDate();
        }

        /// <summary>
        /// After a node is created with OK, the grid scrolls to its end.
        /// </summary>
        protected override void OnCreateClick()
        {
            if (NodeWizard.ShowDialog(Super.TheMainForm, ((NodeModel)_model).PrepareWizardModel(true), Grid) == DialogResult.OK)
            {
                Grid.ActiveRowScrollRegion.Scroll(RowScrollAction.ScrollToEnd);
            }
        }


        protected override void BaseOnRevertInspectionClick()
            => OnRevertInspectionClick();


        /// <summary>
        /// Keeps the current node selected when its row is still visible and reloads its
        /// inspections. Otherwise NodeId becomes the first filtered-in non-group row's id, or
        /// Guid.Empty when there is none, and the grid scrolls to the top.
        /// </summary>
        private void SelectCurrentFirstOrSetEmpty()
        {
            if (!TrySelectRowWithId(_model.NodeId))
            {
                UltraGridRow[]? gridRows = Grid.Rows?.GetFilteredInNonGroupByRows();
                UltraGridRow? rowModel = gridRows != null && gridRows.Count() > 0 ? gridRows[0] : null;
                _model.NodeId = rowModel != null ? ((NodeRowModel)rowModel.ListObject).Id : Guid.Empty;
                Grid.ActiveRowScrollRegion.Scroll(RowScrollAction.ScrollToBeginning);
            }
            else
            {
                _model.GetInspections();
            }
        }


        /// <summary>
        /// Starts the background load of counts and grouping data for the current page's nodes. Any
        /// earlier load is cancelled first, and the continuation writes the results into the rows
        /// on the UI thread.
        /// </summary>
        private void RunDataLoadingTask()
        {
            var nodeIds = _model.Nodes.Select(rowModel => rowModel.Id);

            _dataLoadingTokenSource?.Cancel();
            _dataLoadingTokenSource = new CancellationTokenSource();
            var token = _dataLoadingTokenSource.Token;

            Task
            .Run(() => LoadData(nodeIds, token), token)
            .ContinueWith(ancestor =>
            {
                // The continuation also runs when the task was cancelled or has failed. The grid
                // is then updated with empty data.
                UpdateGridWithLoadedData(ancestor.Exception == null && !ancestor.IsCanceled ? ancestor.Result : new NodeLoadedData());
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Runs off the UI thread. It returns an empty result when cancellation was requested or no
        /// project is open, and checks the token again between the steps inside the database call.
        /// </summary>
        private NodeLoadedData LoadData(IEnumerable<Guid> nodeIds, CancellationToken token)
        {
            var loadResult = new NodeLoadedData();

            if (token.IsCancellationRequested || WCProject.CurrentProject == null) return loadResult;

            WCProject.CurrentProject?.UserDatabase.ExecuteAction(context =>
            {
                if (token.IsCancellationRequested) return;

                loadResult.NodesInfo = GetNodeInfo(context, nodeIds);

                if (token.IsCancellationRequested) return;

                if (token.IsCancellationRequested) return;

                // Under custom grouping, each data-loading strategy for the node type fills the
                // shared GroupByData, first with its rehab grouping data and then with its own
                // data.
                if (IsCustomGroupBy)
                {
                    _customGroupBy.GetDataLoadingStrategies(_model.BaseObjectType)
                        . ForEach(groupingStrategy =>
                    {
                        groupingStrategy.LoadRehabGroupingData<NodeRowModel>(nodeIds, _model.Nodes, context, loadResult.GroupByData);
                        groupingStrategy.LoadData(nodeIds, context, loadResult.GroupByData);
                    });

                }
            });

            return loadResult;
        }


        /// <summary>
        /// Applies the active node filter to the inspection query and keeps only undeleted
        /// inspections of the given nodes, grouped by node. For example, a node with three such
        /// inspections, one of which has INS_Control 6, gets InspectionsCount 3 and Inspected true,
        /// because 6 &amp; 2 = 2.
        /// </summary>
        private Dictionary<Guid, NodeInfo> GetNodeInfo(WCUSEREntities context, IEnumerable<Guid> nodeIds)
        {
            VXFilterQueryDefinition filterQueryDefinition = ViewModelDataProvider.GetActiveFilterOrNull(SewerItemType.Node);

            var ret = VxFilterProvider.VxFilter
            .PrepareQuery<NODINSP>(nameof(NODE), filterQueryDefinition, context)
            .AppendQuery(query => query.Where(insp => insp.INS_Deleted == null && nodeIds.Contains(insp.INS_Node_FK)))
            .ExecuteQuery()
            .Select(insp => new { NodId = insp.INS_Node_FK, Control = insp.INS_Control })
            .GroupBy(insp => insp.NodId)
            .ToDictionary(group => group.Key, group => new NodeInfo { InspectionsCount = group.Count(), Inspected = group.Any(secinsp => (secinsp.Control & 2L) > 0) });

            // Documents are counted only for nodes already in ret. A node with documents but no
            // matching inspection therefore keeps no entry and shows 0 documents.
            foreach (var document in
                context.DOCU
                .Where(t => t.DOC_Record_REF != null && ret.Keys.Contains(t.DOC_Record_REF!.Value) && t.DOC_Deleted == null)
                .GroupBy(t => t.DOC_Record_REF!.Value)
                .ToDictionary(t => t.Key, t => t.Count()))
            {
                ret[document.Key].DocumentsCount = document.Value;
            }

            return ret;
        }

        /// <summary>
        /// Writes the loaded counts into each filtered-in row, using 0 for nodes without an entry,
        /// and adds grouping data and validation display where they apply. It then re-sorts,
        /// re-selects under custom grouping, reloads the rows, and restarts the background
        /// validation that page changes pause.
        /// </summary>
        private void UpdateGridWithLoadedData(NodeLoadedData data)
        {
            // Prepares the rehab row models before the rows read them in SetRowCustomGroupByData.
            PrepareRehabRowModels(null);

            foreach (var row in Grid.Rows.GetFilteredInNonGroupByRows().Where((row) => row.ListObject != null && !row.Disposed))
            {
                var nodeRowModel = row.ListObject as NodeRowModel;

                // TryGetValue leaves nodeInfo null for a missing id, and the ?? 0 below turns that
                // into zero counts.
                data.NodesInfo.TryGetValue(nodeRowModel!.Id, out var nodeInfo);

                row.UpdateInspectionsCount((nodeInfo?.InspectionsCount) ?? 0);
                row.UpdateDocumentsCount((nodeInfo?.DocumentsCount) ?? 0);
                
                if (IsCustomGroupBy)
                {
                    SetRowCustomGroupByData( data.GroupByData, row);
                }

                if (row.Band.Columns.Exists("Validation")) ValidationHelper.ShowValidationOrAddToQueue(nodeRowModel, row.Cells["Validation"]);
            }

            Grid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);

            if (IsCustomGroupBy)
            {
                SelectCurrentFirstOrSetEmpty();
            }

            Grid.Rows.Refresh(RefreshRow.ReloadData);
            ValidationHelper.StartBackgroundValidation();
        }

        /// <summary>
        /// Loads grouping data for the current page synchronously on the UI thread while a loading
        /// box is shown, and applies it to every filtered-in row.
        /// </summary>
        protected override void LoadExternalGroupingData()
        {
            var groupingStrategies = _customGroupBy.GetDataLoadingStrategies(_model.BaseObjectType);

            var groupByData = new CustomGroupByData();

            LoadingBoxGateway.Show(Super.TheMainForm);

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                var nodesIds = _model.Nodes.Select(t => t.Id).ToList();

                groupingStrategies.ForEach(groupingStrategy =>
                {
                    groupingStrategy.LoadRehabGroupingData<NodeRowModel>(nodesIds, _model.Nodes, context, groupByData);
                    groupingStrategy.LoadData(nodesIds, context, groupByData);
                });
            });
            PrepareRehabRowModels(null);
            foreach (var row in Grid.Rows.GetFilteredInNonGroupByRows())
            {
                SetRowCustomGroupByData(groupByData, row);
            }

            LoadingBoxGateway.Close();
        }

        /// <summary>
        /// Skipped while UpdateFilterInfo edits the filters. Otherwise the base handler runs and
        /// then the current or first visible node is selected.
        /// </summary>
        protected override void OnAfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            if (_updatingFilterInfo) return;

            base.OnAfterRowFilterChanged(sender, e);

            SelectCurrentFirstOrSetEmpty();
        }

        private void OnBeforeInspectionsDropDown(object sender, EventArgs e)
            => inspectionsCombo.DropDownWidth = this.Width;

        /// <summary>
        /// Picking an inspection in the combo makes it the model's current inspection.
        /// </summary>
        private void OnInspectionRowSelected(object sender, RowSelectedEventArgs e)
        {
            if (e.Row == null) return;
            _model.InspectionId = ((EditModelBase)e.Row.ListObject).Id;
        }

        /// <summary>
        /// Opens the new-inspection dialog for the selected node. The combine dialog is built first
        /// so that the merge option is shown only when there are inspections to merge. The row's
        /// counts are refreshed only when the user confirms and, if merging was chosen, also
        /// confirms the combine dialog.
        /// </summary>
        private void OnNewInspectionClick()
        {
            if (SelectedNode == null) return;

            var inspectionRow = SelectedNode.GetCurrentInspectionRowModel();

            // The new-inspection dialog starts from the node's current saved inspection, so
            // nothing is done when the node has none (the row model is then a new, unsaved one).
            if (inspectionRow.IsNew) return;
            var inspection = inspectionRow.DataObject as NODINSP;
            using (NewInspectionDialog newInspDialog = new NewInspectionDialog(inspection.INS_PK, SelectedNode.Id, ObjectType.Node))
            {
                WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
                {
                    MultiCombineInspectionDialog multiCombineInspectionDialog = new MultiCombineInspectionDialog(context, SelectedNode.Id);

                    newInspDialog.SetCombineInspectionsOptionVisibility(multiCombineInspectionDialog.HasInspectionsToMerge);

                    // Show dialog
                    if (newInspDialog.ShowDialog(Super.TheMainForm) == DialogResult.OK)
                    {
                        // Check if we should combine inspections
                        bool combineSections = true;
                        if (newInspDialog.IsCombineInspectionsSelected)
                        {
                            multiCombineInspectionDialog.SelectSection(SelectedNode.Id);
                            combineSections = multiCombineInspectionDialog.ShowDialog(this) == DialogResult.OK;
                        }

                        if (combineSections)
                        {
                            Grid.ActiveRow.UpdateInspectionsCount(SelectedNode);
                            Grid.ActiveRow.UpdateDocumentsCount(SelectedNode);
                            SelectedNode.InvalidateLastInspectionDate();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Creates, in one context, a new inspection from the model's current node inspection,
        /// passing true to NewInspectionFromExisting, and saves it. It then refreshes the active
        /// row's counts and broadcasts both the new inspection and the changed node.
        /// </summary>
        private void OnRevertInspectionClick()
        {
            if (SelectedNode == null) return;

            NODINSP? newInspection = null;

            WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                context.Attach(_model.CurrentNode);
                context.Attach(_model.CurrentNodInsp);
                newInspection = (NODINSP)WCProject.CurrentProject.ObjectCreator.NewInspectionFromExisting(_model.CurrentNodInsp, _model.CurrentNode, true);

                context.SaveChanges(false);
            });

            Grid.ActiveRow.UpdateInspectionsCount(SelectedNode);
            Grid.ActiveRow.UpdateDocumentsCount(SelectedNode);
            SelectedNode.InvalidateLastInspectionDate();

            Messaging.SpreadMessage(this, Messages.MSG_INSPECTION_ADDED, newInspection);
            Messaging.SpreadMessage(this, Messages.MSG_NODE_CHANGED, _model.CurrentNode);
        }

        /// <summary>
        /// Puts the inspection's status image on the first cell. It also builds the combo's display
        /// text from the job, start-date and start-time cells, joined with " - ". When there is no
        /// job text, the hidden column is left unset; job "J7" with empty date and time gives just
        /// "J7".
        /// </summary>
        private void OnInitializeInspectionRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row == null) return;

            var img = CellImages.GetInspectionCombinedAbandonedCompletedImage(((EditModelBase)e.Row.ListObject).DataObject as IObjectInspection);
            e.Row.Cells[0].Appearance.Image = img;

            string jobString = "";
            string dateString = "";
            string timeString = "";

            foreach (var cell in e.Row.Cells)
            {
                // The job column is matched by substring, while the date and time columns must
                // match exactly.
                if (cell.Column.Key.Contains("INS_Job_FK"))
                {
                    jobString = cell.Text;
                }
                else if (cell.Column.Key == "V_INS_DateOfStart")
                {
                    dateString = cell.Text;
                }
                else if (cell.Column.Key == "V_INS_TimeOfStart")
                {
                    timeString = cell.Text;
                }
            }

            if (!string.IsNullOrEmpty(jobString))
            {
                string combinedValueString = jobString;

                if (!string.IsNullOrEmpty(dateString))
                {
                    combinedValueString = combinedValueString + " - " + dateString;
                }
                if (!string.IsNullOrEmpty(timeString))
                {
                    combinedValueString = combinedValueString + " - " + timeString;
                }

                e.Row.Cells["InspectionsComboHiddenColumn"].Value = combinedValueString;
                e.Row.Cells["InspectionsComboHiddenColumn"].Appearance.Image = img;
            }
        }

        /// <summary>
        /// Shows the filter description and the connected-filter description in the list's info
        /// area. The grid gets a light-yellow background when either kind of filter is active. It
        /// clears the grid's own column filters and, for an active filter, adds a condition to each
        /// grid column named in it.
        /// </summary>
        internal void UpdateFilterInfo(VXFilterQueryDefinition filterQuery, IEnumerable<VXFilterQueryDefinition> connectedFilterQueries, bool isFilterActive)
        {
            bool connectedFiltersAreActive = isFilterActive || (connectedFilterQueries != null && connectedFilterQueries.Count() > 0);
            objectList.UpdateFilterInfo(
                isFilterActive ? filterQuery.GetDescription(_model.Template) : null
                , VXFilterExtensions.GetConnectedFiltersDescription(connectedFilterQueries)
                , LayoutProfile.Current?.Font
                , UISettings.Current.GeneralColors_ActiveFilterInformation);

            // Set only around the column filter changes, so OnAfterRowFilterChanged ignores them.
            _updatingFilterInfo = true;

            var backColor = connectedFiltersAreActive ? Color.LightYellow : Color.Empty;
            Grid.DisplayLayout.Override.CellAppearance.BackColor = backColor;
            Grid.DisplayLayout.Appearance.BackColor = backColor;

            Grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();

            if (isFilterActive)
            {
                ColumnFiltersCollection gridColumnFilters = Grid.DisplayLayout.Bands[0].ColumnFilters;
                foreach (var condition in filterQuery.Conditions)
                {
                    // Filter columns use "." where grid keys use "|", so "NODE.OBJ_Key" is looked
                    // up as "NODE|OBJ_Key". Conditions with no matching grid column are skipped.
                    var column = condition.IsReferenceEmptyCondition ? condition.EmptyConditionColumn.Replace(".", "|") : condition.Column.Replace(".", "|");

                    if (gridColumnFilters.All.FirstOrDefault(x => ((ColumnFilter)x).Column.Key == column) is ColumnFilter columnFilter)
                        columnFilter.FilterConditions.Add(new FilterCondition());
                }
            }

            _updatingFilterInfo = false;
        }

        /// <summary>
        /// Timer tick and direct path: copies the first selected row's id into NodeId. No
        /// selection, or a selected group-by row, sets Guid.Empty. The timer is stopped so that
        /// each selection change is applied once.
        /// </summary>
        private void OnDelayedSelectChange(object sender, EventArgs e)
        {
            if (Grid.Selected.Rows.Count == 0 || Grid.Selected.Rows[0] is UltraGridGroupByRow)
            {
                _selectionDelayTimer.Stop();
                _model.NodeId = Guid.Empty;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            _model.NodeId = (Grid.Selected.Rows[0].ListObject as NodeRowModel)!.Id;
            _selectionDelayTimer.Stop();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// "Filter selected" is enabled only while multiple-action mode is checked. Toggling the
        /// mode drops cached selections.
        /// </summary>
        protected override void OnMultipleActionClick()
        {
            base.OnMultipleActionClick();
            if (objectList.ActionPanel.Contains("ACTION_FILTER_SELECTED"))
                objectList.ActionPanel["ACTION_FILTER_SELECTED"].Enabled = objectList.ActionPanel["ACTION_MULTIPLE"].Checked;

            _multiSelectionGridCache.Clear();
        }

        /// <summary>
        /// Restarting the timer means that rapid changes, such as holding the arrow key over five
        /// rows with less than 200 ms between them, update the model only once, after the last
        /// change.
        /// </summary>
        protected override void OnAfterSelectChange(object? sender, AfterSelectChangeEventArgs e)
        {
            if (_dontDelaySelection)
            {
                OnDelayedSelectChange(sender, e);
                return;
            }

            _selectionDelayTimer.Stop();
            _selectionDelayTimer.Start();
        }

        /// <summary>
        /// Re-colours the column headers only when the saved node colour differs from the current
        /// header colour.
        /// </summary>
        private void OnSettingsSaved(object? sender, EventArgs e)
        {
            if (Grid?.GetFirstColumnHeaderBackColor() != UISettings.Current.GeneralColors_Nodes) Grid?.SetColumnHeadersBackColor(UISettings.Current.GeneralColors_Nodes);
        }

        /// <summary>
        /// Selects the combo row whose inspection id matches and deselects all others.
        /// </summary>
        private void OnInspectionChanged(object sender, Guid inspectionId)
        {
            if (inspectionsCombo.Rows == null) return;
            foreach (var row in inspectionsCombo.Rows)
            {
                if (((EditModelBase)row.ListObject)?.Id == inspectionId) row.Selected = true;
                else row.Selected = false;
            }
        }

        /// <summary>
        /// Passes the type of the inspection selected in the combo, if any, to the copy dialog. It
        /// scrolls to the end only when the data was copied to a new node.
        /// </summary>
        protected override void OnCopyDataClick()
        {
            if (SelectedNode == null) return;

            if (WCProject.CurrentProject != null)
            {
                var target = inspectionsCombo.SelectedRow != null ? _model.Inspections[inspectionsCombo.SelectedRow.Index].DataObject as NODINSP : null;
                if (CopyDataDialog.ShowCopyDialog(typeof(NODE), (EntityObject)SelectedNode.DataObject, target?.INS_Type)?.CopyToNew == true)
                {
                    Grid.ActiveRowScrollRegion.Scroll(RowScrollAction.ScrollToEnd);
                }
            }
        }

        /// <summary>
        /// Loading presets starts before the user is asked. The targets are the multi-selected
        /// rows, otherwise the nodes of the active node filter, otherwise the current node. Result
        /// blocks until the presets have loaded; after applying them, the active form is reset.
        /// </summary>
        private void OnApplyPresetClick()
        {
            if (SelectedNode == null) return;

            var allTask = ManholePreset.LoadPresetsAsync();
            IEnumerable<Guid> nodeIds = null;
            if (Grid.IsMultipleActionMode())
            {
                nodeIds = Grid.GetMultipleSelected<NodeRowModel>().Select(t => t.Id);
            }
            else if (VxFilterProvider.VxFilter.IsNodeFilterActive)
            {
                nodeIds = ((ProjectModel)WCProject.CurrentProject.ProjectModel).DataProvider.GetNodeIds();
            }
            else
            {
                nodeIds = new List<Guid> { _model.NodeId };
            }


            string msg = null;
            if (nodeIds.Count() == 1)
            {
                // For a single target, the key is looked up among the current page's rows.
                string selNodeKey = ((NODE)_model.Nodes.FirstOrDefault(nod => nod.Id == nodeIds.ElementAt(0))?.DataObject).OBJ_Key;
                msg = Translation.Msg(CLASS_NAME, "ApplyPresetSingleMsg", "Apply preset to manhole \"{0}\"?", selNodeKey);
            }
            else
            {
                msg = Translation.Msg(CLASS_NAME, "ApplyPresetMultiMsg", "Apply preset to {0} manholes?", nodeIds.Count());
            }
            if (VXMessageBox.Show(msg,
                TORLATIXCommon.Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            var applicator = new NodePresetApplicator(nodeIds, allTask.Result);
            applicator.Apply();

            FormBase.ActiveForm.ResetControl();
        }

        /// <summary>
        /// Keeps the paging control's page count in step with the model.
        /// </summary>
        private void OnPageCountChanged(object sender, int newPageCount)
        {
            pages.PageCount = newPageCount;
        }

        /// <summary>
        /// Selects the grid row of a node changed in the model. It does nothing when that row is
        /// already the only selection. The selection handler is detached meanwhile, so this
        /// programmatic selection does not restart the delay timer. For an id not on the page the
        /// selection is cleared, but Guid.Empty leaves it unchanged.
        /// </summary>
        private void OnNodeChanged(object? sender, Guid guid)
        {
            if (Grid.Rows != null && Grid.Selected.Rows.Count == 1 && (Grid.Selected.Rows[0].ListObject as NodeRowModel)?.Id == guid) return;

            Grid.AfterSelectChange -= OnAfterSelectChange;
            var row = Grid.Rows.GetFilteredInNonGroupByRows().FirstOrDefault(gridRow =>
            {
                var node = (NodeRowModel)gridRow.ListObject;
                if (node == null) return false;
                return node.Id == guid;
            });
            if (row != null)
            {
                Grid.Selected.Rows.Clear();
                row.Selected = true;
            }
            else if (guid != Guid.Empty)
            {
                Grid.Selected.Rows.Clear();
            }
            Grid.AfterSelectChange += OnAfterSelectChange;
        }

        /// <summary>
        /// Reacts only to Reset and ItemChanged after the grid is prepared. Each row's
        /// accessibility name is set to its object key, the current or first node is re-selected,
        /// and only a Reset starts a new background load of counts.
        /// </summary>
        private void OnNodesListChanged(object? sender, ListChangedEventArgs e)
        {
            if (_model == null || !_gridPrepared || (e.ListChangedType != ListChangedType.Reset && e.ListChangedType != ListChangedType.ItemChanged)) return;

            if (_model.Nodes.Count > 0 && Grid.Rows.Count > 0)
            {
                foreach (var row in Grid.Rows)
                {
                    row.AccessibilityObject.Name = (row.ListObject as NodeRowModel)?.DataObject is IMainSewerObject sewObj ? sewObj.OBJ_PK.ToString() : null;
                }
                SelectCurrentFirstOrSetEmpty();
                if (e.ListChangedType != ListChangedType.ItemChanged) RunDataLoadingTask();
            }
        }

        /// <summary>
        /// Runs only while visible, after the grid is prepared, and for a Reset with at least one
        /// inspection. It selects the first combo row, marshalled onto the UI thread when the event
        /// arrives from another thread.
        /// </summary>
        private void OnInspectionsListChanged(object? sender, ListChangedEventArgs e)
        {
            if (!Visible || _model == null || !_gridPrepared || e.ListChangedType != ListChangedType.Reset) return;

            if (_model.Inspections.Count > 0)
            {
                if (inspectionsCombo.InvokeRequired)
                {
                    inspectionsCombo.BeginInvoke(new Action(SelectFirstRow));
                }
                else
                {
                    SelectFirstRow();
                }
            }
        }

        private void SelectFirstRow()
        {
            inspectionsCombo.Rows[0].Selected = true;
        }

        /// <summary>
        /// Applies the model's new list font to both the grid and the combo.
        /// </summary>
        private void OnGridListFontChanged(object sender, Infragistics.Win.FontData e)
        {
            Grid.UpdateGridLayout(_model.GridListFont);
            inspectionsCombo.UpdateUltraComboLayout(_model.GridListFont);
        }

        #region Clean Code -----------------------------------------------------------------
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes every model event that the Model setter added, empties the node and
            // inspection lists, and drops the model before detaching the control's own handlers.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (_model != null)
                {
                    _model.GridListFontChanged -= OnGridListFontChanged;
                    _model.Nodes.ListChanged -= OnNodesListChanged;
                    _model.Inspections.ListChanged -= OnInspectionsListChanged;
                    _model.BaseObjectChanged -= OnNodeChanged;
                    _model.InspectionChanged -= OnInspectionChanged;
                    _model.PageCountChanged -= OnPageCountChanged;
                    _model.SettingsSaved -= OnSettingsSaved;
                    _model.Nodes.Clear();
                    _model.Inspections.Clear();
                    _model = null;
                }
                DetachEventHandlers();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            inspectionsCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            pages = new PagingControl();
            ((System.ComponentModel.ISupportInitialize)this.inspectionsCombo).BeginInit();
            this.SuspendLayout();
            
            this.objectList.Size = new System.Drawing.Size(730, 336);
            this.editControl.Size = new System.Drawing.Size(730, 336);
            // 
            // inspectionsCombo
            // 
            this.inspectionsCombo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.inspectionsCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.inspectionsCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.inspectionsCombo.Location = new System.Drawing.Point(5, 311);
            this.inspectionsCombo.Name = "inspectionsCombo";
            this.inspectionsCombo.Size = new System.Drawing.Size(241, 22);
            this.inspectionsCombo.TabIndex = 2;
            // 
            // pageControl
            // 
            pages.CurrentPage = 1;
            pages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            pages.Location = new System.Drawing.Point(252, 307);
            pages.Name = "pages";
            pages.OnPageChanged = null;
            pages.PageCount = 0;
            pages.Size = new System.Drawing.Size(250, 30);
            pages.TabIndex = 3;
            // 
            // NodesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(pages);
            this.Controls.Add(this.inspectionsCombo);
            this.Name = "NodesControl";
            this.Size = new System.Drawing.Size(730, 336);
            this.Controls.SetChildIndex(this.editControl, 0);
            this.Controls.SetChildIndex(this.objectList, 0);
            this.Controls.SetChildIndex(this.inspectionsCombo, 0);
            this.Controls.SetChildIndex(this.pages, 0);
            ((System.ComponentModel.ISupportInitialize)this.inspectionsCombo).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #endregion
        #endregion
    }
}
