/*
 * Wraps a WCNode entity and keeps three shape states side by side: the committed shape parsed from
 * OBJ_Shape_WKT, an imported shape parsed from ImportedShapeWkt, and a pending edit shape built
 * from entities passed to SetDirty. Every shape setter also derives the cover and chamber points
 * through NodeShapePointHelper, and the ChamberAtCoverLevel properties combine those points for
 * each state. UpdateEntity and ApplyShape replace the committed data, drop pending edits, reparse
 * the shapes and raise PropertyChanged with an empty name, meaning all properties changed.
 * Inspections are kept in a set, with the latest tracked by date and then by sort order, and
 * validation items are built lazily and reset on each entity update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;

using TORLATIX.ValvaRia.SDK.GIS.Features.NodePoint;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using static TORLATIX.ValvaRia.SDK.GIS.Tools;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class Node : IGisObject, INotifyPropertyChanged
    {
        private WCNode _wcNode = null;
        /// <summary>
        /// Pending entity edits; null means none. SetDirty merges later edits into the first entity
        /// it receives.
        /// </summary>
        private WCNode? _wcNodeDirty = null;

        /// <summary>
        /// Null means no pending shape edit, in which case ShapeDirty falls back to the committed
        /// Shape.
        /// </summary>
        private ShapeWKT? _shapeDirty = null;
        /// <summary>
        /// Null means not yet computed; ValidationResult fills it on first read and UpdateEntity
        /// resets it to null.
        /// </summary>
        private List<GisObjectValidationItem> _validationItems = null;

        /// <summary>
        /// Node shape.
        /// </summary>
        private ShapeWKT? _shape = null;

        /// <summary>
        /// Assigned through the ShapeImported setter, which keeps only the first non-null value.
        /// </summary>
        private ShapeWKT? _shapeImported = null;
        private Point3D? _cover = null;
        private Point3D? _chamber = null;
        private Point3D? _coverImported = null;
        private Point3D? _chamberImported = null;
        /// <summary>
        /// Derived from _shapeDirty in its setter and reset by ClearDirty.
        /// </summary>
        private Point3D? _coverDirty = null;
        private Point3D? _chamberDirty = null;

        /// <summary>
        /// The inspection belonging to this node, with the last date/time of inspection
        /// </summary>
        private NodeInspection _latestInspection = null;

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Id => _wcNode.m_id;

        public string Key => _wcNode.OBJ_Key;

        public string Group => _wcNode.OBJ_Group;

        public string AssetNumber => _wcNode.OBJ_AssetNumber;

        public object ExternalItem { get; set; } = null;

        public object ExternalImportedItem { get; set; } = null;

        public long ExternalItemId { get; set; }

        public bool Updated { get; set; } = false;

        /// <summary>
        /// Stored on the wrapped entity, so an entity swapped in by UpdateEntity brings its own
        /// flag.
        /// </summary>
        public bool RecalculationNeeded { get => _wcNode.RecalculationNeeded; set => _wcNode.RecalculationNeeded = value; }

        /// <summary>
        /// Recomputed from the shape points on every read; null when there is no committed shape.
        /// </summary>
        public Point3D? Centroid => Shape == null ? null : Calculations.GetCentroid(Shape.Points);

        internal Point3D? CentroidDirty => ShapeDirty == null ? null : Calculations.GetCentroid(ShapeDirty.Points);

        public Point3D? Chamber => _chamber;

        internal Point3D? ChamberDirty => _chamberDirty;

        public Point3D? Cover => _cover;

        internal Point3D? CoverDirty => _coverDirty;

        /// <summary>
        /// Chamber X and Y with cover Z. For chamber (10, 20, 95) and cover (11, 21, 100) it
        /// returns (10, 20, 100); without a cover the chamber Z is kept, and without a chamber the
        /// cover itself (possibly null) is returned.
        /// </summary>
        public Point3D? ChamberAtCoverLevel
        {
            get
            {
                if (_chamber != null)
                {
                    return new Point3D
                    {
                        X = _chamber.Value.X,
                        Y = _chamber.Value.Y,
                        Z = _cover?.Z ?? _chamber.Value.Z,
                    };
                }
                return _cover;
            }
        }

        public Point3D? ChamberAtCoverLevelImported
        {
            get
            {
                // Without an imported shape this returns the committed value, not the imported
                // points.
                if (_shapeImported == null) return ChamberAtCoverLevel;
                if (_chamberImported != null)
                {
                    return new Point3D
                    {
                        X = _chamberImported.Value.X,
                        Y = _chamberImported.Value.Y,
                        Z = _coverImported?.Z ?? _chamberImported.Value.Z,
                    };
                }
                return _coverImported;
            }
        }

        internal Point3D? ChamberAtCoverLevelDirty
        {
            get
            {
                // Tests the field rather than ShapeDirty, because the property never returns null
                // while a committed shape exists.
                if (_shapeDirty == null) return ChamberAtCoverLevel;
                if (_chamberDirty != null)
                {
                    return new Point3D
                    {
                        X = _chamberDirty.Value.X,
                        Y = _chamberDirty.Value.Y,
                        Z = _coverDirty?.Z ?? _chamberDirty.Value.Z,
                    };
                }
                return _coverDirty;
            }
        }

        public ShapeWKT? ShapeImported
        {
            get
            {
                return _shapeImported;
            }
            set
            {
                // Once a non-null shape is stored, later assignments are ignored, so reparsing in
                // UpdateShapeInfo does not replace the imported geometry.
                if (_shapeImported == null)
                {
                    _shapeImported = value;
                    _coverImported = NodeShapePointHelper.Cover.GetPoint(_shapeImported as INodePointRetrievable);
                    _chamberImported = NodeShapePointHelper.Chamber.GetPoint(_shapeImported as INodePointRetrievable);
                }
            }
        }

        public ShapeWKT? Shape
        {
            get
            {
                return _shape;
            }
            set
            {
                // Cover and chamber are recomputed from the new shape so that they always match
                // it.
                _shape = value;
                _cover = NodeShapePointHelper.Cover.GetPoint(Shape as INodePointRetrievable);
                _chamber = NodeShapePointHelper.Chamber.GetPoint(Shape as INodePointRetrievable);
            }
        }

        public ShapeWKT? ShapeDirty
        {
            get
            {
                return _shapeDirty ?? Shape;
            }
            set
            {
                _shapeDirty = value;
                _coverDirty = NodeShapePointHelper.Cover.GetPoint(_shapeDirty as INodePointRetrievable);
                _chamberDirty = NodeShapePointHelper.Chamber.GetPoint(_shapeDirty as INodePointRetrievable);
            }
        }

        public string ShapeWKT { get { return _wcNode.OBJ_Shape_WKT; } set { _wcNode.OBJ_Shape_WKT = value; } }

        public string ImportedShapeWKT { get { return _wcNode.ImportedShapeWkt; } }

        public EntityType EntityType => EntityType.Node;

        public EntityType ParentType => EntityType.Project;

        public Guid ParentId => _wcNode.project_ref;

        public string Type => _wcNode.OBJ_Type;

        /// <summary>
        /// False when there is no shape, because the lifted enum comparison and HasFlag both give
        /// null, which compares unequal.
        /// </summary>
        public bool CanBeModified => Shape?.Measurement == MeasurementType.Unknown || Shape?.Measurement.HasFlag(MeasurementType.Observations) == true;

        public bool Visible => true;

        public int SortOrder => _wcNode.sortOrder;

        internal bool IsDirty => _wcNodeDirty != null || _shapeDirty != null;

        internal MQEntity Entity => _wcNode;

        public List<NodePart> NodeParts { get; set; }

        /// <summary>
        /// A missing depth reads as 0, which UpdateValidationItems then reports as an invalid
        /// height.
        /// </summary>
        public double Height => (double)_wcNode.OBJ_DepthToInvert.GetValueOrDefault();

        /// <summary>
        /// <para>
        /// Invert altitude in project unit system.
        /// </para>
        /// </summary>
        public double InvertAltitude => (double)_wcNode.OBJ_NodeInvert.GetValueOrDefault();

        public double HeightTemplateUnit => UnitConverter.ToTemplateUnit((double)_wcNode.OBJ_DepthToInvert.GetValueOrDefault(), "OBJ_DepthToInvert");

        public double SizeHeight => _wcNode.Depth;

        public double SizeHeightTemplateUnit => UnitConverter.ToTemplateUnit(_wcNode.Depth, "OBJ_Size2");

        public double SizeWidth => _wcNode.Width;

        public double SizeWidthTemplateUnit => UnitConverter.ToTemplateUnit(_wcNode.Width, "OBJ_Size1");

        /// <summary>
        /// Reads Value directly, so a null OBJ_Size3 throws InvalidOperationException instead of
        /// reading as 0 as Height does; Size4 behaves the same.
        /// </summary>
        public double Size3 => (double)_wcNode.OBJ_Size3.Value;

        public double Size3TemplateUnit => UnitConverter.ToTemplateUnit((double)_wcNode.OBJ_Size3.Value, "OBJ_Size3");

        public double Size4 => (double)_wcNode.OBJ_Size4.Value;

        public double Size4TemplateUnit => UnitConverter.ToTemplateUnit((double)_wcNode.OBJ_Size4.Value, "OBJ_Size4");

        public bool IsConnector { get; set; } = false;

        public string ConnectionType => _wcNode.OBJ_ConnectionType;

        public bool IsImported => _wcNode.IsImported;

        /// <summary>
        /// A manhole ("NOD"), a connecting building ("BLD"), or a
        /// connection ("CON") whose connection type is one of the physical connection types.
        /// </summary>
        public bool IsPhysical
        {
            get
            {
                // Comparisons ignore case, so Type "con" with connection type "se" also counts as
                // physical.
                if (string.Equals(Type, "NOD", System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(Type, "BLD", System.StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                return string.Equals(Type, "CON", System.StringComparison.OrdinalIgnoreCase) &&
                       ConnectionType != null &&
                       PhysicalConnectionTypes.Contains(ConnectionType);
            }
        }

        private static readonly HashSet<string> PhysicalConnectionTypes = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase)
        {
            "SE",
            "BA",
            "ER",
        };

        /// <summary>
        /// Only imported physical nodes are protected, and only when the caller asks for it.
        /// </summary>
        public bool IsCoordinatesProtected(bool protectImportedNodeGeometry) => protectImportedNodeGeometry && IsPhysical && IsImported;

        /// <summary>
        /// Returns the list of validation items that describes potential problems of the
        /// Node object.
        /// </summary>
        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_validationItems == null)
                {
                    _validationItems = new List<GisObjectValidationItem>();
                    UpdateValidationItems();
                }
                return _validationItems;
            }
        }

        /// <summary>
        /// When no inspection is tracked, each read builds a new empty placeholder.
        /// </summary>
        public NodeInspection LatestInspection => _latestInspection != null ? _latestInspection : new NodeInspection(new MQNodeInspection());

        public IEnumerable<NodeInspection> Inspections => _inspections;
        private HashSet<NodeInspection> _inspections = new HashSet<NodeInspection>();

        /// <summary>
        /// Gets the maximum width of the node or its parts (for node parts that match to the profile).
        /// </summary>
        public double MaxWidth
        {
            get
            {
                // Example: node width 1.0 and part widths 1.2 and 0.8 give 1.2; if every part is
                // at most 1.0, the node width is returned.
                if (NodeParts == null || NodeParts.Count == 0) return SizeWidth;
                var maxWidth = NodeParts.Max(x => x.SizeWidth);
                if (maxWidth <= SizeWidth)
                    return SizeWidth;
                return maxWidth;
            }
        }

        /// <summary>
        /// Gets an instance of the Node.
        /// </summary>
        /// <param name="nodeEntity"> a Node as SQL entity </param>
        public Node(WCNode nodeEntity)
        {
            _wcNode = nodeEntity;
            // Parses the shapes at once, so Shape, Cover and Chamber are ready after construction.
            UpdateShapeInfo();
        }

        public void UpdateEntity(WCEntity entity)
        {
            if (entity is WCNode n)
            {
                // A blank shape counts as an explicit clear only when the entity carries modified
                // fields only and marks OBJ_Shape_WKT as modified; any other blank WKT is taken as
                // not supplied, and the current WKT is copied in so the shape survives.
                var clearShape = n.OnlyModified && n.IsFieldModified("OBJ_Shape_WKT") && string.IsNullOrWhiteSpace(n.OBJ_Shape_WKT);
                if (!clearShape)
                {
                    if (string.IsNullOrWhiteSpace(n.OBJ_Shape_WKT))
                    {
                        if (!string.IsNullOrWhiteSpace(this._wcNode?.OBJ_Shape_WKT))
                        {
                            n.OBJ_Shape_WKT = this._wcNode.OBJ_Shape_WKT;
                        }
                    }
                }
                // A blank imported WKT is always taken as not supplied and is kept from the
                // previous entity.
                if (string.IsNullOrWhiteSpace(n.ImportedShapeWkt))
                {
                    if (!string.IsNullOrWhiteSpace(this._wcNode?.ImportedShapeWkt))
                    {
                        n.ImportedShapeWkt = this._wcNode.ImportedShapeWkt;
                    }
                }
                _wcNode = n;
                _validationItems = null;
                // Pending edits are dropped before reparsing so that ShapeDirty and the dirty
                // points reflect the new committed data.
                ClearDirty();
                UpdateShapeInfo();
                // UpdateShapeInfo skips empty WKT, so on a clear the old Shape object stays in
                // place and must be emptied here.
                if (clearShape) Shape?.ClearShape();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        /// <summary>
        /// Discards pending edits. An empty shapeWkt leaves the parsed Shape unchanged, although
        /// Updated is still set to true.
        /// </summary>
        internal void ApplyShape(string shapeWkt)
        {
            _wcNode.OBJ_Shape_WKT = shapeWkt;
            ClearDirty();
            UpdateShapeInfo();
            Updated = true;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        public object GetValue(ShapeFieldDefinition fieldDef)
        {
            return _wcNode?[fieldDef.Key];
        }

        /// <summary>
        /// Quick estimation if the data object should be updated.
        /// </summary>
        /// <returns> "true" if the data object is different and should be updated, "false" otherwise. </returns>
        internal bool ShouldUpdate()
        {
            // The vertex comparison with tolerance 0.001 runs only when a committed shape exists
            // and the pending entity is absent or carries WKT; a pending entity without WKT, or a
            // missing committed shape, always gives true.
            if (_wcNodeDirty == null || !string.IsNullOrEmpty(_wcNodeDirty?.OBJ_Shape_WKT))
            {
                if (Shape != null)
                {
                    return !Shape.AreVerticesSimilar(ShapeDirty, 0.001);
                }

            }
            return true;
        }

        internal void UpdateValidationItems()
        {
            // Checks append warnings to the list, so callers must start from an empty list, as
            // ValidationResult does.
            if (Height <= 0)
            {
                _validationItems.Add(new GisObjectValidationItem(Severity.Warning, ValidationFlag.InvalidHeight));
            }
            if (SizeWidth <= 0)
            {
                _validationItems.Add(new GisObjectValidationItem(Severity.Warning, ValidationFlag.InvalidSize1));
            }

            _validationItems.ValidateCoordinates(Shape);
            _validationItems.ValidateMeasurement(Shape);
        }

        #region Dirty

        internal void SetDirty(WCNode node)
        {
            // The first entity passed in is stored as is and becomes the merge target for later
            // calls.
            if (_wcNodeDirty != null)
            {
                _wcNodeDirty.Merge(node);
            }
            else
            {
                _wcNodeDirty = node;
            }
            // Reparses the pending shape after every merge, which relies on _wcNodeDirty having
            // just been set.
            UpdateDirtyShapeInfo();
        }

        internal void ClearDirty()
        {
            _wcNodeDirty = null;
            _shapeDirty = null;
            _coverDirty = null;
            _chamberDirty = null;
        }

        internal void ClearAutomaticRecalculationState()
        {
            ClearDirty();
            RecalculationNeeded = false;
        }

        internal object GetValue(string key)
        {
            return _wcNode?[key];
        }

        internal object GetValueDirty(string key)
        {
            // The fallback is per field: only fields the pending entity marks as modified override
            // the committed values.
            if (_wcNodeDirty != null && _wcNodeDirty.IsFieldModified(key))
            {
                return _wcNodeDirty[key];
            }
            return _wcNode?[key];
        }

        #endregion Dirty

        internal void AddInspection(NodeInspection inspection)
        {
            _inspections.Add(inspection);
            // A new inspection wins when the current latest has no date (the placeholder
            // included), when its date is later, or when the dates are equal and its SortOrder is
            // higher; for example, same date with SortOrder 3 against 2 replaces the latest.
            if (LatestInspection.InspectionDate == null ||
                (inspection.InspectionDate > LatestInspection.InspectionDate || (inspection.InspectionDate == LatestInspection.InspectionDate && inspection.SortOrder > LatestInspection.SortOrder)))
            {
                _latestInspection = inspection;
            }
        }

        internal void RemoveInspection(NodeInspection inspection)
        {
            _inspections.Remove(inspection);
            if (LatestInspection == inspection)
            {
                // Picks by date only, without the SortOrder tiebreak used in AddInspection; an
                // empty set gives null, which makes LatestInspection return the placeholder.
                _latestInspection = _inspections.OrderByDescending(x => x.InspectionDate).FirstOrDefault();
            }
        }

        private void UpdateShapeInfo()
        {
            // An empty committed WKT leaves both shapes as they are, and the imported shape is
            // parsed only alongside a committed one.
            if (!string.IsNullOrEmpty(_wcNode.OBJ_Shape_WKT))
            {
                Shape = Infrastructure.ShapeWKT.Parse(_wcNode.OBJ_Shape_WKT);
                ShapeImported = Infrastructure.ShapeWKT.Parse(_wcNode.ImportedShapeWkt);
                Updated = true;
            }
        }

        private void UpdateDirtyShapeInfo()
        {
            // The dirty cover and chamber are recomputed only when a new pending shape is parsed.
            if (!string.IsNullOrEmpty(_wcNodeDirty.OBJ_Shape_WKT))
            {
                ShapeDirty = Infrastructure.ShapeWKT.Parse(_wcNodeDirty.OBJ_Shape_WKT);
            }
            else
            {
                // Only a pending edit shape is cleared; the committed shape, which ShapeDirty
                // returns when no edit shape is pending, is left intact.
                _shapeDirty?.ClearShape();
            }
        }

        public override string ToString()
        {
            // Combines the key with the wrapped entity's type field.
            return Key + " | " + _wcNode.type;
        }
    }
}
