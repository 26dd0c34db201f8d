/*
 * Backs a node-editing wizard by mirroring an existing NodeModel. On construction it subscribes to
 * that model's base-object and data events and relays them outward. SetNodeData copies the model's
 * current node, parts, entries and inspections into the wizard's own grid binding lists, which
 * callers must assign beforehand. Edits then live in those row models: HasChanges scans them, and
 * Save links the node row to its sections, merges every row and gathers their changes and
 * observation adjustments. Save then runs inspection auto-naming and hands all changes to the
 * ViewModelDataProvider in one SaveChanges call. DetachEventHandlers drops the subscriptions on
 * the shared NodeModel.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.Models.View.CompiledQueries;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// Implements four object-model interfaces so the wizard can serve where node, node entry and
    /// node part views expect a model; the paging and column members of those interfaces return
    /// zero or empty values here.
    /// </summary>
    internal class NodeWizardModel : INodeObjectModel, INodeEntryObjectModel, IBaseObjectModel, INodePartObjectModel
    {
        #region Member variables
        /// <summary>
        /// Backs CurrentNode and BaseObjectId; it stays null until SetNodeData or a caller sets
        /// CurrentNode.
        /// </summary>
        private NODE _node;
        private NODINSP _nodinsp;
        private List<NODENTRY> _nodentries;
        private Guid _nodePartId;
        private Guid _nodeEntryId;

        /// <summary>
        /// Source model for the wizard's data and events; it holds references to this wizard's
        /// handlers until DetachEventHandlers runs.
        /// </summary>
        private NodeModel _nodeModel;

        private ViewModelDataProvider _dataProvider;
        #endregion


        /// <summary>
        /// Uses the wizard's own Template if set, otherwise the current project's template node;
        /// the cast yields null for any other type. A flag is true only when the named view exists
        /// and has at least one column. With no template the `?.` chain gives null, and `null &gt;
        /// 0` is false, so both flags become false.
        /// </summary>
        private void SetModuleRestrictionsFromTemplate()
        {
            var tpl = (this.Template
                       ?? TORLATIX.ValvaRia.WCProject.CurrentProject?.CurrentTemplateNode)
                      as WCTemplate;

            _canAddParts = tpl?.Views
                .FirstOrDefault(t => t.Name == "detail_n_part_ukn")
                ?.Columns?.Count > 0;

            _canAddEntries = tpl?.Views
                .FirstOrDefault(t => t.Name == "detail_n_entry")
                ?.Columns?.Count > 0;
        }

        /// <summary>
        /// Observations can never be added from the wizard; the other two flags re-read the
        /// template through the properties on each call.
        /// </summary>
        public void EvaluateTemplateConditions(out bool addPartsAllowed,
                                               out bool addEntriesAllowed,
                                               out bool addObservationsAllowed)
        {
            addPartsAllowed = CanAddParts;
            addEntriesAllowed = CanAddEntries;
            addObservationsAllowed = false;
        }

        public bool CanAddEntries
        {
            // Recomputed on every read, so a Template assigned later takes effect at once.
            get { SetModuleRestrictionsFromTemplate(); return _canAddEntries; }
        }

        public bool CanAddParts
        {
            get { SetModuleRestrictionsFromTemplate(); return _canAddParts; }
        }

        /// <summary>
        /// The true initial values are never returned, since each getter recomputes the field
        /// first.
        /// </summary>
        private bool _canAddEntries = true;
        private bool _canAddParts = true;

        #region Event handlers
        public event EventHandler<int> PageCountChanged;
        public event EventHandler<Guid> NodeEntryChanged;

        public event EventHandler<FontData> GridEditFontChanged;
        public event EventHandler<FontData> GridListFontChanged;
        #endregion

        public bool IsNewNode
        { get; private set; }

        public Guid NodeId
        { get; set; }

        public Guid InspectionId
        { get; set; }

        public Guid JobPosId
        { get; set; }

        public Guid NodePartId
        {
            get => _nodePartId;
            set
            {
                // Raises NodePartChanged only on an actual change, so assigning the same id twice
                // notifies once.
                if (_nodePartId != value)
                {
                    _nodePartId = value;
                    NodePartChanged?.Invoke(this, _nodePartId);
                }
            }
        }

        public Guid JobPosCostId
        { get; set; }

        public NODE CurrentNode
        {
            get => _node;
            set => _node = value;
        }

        public NODINSP CurrentNodInsp
        {
            get => _nodinsp;
            set => _nodinsp = value;
        }

        public int PageCount => 0;

        public int PageSize => 0;

        public bool IsBaseObjectChanging { get; private set; }

        public SewerItemType BaseObjectType => SewerItemType.Node;

        public IEnumerable<GridColumnInfo> BaseObjectColumns =>
            new List<GridColumnInfo>();

        /// <summary>
        /// Dereferences _node, so CurrentNode must be set before this is read.
        /// </summary>
        public Guid BaseObjectId => _node.OBJ_PK;

        public IMainSewerObject BaseObject => _node;

        public IObjectInspection CurrentInspection => CurrentNodInsp;

        public TORLATIX.ValvaRia.Template.WCTemplate Template { get; set; }

        public FontData GridEditFont { get; set; }

        public FontData GridListFont { get; set; }

        public bool LayoutInProgress { get; set; }

        public GridModelBindingList<Node.NodeRowModel> Nodes { get; set; }

        public GridModelBindingList<Node.NodInspRowModel> Inspections { get; set; }

        public GridModelBindingList<NodeEntryRowModel> NodeEntries { get; set; }

        public GridModelBindingList<NodePartRowModel> NodeParts { get; set; }

        public GridModelBindingList<JobPosCostRowModel> JobPosCosts { get; set; }

        public GridModelBindingList<ObservationRowModel> Observations { get; set; }

        public Guid NodeEntryId
        {
            get => _nodeEntryId;
            set
            {
                // Raises NodeEntryChanged only when the id really differs.
                if (_nodeEntryId != value)
                {
                    _nodeEntryId = value;
                    NodeEntryChanged?.Invoke(this, _nodeEntryId);
                }
            }
        }

        public JOBPOS CurrentJobPos { get; set; }

        public event EventHandler<Guid> BaseObjectChanged;

        public event EventHandler<Guid> InspectionChanged;
        public event EventHandler<Guid> NodePartChanged;
        public event EventHandler NodeDataChanged;

        public event EventHandler<Guid> JobPositionChanged;

        public event EventHandler<Guid> ModelUpdatedAfterBaseObjectChange;

        public event EventHandler<Guid> JobPositionCostChanged;

        public event EventHandler SettingsSaved;
        public event EventHandler<Guid> NodeChanged;

        /// <summary>
        /// createNew only sets IsNewNode; no data is copied here, so SetNodeData must follow once
        /// the binding lists are assigned.
        /// </summary>
        public NodeWizardModel(NodeModel nodeModel, ViewModelDataProvider dataProvider, bool createNew)
        {
            _nodeModel = nodeModel;
            _dataProvider = dataProvider;

            IsNewNode = createNew;

            // Pass base object changed event to outside
            _nodeModel.BaseObjectChanged += OnNodeChanged;
            // Keeps the wizard's inspection in step with the NodeModel before listeners see
            // NodeDataChanged.
            _nodeModel.NodeDataChanged += NodeDataChangedRelay;
        }

        /// <summary>
        /// Copies inspection state first, so NodeDataChanged handlers read the updated
        /// CurrentNodInsp and InspectionId. The original sender is forwarded, not this wizard.
        /// </summary>
        private void NodeDataChangedRelay(object s, EventArgs e)
        {
            CurrentNodInsp = _nodeModel.CurrentNodInsp;
            InspectionId = _nodeModel.InspectionId;
            NodeDataChanged?.Invoke(s, e);
        }

        /// <summary>
        /// Re-raises the NodeModel's BaseObjectChanged as NodeChanged, keeping the original sender.
        /// </summary>
        private void OnNodeChanged(object sender, Guid id)
        {
            NodeChanged?.Invoke(sender, id);
        }

        /// <summary>
        /// Removes both subscriptions on the shared NodeModel; without this the NodeModel keeps
        /// this wizard reachable and keeps invoking its relays.
        /// </summary>
        public void DetachEventHandlers()
        {
            _nodeModel.BaseObjectChanged -= OnNodeChanged;
            _nodeModel.NodeDataChanged -= NodeDataChangedRelay;
        }

        /// <summary>
        /// Inspections, parts and entries count as changed when new even without edits, while node
        /// rows count only through HasChanges; inspections pass true to their HasChanges. All four
        /// lists must be non-null here.
        /// </summary>
        internal bool HasChanges()
        {
            if (Nodes.Any(node => node.HasChanges())) return true;
            if (Inspections.Any(insp => insp.HasChanges(true) || insp.IsNew)) return true;

            if (NodeParts.Any(nodPart => nodPart.HasChanges() || nodPart.IsNew)) return true;
            if (NodeEntries.Any(nodEntry => nodEntry.HasChanges() || nodEntry.IsNew)) return true;

            return false;
        }

        internal void SetNodeData()
        {
            // Nodes always receives exactly one row, for the NodeModel's current node; Save reads
            // it as Nodes[0].
            Nodes.ReplaceWith(new List<Node.NodeRowModel>() { _nodeModel.GetNodeRowModel(_nodeModel.CurrentNode.OBJ_PK) });
            NodeParts.ReplaceWith(_nodeModel.NodeParts);
            NodeEntries.ReplaceWith(_nodeModel.NodeEntries);
            Inspections.ReplaceWith(_nodeModel.Inspections);

            // The current node and inspection are copied after the lists, so the wizard's
            // selections match the rows just loaded.
            CurrentNode = _nodeModel.CurrentNode;
            NodeId = _nodeModel.NodeId;

            CurrentNodInsp = _nodeModel.CurrentNodInsp;
            InspectionId = _nodeModel.InspectionId;


        }

        public bool Save()
        {
            if (Nodes != null)
            {
                // Relies on the single row placed by SetNodeData; an empty list throws here.
                var nodeRow = Nodes[0];
                // Loads undeleted sections whose from-node or to-node is this node, so the row can
                // apply auto-naming and depth changes to them before its changes are collected.
                var existingNodesFrom = TORLATIX.ValvaRia.WCProject.CurrentProject?.UserDatabase.ExecuteFunc(context =>
                    context.SECTION
                    .Where(sec => sec.OBJ_FromNode_REF == nodeRow.Id && sec.OBJ_Deleted == null)
                    .ToList());

                var existingNodesTo = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
                    context.SECTION
                    .Where(sec => sec.OBJ_ToNode_REF == nodeRow.Id && sec.OBJ_Deleted == null)
                    .ToList());

                nodeRow.ConnectedFromSections = existingNodesFrom;
                nodeRow.ConnectedToSections = existingNodesTo;
                nodeRow.ApplyAutoNamingForConnectedSections();
                nodeRow.ChangeSectionsDepthIfNecessary();

                // The manual-shape mark is set before merging, so it is part of the changes
                // gathered below.
                if (nodeRow.WasShapeModified())
                {
                    nodeRow.MarkShapeAsManual();
                }
            }

            EditModelChanges changes = new EditModelChanges();

            // Each row is merged before its changes are read; rows are visited as nodes, parts,
            // entries, then inspections.
            ForEachRowModel(rowModel =>
            {
                rowModel.Merge();
                changes.Add(rowModel.GetChanges());
            });

            // Extra changes are added for inspections whose direction was reversed and for node
            // rows whose region position moved, recomputing observation depths and positions.
            Inspections?.Where(i => i.WasDirectionReversed())
                        .ForEach(ins => changes.Add(ins.ChangeObservationsDepths()));

            Nodes?.Where(i => i.WasRegionNodePositionChanged())
                .ForEach((nod) => changes.Add(nod.CalculateNewObservationsPositions()));


            // Auto-naming runs on each inspection's data object after changes are gathered, using
            // that inspection's own template reference.
            if (Inspections != null)
            {
                foreach (var inspection in Inspections)
                {
                    AutoNamingService.PerformInspectionAutoNaming((NODINSP)inspection.DataObject, this.CurrentNode, ((NODINSP)inspection.DataObject).INS_Template_REF);
                }
            }


            // All collected changes go to the data provider in one call. Row tracking is cleared
            // only when at least one record is reported saved, so a zero result leaves rows marked
            // as changed.
            int saved = _dataProvider.SaveChanges(changes);

            if (saved > 0)
            {
                ForEachRowModel(rowModel => rowModel.ClearChanges());
            }
            // The NodeModel's entry and part lists are re-sorted whether or not anything was
            // saved.
            _nodeModel.NodeEntries.Sort();
            _nodeModel.NodeParts.Sort();

            return saved > 0;
        }

        public Node.NodeRowModel CreateNodeRowModel(bool performValueTransfer, bool isNew)
        {
            return null;
        }

        /// <summary>
        /// Creates the inspection for CurrentNode, then clears its NODE navigation before wrapping
        /// it in a row model marked new.
        /// </summary>
        public NodInspRowModel CreateNewInspectionRowModel(bool performValueTransfer)
        {
            NODINSP nodInsp = WCProject.CurrentProject.ObjectCreator.NewInspection(CurrentNode, performValueTransfer, "TVI");
            nodInsp.NODE = null;
            return new NodInspRowModel(nodInsp, _dataProvider, true);
        }

        /// <summary>
        /// Inlets, outlets and plain entries differ only in the ObjectCreator method called; each
        /// belongs to CurrentNode and is marked new.
        /// </summary>
        public NodeEntryRowModel CreateNewInletRowModel(int sortOrder = 0)
        {
            return new NodeEntryRowModel(WCProject.CurrentProject.ObjectCreator.NewNodeInlet(CurrentNode.OBJ_PK, sortOrder), _dataProvider, true);
        }
        public NodeEntryRowModel CreateNewOutletRowModel(int sortOrder = 0)
        {
            return new NodeEntryRowModel(WCProject.CurrentProject.ObjectCreator.NewNodeOutlet(CurrentNode.OBJ_PK, sortOrder), _dataProvider, true);
        }
        public NodeEntryRowModel CreateNewEntryRowModel(int sortOrder = 0)
        {
            return new NodeEntryRowModel(WCProject.CurrentProject.ObjectCreator.NewNodeEntry(CurrentNode.OBJ_PK, null, sortOrder), _dataProvider, true);
        }

        public NodeEntryRowModel CreateNewNodeEntry()
        {
            return null;
        }

        /// <summary>
        /// type may be null; the new part belongs to CurrentNode and is marked new.
        /// </summary>
        public NodePartRowModel CreateNewNodePart(string type = null, int sortOrder = 0)
        {
            return new NodePartRowModel(WCProject.CurrentProject.ObjectCreator.NewNodePart(CurrentNode.OBJ_PK, type, sortOrder), _dataProvider, true);
        }

        public Task GetInspectionsAsync()
        {
            return Task.CompletedTask;
        }

        public IEnumerable<GridColumnInfo> GetNodeColumnsInfo(bool edit)
        {
            return new List<GridColumnInfo>();
        }

        public int GetNodePageNumber(Guid nodeId)
        {
            return 0;
        }

        public IEnumerable<NODPART> GetNodeParts()
        {
            // Filters on NodeId, not CurrentNode, and skips rows carrying a deletion mark; the
            // entry and inspection queries below follow the same pattern.
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODPART.Where(entry => entry.NOP_Node_FK == this.NodeId && entry.NOP_Deleted == null));
        }

        public IEnumerable<NODENTRY> GetNodeEntries()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODENTRY.Where(entry => entry.NOE_Node_FK == this.NodeId && entry.NOE_Deleted == null));
        }

        public IEnumerable<NODINSP> GetInspectionsList()
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODINSP.Where(insp => insp.INS_Node_FK == this.NodeId && insp.INS_Deleted == null));
        }

        public NodeRowModel GetNodeRowModel(Guid nodeId)
        {
            return null;
        }

        public Task GetNodesAsync(int page = 1, bool updatePageCount = false)
        {
            return Task.CompletedTask;
        }

        public IEnumerable<GridColumnInfo> GetNodInspColumnsInfo(bool edit)
        {
            return new List<GridColumnInfo>();
        }

        public void UpdatePageCount()
        {
        }

        internal void ClearChanges()
        {
            ForEachRowModel(rowModel => rowModel.ClearChanges());
        }

        /// <summary>
        /// Visits nodes, parts, entries, then inspections, skipping any null list; Save and
        /// ClearChanges both go through this order.
        /// </summary>
        private void ForEachRowModel(Action<EditModelBase> foreachRow)
        {
            Nodes?.ForEach((node) => foreachRow.Invoke(node));
            NodeParts?.ForEach((nodPart) => foreachRow.Invoke(nodPart));
            NodeEntries?.ForEach((nodEntry) => foreachRow.Invoke(nodEntry));
            Inspections?.ForEach((insp) => foreachRow.Invoke(insp));
        }

        public NODBLDG[] GetNodeBuildings()
        {
            // An unset node id returns an empty array without querying.
            if (NodeId == Guid.Empty) return new NODBLDG[0];
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc((context) =>
            {
                // Buildings are sorted by NOB_SortOrder in memory, after ToList.
                return NodeCompiledQueries.NodeBuildingsCompiledQuery.Invoke(context, NodeId).ToList().OrderBy(o => o.NOB_SortOrder).ToArray();
            });
        }

        public Task GetNodeEntriesAsync(bool reorder = false)
        {
            return Task.CompletedTask;
        }

        public Task GetNodePartsAsync(bool reorder = false)
        {
            return Task.CompletedTask;
        }

        // The wizard's rows are set by SetNodeData, so the list models' loading calls reach the Async forms above.
        void INodeEntryObjectModel.GetNodeEntries(bool reorder) => GetNodeEntriesAsync(reorder);

        void INodePartObjectModel.GetNodeParts(bool reorder) => GetNodePartsAsync(reorder);

        void INodeObjectModel.GetInspections() => GetInspectionsAsync();

        /// <summary>
        /// Null when the list is unset or no row's id matches NodeEntryId.
        /// </summary>
        public NODENTRY CurrentNodeEntry => NodeEntries?.FirstOrDefault(row => row.Id == NodeEntryId)?.DataObject as NODENTRY;

        /// <summary>
        /// Null when the list is unset or no row's id matches NodePartId.
        /// </summary>
        public NODPART CurrentNodePart => NodeParts?.FirstOrDefault(row => row.Id == NodePartId)?.DataObject as NODPART;

        public IEnumerable<GridColumnInfo> GetNodeEntryColumnsInfo(bool edit)
        {
            return new List<GridColumnInfo>();
        }

        public IEnumerable<GridColumnInfo> GetNodePartColumnsInfo(bool edit, string viewType = "")
        {
            return new List<GridColumnInfo>();
        }

        public void ResetSortOrder()
        {
        }

        /// <summary>
        /// Finds the INS_AXIALREF column in the inspection template's detail_n_inspection view,
        /// then the value-list item whose Key equals the inspection's INS_AxialRef, and parses its
        /// InternalKey. The result is true only when that key parses to 2; a missing view, list or
        /// item leaves result at -1 and gives false. Example: InternalKey "2" gives true, "1" gives
        /// false.
        /// </summary>
        public bool AreNodeEntriesPositionsFromBottom
        {
            get
            {
                if (CurrentNodInsp == null) return false;
                var result = -1;
                var template = XmlTemplates.GetWCTemplate(CurrentNodInsp.INS_Template_REF.Value);
                var detailNInspection = template.Views.FirstOrDefault(t => t.Name == "detail_n_inspection");
                var tplCol = detailNInspection?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName.ToUpperInvariant() == "INS_AXIALREF");
                if (tplCol != null && !string.IsNullOrEmpty(tplCol.ValueListName))
                {
                    var template1 = template.ValueLists.FirstOrDefault(t => t.Name == tplCol.ValueListName);
                    if (template1 != null)
                    {
                        var template2 = template1.Items.FirstOrDefault(t => t.Key == CurrentNodInsp.INS_AxialRef);
                        // A failed parse sets result to 0, which also gives false.
                        if (!string.IsNullOrEmpty(template2?.InternalKey))
                            int.TryParse(template2.InternalKey, out result);
                    }
                }

                return result == 2;
            }
        }

        /// <summary>
        /// Dispatches on the row's data type and removes by row id; any other type is ignored.
        /// </summary>
        public void Remove(NodeWizardRowModel rowModel)
        {
            if (rowModel.Type == typeof(NODINSP))
                Inspections.Remove(rowModel.Id);
            else if (rowModel.Type == typeof(NODPART))
                NodeParts.Remove(rowModel.Id);
            else if (rowModel.Type == typeof(NODENTRY))
                NodeEntries.Remove(rowModel.Id);
        }
    }
}
