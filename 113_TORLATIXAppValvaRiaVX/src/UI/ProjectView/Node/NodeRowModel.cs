/*
 * Wraps one NODE entity as an editable grid row, with edits tracked as field changes by the base
 * edit model. Merge copies the plain field edits onto the entity and then rebuilds its WKT shape
 * from any edited cover or chamber coordinates, depth to invert and type. It also renames
 * connected sections and lowers their end depths, collecting them so that GetChanges reports them
 * as Modified. For region nodes it can shift inspection observations by the chamber's move. Rows
 * sort by OBJ_SortOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Infrastructure;
using WCProject = TORLATIX.ValvaRia.WCProject;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    public class NodeRowModel : EditModelBase, IMainObjectRowModel, IComparable, IComparable<NodeRowModel>
    {
        #region Fields

        /// <summary>
        /// The entity this row edits. Update replaces it together with the base _entity, so both
        /// refer to the same object.
        /// </summary>
        private NODE _node;
        /// <summary>
        /// Cached result of the data provider query. It is only meaningful while
        /// _isValidLastInspectionDate is true.
        /// </summary>
        private DateTime? _lastInspectionDate;
        /// <summary>
        /// Starts false, so the first read of LastInspectionDate queries the provider.
        /// InvalidateLastInspectionDate clears it again.
        /// </summary>
        private bool _isValidLastInspectionDate;
        private readonly ILogger _logger = Logger.Get<NodeRowModel>(VXComponent.UI);

        /// <summary>
        /// Maps axis letters to the bound column names of the cover point. Merge leaves these
        /// columns out of the plain field merge because they feed the rebuilt shape instead.
        /// </summary>
        private readonly Dictionary<string, string> _coverFieldsMapping = new Dictionary<string, string>
        {
            { "X", "V_OBJ_Shape_WKT_X" },
            { "Y", "V_OBJ_Shape_WKT_Y" },
            { "Z", "V_OBJ_Shape_WKT_Z" }
        };

        /// <summary>
        /// Same mapping for the chamber point (SMP columns). WasRegionNodePositionChanged also
        /// checks edits against these columns.
        /// </summary>
        private readonly Dictionary<string, string> _chamberFieldsMapping = new Dictionary<string, string>
        {
            { "X", "V_OBJ_Shape_WKT_SMP_X" },
            { "Y", "V_OBJ_Shape_WKT_SMP_Y" },
            { "Z", "V_OBJ_Shape_WKT_SMP_Z" }
        };

        private readonly Dictionary<string, string> _depthFieldsMapping = new Dictionary<string, string>
        {
            { "OBJ_DepthToInvert", "OBJ_DepthToInvert" }
        };

        /// <summary>
        /// Sections changed by ApplyAutoNamingForConnectedSections or
        /// ChangeSectionsDepthIfNecessary. GetChanges appends them to the Modified entities.
        /// </summary>
        private List<SECTION> _modifiedSections = new List<SECTION>();

        #endregion

        #region Properties

        public override Guid Id => _node.OBJ_PK;

        public override bool MetaDB => false;

        public string Key => _node.OBJ_Key;

        /// <summary>
        /// Lazy value: the flag is set before the query, so a reload happens only after
        /// InvalidateLastInspectionDate.
        /// </summary>
        private DateTime? LastInspectionDate
        {
            get
            {
                if (!_isValidLastInspectionDate)
                {
                    _isValidLastInspectionDate = true;
                    UpdateLastInspectionDate();
                }
                return _lastInspectionDate;
            }
            set => _lastInspectionDate = value;
        }

        /// <summary>
        /// Sections whose From-node depth ChangeSectionsDepthIfNecessary treats as this node's.
        /// Both lists must be set before the autonaming and depth methods run, because Concat and
        /// foreach need non-null sequences.
        /// </summary>
        public List<SECTION> ConnectedFromSections { get; internal set; }

        public List<SECTION> ConnectedToSections { get; internal set; }

        #endregion

        public NodeRowModel(NODE node, ViewModelDataProvider dataProvider, bool isNew = false)
            : base(node, dataProvider)
        {
            _node = node;
            IsNew = isNew;
        }

        /// <summary>
        /// The clone shares the same NODE entity instead of a copy. isNew falls back to false.
        /// </summary>
        public override EditModelBase Clone()
        {
            return new NodeRowModel(_node, _dataProvider) { IsClone = true };
        }

        /// <summary>
        /// A new node has no stored inspection yet, so its first NODINSP is used, and at least one
        /// must exist. Otherwise the latest stored inspection is used. If there is none, a "TVI"
        /// inspection is created and wrapped as new.
        /// </summary>
        internal NodInspRowModel GetCurrentInspectionRowModel()
        {
            if (IsNew)
            {
                return new NodInspRowModel(_node.NODINSP.ElementAt(0), _dataProvider, isNew: true);
            }

            var nodeInspection = _dataProvider.GetLatestNodInsp(Id);

            if (nodeInspection == null)
            {
                nodeInspection = WCProject.CurrentProject.ObjectCreator.NewInspection(_node, true, "TVI");
                return new NodInspRowModel(nodeInspection, _dataProvider, isNew: true);
            }

            return new NodInspRowModel(nodeInspection, _dataProvider, isNew: false);
        }

        public int GetInspectionsCount()
        {
            return _dataProvider.GetNodInspCount(Id);
        }

        public int GetDocumentsCount()
        {
            return _dataProvider.GetNodDocCount(Id);
        }

        internal void InvalidateLastInspectionDate()
        {
            _isValidLastInspectionDate = false;
        }

        private DateTime? UpdateLastInspectionDate()
        {
            return _lastInspectionDate = _dataProvider.GetNodLastInspectionDate(Id);
        }

        /// <summary>
        /// The last inspection date column comes from the lazy cache rather than from an entity
        /// field.
        /// </summary>
        public override object GetValue(GridColumnInfo column)
        {
            if (column.BoundColumn == "V_OBJ_LastInspectionDate")
            {
                return LastInspectionDate;
            }

            return base.GetValue(column);
        }

        internal IList<NodInspRowModel> GetInspections()
        {
            return _dataProvider.GetNodeInspections(Id);
        }

        internal IEnumerable<ObservationRowModel> GetObservations(IList<NodInspRowModel> inspections)
        {
            // Flattens the observations of every given inspection. The provider is queried only
            // when the result is enumerated.
            return inspections.SelectMany(x => _dataProvider.GetNodeObservations(x.Id));
        }

        /// <summary>
        /// Parameters come from GetValue, so pending edits count. The asset number is written only
        /// while it is still empty, but the key is replaced whenever the service returns one.
        /// </summary>
        internal void PerformAutonaming()
        {
            var autoNamingService = new AutoNamingService();
            var autoNamingParameters = new NodeAutoNamingParameters
            {
                NodePk = Id,
                NodeObjGroup = GetValue("OBJ_Group")?.ToString(),
                NodeAssetNumber = GetValue("OBJ_AssetNumber")?.ToString(),
                NodeObjGroupNo = GetValue("OBJ_GroupNo")?.ToString()
            };

            var result = autoNamingService.GetName(autoNamingParameters);

            if (string.IsNullOrEmpty(GetValue("OBJ_AssetNumber")?.ToString()) && result.NewAssetNumber != null)
            {
                SetValue("OBJ_AssetNumber", result.NewAssetNumber);
            }
                
            if (result.NewKey != null)
            {
                SetValue("OBJ_Key", result.NewKey);
            }
        }

        /// <summary>
        /// The key is assigned only when it differs from the current one. A non-blank asset number
        /// is assigned even if it is unchanged, which still marks the section as modified.
        /// </summary>
        internal void ApplyAutoNamingForConnectedSections()
        {
            var autoNamingService = new AutoNamingService();
            var sections = ConnectedFromSections.Concat(ConnectedToSections);

            foreach (var section in sections)
            {
                bool wasModified = false;
                var result = autoNamingService.GetName(section);

                if (result.NewKey != null && section.OBJ_Key != result.NewKey)
                {
                    section.OBJ_Key = result.NewKey;
                    wasModified = true;
                }

                if (!string.IsNullOrWhiteSpace(result.NewAssetNumber))
                {
                    section.OBJ_AssetNumber = result.NewAssetNumber;
                    wasModified = true;
                }

                if (wasModified)
                {
                    _modifiedSections.Add(section);
                }
            }
        }

        /// <summary>
        /// Depths are only ever lowered toward the node's depth. Example: node depth 2.5 with a
        /// section From depth of 3.0 gives 2.5, while 2.0 stays. A null section depth compares
        /// false and is left alone.
        /// </summary>
        internal void ChangeSectionsDepthIfNecessary()
        {
            var depth = GetDepth();

            if (!depth.HasValue)
            {
                return;
            }

            AddDepthToModifiedSections(depth, ConnectedFromSections, sec =>
            {
                if (depth < sec.OBJ_FromNodeDepth)
                {
                    sec.OBJ_FromNodeDepth = depth;
                    return true;
                }
                return false;
            });

            AddDepthToModifiedSections(depth, ConnectedToSections, sec =>
            {
                if (depth < sec.OBJ_ToNodeDepth)
                {
                    sec.OBJ_ToNodeDepth = depth;
                    return true;
                }
                return false;
            });
        }

        private void AddDepthToModifiedSections(decimal? depth, List<SECTION> sections, Func<SECTION, bool> shouldBeModified)
        {
            if (!depth.HasValue)
            {
                return;
            }

            foreach (var section in sections)
            {
                // The predicate both writes the new depth and reports whether it did.
                if (shouldBeModified(section))
                {
                    _modifiedSections.Add(section);
                }
            }
        }

        /// <summary>
        /// Scores only non-deleted inspections of this node. It returns true when scoring ran and
        /// false when the node has no such inspection.
        /// </summary>
        public bool PerformAutoScoring()
        {
            var inspections = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.NODINSP.Where(insp => insp.INS_Node_FK == Id && insp.INS_Deleted == null));
            if (inspections.Any())
            {
                AutoScoringCommon.DoAutoScoring(inspections, false, null);
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when any edit affects the shape: cover or chamber coordinates, depth to invert, or
        /// node type.
        /// </summary>
        public bool WasShapeModified()
        {
            return WasCoverShapeModified() ||
                   WasChamberShapeModified() ||
                   WasDepthToInvertModified() ||
                   WasTypeChanged();
        }

        public bool WasCoverShapeModified()
        {
            return _fieldsModified.ContainsKey("V_OBJ_Shape_WKT_X")
                || _fieldsModified.ContainsKey("V_OBJ_Shape_WKT_Y")
                || _fieldsModified.ContainsKey("V_OBJ_Shape_WKT_Z");
        }

        public bool WasChamberShapeModified()
        {
            return _fieldsModified.ContainsKey("V_OBJ_Shape_WKT_SMP_X")
                || _fieldsModified.ContainsKey("V_OBJ_Shape_WKT_SMP_Y")
                || _fieldsModified.ContainsKey("V_OBJ_Shape_WKT_SMP_Z");
        }

        public bool WasDepthToInvertModified()
        {
            return _fieldsModified.ContainsKey("OBJ_DepthToInvert");
        }

        public bool WasTypeChanged()
        {
            return _fieldsModified.ContainsKey("OBJ_Type");
        }

        /// <summary>
        /// Rewrites the stored WKT with the Manual measurement type. An unparsable or pointless
        /// shape is left as it is.
        /// </summary>
        public void MarkShapeAsManual()
        {
            var nodeShape = ShapeWKT.Parse(_node.OBJ_Shape_WKT);
            if (nodeShape == null || nodeShape.Points.Count() == 0)
                return;

            _node.OBJ_Shape_WKT = nodeShape.ToWKTString(MeasurementType.Manual);
        }

        /// <summary>
        /// Adds the collected sections to the base change set. The set must already hold a Modified
        /// list.
        /// </summary>
        public override EditModelChanges GetChanges()
        {
            var changes = base.GetChanges();
            changes.UserDBObjects[System.Data.Entity.EntityState.Modified].AddRange(_modifiedSections);

            return changes;
        }

        public override void Invalidate()
        {
        }

        /// <summary>
        /// Also swaps the base _entity, so that GetValue and Merge keep working on the new object.
        /// </summary>
        public override void Update(object dataObject)
        {
            _node = (NODE)dataObject;
            _entity = _node;
        }

        public int CompareTo(object obj)
        {
            if (obj == null || !(obj is NodeRowModel))
            {
                throw new ArgumentException("Compared object must be of type SectionRowModel");
            }

            var other = (NodeRowModel)obj;
            return CompareTo(other);
        }

        /// <summary>
        /// A missing sort order counts as 0. Example: null against 5 returns -1, and 3 against 3
        /// returns 0.
        /// </summary>
        public int CompareTo(NodeRowModel other)
        {
            var thisOrder = _node.OBJ_SortOrder ?? 0;
            var otherOrder = ((NODE)other.DataObject).OBJ_SortOrder ?? 0;

            if (thisOrder < otherOrder)
            {
                return -1;
            }
            if (thisOrder == otherOrder)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// The plain fields, including OBJ_Type and OBJ_DepthToInvert, are merged first, so the
        /// shape rebuild below reads the updated type from the entity. Coordinate columns never
        /// reach MergeField and only change the shape.
        /// </summary>
        public override void Merge()
        {
            if (!HasChanges())
            {
                return;
            }

            var mappings = new[] { _coverFieldsMapping, _chamberFieldsMapping };

            foreach (var field in _fieldsModified.Where(f => mappings.All(m => !m.ContainsValue(f.Key))))
            {
                MergeField(field.Key, field.Value);
            }

            // Edits that don't touch the shape need no rebuild.
            if (!WasShapeModified())
                return;

            try
            {
                // A point is null unless one of its columns was edited. CreateUpdatedShape gets
                // the current WKT, the depth, both points, the type, the deepest pipe depth with
                // its Z, and whether the type changed. A null result stores a null WKT.
                var coverPoint = GetModifiedNodeShapeField(_coverFieldsMapping);
                var chamberPoint = GetModifiedNodeShapeField(_chamberFieldsMapping);
                var lowconnectedPipeDepthLevel = GetLowestconnectedPipeDepthWithZLevel(ConnectedFromSections, ConnectedToSections);

                _node.OBJ_Shape_WKT = NodePointHelper.CreateUpdatedShape(
                    ShapeWKT.Parse(((NODE)_entity).OBJ_Shape_WKT),
                    GetDepth().HasValue ? (double?)GetDepth() : null,
                    coverPoint,
                    chamberPoint,
                    ((NODE)_entity).OBJ_Type,
                    lowconnectedPipeDepthLevel.HasValue ? (double?)lowconnectedPipeDepthLevel.Value.Item1 : null,
                    lowconnectedPipeDepthLevel.HasValue ? (double?)lowconnectedPipeDepthLevel.Value.Item2 : null,
                    _fieldsModified.Keys.Contains("OBJ_Type"))?.ToWKTString();
            }
            catch (Exception ex)
            {
                // On failure the assignment doesn't happen, so the previous WKT remains and only a
                // log entry records the node.
                _logger.Exception(ex, $"Cannot update shape of node. Node PK = {(_entity as NODE).OBJ_PK}");
            }
        }

        /// <summary>
        /// Takes the From section with the largest From depth and the To section with the largest
        /// To depth, then keeps whichever is deeper, paired with its pipe Z. Example: From depths
        /// 1.2 and 2.0 with a To depth of 1.8 give (2.0, that pipe's Z). A null From list returns
        /// null, but empty lists yield a tuple of two nulls.
        /// </summary>
        internal static (decimal?, decimal?)? GetLowestconnectedPipeDepthWithZLevel(IEnumerable<SECTION> connectedFromSections, IEnumerable<SECTION> connectedToSections)
        {
            if (connectedFromSections == null)
                return null;
            return
                (connectedFromSections.OrderByDescending(x => x.OBJ_FromNodeDepth).Take(1).Select(x => (x.OBJ_FromNodeDepth, x.V_OBJ_FromNodePipe_Z)))
                .Concat(connectedToSections != null ? connectedToSections.OrderByDescending(x => x.OBJ_ToNodeDepth).Take(1).Select(x => (x.OBJ_ToNodeDepth, x.V_OBJ_ToNodePipe_Z)) : Enumerable.Empty<(decimal?, decimal?)>()).OrderByDescending(x => x.Item1).FirstOrDefault();
        }

        /// <summary>
        /// Computes a shape string without merging. When no coordinate column was edited, the
        /// entity's WKT is returned unchanged.
        /// </summary>
        internal string GetAdjustedNodeShapeWkt()
        {
            var coverPoint = GetModifiedNodeShapeField(_coverFieldsMapping);
            var chamberPoint = GetModifiedNodeShapeField(_chamberFieldsMapping);

            if (coverPoint == null && chamberPoint == null)
            {
                return ((NODE)_entity).OBJ_Shape_WKT;
            }

            var depth = GetDepth();
            // A depth of null or zero is derived from the cover point, edited or stored, minus the
            // edited chamber point. Example: cover Z 100.0 and chamber Z 97.5 give 2.5.
            if (chamberPoint != null && (depth == null || depth == 0) && (coverPoint ?? GetUnmodifiedNodeShapeField(_coverFieldsMapping)) is Point3D covPoint)
            {
                depth = (decimal)(covPoint.Z - chamberPoint.Value.Z);
            }

            string nodeShapeText;
            // Choosing the helper: with both points, cover is applied first and chamber is applied
            // to that result. With only cover, the vector-update helper is used. With only
            // chamber, the chamber helper is used.
            if (coverPoint != null && chamberPoint != null)
            {
                nodeShapeText = NodeShapePointHelper.Cover.UpdatePoint(_node.OBJ_Shape_WKT, coverPoint.Value, depth);
                nodeShapeText = NodeShapePointHelper.Chamber.UpdatePoint(nodeShapeText, chamberPoint.Value, depth);
            }
            else if (coverPoint != null && chamberPoint == null)
            {
                nodeShapeText = NodeShapePointHelper.CoverVectorUpdate.UpdatePoint(_node.OBJ_Shape_WKT, coverPoint.Value, depth);
            }
            else
            {
                nodeShapeText = NodeShapePointHelper.Chamber.UpdatePoint(_node.OBJ_Shape_WKT, chamberPoint.Value, depth);
            }

            return nodeShapeText;
        }

        /// <summary>
        /// Reads stored values straight from the entity, ignoring edits. Missing or non-decimal
        /// values become 0.
        /// </summary>
        private Point3D? GetUnmodifiedNodeShapeField(Dictionary<string, string> fieldPointMapping)
        {
            var fieldsWithValues = fieldPointMapping
                .ToDictionary(
                    f => f.Key,
                    f => (double)(((NODE)_entity).GetValue(f.Value) as decimal?).GetValueOrDefault());

            return new Point3D(fieldsWithValues["X"], fieldsWithValues["Y"], fieldsWithValues["Z"]);
        }

        /// <summary>
        /// Only REG nodes count, and only when at least one chamber column was edited.
        /// </summary>
        public bool WasRegionNodePositionChanged()
        {
            if (_node.OBJ_Type != "REG")
                return false;

            if (_fieldsModified.Any(x => _chamberFieldsMapping.ContainsValue(x.Key)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shift vector: the chamber coordinates now on the entity minus those of the node returned
        /// by the data provider. UpdateObservations adds it to every observation.
        /// </summary>
        public EditModelChanges CalculateNewObservationsPositions()
        {
            var prevNodeLocation = _dataProvider.GetNode(_node.OBJ_PK);

            Vector3D vector = new Vector3D(
                (double)(_node.V_OBJ_Shape_WKT_SMP_X - prevNodeLocation.V_OBJ_Shape_WKT_SMP_X),
                (double)(_node.V_OBJ_Shape_WKT_SMP_Y - prevNodeLocation.V_OBJ_Shape_WKT_SMP_Y),
                (double)(_node.V_OBJ_Shape_WKT_SMP_Z - prevNodeLocation.V_OBJ_Shape_WKT_SMP_Z)
                );

            return UpdateObservations(vector);
        }

        /// <summary>
        /// Returns a point only if at least one mapped column was edited. Its axes are then read
        /// through GetValue, so unedited axes keep their current values. Example: editing only X
        /// gives (new X, current Y, current Z).
        /// </summary>
        private Point3D? GetModifiedNodeShapeField(Dictionary<string, string> fieldPointMapping)
        {
            return _fieldsModified?.Any(f => fieldPointMapping.ContainsValue(f.Key)) == true
                ? GetNodeShapeField(fieldPointMapping)
                : (Point3D?)null;
        }

        private Point3D? GetNodeShapeField(Dictionary<string, string> fieldPointMapping)
        {
            var fieldsWithValues = fieldPointMapping
                .ToDictionary(
                    f => f.Key,
                    f => (double)(GetValue(f.Value) as decimal?).GetValueOrDefault());

            return new Point3D(fieldsWithValues["X"], fieldsWithValues["Y"], fieldsWithValues["Z"]);
        }

        /// <summary>
        /// Null when the depth is unset or the value isn't a decimal.
        /// </summary>
        private decimal? GetDepth()
        {
            return GetValue("OBJ_DepthToInvert") as decimal?;
        }

        /// <summary>
        /// Builds a new change set that holds only the moved observations, each marked Modified
        /// after its X, Y and Z are offset.
        /// </summary>
        private EditModelChanges UpdateObservations(Vector3D vector)
        {
            var changes = new EditModelChanges();

            IList<NodInspRowModel> inspections = GetInspections();
            GetObservations(inspections).ForEach(obs =>
            {
                var observation = obs.DataObject as NODOBS;

                observation.V_OBS_Shape_WKT_X = observation.V_OBS_Shape_WKT_X + (decimal)vector.X;
                observation.V_OBS_Shape_WKT_Y = observation.V_OBS_Shape_WKT_Y + (decimal)vector.Y;
                observation.V_OBS_Shape_WKT_Z = observation.V_OBS_Shape_WKT_Z + (decimal)vector.Z;

                changes.UserDBObjects[System.Data.Entity.EntityState.Modified].Add(observation); 
            });

            return changes;
        }

        /// <summary>
        /// Leaves an existing or edited depth untouched. Missing points fall back to the entity's
        /// cover and chamber. With both points, the depth is cover Z minus chamber Z. With only
        /// one, it defaults to 0 for CON nodes and 1 otherwise.
        /// </summary>
        private void CalculateDepthToInvertIfMissing(Point3D? coverPoint, Point3D? chamberPoint)
        {
            if (_node.OBJ_DepthToInvert != null || _fieldsModified.GetValueOrDefault("OBJ_DepthToInvert") != null)
            {
                return;
            }

            coverPoint = coverPoint ?? _node.V_OBJ_Shape_WKT_Cover;
            chamberPoint = chamberPoint ?? _node.V_OBJ_Shape_WKT_Chamber;

            if (coverPoint != null && chamberPoint != null)
            {
                _node.OBJ_DepthToInvert = (decimal)(coverPoint.Value.Z - chamberPoint.Value.Z);
            }
            else if (coverPoint != null || chamberPoint != null)
            {
                _node.OBJ_DepthToInvert = _node.OBJ_Type == "CON" ? 0 : 1;
            }
        }
    }
}
