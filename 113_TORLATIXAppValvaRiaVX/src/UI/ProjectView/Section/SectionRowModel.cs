/*
 * Wraps one SECTION entity as an editable grid row. Next to it the row caches the upstream and
 * downstream NODE objects, each with its node inspection, and an optional main-line section.
 * GetValue and SetValue send plain columns to the base model and send columns that refer to NODE
 * or SECTION to these cached objects. When a reference column changes, the cache is reloaded
 * through UpdateFromNode, UpdateToNode or UpdateMainLine. GetChanges adds the cached nodes, their
 * inspections and the main line to the base change set so they are saved with the section. A
 * flow-direction flip is a two-step sequence: SetFlowDirFlipped first, then either
 * SwitchFlowDirAndSave or CancelDirectionFlip.
 */
using TORLATIX.App.Utils;
using static TORLATIX.App.ValvaRia.VX.DIALOGS.NodeIDChangeDialog;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.TranslationsCompatibility;
using static TORLATIX.Core.AutoNaming;
using TORLATIX.Core.Autonaming;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Data;
using TORLATIX.Net.Enums;
using TORLATIX.Net.Extensions;
using TORLATIX.Net.Helpers;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIXProApplication = TORLATIX.ValvaRia.ValvaRiaCommon.Application;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using EntityState = System.Data.Entity.EntityState;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section
{
    /// <summary>
    /// View model for section row
    /// </summary>
    /// <seealso cref="TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.EditModelBase" />
    /// <seealso cref="TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces.IMainObjectRowModel" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    /// <seealso cref="System.IComparable{TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section.SectionRowModel}" />
    public class SectionRowModel:EditModelBase, IMainObjectRowModel, INotifyPropertyChanged, IComparable, IComparable<SectionRowModel>
    {
        /// <summary>
        /// Cached upstream node, which may be null. SetNodes, Merge, Update, UpdateReferences and
        /// UpdateStrangNodeReference set it; node columns, change collection and autonaming read
        /// it.
        /// </summary>
        private NODE _fromNode;
        /// <summary>
        /// Inspection record that belongs to _fromNode and is kept in step with it. AddNodeChanges
        /// queues it in the same entity state as its node.
        /// </summary>
        private NODINSP _fromNodInsp;
        private NODE _toNode;
        private NODINSP _toNodInsp;
        /// <summary>
        /// The wrapped entity. It is replaced when Update receives a new data object; Id and most
        /// properties read from it directly.
        /// </summary>
        private SECTION _section;
        /// <summary>
        /// Section referenced through OBJ_Section_REF, null when there is none. Its node keys are
        /// held separately in the two virtual-column fields below.
        /// </summary>
        private SECTION _mainLineSection;

        //Field is used for  virtual column in grid
        private string _mainLineFromNodeKey;
        /// <summary>
        /// Bound column of a virtual grid column. GetSectionValue returns _mainLineFromNodeKey for
        /// it instead of reading a property of _mainLineSection.
        /// </summary>
        public const string MAINLINE_FROM_NODE_KEY = "OBJ_Section_REF|OBJ_FromNode_REF";
        
        //Field is used for  virtual column in grid
        private string _mainLineToNodeKey;
        /// <summary>
        /// Counterpart of MAINLINE_FROM_NODE_KEY; GetSectionValue answers it from
        /// _mainLineToNodeKey.
        /// </summary>
        public const string MAINLINE_TO_NODE_KEY = "OBJ_Section_REF|OBJ_ToNode_REF";
        //Field is used for  virtual column in grid
        private DateTime? _lastInspectionDate;
        /// <summary>
        /// Cache flag for LastInspectionDate. While it is false, the next read queries the data
        /// provider.
        /// </summary>
        private bool _isValidLastInspectionDate;
        /// <summary>
        /// Stays null until SetConnectedObservationIds is called; IsConnectedWithObservations
        /// treats null as no observations.
        /// </summary>
        private Guid[] _connectedObservationIds;

        /// <summary>
        /// Raised only from NotifyPropertyChanged, which checks for subscribers first.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Primary key of the wrapped section. It relies on _section, which the constructor assigns
        /// from its argument.
        /// </summary>
        public override Guid Id
        {
            get { return _section.OBJ_PK; }
        }

        /// <summary>
        /// Reads the main-line reference stored on the entity. Pending grid edits held by the base
        /// model are not reflected here.
        /// </summary>
        public Guid? SectionRef
        {
            get { return _section.OBJ_Section_REF; }
        }

        public override bool MetaDB
        {
            get { return false; }
        }

        /// <summary>
        /// Flag is used to distinct section A and section B of single strang
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is part of strang otherwise <c>false</c>.
        /// </value>
        public bool IsStrang { get; internal set; }

        /// <summary>
        /// Unlike the other entity-backed properties, this one tolerates a missing section and then
        /// reports false.
        /// </summary>
        public bool IsLateral
        {
            get
            {
                if (_section == null) return false;
                return _section.V_OBJ_IsLateral;
            }
        }

        /// <summary>
        /// The stored from-node reference on the entity. HasFromNodeIDChanged passes it as the
        /// original value.
        /// </summary>
        public Guid? FromNodeId
        {
            get { return _section.OBJ_FromNode_REF; }
        }

        public Guid? ToNodeId
        {
            get { return _section.OBJ_ToNode_REF; }
        }

        /// <summary>
        /// Fetches the node from the data provider on every call rather than returning the cached
        /// _toNode.
        /// </summary>
        public NODE ToNodeId_NODE
        {
            get { return ToNodeId.HasValue ? _dataProvider.GetNode(ToNodeId.Value) : null; }
        }

        /// <summary>
        /// Gets the upstream node. Can be null.
        /// </summary>
        /// <returns></returns>
        public NODE GetUpstreamNode()
        {
            // Returns the cached instance without reloading. It is null until a node has been
            // assigned.
            return _fromNode;
        }

        /// <summary>
        /// Gets the downstream node. Can be null.
        /// </summary>
        /// <returns></returns>
        public NODE GetDownstreamNode()
        {
            return _toNode;
        }

        /// <summary>
        /// Starts as a no-op, so it can always be invoked without a null check. It runs when
        /// OBJ_FlowDir is edited and whenever either node reference changes.
        /// </summary>
        public Action InspectionDirUpdateHandler { get; set; } = () => { };

        /// <summary>
        /// These values are bound-column paths of the form "reference field|property on the
        /// referenced node".
        /// </summary>
        public string FromNodeGroup { get; } = "OBJ_FromNode_REF|OBJ_Group";
        public string FromNodeGroupNo { get; } = "OBJ_FromNode_REF|OBJ_GroupNo";
        public string FromNodeAssetNr { get; } = "OBJ_FromNode_REF|OBJ_AssetNumber";
        public string ToNodeGroup { get; } = "OBJ_ToNode_REF|OBJ_Group";
        public string ToNodeGroupNo { get; } = "OBJ_ToNode_REF|OBJ_GroupNo";
        public string ToNodeAssetNr { get; } = "OBJ_ToNode_REF|OBJ_AssetNumber";

        /// <summary>
        /// Only stores the entity. The node and main-line caches stay empty until SetNodes, Update,
        /// Merge or a reference edit fills them.
        /// </summary>
        public SectionRowModel(SECTION section, ViewModelDataProvider dataProvider, bool isNew = false)
            : base(section, dataProvider)
        {
            IsNew = isNew;
            _section = section;
        }

        /// <summary>
        /// The clone shares the same SECTION entity and node objects. Nodes go through SetNodes, so
        /// deleted ones are dropped. The node inspections and main-line fields start empty in the
        /// clone.
        /// </summary>
        public override EditModelBase Clone()
        {
            var clone = new SectionRowModel(_section, _dataProvider);
            clone.SetNodes(_fromNode, _toNode);
            clone.IsClone = true;
            return clone;
        }

        /// <summary>
        /// Chooses the inspection row to work on. For a new section it wraps the entity's first
        /// SECINSP as new. Otherwise it uses the project's selected inspection if this section is
        /// the selected one, else the latest stored inspection. If neither exists, it creates a new
        /// inspection.
        /// </summary>
        internal SecInspRowModel GetCurrentInspectionRowModel()
        {
            if (IsNew)
            {
                return new SecInspRowModel(_section.SECINSP.ElementAt(0), _dataProvider, true);
            }
            //Checks if the user selects an existing section before it saves. If a previous new section is not selected
            //THen according to logic of CurrentPrject we cannot be sure that the section is saved as the latest section

            Guid? currentInspectionId = null;
            // The project's selected inspection id is used only when the selected section is this
            // row. Otherwise the latest inspection from the provider is taken.
            ProjectModel projectModel = WCProject.CurrentProject.ProjectModel as ProjectModel;
            if (projectModel?.SectionModel?.SectionId == this.Id)
            {
                currentInspectionId = projectModel.SectionModel?.InspectionId;
            }

            SECINSP secInsp = currentInspectionId.HasValue ? _dataProvider.GetSectionInspection(currentInspectionId.Value) : _dataProvider.GetLatestSecInsp(Id);
            
            // With no stored inspection, a fresh one is created for this section and flagged as
            // new in the returned row model.
            if (secInsp == null)
            {
                secInsp = WCProject.CurrentProject.ObjectCreator.NewInspection(_section, true);
                return new SecInspRowModel(secInsp, _dataProvider, true);
            }
            return new SecInspRowModel(secInsp, _dataProvider, false);
        }

        public int GetInspectionsCount()
        {
            // The lateral flag (OBJ_Type == LAT) is passed along so the provider can count
            // inspections for the right section kind.
            return _dataProvider.GetSecInspCount(Id, _section.OBJ_Type == OBJ_Types.LAT);
        }

        public int GetDocumentsCount()
        {
            return _dataProvider.GetSecDocCount(Id);
        }

        /// <summary>
        /// Gets the latest inspection with rehab. May return null.
        /// </summary>
        /// <returns></returns>
        internal SECINSP GetLatestInspectionWithRehab()
        {
            return _dataProvider.GetLatestSecInspWithRehab(Id);
        }

        // brief Last inspection date of the section. This property always calculates value directly from the database and is a bit slow. 
        // Use InvalidateLastInspectionDate method to invalidate value.
        private DateTime? LastInspectionDate
        {
            get
            {
                // The flag is set before the query runs, so a read that happens while the value is
                // loading does not start a second query.
                if (!_isValidLastInspectionDate)
                {
                    _isValidLastInspectionDate = true;
                    UpdateLastInspectionDate();
                }
                return _lastInspectionDate;
            }
            set { _lastInspectionDate = value; }
        }

        // brief Invalidates LastInspectionDate cache and forces DB access.
        internal void InvalidateLastInspectionDate()
        {
            // Only clears the flag. The next LastInspectionDate read, for example from the
            // V_OBJ_LastInspectionDate grid column, queries the provider again.
            _isValidLastInspectionDate = false;
        }

        private DateTime? UpdateLastInspectionDate()
        {
            // Assigns the cache field and returns the same value in one expression.
            return _lastInspectionDate = _dataProvider.GetSecLastInspectionDate(Id);
        }

        internal IList<SecInspRowModel> GetInspections()
        {
            // Uses the same lateral flag as GetInspectionsCount, so the list and the count cover
            // the same kind of inspections.
            return _dataProvider.GetSectionInspections(Id, _section.OBJ_Type == OBJ_Types.LAT);
        }

        public bool HasFromNodeIDChanged()
        {
            return HasNodeIDChanged(FromNodeId, SECTION.OBJ_FromNode_REF_FIELD_NAME);
        }

        public bool HasToNodeIDChanged()
        {
            return HasNodeIDChanged(ToNodeId, SECTION.OBJ_ToNode_REF_FIELD_NAME);
        }

        private bool HasNodeIDChanged(Guid? originalNodeId, string nodeRefFieldName)
        {
            // True when the section had a node reference before or the field carries an edit, and
            // the field's current value is non-null. Example: original null with no edit gives
            // false. Original set with a non-null current value gives true even if the value is
            // unchanged.
            return (originalNodeId != null || FieldModified(nodeRefFieldName)) && GetValue(nodeRefFieldName) != null;
        }

        public override bool TrySetOrUpdateReference(string refFieldName, string propertyNameInReferencedObject, string newKey, out Guid newReference)
        {
            // The node-ID dialog is used only when the module check returns OK; otherwise every
            // reference edit goes straight to the base implementation.
            if (TORLATIXProApplication.Environment.CurrentLicense.CheckModule(Modules.BauwerkeAutomk).Value == LicResult.OK)
            {
                // Built as a lambda so the dialog is shown only when an edit actually hits an
                // existing node. The callbacks let the dialog write and read common application
                // configuration entries.
                Func<NodeIDChangeDialogResult> getDialogResult = () => DIALOGS.NodeIDChangeDialog.AskToChangeNodeID(Super.TheMainForm,
                    (key,value) => TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.SetCommon(key, TORLATIX.Core.ConfigControl.APPLICATION, value),
                    key => TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetCommon(key)?.FirstOrDefault() as string, false);

                // Applies only when the edited field is the from-node reference,
                // HasFromNodeIDChanged holds and a from-node is cached. Results not handled by the
                // switch fall through to the later checks and then to the base call.
                if (refFieldName == SECTION.OBJ_FromNode_REF_FIELD_NAME && HasFromNodeIDChanged() && _fromNode != null)
                {
                    NodeIDChangeDialogResult result = getDialogResult();
                    switch (result)
                    {
                        // Renames the existing node in place: newKey is written into the
                        // referenced property, the strang key is recomputed when IsStrang is set,
                        // and the section keeps the same node PK.
                        case NodeIDChangeDialogResult.ChangeNodeID:
                            _fromNode.SetValue(propertyNameInReferencedObject, newKey);
                            if (IsStrang)
                            {
                                UpdateStrangKey(_fromNode);
                            }
                            newReference = _fromNode.OBJ_PK;
                            return true;
                        // Leaves creation of a new node to the base implementation, which sets the
                        // reference to a new target.
                        case NodeIDChangeDialogResult.CreateNewNode:
                            //target node must be set to new
                            return base.TrySetOrUpdateReference(refFieldName, propertyNameInReferencedObject, newKey, out newReference);
                        // Keeps the current node as the reference and reports that nothing was
                        // set.
                        case NodeIDChangeDialogResult.Cancel:
                            newReference = _fromNode.OBJ_PK;
                            return false;
                    }
                }

                // Mirrors the from-node branch for the downstream node, with the same dialog and
                // the same outcomes.
                if (refFieldName == SECTION.OBJ_ToNode_REF_FIELD_NAME && HasToNodeIDChanged() && _toNode != null)
                {
                    NodeIDChangeDialogResult result = getDialogResult();
                    switch (result)
                    {
                        case NodeIDChangeDialogResult.ChangeNodeID:
                            _toNode.SetValue(propertyNameInReferencedObject, newKey);
                            if (IsStrang)
                            {
                                UpdateStrangKey(_toNode);
                            }
                            newReference = _toNode.OBJ_PK;
                            return true;
                        case NodeIDChangeDialogResult.CreateNewNode:
                            //target node must be set to new
                            return base.TrySetOrUpdateReference(refFieldName, propertyNameInReferencedObject, newKey, out newReference);
                        case NodeIDChangeDialogResult.Cancel:
                            newReference = _toNode.OBJ_PK;
                            return false;
                    }
                }
            }
            
            // Reached when the module is not licensed, the field is not a node reference, no node
            // is cached, or the dialog result is not handled above.
            return base.TrySetOrUpdateReference(refFieldName, propertyNameInReferencedObject, newKey, out newReference);
        }

        public override EditModelChanges GetChanges()
        {
            // The base changes are built first. AddNodeChanges can then check whether a node is
            // already queued as added and avoid queueing it twice.
            var changes = base.GetChanges();
            AddNodeChanges(changes);
            AddMainLineChanges(changes);
            return changes;
        }


        /// <summary>
        /// This method is intended only for UpdateStrangRelationship. Reason is to provide 
        /// strang objects which should have apply some modifications
        /// </summary>
        /// <param name="fromNode">From node.</param>
        /// <param name="toNode">To node.</param>
        public void SetNodes(NODE fromNode, NODE toNode)
        {
            // A null or deleted argument is ignored and leaves the previous node in place, so this
            // method never clears a cached node.
            if (fromNode != null && !fromNode.IsDeleted())
            {
                _fromNode = fromNode;
            }

            if (toNode != null && !toNode.IsDeleted())
            {
                _toNode = toNode;
            }
        }

        /// <summary>
        /// Adds from node and to node to changes if node is not null.
        /// If node is already among the added objects, its NODEPARTs are added as well,
        /// otherwise the node is treated as modified in changes.
        /// </summary>
        /// <param name="changes">The changes.</param>
        private void AddNodeChanges(EditModelChanges changes)
        {
            // A node already queued as added also gets its NODEPART records queued as added; any
            // other node is queued as modified. The node inspection follows its node's state.
            if (_fromNode != null)
            {
                // If the node was marked for insert, don't add the node as update
                var fromNodeKnown = changes.UserDBObjects[EntityState.Added].Contains(_fromNode);
                if (!fromNodeKnown)
                {
                    changes.UserDBObjects[EntityState.Modified].Add(_fromNode);
                }
                else
                {
                    changes.UserDBObjects[EntityState.Added].AddRange(_fromNode.NODPART);
                }

                if (_fromNodInsp != null)
                {
                    changes.UserDBObjects[fromNodeKnown ? EntityState.Added : EntityState.Modified].Add(_fromNodInsp);
                }
            }

            // When both ends refer to the same node, the second block is skipped so the node is
            // not queued twice.
            if (_fromNode != null && _toNode != null && _fromNode.OBJ_PK == _toNode.OBJ_PK)
            {
                return; //we do not want to add the node twice to changes
            }

            if (_toNode != null)
            {
                // If the node was marked for insert, don't add the node as update
                var toNodeKnown = changes.UserDBObjects[EntityState.Added].Contains(_toNode);
                if (!toNodeKnown)
                {
                    changes.UserDBObjects[EntityState.Modified].Add(_toNode);
                }
                else
                {
                    changes.UserDBObjects[EntityState.Added].AddRange(_toNode.NODPART);
                }

                if (_toNodInsp != null)
                {
                    changes.UserDBObjects[toNodeKnown ? EntityState.Added : EntityState.Modified].Add(_toNodInsp);
                }
            }
        }

        private void AddMainLineChanges(EditModelChanges changes)
        {
            // The main line is queued as modified only if it is not already in the added list,
            // which keeps it from appearing in two states.
            if (_mainLineSection != null && !changes.UserDBObjects[EntityState.Added].Contains(_mainLineSection))
            {
                //do not want to include section and main line section to changes more times
                changes.UserDBObjects[EntityState.Modified].Add(_mainLineSection);
            }
        }

        /// <summary>
        /// Recomputes the strang key on the node, then looks for a non-deleted node in the database
        /// with that key. The existing node is returned for reuse when found, otherwise the passed
        /// node. A blank key yields null, which clears the caller's cached node.
        /// </summary>
        private NODE DefaultNodeKeyAndUpdateReference(NODE node)
        {
            if (node == null) return null;
            UpdateStrangKey(node);
            if (string.IsNullOrWhiteSpace(node.OBJ_Key))
            {
                return null;
            }

            NODE res = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                NODE existing = context.NODE.FirstOrDefault(x => x.OBJ_Key == node.OBJ_Key && x.OBJ_Deleted == null);
                // Loads the inspections so UpdateStrangNodeReference can take
                // NODINSP.FirstOrDefault from the returned node.
                if (existing != null) existing.NODINSP.Load();
                return existing;
            });

            if (res != null)
            {
                return res;
            }
            return node;
        }

        /// <summary>
        /// Updates strang key.
        /// </summary>
        private void UpdateStrangKey(NODE node)
        {
            //get new object keys
            string nodeGroup = node.OBJ_Group ?? GetStringValue(nameof(SECTION.OBJ_Group));
            // The node's own group values take precedence; the section's current OBJ_Group and
            // OBJ_GroupNo are used only where the node's value is null.
            string nodeGroupNo = node.OBJ_GroupNo ?? GetStringValue(nameof(SECTION.OBJ_GroupNo));

            // The dictionary is keyed by SECTION property names. GetDefaultNodeKey builds the node
            // key from these three values.
            var specialFields = new Dictionary<string, string>
            {
                {nameof(SECTION.OBJ_Group), nodeGroup},
                {nameof(SECTION.OBJ_AssetNumber), node.OBJ_AssetNumber},
                {nameof(SECTION.OBJ_GroupNo), nodeGroupNo}
            };
            // If the key is empty, set the strang key before we are saving the node 
            node.OBJ_Group = nodeGroup;
            // The resolved group values are written back to the node so its stored fields match
            // the key generated from them.
            node.OBJ_GroupNo = nodeGroupNo;
            node.OBJ_Key = ProjectInstance.GetDefaultNodeKey(specialFields);
        }

        protected override void AfterInstanceCreated(EntityObject newObject, string refFieldName)
        {
            // Only nodes created through a to-node reference field are affected; the field name is
            // matched with Contains. For a lateral section such a node gets type CON.
            if (!refFieldName.Contains(SECTION.OBJ_ToNode_REF_FIELD_NAME)) return;

            var section = this.DataObject as SECTION;
            if (section == null || !section.V_OBJ_IsLateral) return;

            ((NODE) newObject).OBJ_Type = OBJ_Types.CON;
        }

        public override void Merge()
        {
            // After the base merge, nodes created through the reference fields replace the cached
            // nodes. Each takes its first inspection, or null when it has none.
            base.Merge();

            ObjectReference fromNodeReference;
            if (_createdReferences.TryGetValue(SECTION.OBJ_FromNode_REF_FIELD_NAME, out fromNodeReference))
            {
                _fromNode = (NODE) fromNodeReference.Object;
                _fromNodInsp = _fromNode.NODINSP.FirstOrDefault();
            }

            ObjectReference toNodeReference;
            if (_createdReferences.TryGetValue(SECTION.OBJ_ToNode_REF_FIELD_NAME, out toNodeReference))
            {
                _toNode = (NODE) toNodeReference.Object;
                _toNodInsp = _toNode.NODINSP.FirstOrDefault();
            }

            object value;
            // An edited section end depth can only raise the node's depth to invert, or set it
            // when it is unset. Example: node 2.5, edit 3.0 gives 3.0; node 2.5, edit 2.0 leaves
            // 2.5.
            if (_fieldsModified.TryGetValue("OBJ_ToNodeDepth", out value) && _toNode != null)
            {
                decimal? depth = (decimal?) value;
                if (_toNode.OBJ_DepthToInvert < depth ||  _toNode.OBJ_DepthToInvert == null)
                {
                    _toNode.OBJ_DepthToInvert = depth;
                }
            }

            if (_fieldsModified.TryGetValue("OBJ_FromNodeDepth", out value) && _fromNode != null)
            {
                decimal? depth = (decimal?) value;
                if (_fromNode.OBJ_DepthToInvert < depth || _fromNode.OBJ_DepthToInvert == null)
                {
                    _fromNode.OBJ_DepthToInvert = depth;
                }
            }
        }

        public override object GetValue(GridColumnInfo column)
        {
            //case when lazy loading from DB not allowed. time evaluation is expectedly heavy
            if (column.BoundColumn == "V_OBJ_LastInspectionDate")
            {
                // Served from the cached field; the database is hit only on the first read or
                // after InvalidateLastInspectionDate.
                return LastInspectionDate;
            }

            // The main-line key and node names are virtual columns answered from cached fields,
            // not from the entity.
            if(column.BoundColumn == "V_OBJ_MainLine")
            {
                return _mainLineSection?.OBJ_Key;
            }

            if (column.BoundColumn == "V_OBJ_MainLineFromNodeName")
            {
                return _mainLineFromNodeKey;
            }

            if (column.BoundColumn == "V_OBJ_MainLineToNodeName")
            {
                return _mainLineToNodeKey;
            }

            // Plain columns, and reference-selection columns whose reference object has been
            // created, go to the base model. Other columns that refer to an entity are read from
            // the cached objects.
            if (string.IsNullOrEmpty(column.RefersTo) ||
                 (column.IsReferenceSelection && ReferenceCreated(column)))
                return base.GetValue(column);

            // A column that refers to any other entity yields null.
            switch (column.RefersTo)
            {
                case NODE.ENT_NAME:
                    return GetNodeValue(column);
                case SECTION.ENT_NAME:
                    return GetSectionValue(column);
            }

            return null;
        }

        public override object GetValue(string boundColumn)
        {
            return base.GetValue(boundColumn);
        }

        private object GetNodeValue(GridColumnInfo column)
        {
            // An empty reference id means nothing is referenced, so no node value is shown.
            if (GetReferenceId(column) == Guid.Empty)
                return null;
            if (column.Reference == SECTION.OBJ_FromNode_REF_FIELD_NAME)
            {
                 // Read from the cached node object rather than from the database, so unsaved
                 // edits made through SetNodeValue show up here.
                 return _fromNode?.GetValue(column.RefDisplayPropertyName);
            }
            if (column.Reference == SECTION.OBJ_ToNode_REF_FIELD_NAME)
            {
                return _toNode?.GetValue(column.RefDisplayPropertyName);
            }
            return null;
        }

        private object GetSectionValue(GridColumnInfo column)
        {
            if (GetReferenceId(column) == Guid.Empty)
                return null;

            //virtual columns are updated part of grid update
            if (column.BoundColumn == MAINLINE_FROM_NODE_KEY) return _mainLineFromNodeKey;
            if (column.BoundColumn == MAINLINE_TO_NODE_KEY) return _mainLineToNodeKey;

            // Any other main-line column is read from the cached main-line section, or null when
            // there is none.
            return _mainLineSection?.GetValue(column.RefDisplayPropertyName);
        }

        public override void SetValue(GridColumnInfo column, object value)
        {
            // A section picked as its own main line is turned into null before it is stored.
            if (column.Reference == SECTION.OBJ_Section_REF_FIELD_NAME && value is Guid)
            {
                var refValue = (Guid)value;
                if (_section.OBJ_PK == refValue)
                {
                    value = null;//object cannot be in relationship with itself
                }
            }

            if (string.IsNullOrEmpty(column.RefersTo) || column.IsReferenceSelection)
            {
                base.SetValue(column, value);
                //UpdateReferences method should be executed after base.SetValue() method because the
                //base method checks first if the value is different from the old value (if the nodes are different).
                if (column.IsReferenceSelection) UpdateReferences(column, value);
                if (column.BoundColumn == "OBJ_FlowDir") InspectionDirUpdateHandler();
            }
            else
            {
                // Edits to properties of referenced nodes or of the main line go into the cached
                // entity objects. GetChanges queues those objects later.
                switch (column.RefersTo)
                {
                    case NODE.ENT_NAME:
                        SetNodeValue(column, value);
                        break;
                    case SECTION.ENT_NAME:
                        SetSectionValue(column, value);
                        break;
                }
            }
        }

        private void SetNodeValue(GridColumnInfo column, object value)
        {
            // Without a referenced id the edit is dropped, matching GetNodeValue, which shows
            // nothing in that case.
            if (GetReferenceId(column) == Guid.Empty)
                return;
            if (column.Reference == SECTION.OBJ_FromNode_REF_FIELD_NAME)
            {
                _fromNode?.SetValue(column.RefDisplayPropertyName, value);
            }
            else if (column.Reference == SECTION.OBJ_ToNode_REF_FIELD_NAME)
            {
                _toNode?.SetValue(column.RefDisplayPropertyName, value);
            }
        }

        private void SetSectionValue(GridColumnInfo column, object value)
        {
            // Same rule as SetNodeValue: no main-line reference means the edit is ignored.
            if (GetReferenceId(column) == Guid.Empty)
                return;
            _mainLineSection?.SetValue(column.RefDisplayPropertyName, value);
        }

        /// <summary>
        /// Intentionally empty; the LastInspectionDate cache is cleared only through
        /// InvalidateLastInspectionDate.
        /// </summary>
        public override void Invalidate()
        {
        }


        public override void Update(object dataObject)
        {
            // Both the local field and the base entity field are switched to the new object, so
            // base and derived reads agree.
            _section = (SECTION)dataObject;
            _entity = _section;

            Guid? currentNodeId;
            // A node is reloaded only when the stored reference differs from the cached node's PK.
            // Example: cached null and reference null compare equal, so nothing happens.
            // InspectionDirUpdateHandler runs once for each changed end.
            if ((_fromNode?.OBJ_PK) != _section.OBJ_FromNode_REF)
            {
                if (_section.OBJ_FromNode_REF != null)
                {
                    UpdateFromNode((Guid)_section.OBJ_FromNode_REF);
                }
                else
                {
                    _fromNode = null;
                    _fromNodInsp = null;
                }

                InspectionDirUpdateHandler();
            }

            currentNodeId = _toNode?.OBJ_PK;
            
            // Same comparison for the downstream end, using the cached node's PK taken on the line
            // above.
            if ( currentNodeId != _section.OBJ_ToNode_REF)
            {
                if (_section.OBJ_ToNode_REF != null)
                {
                    UpdateToNode((Guid) _section.OBJ_ToNode_REF);
                }
                else
                {
                    _toNode = null;
                    _toNodInsp = null;
                }

                InspectionDirUpdateHandler();
            }
        }

        private void UpdateReferences(GridColumnInfo column, object referenceId)
        {
            if (column.Reference == SECTION.OBJ_FromNode_REF_FIELD_NAME)
            {
                // DBNull or null clears both the node and its inspection. The handler runs even
                // when the same Guid was selected again.
                if (referenceId is DBNull || referenceId == null)
                {
                    _fromNode = null;
                    _fromNodInsp = null;   
                }
                else if (referenceId is Guid && ((Guid)referenceId) != _fromNode?.OBJ_PK)
                {
                    UpdateFromNode((Guid)referenceId);
                }
                InspectionDirUpdateHandler();
                return;
            }

            if (column.Reference == SECTION.OBJ_ToNode_REF_FIELD_NAME)
            {
                if (referenceId is DBNull || referenceId == null)
                {
                    _toNode = null;
                    _toNodInsp = null;
                }
                else if (referenceId is Guid && ((Guid) referenceId) != _toNode?.OBJ_PK )
                {
                    UpdateToNode((Guid)referenceId);
                }
                InspectionDirUpdateHandler();
                return;
            }

            // The main-line reference follows the same rules but does not notify
            // InspectionDirUpdateHandler.
            if (column.Reference == SECTION.OBJ_Section_REF_FIELD_NAME)
            {
                if (referenceId is DBNull || referenceId == null)
                {
                    _mainLineSection = null;
                    return;
                }

                if (referenceId is Guid && ((Guid) referenceId) != _mainLineSection?.OBJ_PK)
                {
                    UpdateMainLine((Guid)referenceId);
                }
            }
        }

        /// <summary>
        /// A node created through the to-node reference field wins over the Guid, and its first
        /// inspection is used; that node must have at least one. Otherwise the node and its latest
        /// inspection come from the provider, and a default inspection is created and saved when
        /// the node has none.
        /// </summary>
        private void UpdateToNode(Guid referenceId)
        {
            ObjectReference toNodeReference;
            if (_createdReferences.TryGetValue(SECTION.OBJ_ToNode_REF_FIELD_NAME, out toNodeReference))
            {
                _toNode = (NODE)toNodeReference.Object;
                _toNodInsp = _toNode.NODINSP.ElementAt(0);
                return;
            }

            _toNode = _dataProvider.GetNode(referenceId);
            _toNodInsp = _dataProvider.GetLatestNodInsp(referenceId);

            if (_toNode != null && _toNodInsp == null)
            {
                _toNodInsp = _dataProvider.CreateDefaultNodInspAndSave(_toNode);
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Indicates whether there is at least one connected observation
        /// </summary>
        /// <returns><c>true</c> if a connected observation exists, otherwise <c>false</c></returns>
        public bool IsConnectedWithObservations()
        {
            // A null array makes the comparison null, which counts as false.
            return _connectedObservationIds?.Length > 0;
        }

        /// <summary>
        /// Sets the connected observation ids.
        /// </summary>
        /// <param name="connectedObservationsId">The connected observations identifier.</param>
        internal void SetConnectedObservationIds(IEnumerable<Guid> connectedObservationsId)
        {
            // Materialised into an array so later checks do not re-enumerate the source.
            _connectedObservationIds = connectedObservationsId.ToArray();
        }

        /// <summary>
        /// Sets references that depend on mainline that were selected. After save the reference
        /// will be referenced. This is useful for case when multiple objects of section are definition
        /// when main lines are not present in Db.
        /// </summary>
        /// <param name="mainLine">The main line.</param>
        /// <param name="mainLineFromNode">From node.</param>
        /// <param name="mainLineToNode">To node.</param>
        internal void SetMainLineReference(SECTION mainLine, NODE mainLineFromNode, NODE mainLineToNode)
        {
            // A null main line is ignored and leaves any existing main line in place.
            if (mainLine == null) return;
            _mainLineSection = mainLine;
            // The node keys are captured when this method is called and show in the virtual
            // columns until UpdateMainLine or this method runs again.
            _mainLineFromNodeKey = mainLineFromNode?.GetKey();
            _mainLineToNodeKey = mainLineToNode?.GetKey();
        }

        /// <summary>
        /// Same lookup order as UpdateToNode: created reference first, then the provider, and a
        /// saved default inspection when the node has none.
        /// </summary>
        private void UpdateFromNode(Guid referenceId)
        {
            ObjectReference fromNodeReference;
            if (_createdReferences.TryGetValue(SECTION.OBJ_FromNode_REF_FIELD_NAME, out fromNodeReference))
            {
                _fromNode = (NODE)fromNodeReference.Object;
                _fromNodInsp = _fromNode.NODINSP.ElementAt(0);
                return;
            }

            _fromNode = _dataProvider.GetNode(referenceId);
            _fromNodInsp = _dataProvider.GetLatestNodInsp(referenceId);

            if (_fromNode != null && _fromNodInsp == null)
            {
                _fromNodInsp = _dataProvider.CreateDefaultNodInspAndSave(_fromNode);   
            }
        }

        /// <summary>
        /// For a main line created through the reference field the virtual node-key columns are
        /// cleared. For a stored main line the keys of its end nodes are looked up.
        /// </summary>
        private void UpdateMainLine(Guid referenceId)
        {
            ObjectReference mainLineReference;
            if (_createdReferences.TryGetValue(SECTION.OBJ_Section_REF_FIELD_NAME, out mainLineReference))
            {
                _mainLineSection = (SECTION)mainLineReference.Object;
                _mainLineFromNodeKey = null;
                _mainLineToNodeKey = null;
                return;
            }

            _mainLineSection = _dataProvider.GetSection(referenceId);
            _mainLineFromNodeKey = _mainLineSection.OBJ_FromNode_REF.HasValue ? _dataProvider.GetNode(_mainLineSection.OBJ_FromNode_REF.Value)?.GetKey() : null ;
            _mainLineToNodeKey = _mainLineSection.OBJ_ToNode_REF.HasValue ? _dataProvider.GetNode(_mainLineSection.OBJ_ToNode_REF.Value)?.GetKey() : null;
        }

        internal void PerformAutonaming(GridModelBindingList<SecInspRowModel> inspections)
        {
            // In strang projects, an edit to either node reference field first resolves the nodes.
            // The prefix match also covers composite columns such as OBJ_FromNode_REF|OBJ_Group.
            if (WCProject.CurrentProject.IsStrang)
            {   
                //Strang is a special case when from and to node model introduced new node/reference to new node
                if (_fieldsModified.Keys.Any(t=>t.StartsWith(SECTION.OBJ_FromNode_REF_FIELD_NAME)||t.StartsWith(SECTION.OBJ_ToNode_REF_FIELD_NAME)))
                {
                    UpdateStrangNodeReference();
                }
            }
            // The keys are read after that resolution, so they reflect any node swapped in from
            // the database.
            string fromNodeKey = _fromNode?.OBJ_Key;
            string toNodeKey = _toNode?.OBJ_Key;

            string fromNodeAssetNumber = _fromNode?.OBJ_AssetNumber;
            string toNodeAssetNumber = _toNode?.OBJ_AssetNumber;

            var autoNamingService = new AutoNamingService();

            // ShouldTruncateLongPaths is true only when the user database is an Access database.
            var context = new RegenerateAutonamingContext
            {
                DbContext = WCProject.CurrentProject.UserDatabase.Entity,
                AutonamingFormat = ProjectInstance.GetAutonamingFormat(),
                ShouldTruncateLongPaths = WCProject.CurrentProject.UserDatabase.GetDatabaseType() == DatabaseType.ACCESS
            };

            // If RunForContNumber yields a key, it becomes OBJ_Key and the method stops; the asset
            // number is not touched in that case.
            if (DataObject is SECTION section && RegenerateAutonamingKeys.RunForContNumber(context, autoNamingService, section, out var newKey))
            {
                SetValue(nameof(SECTION.OBJ_Key), newKey);
                return;
            }

            // The edited start date of each inspection is preferred over the stored one, and nulls
            // are skipped. Min over an all-null or empty sequence gives null, which becomes
            // DateTime.MinValue.
            DateTime oldestInspectionDate = inspections
                .Select(x => x.GetModifiedInsStartDateTime() ?? (x.DataObject as SECINSP)?.INS_StartDate)
                .Where(x => x.HasValue)
                .Min() ?? DateTime.MinValue;

            var parameters = new SectionAutoNamingParameters
            {
                SectionPk = Id,
                IsLateral = GetStringValue("OBJ_Type") == "LAT",
                FromNodeKey = fromNodeKey,
                ToNodeKey = toNodeKey,
                FromNodeAssetNumber = fromNodeAssetNumber,
                ToNodeAssetNumber = toNodeAssetNumber,
                SectionPlrSuffix = GetStringValue("OBJ_PLRSuffix"),
                SectionObjGroup = GetStringValue("OBJ_Group"),
                SectionAssetNumber = GetStringValue("OBJ_AssetNumber"),
                OldestInspectionDate = oldestInspectionDate
            };

            // Start and end node keys are added only when the project's naming uses them for this
            // section kind.
            if (ProjectInstance.HasStartEndNodeReference(parameters.IsLateral))
            {
                AddStartEndNodeParametrs(parameters, inspections, fromNodeKey, toNodeKey);
            }

            // Only values the service actually returns are written; null results leave the current
            // asset number or key unchanged.
            ObjectAutoNamingResult result = autoNamingService.GetName(parameters);
            if (result.NewAssetNumber != null)
            {
                SetValue("OBJ_AssetNumber", result.NewAssetNumber);
            }

            if (result.NewKey != null)
            {
                SetValue(nameof(SECTION.OBJ_Key), result.NewKey);
            }
        }

        private void AddStartEndNodeParametrs(SectionAutoNamingParameters parameters, GridModelBindingList<SecInspRowModel> inspections, string fromNodeKey, string toNodeKey)
        {
            // Takes the direction of the earliest inspection, ordered by date and then time;
            // missing inspections or a null direction give 1. Direction 1 keeps from→to as
            // start→end; any other value swaps them. Example: earliest direction 2 gives
            // StartNodeKey = toNodeKey.
            int inspectionDir = inspections
                .OrderBy(insp => insp.GetValue("INS_StartDate"))
                .ThenBy(insp => insp.GetValue("INS_StartTime"))
                .Select(insp => (int?)insp.GetValue("INS_InspectionDir"))
                .FirstOrDefault() ?? 1;

            if (inspectionDir == 1)
            {
                parameters.StartNodeKey = fromNodeKey;
                parameters.EndNodeKey = toNodeKey;
                return;
            }

            parameters.StartNodeKey = toNodeKey;
            parameters.EndNodeKey = fromNodeKey;
        }

        /// <summary>
        /// Update/set node references for new "pipeline strang sovling"
        /// </summary>
        private void UpdateStrangNodeReference()
        {
            // Each cached node is replaced by a stored node with the same strang key when one
            // exists. If the PK changed, the created reference is dropped so the temporary node is
            // not inserted. The resulting PK, or null for a blank key, is then written to the
            // reference field.
            if (_fromNode != null)
            {
                Guid oldKey = _fromNode.OBJ_PK;
                _fromNode = DefaultNodeKeyAndUpdateReference(_fromNode);
                _fromNodInsp = _fromNode?.NODINSP.FirstOrDefault();
                if ((_fromNode?.OBJ_PK ?? Guid.Empty) != oldKey)
                {
                    _createdReferences.Remove(SECTION.OBJ_FromNode_REF_FIELD_NAME);
                }

                SetValue(SECTION.OBJ_FromNode_REF_FIELD_NAME, _fromNode?.OBJ_PK);
            }

            if (_toNode != null)
            {
                Guid oldKey = _toNode.OBJ_PK;
                _toNode = DefaultNodeKeyAndUpdateReference(_toNode);
                _toNodInsp = _toNode?.NODINSP.FirstOrDefault();
                if ((_toNode?.OBJ_PK ?? Guid.Empty) != oldKey)
                {
                    _createdReferences.Remove(SECTION.OBJ_ToNode_REF_FIELD_NAME);
                }

                SetValue(SECTION.OBJ_ToNode_REF_FIELD_NAME, _toNode?.OBJ_PK);
            }
        }

        /// <summary>
        /// Node has not SortOrder set, we need to get its value and save it; otherwise the wrong order of NODE
        /// records in changeset would cause FK violation dusing Update DB
        /// </summary>
        internal void UpdateCreatedReferenceNodesSortOrder()
        {
            // The next sort order is the highest among non-deleted nodes plus one, or 1 when none
            // has a value. Example: a maximum of 41 gives the from-node 42 and the to-node 43.
            int sortOrder = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => 
                context.NODE .Where(nod => nod.OBJ_Deleted == null).Select(nod => nod.OBJ_SortOrder).Max() ?? 0) + 1;

            if (_createdReferences.TryGetValue(SECTION.OBJ_FromNode_REF_FIELD_NAME, out ObjectReference fromNodeCreatedReference))
            {
                fromNodeCreatedReference.Object.SetValue(nameof(NODE.OBJ_SortOrder), sortOrder++);
            }

            if (_createdReferences.TryGetValue(SECTION.OBJ_ToNode_REF_FIELD_NAME, out ObjectReference toNodeCreatedReference))
            {
                toNodeCreatedReference.Object.SetValue(nameof(NODE.OBJ_SortOrder), sortOrder); //last use of sortOrder, increment not needed
            }
        }

        public void TransferToNodesAndInspections(SECINSP sourceInspection)
        {
            // Each end is handled only when both its node and its node inspection are cached. The
            // node is paired with the section and the node inspection with sourceInspection.
            if (_fromNode != null && _fromNodInsp != null)
            {
                WCProject.CurrentProject.ObjectCreator.PerformTransferTo(_fromNode, _section);
                WCProject.CurrentProject.ObjectCreator.PerformTransferTo(_fromNodInsp, sourceInspection);
            }

            if (_toNode != null && _toNodInsp != null)
            {
                WCProject.CurrentProject.ObjectCreator.PerformTransferTo(_toNode, _section);
                WCProject.CurrentProject.ObjectCreator.PerformTransferTo(_toNodInsp, sourceInspection);
            }    
        }

        internal ValueList GetInspDirValueList(ValueList templateList)
        {
            // Without both nodes the result is a copy of the template, or null when the template
            // is null.
            if (_fromNode == null || _toNode == null) return templateList?.Clone();
            var list = new ValueList();

            // Example with from "A", to "B": flow 1 gives "A <downstream> B" for item 1 and "B
            // <upstream> A" for item 2. Flow 2 reverses both, giving "B <downstream> A" and "A
            // <upstream> B". Any other flow value gives "A (--) B" and "B (--) A".
            string fromNodeKey = _fromNode?.OBJ_Key ?? "";
            string toNodeKey = _toNode?.OBJ_Key ?? "";
            //Section can be new or not, we integrate DB values - they are actual or new values
            int sectionDir = Convert.ToInt32(GetValue("OBJ_FlowDir"));

            //flow in dir is true if flow direction is downstream or upstream
            bool flowInDir = sectionDir == 1 || sectionDir == 2;

            // Template items are expected to hold string data values, because they are cast to
            // string in the switch below.
            foreach (var item in templateList.ValueListItems)
            {
                ValueListItem newItem;
                switch ((string)item.DataValue)
                {
                    case "1":
                        newItem = (sectionDir != 2)
                            ? new ValueListItem(1, $"{fromNodeKey} {(flowInDir ? TranslationsFromGridDataSource.DownstreamLabel() : "(--)")} {toNodeKey}")
                            : new ValueListItem(1, $"{toNodeKey} {TranslationsFromGridDataSource.DownstreamLabel()} {fromNodeKey}");
                        break;
                    case "2":
                        newItem = (sectionDir != 2)
                            ? new ValueListItem(2, $"{toNodeKey} {(flowInDir ? TranslationsFromGridDataSource.UpstreamLabel() : "(--)")} {fromNodeKey}")
                            : new ValueListItem(2, $"{fromNodeKey} {TranslationsFromGridDataSource.UpstreamLabel()} {toNodeKey}");
                        break;
                    default:
                        // With no defined flow direction, every other non-empty item is relabelled
                        // "(--)"; otherwise its template text is kept.
                        newItem = !flowInDir && !string.IsNullOrEmpty(item.DataValue?.ToString())
                            ? new ValueListItem(item.DataValue, "(--)")
                            : new ValueListItem(item.DataValue, item.DisplayText);
                        break;
                }

                list.ValueListItems.Add(newItem);
            }

            return list;
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public int CompareTo(object obj)
        {
            // Null or any other type raises ArgumentException instead of being ordered.
            if (obj == null || !(obj is SectionRowModel))
            {
                throw new ArgumentException("Compared object must be of type SectionRowModel");
            }
            return CompareTo((SectionRowModel)obj);
        }

        public int CompareTo(SectionRowModel other)
        {
            // Rows are ordered by the section sort order, with null treated as 0. Example: null
            // against 3 gives -1. The other row's order is read through its DataObject.
            int currentSort = _section.OBJ_SortOrder ?? 0;
            int otherSort = ((SECTION)other.DataObject).OBJ_SortOrder ?? 0;
            if (currentSort < otherSort)
            {
                return -1;
            }
            if (currentSort == otherSort)
            {
                return 0;
            }
            return 1;
        }

        public void ConnectTolateral()
        {
            // Only lateral sections act: the first observation whose lateral reference is this
            // section is connected to it and saved in the same context.
            if (IsLateral)
            {
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
                {
                    SECOBS obs = context.SECOBS.Where(t => t.OBS_LateralSection_REF == Id).FirstOrDefault();
                    if (obs != null)
                    {
                        obs.ConnectToLateral(_section, true);
                        context.SaveChanges(false);
                    }
                });
            }
        }

        /// <summary>
        /// Stages swapped node references as pending field edits and swaps the cached nodes. Both
        /// nodes must be cached, since their PKs are read directly. Follow with
        /// SwitchFlowDirAndSave or CancelDirectionFlip.
        /// </summary>
        internal void SetFlowDirFlipped()
        {
            _fieldsModified[SECTION.OBJ_FromNode_REF_FIELD_NAME] = _toNode.OBJ_PK;
            _fieldsModified[SECTION.OBJ_ToNode_REF_FIELD_NAME] = _fromNode.OBJ_PK;
            SetNodes(_toNode, _fromNode);
        }

        internal void SwitchFlowDirAndSave()
        {
            // Reads the entries staged by SetFlowDirFlipped, so that method must run first. It
            // writes them into the entity and removes them from the pending edits.
            MergeField(SECTION.OBJ_FromNode_REF_FIELD_NAME, _fieldsModified[SECTION.OBJ_FromNode_REF_FIELD_NAME]);
            MergeField(SECTION.OBJ_ToNode_REF_FIELD_NAME, _fieldsModified[SECTION.OBJ_ToNode_REF_FIELD_NAME]);
            _fieldsModified.Remove(SECTION.OBJ_FromNode_REF_FIELD_NAME);
            _fieldsModified.Remove(SECTION.OBJ_ToNode_REF_FIELD_NAME);

            // The stored geometry is reversed so its drawing direction matches the swapped nodes;
            // if it cannot be parsed, null is written.
            var shape = ShapeWKT.Parse(_section.OBJ_Shape_WKT);
            if (shape != null)
            {
                shape.ReverseShape();
            }
            MergeField(SECTION.OBJ_Shape_WKT_FIELD_NAME, shape?.ToWKTString());
            // Every OBJ_From* property except the node reference is swapped with its OBJ_To
            // counterpart. Substring(8) strips "OBJ_From", so OBJ_FromNodeDepth pairs with
            // OBJ_ToNodeDepth. Each such property needs a matching OBJ_To property.
            var reverseProperties = _section.GetType().GetProperties().Where(p => p.Name.StartsWith("OBJ_From") && p.Name != SECTION.OBJ_FromNode_REF_FIELD_NAME);
            foreach (var p in reverseProperties)
            {
                PropertyInfo pReverse = _section.GetType().GetProperty("OBJ_To" + p.Name.Substring(8));
                var backup = pReverse.GetValue(_section);
                MergeField(pReverse.Name, p.GetValue(_section));
                MergeField(p.Name, backup);
            }

            // Uses base.GetChanges, not this override, so the cached nodes, node inspections and
            // main line are not part of this save.
            _dataProvider.SaveChanges(base.GetChanges());
        }

        internal void CancelDirectionFlip()
        {
            // Swapping the cached nodes back and dropping the staged entries returns the row to
            // its state before SetFlowDirFlipped.
            SetNodes(_toNode, _fromNode);
            _fieldsModified.Remove(SECTION.OBJ_FromNode_REF_FIELD_NAME);
            _fieldsModified.Remove(SECTION.OBJ_ToNode_REF_FIELD_NAME);
        }
    }
}
