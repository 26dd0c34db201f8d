using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Threading.Tasks;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.Models.View.CompiledQueries;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.History;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodePart;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.WebIntegration.UI.AttachmentView;
using Infragistics.Win;
using ValvaRia.Core.Models;
using Messaging = TORLATIX.Core.Messaging;
using Setting = TORLATIX.App.ValvaRia.VX.LOGIC.Setting;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    ///     Model for node project page.
    /// </summary>
    class NodeModel : INodeObjectModel, INodeEntryObjectModel, IBaseObjectModel, INodePartObjectModel, IHistoryObjectModel, IScoringObjectModel, IObservationObjectModel, IRehabProvider, IDisposable
    {
        private static readonly ILogger _logger = Logger.Get<NodeModel>(VXComponent.ProjectView);

        private Guid _nodeId;
        private Guid _inspectionId;
        private Guid _observationId;
        private Guid _nodeEntryId;
        private Guid _nodePartId;
        private FontData _gridEditFont;
        private FontData _gridListFont;
        private ViewModelDataProvider _dataProvider;
        private RehabModel _rehab;
        private bool _canAddEntries = true;  
        private bool _canAddParts = true;

        private GridModelBindingList<ObservationRowModel> _observationsBinding;

        private GridModelBindingList<NodeEntryRowModel> _nodeEntriesBinding;

        private GridModelBindingList<NodePartRowModel> _nodePartsBinding;

        private GridModelBindingList<NodeRowModel> _nodesBinding;

        private GridModelBindingList<NodInspRowModel> _inspectionsBinding;
        private void SetModuleRestrictionsFromTemplate()
        {
            // Both properties read the same template, so they are recalculated together.
            var template = this.Template ?? WCProject.CurrentProject?.CurrentTemplateNode;

            // Only the "_ukn" part view is checked. A missing view, a view without columns, or no
            // template at all gives false, because a null count compared with 0 is false.
            _canAddParts = template?.Views.FirstOrDefault(t => t.Name == "detail_n_part_ukn")?.Columns?.Count > 0;
            _canAddEntries = template?.Views.FirstOrDefault(t => t.Name == "detail_n_entry")?.Columns?.Count > 0;
        }

        /// <summary>
        /// This method evaluates the template conditions for adding new entities based on the current node inspection. Conditions are met (FormConditionsFulfilled)
        /// when the conditions declared in the template is true for the current node inspection.       
        /// </summary>
        /// <param name="addPartsAllowed"> used for evaluating wheter or not "detail_n_part" form is to be shown</param>
        /// <param name="addEntriesAllowed"> used for evaluating wheter or not "detail_n_entry" form is to be shown</param>
        /// <param name="addObservationsAllowed">used for evaluating wheter or not "detail_no_[type]" form is to be shown</param>
        public void EvaluateTemplateConditions(out bool addPartsAllowed, out bool addEntriesAllowed, out bool addObservationsAllowed)
        {
            // Result starts as true and only changes when a condition is fulfilled. A condition
            // whose value does not match, or whose NODE or NODINSP object is not loaded, leaves
            // the result as it was. With no actions at all the result stays true.
            bool evaluate(List<TemplateColumnAction> columnActions, Func<TemplateColumnAction, bool> conditionResult)
            {
                bool result = true;

                foreach (var action in columnActions)
                {
                    foreach (var cond in action.Conditions)
                    {
                        if (cond.BoundProperty.ObjectName == "NODE" && this.CurrentNode != null)
                        {
                            object value = this.CurrentNode.GetValue(cond.BoundProperty.PropertyName);

                            // Each fulfilled condition overwrites the result with the value its
                            // action declares. When several conditions are fulfilled, the last one
                            // visited in template order decides, whether it allows or forbids.
                            if (cond.IsFulfilled(value))
                            {
                                result = conditionResult(action);
                                continue;
                            }
                        }

                        else if (cond.BoundProperty.ObjectName == "NODINSP" && this.CurrentNodInsp != null)
                        {
                            object value = this.CurrentNodInsp.GetValue(cond.BoundProperty.PropertyName);

                            if (cond.IsFulfilled(value))
                            {
                                result = conditionResult(action);
                                continue;
                            }
                        }
                    }
                }

                return result;
            }


            // The getters re-read the template views before the conditions narrow these values
            // further. The conditions can only tighten what the views allow for entries, because
            // they are evaluated only when entries are already allowed.
            addPartsAllowed = this.CanAddParts;
            addEntriesAllowed = this.CanAddEntries;
            // Observations always start as allowed. If both parts and entries are disallowed, the
            // method returns before any observation condition is read, and observations stay
            // allowed.
            addObservationsAllowed = true;

            if (addPartsAllowed == false && addEntriesAllowed == false)
            {
                return;
            }

            // Unlike SetModuleRestrictionsFromTemplate, this line has no null check after
            // CurrentProject, so a current project is required here.
            var curTemplate = this.Template ?? WCProject.CurrentProject.CurrentTemplateNode;

            if (addEntriesAllowed == true)
            {
                // get entity action conditions for entries (NODENTRY)
                var entityActionConditions = curTemplate.Views.SelectMany(view => view.Columns.Select(column => column.ColumnActions)).SelectMany(t => t.Actions).Where(t => t.Actions.Any(action => action.IsConnectionsSpecified)).ToList();

                // The selector reads the first connections action of each column action. It runs
                // only when one of that action's conditions is fulfilled.
                addEntriesAllowed = evaluate(entityActionConditions, columnAction => columnAction.Actions.First(t => t.IsConnectionsSpecified).Connections);
            }

            if (addObservationsAllowed == true)
            {
                // get entity action conditions for observations (NODOBS)
                var entityActionConditions = curTemplate.Views.SelectMany(view => view.Columns.Select(column => column.ColumnActions)).SelectMany(t => t.Actions).Where(t => t.Actions.Any(action => action.IsObservationsSpecified)).ToList();

                addObservationsAllowed = evaluate(entityActionConditions, columnAction => columnAction.Actions.First(t => t.IsObservationsSpecified).Observations);
            }
        }

        /// <summary>
        /// Indicates wheter or not adding entries are possible based on the views in the node template.
        /// The "detail_n_entry" view needs to exist and have at least one column in order to add entries.
        /// </summary>
        public bool CanAddEntries
        {
            // The template views are read again on every access, so the value follows a template
            // switch without any notification.
            get { SetModuleRestrictionsFromTemplate(); return _canAddEntries; }
        }

        /// <summary>
        /// Indicates wheter or not adding parts are possible based on the views in the node template.
        /// The "detail_n_part_ukn" view needs to exist and have at least one column in order to add parts.
        /// </summary>
        public bool CanAddParts
        {
            get { SetModuleRestrictionsFromTemplate(); return _canAddParts; }
        }


        /// <summary>
        ///     Gets the template currently being used.
        /// </summary>
        public WCTemplate Template => WCProject.CurrentProject?.CurrentTemplateNode;

        /// <summary>
        ///     Gets or sets the node ID for the model.
        /// </summary>
        public Guid NodeId
        {
            get => this._nodeId;
            set
            {
                if (this._nodeId != value)
                {
                    // Consumers can check IsBaseObjectChanging during the reloads below and skip
                    // work while the child lists are still being replaced.
                    this.IsBaseObjectChanging = true;

                    this._nodeId = value;

                    // The node must be resolved from the loaded page first, because the later
                    // loads and any template conditions read CurrentNode.
                    this.RefreshCurrentNode();

                    // Reset active entity
                    this.Observations.Clear();

                    // This sets InspectionId, which in turn loads observations and raises
                    // InspectionChanged before BaseObjectChanged is raised.
                    this.GetInspections();

                    this.GetNodeEntries(false);

                    this.GetNodeParts(false);

                    this.IsBaseObjectChanging = false;

                    // This is raised only after the flag is cleared, so handlers see a fully
                    // loaded node.
                    this.BaseObjectChanged?.Invoke(this, this._nodeId);
                }
            }
        }

        /// <summary>
        ///     Gets the current observation.
        /// </summary>
        public NODOBS CurrentObservation { get; private set; }

        /// <summary>
        ///     Gets the current observation.
        /// </summary>
        EntityObject IObservationObjectModel.CurrentObservation => this.CurrentObservation;

        /// <summary>
        ///     Gets current node inspection.
        /// </summary>
        IObjectInspection IObservationObjectModel.CurrentInspection => this.CurrentNodInsp;

        public NODINSP CurrentNodInsp { get; set; }
        
        public NODE CurrentNode { get; set; }
        
        public NODENTRY CurrentNodeEntry { get; private set; }

        public NODPART CurrentNodePart { get; private set; }

        /// <summary>
        ///     Gets or sets the current entry ID.
        /// </summary>
        public Guid NodeEntryId
        {
            get => this._nodeEntryId;
            set
            {
                // Assigning the same ID does nothing. A caller that needs a fresh CurrentNodeEntry
                // for an unchanged ID must call the refresh path, as the update message handlers
                // do.
                if (this._nodeEntryId != value)
                {
                    this._nodeEntryId = value;

                    this.RefreshCurrentNodeEntry();

                    this.NodeEntryChanged?.Invoke(this, this._nodeEntryId);
                }
            }
        }

        /// <summary>
        ///     Gets the base object ID.
        /// </summary>
        public Guid BaseObjectId => this._nodeId;

        /// <summary>
        ///     Gets the base object.
        /// </summary>
        public IMainSewerObject BaseObject => this.CurrentNode;

        /// <summary>
        ///     Gets the current inspection.
        /// </summary>
        public IObjectInspection CurrentInspection => this.CurrentNodInsp;

        /// <summary>
        ///     Gets the base object type.
        /// </summary>
        public SewerItemType BaseObjectType => SewerItemType.Node;

        /// <summary>
        ///     Event that occurs when the base object has changed.
        /// </summary>
        public event EventHandler<Guid> BaseObjectChanged;

        /// <summary>
        ///     Event that occurs when the inspection has changed.
        /// </summary>
        public event EventHandler<Guid> InspectionChanged;
        
        /// <summary>
        ///     Event that occurs when the grid edit font has changed.
        /// </summary>
        public event EventHandler<FontData> GridEditFontChanged;

        /// <summary>
        ///     Event that occurs when the grid list font has changed.
        /// </summary>
        public event EventHandler<FontData> GridListFontChanged;

        /// <summary>
        ///     Event that occurs when the observation has changed.
        /// </summary>
        public event EventHandler<Guid> ObservationChanged;

        public event EventHandler<int> PageCountChanged;

        /// <summary>
        ///     Event that occurs when the current node entry has changed.
        /// </summary>
        public event EventHandler<Guid> NodeEntryChanged;

        public event EventHandler<Guid> NodePartChanged;
        public event EventHandler NodeDataChanged;
        public event EventHandler SettingsSaved;

        /// <summary>
        ///     Gets or sets a flag indicating whether the grid layout should be suspended.
        /// </summary>
        public bool LayoutInProgress { get; set; }

        /// <summary>
        ///     Gets the page count for the grid.
        /// </summary>
        public int PageCount { get; private set; }

        public int PageSize { get; private set; }

        /// <summary>
        ///     Gets or sets the inspection ID.
        /// </summary>
        public Guid InspectionId
        {
            get => this._inspectionId;
            set
            {
                if (this._inspectionId != value)
                {
                    this._inspectionId = value;

                    // The inspection must be resolved before observations load, because the
                    // observations are fetched by _inspectionId.
                    this.RefreshCurrentInspection();

                    this.GetObservations();

                    this.InspectionChanged?.Invoke(this, this._inspectionId);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the observation ID.
        /// </summary>
        public Guid ObservationId
        {
            get => this._observationId;
            set
            {
                if (this._observationId != value)
                {
                    this._observationId = value;

                    this.RefreshCurrentObservation();

                    this.ObservationChanged?.Invoke(this, this._observationId);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the current node part ID.
        /// </summary>
        public Guid NodePartId
        {
            get => this._nodePartId;
            set
            {
                if (this._nodePartId != value)
                {
                    this._nodePartId = value;

                    this.RefreshCurrentNodePart();

                    this.NodePartChanged?.Invoke(this, this._nodePartId);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the grid edit font.
        /// </summary>
        public FontData GridEditFont
        {
            get => this._gridEditFont;
            set
            {
                if (this._gridEditFont != value)
                {
                    this._gridEditFont = value;

                    // The rehab model is kept on the same fonts before listeners are notified.
                    this.Rehab.GridEditFont = value;

                    this.GridEditFontChanged?.Invoke(this, this._gridEditFont);
                }
            }
        }

        /// <summary>
        ///     Gets or sets the grid list font.
        /// </summary>
        public FontData GridListFont
        {
            get => this._gridListFont;
            set
            {
                if (this._gridListFont != value)
                {
                    this._gridListFont = value;

                    this.Rehab.GridListFont = value;

                    this.GridListFontChanged?.Invoke(this, this._gridListFont);
                }
            }
        }
        
        /// <summary>
        /// Column information for the grid.
        /// </summary>
        public IEnumerable<GridColumnInfo> BaseObjectColumns => this.Nodes?.Columns ?? new List<GridColumnInfo>();

        /// <summary>
        /// List of nodes.
        /// </summary>
        public GridModelBindingList<NodeRowModel> Nodes => this._nodesBinding ?? (this._nodesBinding = new GridModelBindingList<NodeRowModel>(this.GetNodeColumnsInfo(false)));

        public GridModelBindingList<NodInspRowModel> Inspections => this._inspectionsBinding ?? (this._inspectionsBinding = new GridModelBindingList<NodInspRowModel>(this.GetNodInspColumnsInfo(false)));
        
        public GridModelBindingList<ObservationRowModel> Observations => this._observationsBinding ?? (this._observationsBinding = new GridModelBindingList<ObservationRowModel>(this.GetObservationColumnsInfo()));
        
        public GridModelBindingList<NodeEntryRowModel> NodeEntries => this._nodeEntriesBinding ?? (this._nodeEntriesBinding = new GridModelBindingList<NodeEntryRowModel>(this.GetNodeEntryColumnsInfo(false)));

        public GridModelBindingList<NodePartRowModel> NodeParts => this._nodePartsBinding ?? (this._nodePartsBinding = new GridModelBindingList<NodePartRowModel>(this.GetNodePartColumnsInfo(false)));

        public bool IsPipe => false;

        public bool IsLateral => false;

        public bool IsIST => false;

        public IRehabObjectModel Rehab => this._rehab;

        public bool IsBaseObjectChanging { get; private set; }

        /// <summary>
        ///     Initializes a new instance of the NodeModel class.
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="pageSize"></param>
        public NodeModel(ViewModelDataProvider dataProvider, int pageSize)
        {
            // The page size given here is not pushed to the data provider. Only the settings
            // message below calls SetPageSize.
            this._dataProvider = dataProvider;
            this.PageSize = pageSize;
            this._rehab = new RehabModel(dataProvider);
            // The subscription is on a static event. It keeps this instance reachable until
            // Dispose removes it.
            Messaging.NewMessage += OnNewMessage;
        }

        private void RefreshCurrentNode()
        {
            // The node is looked up only in the currently loaded page. A node on another page
            // gives null even when _nodeId is set.
            CurrentNode = this.Nodes.ToList().FirstOrDefault(rowModel => rowModel.Id == this._nodeId)?.DataObject as NODE;
        }

        private void RefreshCurrentInspection()
        {
            this.CurrentNodInsp = this.Inspections.ToList().FirstOrDefault(rowModel => rowModel.Id == this._inspectionId)?.DataObject as NODINSP;
        }

        private void RefreshCurrentNodeEntry()
        {
            this.CurrentNodeEntry = this.NodeEntries.ToList().FirstOrDefault(rowModel => rowModel.Id == this._nodeEntryId)?.DataObject as NODENTRY;
        }

        private void RefreshCurrentNodePart()
        {
            this.CurrentNodePart = this.NodeParts.ToList().FirstOrDefault(rowModel => rowModel.Id == this._nodePartId)?.DataObject as NODPART;
        }

        private void RefreshCurrentObservation()
        {
            // ToList is not used here, unlike the other refresh methods, so the binding list is
            // enumerated directly.
            this.CurrentObservation = this.Observations.FirstOrDefault(rowModel => rowModel.Id == this._observationId)?.DataObject as NODOBS;
        }

        /// <summary>
        ///     Dispatcher for incoming messages from background tasks/threads.
        /// </summary>
        /// <param name="sender">Sender of the message.</param>
        /// <param name="message">Message.</param>
        /// <param name="args">Message arguments.</param>
        private void OnNewMessage(object sender, Messages message, params object[] args)
        {
            // The settings message is handled before the argument check because it carries no
            // arguments. A changed configured size is always stored; the nodes are reloaded from
            // page 1 only if a page has already been loaded (PageCount not 0). The default is 500.
            if (message == Messages.ShowSettings)
            {
                int pageSize = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_GridPageSize", 500);
                if (pageSize != this.PageSize)
                {
                    this.PageSize = pageSize;
                    this._dataProvider.SetPageSize(pageSize);
                    if (this.PageCount != 0)
                        this.GetNodesAsync(1, true);
                }
                this.SettingsSaved?.Invoke(this, new EventArgs());
                return;
            }


            // Every other message needs the changed entity as its first argument. Without one
            // there is nothing to route.
            if (args.Count() == 0)
            {
                return;
            }

            bool dataChanged = false;

            // Routing goes by the runtime type of the first argument, and only the first matching
            // branch runs. Observations, inspections, entries and parts of other nodes or
            // inspections are ignored by the key checks.
            var obs = args[0] as NODOBS;
            if (obs != null && obs.OBS_Inspection_FK == this.InspectionId)
            {
                HandleObservationMessage(message, obs);
                dataChanged = true;
            }
            else
            {
                // Node messages are not filtered by the current node, because every node on the
                // page may be shown in the grid.
                var node = args[0] as NODE;
                if (node != null)
                {
                    HandleNodeMessage(message, node);
                    dataChanged = true;
                }
                else
                {
                    var inspection = args[0] as NODINSP;
                    if (inspection != null && inspection.INS_Node_FK == this.NodeId)
                    {
                        HandleInspectionMessage(message, inspection);
                        dataChanged = true;
                    } 
                    else
                    {
                        var nodeEntry = args[0] as NODENTRY;
                        if (nodeEntry != null && nodeEntry.NOE_Node_FK == NodeId)
                        {
                            HandleNodeEntryMessages(message, nodeEntry);
                            dataChanged = true;
                        }
                        else
                        {
                            var nodePart = args[0] as NODPART;
                            if (nodePart != null && nodePart.NOP_Node_FK == NodeId)
                            {
                                HandleNodePartMessages(message, nodePart);
                                dataChanged = true;
                            }
                            else
                            {
                                // Cost changes are passed to the rehab model only when it shows a
                                // job position for this node. They do not set dataChanged, so
                                // NodeDataChanged is not raised for them.
                                var cost = args[0] as JOBPOSCOST;
                                if (cost != null && NodeId == Rehab.CurrentJobPos?.POS_Object_REF && Rehab.JobPosId == cost.COST_JobPos_FK)
                                {
                                    _rehab.HandleJobPosCostMessage(message, cost);
                                }
                            }
                        }
                    }
                }
            }

            // NodeDataChanged is raised after the lists and current IDs have been updated.
            if (dataChanged)
            {
                this.NodeDataChanged?.Invoke(this, new EventArgs());
            }
        }

        private void HandleObservationMessage(Messages message, NODOBS obs)
        {
            switch (message)
            {
                case Messages.ObservationUpdated:
                    this.Observations.Update(obs);
                    // Update replaces the row but not CurrentObservation, so the current object is
                    // re-resolved when it is the one that changed.
                    if (obs.OBS_PK == this.ObservationId)
                    {
                        RefreshCurrentObservation();
                    }
                    break;

                case Messages.ObservationRemoved:
                    // Removing the current observation falls back to the first remaining
                    // observation, or empty.
                    this.Observations.Remove(obs.GetId());
                    if (obs.OBS_PK == this.ObservationId)
                    {
                        this.ObservationId = this.Observations.Count > 0 ? this.Observations[0].Id : Guid.Empty;
                    }
                    break;

                case Messages.ObservationInserted:
                    // The row may already exist when the insert was added locally first, for
                    // example through InsertObservation. Updating instead of inserting avoids a
                    // duplicate row.
                    if (this.Observations.Any(obsInModel => obsInModel.Id == obs.OBS_PK))
                    {
                        this.Observations.Update(obs);
                    }
                    else
                    {
                        this.Observations.Insert(new ObservationRowModel(obs, this._dataProvider));
                    }
                    // The inserted observation becomes the current one and raises
                    // ObservationChanged.
                    this.ObservationId = obs.OBS_PK;
                    break;
            }
        }

        private void HandleNodeMessage(Messages message, NODE node)
        {
            switch (message)
            {
                case Messages.NodeInserted:
                    // A new node is added to the current page and selected. Selecting it reloads
                    // all of its child lists through the NodeId setter.
                    this.Nodes.Insert(this.GetNodeRowModel(node));
                    this.NodeId = node.OBJ_PK;
                    break;

                case Messages.NodeUpdated:
                    this.Nodes.Update(node);
                    if (node.OBJ_PK == this.NodeId)
                    {
                        RefreshCurrentNode();
                    }
                    break;

                case Messages.NodeDeleted:
                    this.Nodes.Remove(node.OBJ_PK);
                    // After a delete, the first remaining row is selected, or Guid.Empty when the
                    // page is empty. This also happens when the deleted node was not the current
                    // one.
                    this.NodeId = this.Nodes.Count > 0 ? this.Nodes[0].Id : Guid.Empty;
                    break;
            }
        }

        private void HandleInspectionMessage(Messages message, NODINSP inspection)
        {
            switch (message)
            {
                case Messages.NodeInspectionInserted:
                    // Guards against a duplicate row when the inspection was already added to the
                    // list before the message arrived.
                    if (this.Inspections.Any(inspInModel => inspInModel.Id == inspection.INS_PK))
                    {
                        this.Inspections.Update(inspection);
                    }
                    else
                    {
                        this.Inspections.Insert(new NodInspRowModel(inspection, this._dataProvider, false));
                    }

                    // Selecting the inserted inspection loads its observations through the
                    // InspectionId setter.
                    this.InspectionId = inspection.INS_PK;
                    break;

                case Messages.NodeInspectionUpdated:
                    this.Inspections.Update(inspection);
                    if (inspection.INS_PK == this.InspectionId)
                    {
                        RefreshCurrentInspection();
                    }
                    break;

                case Messages.NodeInspectionDeleted:
                    this.Inspections.Remove(inspection.INS_PK);
                    // Same rule as for nodes: fall back to the first remaining inspection, or
                    // empty.
                    this.InspectionId = this.Inspections.Count > 0 ? this.Inspections[0].Id : Guid.Empty;
                    break;
            }
        }

        private void HandleNodeEntryMessages(Messages message, NODENTRY nodeEntry)
        {
            switch (message)
            {
                case Messages.NodeEntryInserted:
                    // Guards against a duplicate row when the entry was already in the list.
                    if (this.NodeEntries.Any(entryRowModel => entryRowModel.Id == nodeEntry.NOE_PK))
                    {
                        this.NodeEntries.Update(nodeEntry);
                    }
                    else
                    {
                        this.NodeEntries.Insert(new NodeEntryRowModel(nodeEntry, this._dataProvider, false));
                    }
                    this.NodeEntryId = nodeEntry.NOE_PK;
                    break;

                case Messages.NodeEntryUpdated:
                    this.NodeEntries.Update(nodeEntry);
                    if (nodeEntry.NOE_PK == this.NodeEntryId)
                    {
                        RefreshCurrentNodeEntry();
                    }
                    break;

                case Messages.NodeEntryDeleted:
                    this.NodeEntries.Remove(nodeEntry.NOE_PK);
                    // Falls back to the first remaining entry, or empty.
                    this.NodeEntryId = this.NodeEntries.Count > 0 ? this.NodeEntries[0].Id : Guid.Empty;
                    break;
            }
        }

        private void HandleNodePartMessages(Messages message, NODPART nodePart)
        {
            switch (message)
            {
                case Messages.NodePartInserted:
                    // Guards against a duplicate row when the part was already in the list.
                    if (this.NodeParts.Any(partRowModel => partRowModel.Id == nodePart.NOP_PK))
                    {
                        this.NodeParts.Update(nodePart);
                    }
                    else
                    {
                        this.NodeParts.Insert(new NodePartRowModel(nodePart, this._dataProvider, false));
                    }
                    this.NodePartId = nodePart.NOP_PK;
                    break;

                case Messages.NodePartUpdated:
                    this.NodeParts.Update(nodePart);
                    if (nodePart.NOP_PK == this.NodePartId)
                    {
                        RefreshCurrentNodePart();
                    }
                    break;

                case Messages.NodePartDeleted:
                    this.NodeParts.Remove(nodePart.NOP_PK);
                    // Falls back to the first remaining part, or empty.
                    this.NodePartId = this.NodeParts.Count > 0 ? this.NodeParts[0].Id : Guid.Empty;
                    break;
            }
        }

        /// <summary>
        ///     Inserts an observation into the observations binding list.
        /// </summary>
        /// <param name="obs">Observation to insert.</param>
        public void InsertObservation(EntityObject obs)
        {
            // The row is only added to the list. ObservationId and CurrentObservation are not
            // changed, and a later insert message for the same row updates it instead of adding it
            // again.
            this.Observations.Insert(new ObservationRowModel(obs, this._dataProvider));
        }

        public NodeRowModel CreateNodeRowModel(bool performValueTransfer, bool isNew)
        {
            // Both parameters are ignored. The node is always created with values taken from the
            // current data and transfer rules.
            NODE node = WCProject.CurrentProject.ObjectCreator.NewNodeEvaluateFromCurrentDataAndValueTransfer();
            return new NodeRowModel(node, this._dataProvider, isNew);
        }

        /// <summary>
        ///     Gets a node row model.
        /// </summary>
        /// <param name="id">Node ID</param>
        /// <returns>Row model for node, otherwise null if not found.</returns>
        public NodeRowModel GetNodeRowModel(Guid id)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                // Soft-deleted nodes (OBJ_Deleted set) are treated as not found.
                var node = context.NODE.FirstOrDefault(nod => nod.OBJ_PK == id && nod.OBJ_Deleted == null);

                if (node == null)
                {
                    return null;
                }

                var rowModel = new NodeRowModel(node, this._dataProvider, false);

                return rowModel;   
            });
        }

        public NodeRowModel GetNodeRowModel(NODE node)
        {
            return new NodeRowModel(node, this._dataProvider, false);
        }

        /// <summary>
        /// Retrieves column configurations for the scoring grid defined in the template.
        /// </summary>
        /// <returns>Column info</returns>
        public IEnumerable<GridColumnInfo> GetScoringColumnsInfo()
        {
            // When the template has no node statistics view, the sewer statistics view is used. If
            // neither exists, First throws.
            var view = this.Template.Views.FirstOrDefault(x => x.Name == "grid_n_statistics") ?? this.Template.Views.First(x => x.Name == "grid_s_statistics");

            return view.ToColumnInfo(this.Template);
        }

        /// <summary>
        /// Gets scoring data for the current node inspection.
        /// </summary>
        /// <returns>Scoring data.</returns>
        public IList<ScoringRowModel> GetScoringData()
        {
            return this._dataProvider.GetNodeInspectionRating(this.InspectionId);
        }

        /// <summary>
        /// Gets history data.
        /// </summary>
        /// <returns>History data.</returns>
        public IList<HistoryRowModel> GetHistoryData()
        {
            return this._dataProvider.GetNodeHistory(this.NodeId);
        }

        /// <summary>
        /// Gets column information for the history grid.
        /// </summary>
        /// <returns>Column information.</returns>
        public IEnumerable<GridColumnInfo> GetHistoryColumnsInfo()
        {
            // First throws when the template has no "grid_n_hist" view.
            var view = this.Template.Views.First(v => v.Name == "grid_n_hist");

            return view.ToColumnInfo(this.Template);
        }

        /// <summary>
        /// Gets node entries.
        /// </summary>
        /// <param name="reorder">Indicates whether or not to reorder the entries items (virtual).</param>
        public void GetNodeEntries(bool reorder = false)
        {
            _logger.Debug("Executing NodeModel.GetNodeEntries().");
            var entries = this._dataProvider.GetNodeEntries(this.NodeId, reorder);

            // After the list is replaced, the first entry is selected. NodeEntryChanged is raised
            // only if this differs from the previous ID.
            this.NodeEntries.ReplaceWith(entries);

            if (this.NodeEntries.Count > 0)
            {
                this.NodeEntryId = this.NodeEntries[0].Id;
            }
            else
            {
                this.NodeEntryId = Guid.Empty;
            }
        }

        /// <summary>
        /// Gets node parts.
        /// </summary>
        /// <param name="reorder">Indicates whether or not to reorder the part items (virtual).</param>
        public void GetNodeParts(bool reorder = false)
        {
            var parts = this._dataProvider.GetNodeParts(this.NodeId, reorder);

            this.NodeParts.ReplaceWith(parts);

            if (this.NodeParts.Count > 0)
            {
                this.NodePartId = this.NodeParts[0].Id;
            }
            else
            {
                this.NodePartId = Guid.Empty;
            }
        }

        public IEnumerable<NODPART> GetNodeParts() => this.NodeParts.Select(rowModel => rowModel.DataObject as NODPART);
        public IEnumerable<NODENTRY> GetNodeEntries() => this.NodeEntries.Select(rowModel => rowModel.DataObject as NODENTRY);

        public IEnumerable<NodeEntryRowModel> GetNodeEntriesWithoutObs(Guid nodeId)
        {
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                // This subquery covers observations of every node. An entry counts as used once
                // any observation refers to it.
                var referencedEntries = context.NODOBS.Where(o => o.OBS_Entry_REF != null).Select(o => o.OBS_Entry_REF).Distinct();

                return context.NODENTRY
                    .Where(n => n.NOE_Node_FK == nodeId && n.NOE_Deleted == null && !referencedEntries.Contains(n.NOE_PK))
                    .ToList()
                    .Select(n => new NodeEntryRowModel(n, this._dataProvider, false));
            });
        }

        public IEnumerable<NODINSP> GetInspectionsList() => this.Inspections.Select(rowModel => rowModel.DataObject as NODINSP);
        
        /// <summary>
        /// Gets node buildings.
        /// </summary>
        /// <returns>Node buildings if any.</returns>
        public NODBLDG[] GetNodeBuildings()
        {
            // Without a current node there is nothing to query, so an empty array is returned
            // instead of a database call.
            if (this.NodeId == Guid.Empty)
                return new NODBLDG[0];
            
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                return NodeCompiledQueries.NodeBuildingsCompiledQuery(context, this.NodeId)
                    .ToList()
                    .OrderBy(o => o.NOB_SortOrder)
                    .ToArray();
            });
        }

        /// <summary>
        /// Gets node documentation.
        /// </summary>
        /// <returns>Node documentation if any.</returns>
        public DOCU[] GetNodeDocu()
        {
            // Same empty-node shortcut as for buildings.
            if (this.NodeId == Guid.Empty)
                return new DOCU[0];

            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                return NodeCompiledQueries.NodeDocumentsCompiledQuery(context, this.NodeId)
                    .ToList()
                    .OrderBy(o => o.DOC_SortOrder)
                    .ToArray();
            });
        }

        /// <summary>
        ///     Gets column configuration for the node entry, either for a grid or a single entry.
        /// </summary>
        /// <param name="edit">If true, the method retrieves the column configuration for a single entry. If false, the method retrieves the column configuration for the node entry grid.</param>
        /// <returns></returns>
        public IEnumerable<GridColumnInfo> GetNodeEntryColumnsInfo(bool edit)
        {
            // In edit mode the detail view is used if present. Otherwise, or when it is missing,
            // the grid view columns are used. The result is null when there is no template or
            // neither view exists.
            return this.Template?.Views?.FirstOrDefault(view => edit ? view.Name == "detail_n_entry" : view.Name == "grid_n_entry")?.ToColumnInfo(this.Template) ?? this.Template?.Views?.FirstOrDefault(view => view.Name == "grid_n_entry")?.ToColumnInfo(this.Template);
        }
        
        /// <summary>
        ///     Gets column configuration for the node part, either for a grid or a single part.
        /// </summary>
        /// <param name="edit">If true, the method retrieves the column configuration for a single part. If false, the method retrieves the column configuration for the node part grid.</param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public IEnumerable<GridColumnInfo> GetNodePartColumnsInfo(bool edit, string viewType = "")
        {
            // The view type selects a type-specific detail view. For example, "UKN" gives
            // "detail_n_part_ukn", and an empty type gives "detail_n_part".
            string editViewName = string.IsNullOrEmpty(viewType) ? "detail_n_part" : $"detail_n_part_{viewType.ToLower()}";

            // Falls back to the grid part columns when that detail view does not exist.
            return this.Template?.Views?.FirstOrDefault(view => edit ? view.Name == editViewName : view.Name == "grid_n_part")?.ToColumnInfo(this.Template) ?? this.Template?.Views?.FirstOrDefault(view => view.Name == "grid_n_part")?.ToColumnInfo(this.Template);
        }

        /// <summary>
        ///     Creates a new entry row model.
        /// </summary>
        /// <returns>New entry row model.</returns>
        public NodeEntryRowModel CreateNewNodeEntry()
        {
            var dataObject = WCProject.CurrentProject.ObjectCreator.NewNodeEntry(this.NodeId);
            return new NodeEntryRowModel(dataObject, this._dataProvider, true);   
        }

        /// <summary>
        ///     Creates a new node part row model.
        /// </summary>
        /// <returns>New node part row model.</returns>
        public NodePartRowModel CreateNewNodePart(string type = null, int sortOrder = 0)
        {
            var dataObject = WCProject.CurrentProject.ObjectCreator.NewNodePart(this.NodeId, type, sortOrder);
            return new NodePartRowModel(dataObject, this._dataProvider, true);
        }

        /// <summary>
        ///     Gets the observations of the current inspection and feeds them into the bound grid.
        /// </summary>
        public void GetObservations()
        {
            _logger.Debug("Executing NodeModel.GetObservations().");
            var observations = this._dataProvider.GetNodeObservations(_inspectionId);

            this.Observations.ReplaceWith(observations);

            // Unlike the other loaders, a non-empty result does not select the first observation.
            // ObservationId keeps its previous value.
            if (this.Observations.Count == 0)
            {
                this.ObservationId = Guid.Empty;
            }
        }

        /// <summary>
        ///     Retrieves column configuration for observations.
        /// </summary>
        /// <returns>List of column configurations for observations.</returns>
        public IEnumerable<GridColumnInfo> GetObservationColumnsInfo()
        {
            // A template without "grid_no" makes First throw. A missing template gives null.
            var observationsView = this.Template?.Views.First(view => view.Name == "grid_no");

            var observationsColumnInfo = observationsView?.ToColumnInfo(this.Template);

            return observationsColumnInfo;
        }

        /// <summary>
        ///     Retrieves column configuration for node.
        /// </summary>
        /// <param name="edit"></param>
        /// <returns>List of column configurations for node.</returns>
        public IEnumerable<GridColumnInfo> GetNodeColumnsInfo(bool edit)
        {
            return this.Template?.Views.First(view => view.Name == (edit ? "detail_n" : "grid_n")).ToColumnInfo(this.Template);
        }

        /// <summary>
        ///     Retrieves column configuration for node inspection.
        /// </summary>
        /// <param name="edit"></param>
        /// <returns>List of column configurations for node inspection.</returns>
        public IEnumerable<GridColumnInfo> GetNodInspColumnsInfo(bool edit)
        {
            return this.Template?.Views.First(view => view.Name == (edit ? "detail_n_inspection" : "grid_n_inspection")).ToColumnInfo(this.Template);
        }

        /// <summary>
        ///     Gets nodes asynchronously.
        /// </summary>
        /// <param name="page">Page to retrieve.</param>
        /// <returns>Task</returns>
        public Task GetNodesAsync(int page = 1, bool updatePageCount = false)
        {
            // -1 is kept only when the page count is not recalculated. In that case the same
            // condition stops it from being assigned to PageCount.
            var newPageCount = -1;
            // The loading box is shown on the calling thread and closed in the continuation once
            // the nodes are in place.
            LoadingBoxGateway.Show(Super.TheMainForm);

            return Task.Run(() =>
            {
                if (this.PageCount == 0 || updatePageCount)
                {
                    newPageCount = this._dataProvider.GetNodesPageCount();
                }
                return this._dataProvider.GetNodes(page);

            }).ContinueWith((ancestor) =>
            {
                // Result rethrows a fault from the background load. The loading box is closed
                // before that happens.
                if (ancestor.IsFaulted)
                {
                    LoadingBoxGateway.Close(false);
                }
                this.Nodes.ReplaceWith(ancestor.Result);
                UpdatePageCountAfterLoadingNodes(updatePageCount, newPageCount);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }


        public Task GetNodesAsync<T>(MultiSelectionGridCache<T> selections, int page = 1, bool updatePageCount = false) where T: EditModelBase
        {
            var newPageCount = -1;
            LoadingBoxGateway.Show(Super.TheMainForm);

            return Task.Run(() =>
            {
                if (this.PageCount == 0 || updatePageCount)
                {
                    newPageCount = this._dataProvider.GetNodesPageCount();
                }
                return this._dataProvider.GetNodes(page);

            }).ContinueWith((ancestor) =>
            {
                // A fault from the background load is rethrown by Result below, so the loading box
                // is closed first.
                if (ancestor.IsFaulted)
                {
                    LoadingBoxGateway.Close(false);
                }
                // Selections of the outgoing page must be cached before the rows are replaced, and
                // restored only after the new rows exist.
                selections.CacheCurrentPageSelections();
                // The second argument is passed so the selections can be restored first. The
                // single Reset raised afterwards then updates the grid once.
                this.Nodes.ReplaceWith(ancestor.Result, true);
                selections.RefreshSelections();
                this.Nodes.RaiseOnListChanged(ListChangedType.Reset);
                UpdatePageCountAfterLoadingNodes(updatePageCount, newPageCount);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void UpdatePageCountAfterLoadingNodes(bool updatePageCount, int newPageCount)
        {
            // An empty page clears the current node. Otherwise the previous ID is kept and
            // re-resolved against the new page, which gives null if the node is not on it.
            if (this.Nodes.Count() == 0)
                NodeId = Guid.Empty;

            this.RefreshCurrentNode();
            LoadingBoxGateway.Close(false);

            if (this.PageCount == 0 || updatePageCount)
            {
                this.PageCount = newPageCount;
                this.PageCountChanged?.Invoke(this, this.PageCount);
            }
        }

        /// <summary>
        ///     Executes GetNodeInspections task and feeds the results into the grid.
        /// </summary>
        public void GetInspections()
        {
            _logger.Debug("Executing NodeModel.GetInspections().");
            var inspections = this._dataProvider.GetNodeInspections(this.NodeId);

            this.Inspections.ReplaceWith(inspections);

            if (this.Inspections.Count > 0)
            {
                this.InspectionId = this.Inspections[0].Id;
            }
            else
            {
                this.InspectionId = Guid.Empty;
            }
        }

        /// <summary>
        ///     Gets the node page number.
        /// </summary>
        /// <param name="nodeId">Node id</param>
        /// <returns>Page number.</returns>
        public int GetNodePageNumber(Guid nodeId)
        {
            // This runs synchronously on the caller's thread while the loading box is shown.
            LoadingBoxGateway.Show(Super.TheMainForm);
            int page = this._dataProvider.GetNodePageNumber(nodeId);
            LoadingBoxGateway.Close(false);

            return page;
        }

        public void UpdatePageCount()
        {
            this.PageCount = this._dataProvider.GetNodesPageCount();
            this.PageCountChanged?.Invoke(this, this.PageCount);
        }

        /// <summary>
        /// Indicates whether or not the node entries are to be displayed from the ground.
        /// In case of non-axial, it goes from the top, so the value of the gettter is false.
        /// </summary>
        public bool AreNodeEntriesPositionsFromBottom
        {
            get
            {
                // Any missing piece (inspection, inspection view, axial column, value list or
                // item) gives false.
                if (CurrentNodInsp == null) return false;

                int val = -1;
                // INS_Template_REF must have a value here. Value throws on a null nullable.
                var template = TemplateCatalogProvider.GetWCTemplate(CurrentNodInsp.INS_Template_REF.Value);
                var tplCol = template.Views.FirstOrDefault(t => t.Name == "detail_n_inspection")?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName.ToUpperInvariant() == "INS_AXIALREF");
                if (tplCol != null && !String.IsNullOrEmpty(tplCol.ValueListName))
                {
                    var tplValueList = template.ValueLists.FirstOrDefault(t => t.Name == tplCol.ValueListName);
                    if (tplValueList != null)
                    {
                        var tplItem = tplValueList.Items.FirstOrDefault(t => t.Key == CurrentNodInsp.INS_AxialRef);
                        if (!String.IsNullOrEmpty(tplItem?.InternalKey))
                        {
                            // Only an internal key that parses to 2 means positions are counted
                            // from the bottom. A key that does not parse leaves val at -1.
                            Int32.TryParse(tplItem.InternalKey, out val);
                        }
                    }
                }

                return val == 2;
            }
        }

        /// <summary>
        ///     Disposes of the resouces used by the model.
        /// </summary>
        public void Dispose()
        {
            // The provider is dropped and the static message subscription removed, so this
            // instance no longer reacts to messages.
            this._dataProvider = null;
            Messaging.NewMessage -= OnNewMessage;
        }

        public void ResetSortOrder()
        {
            WCProject.CurrentProject?.UserDatabase.ExecuteAction(context =>
            {
                // The part entities are attached to this context so that the sort order changes
                // below are tracked and saved.
                NodeParts.ForEach(rowModel => context.Attach(rowModel.DataObject as EntityObject));
                // Sort order follows the current list order and starts at 1. For example, three
                // parts get 1, 2 and 3.
                for(int i = 0; i < this.NodeParts.Count; i++)
                    (this.NodeParts[i].DataObject as NODPART).NOP_SortOrder = i + 1;

                context.SaveChanges(false); 
            });
            // Rows are notified after saving, so the grid shows the stored values.
            NodeParts?.ForEach(rowModel => rowModel.NotifyPropertyChanged(nameof(NODPART.NOP_SortOrder)));
            NodeDataChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Reset all of the binding lists.
        /// </summary>
        public void Reset()
        {
            // The current node is re-resolved from the loaded page before its child lists are
            // reloaded, using the same order as the NodeId setter. Observations load only if the
            // first inspection's ID differs from the current one.
            this.RefreshCurrentNode();
            this.GetInspections();
            this.GetNodeEntries(false);
            this.GetNodeParts(false);
        }

        public NodeWizardModel PrepareWizardModel(bool createNew)
        {
            // The wizard gets empty lists that share the current column layouts, so editing in the
            // wizard does not touch this model's lists.
            var nodeWizard = new NodeWizardModel(this, this._dataProvider, createNew)
            {
                GridEditFont = this.GridEditFont,
                GridListFont = this.GridListFont,
                Nodes = new GridModelBindingList<NodeRowModel>(this.Nodes.Columns),
                NodeParts = new GridModelBindingList<NodePartRowModel>(this.NodeParts.Columns),
                NodeEntries = new GridModelBindingList<NodeEntryRowModel>(this.NodeEntries.Columns),
                Inspections = new GridModelBindingList<NodInspRowModel>(this.Inspections.Columns),
                Observations = new GridModelBindingList<ObservationRowModel>(this.Observations.Columns)
            };

            if (createNew)
            {
                // The new node comes with its current inspection row. Both are set as the wizard's
                // only rows and its current objects.
                var nodeRowModel = CreateNodeRowModel(true, true);

                nodeWizard.Nodes.ReplaceWith(new List<NodeRowModel>() { nodeRowModel });
                nodeWizard.CurrentNode = nodeRowModel.DataObject as NODE;
                nodeWizard.NodeId = nodeWizard.CurrentNode.OBJ_PK;

                var nodInspRowModel = nodeRowModel.GetCurrentInspectionRowModel();
                nodeWizard.Inspections.ReplaceWith(new List<NodInspRowModel>() { nodInspRowModel });
                nodeWizard.CurrentNodInsp = nodInspRowModel.DataObject as NODINSP;
                nodeWizard.InspectionId = nodeWizard.CurrentNodInsp.INS_PK;
            }
            else
            {
                nodeWizard.SetNodeData();
            }

            return nodeWizard;
        }
    }
}
