/*
 * Wraps one WCSection entity as a GIS object: most properties read straight from that committed
 * entity, and its shape WKT is parsed into Shape. Pending edits go through SetDirty into a
 * separate dirty entity and dirty shape, which stay until UpdateEntity or ClearDirty. UpdateEntity
 * swaps in the new entity, reparses the shape, drops cached validation and raises PropertyChanged.
 * AddInspection collects the section's inspections and keeps the IsLatest and IsLastCompleted
 * flags on the newest ones. GetShapeWithoutOffsets trims the from/to offsets off the committed
 * shape.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class Section : IGisObject, INotifyPropertyChanged
    {
        #region Private
        /// <summary>
        /// Committed entity; UpdateEntity replaces it, and nearly every property reads through it,
        /// so it must not be null after construction.
        /// </summary>
        private WCSection _wcSection;
        /// <summary>
        /// Pending changes, null when there are none; the first SetDirty stores the passed entity
        /// itself and later calls merge into it.
        /// </summary>
        private WCSection _wcSectionDirty = null;
        ShapeWKT _shapeDirty = null;
        /// <summary>
        /// Null means not yet computed; ValidationResult fills it on first read and UpdateEntity
        /// sets it back to null.
        /// </summary>
        List<GisObjectValidationItem> _validationItems = null;
        /// <summary>
        /// Tells "no pending shape" apart from "pending shape set to null", so ShapeDirty can fall
        /// back to Shape only in the first case.
        /// </summary>
        private bool _isShapeDirty = false;
        private SectionInspection? _latestInspection;
        public event PropertyChangedEventHandler? PropertyChanged;
        #endregion

        #region Properties
        public object? ExternalItem { get; set; }
        public long ExternalItemId { get; set; }
        public Guid Id  => _wcSection.m_id;
        public string Key => _wcSection.OBJ_Key;
        public string Group => _wcSection.OBJ_Group;
        public string AssetNumber => _wcSection.OBJ_AssetNumber;
        public string Number => _wcSection.OBJ_Number;
        public Guid FromNodeReference => _wcSection.fromNode_ref;
        public Guid ToNodeReference => _wcSection.toNode_ref;
        public Guid SectionReference { get => _wcSection.section_ref; set => _wcSection.section_ref = value; }
        public bool ArrowReversed => _wcSection.V_OBJ_ArrowReversed;
        public decimal FromNodePipe_Z => _wcSection.V_OBJ_FromNodePipe_Z;
        public decimal ToNodePipe_Z => _wcSection.V_OBJ_ToNodePipe_Z;
        public decimal? FromOffset => _wcSection.FromOffset;
        public decimal? ToOffset => _wcSection.ToOffset;

        public SectionInspection? LastCompleted { get; private set; }

        /// <summary>
        /// Never returns null: when no inspection has been recorded, each read builds a new
        /// placeholder around an empty WCSectionInspection.
        /// </summary>
        public SectionInspection LatestInspection
        {
            get
            {
                if (_latestInspection != null)
                    return _latestInspection;
                return new SectionInspection(new WCSectionInspection());
            }
        }

        public Section? ParentSection { get; set; }
        public IEnumerable<SectionInspection> Inspections => _inspections;
        public int LateralGeneration { get; set; } = 0;
        public bool Updated { get; set; }
        public bool RecalculationNeeded { get => _wcSection.RecalculationNeeded; set => _wcSection.RecalculationNeeded = value; }
        public string ShapeWKT
        {
            get => _wcSection.OBJ_Shape_WKT;
            set => _wcSection.OBJ_Shape_WKT = value;
        }

        public ShapeWKT? Shape { get; set; }

        /// <summary>
        /// Until a dirty shape is assigned this yields the committed Shape; after that it yields
        /// _shapeDirty, even if that is null.
        /// </summary>
        public ShapeWKT? ShapeDirty
        {
            get
            {
                if (!_isShapeDirty)
                    return Shape;

                return _shapeDirty;
            }

            set
            {
                _shapeDirty = value;
                _isShapeDirty = true;
            }
        }
        public string ValvaRiaWebLink { get; set; }

        /// <summary>
        /// Reference-based set, so adding the same SectionInspection instance twice keeps one
        /// entry.
        /// </summary>
        private HashSet<SectionInspection> _inspections = new HashSet<SectionInspection>();
        #endregion

        #region Interface Properties
        public EntityType EntityType => EntityType.Section;
        public EntityType ParentType => EntityType.Project;
        public Guid ParentId => _wcSection.project_ref;
        public bool IsSectionType => _wcSection.isTypeSEC;
        public bool IsLateralType => _wcSection.isTypeLAT;
        public bool IsDownstreamInspection
        {
            get
            {
                var inspection = LatestInspection;
                if (inspection == null)
                    return false;
                return inspection.Direction == InspectionDirection.DownStream;
            }
        }
        public double Length => _wcSection.length;
        public decimal? FromNodeDepth => _wcSection.OBJ_FromNodeDepth;
        public decimal? ToNodeDepth => _wcSection.OBJ_ToNodeDepth;

        public double? Offset
        {
            get
            {
                var offset = _wcSection.OBJ_Offset;
                return offset == null ? null : (double?)offset;
            }
        }

        /// <summary>
        /// Lazily built: the first read creates the list and fills it, later reads return the same
        /// list until UpdateEntity clears it.
        /// </summary>
        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_validationItems == null)
                {
                    _validationItems = new();
                    UpdateValidationItems();
                }
                return _validationItems;
            }
        }

        /// <summary>
        /// True when the committed entity has no WKT and nothing is pending, or when the pending
        /// entity marks the WKT field as modified and sets it to null.
        /// </summary>
        public bool ShouldRecalculate
        {
            get
            {
                return (_wcSection.OBJ_Shape_WKT == null && !IsDirty) ||
                    (_wcSectionDirty != null && _wcSectionDirty.OBJ_Shape_WKT == null && _wcSectionDirty.IsFieldModified(nameof(WCSection.OBJ_Shape_WKT)));
            }
        }

        internal string? Type => _wcSection.OBJ_Type as string;
        internal bool IsDirty => _wcSectionDirty != null || _shapeDirty != null;
        internal MQEntity Entity => _wcSection;
        #endregion

        #region Properties only used in Rehab sections
        #region Properties
        public string SectionShape => _wcSection.OBJ_Shape as string;
        /// <summary>
        /// A missing size reads as 0; the TemplateUnit variants pass that value and the field name
        /// to UnitConverter.
        /// </summary>
        public double Size1 => (double)_wcSection.OBJ_Size1.GetValueOrDefault();
        public double Size1TemplateUnit => Tools.UnitConverter.ToTemplateUnit((double)_wcSection.OBJ_Size1.GetValueOrDefault(), nameof(WCSection.OBJ_Size1));
        public double Size2 => (double)_wcSection.OBJ_Size2.GetValueOrDefault();
        public double Size2TemplateUnit => Tools.UnitConverter.ToTemplateUnit((double)_wcSection.OBJ_Size2.GetValueOrDefault(), nameof(WCSection.OBJ_Size2));
        public double Size3 => (double)_wcSection.OBJ_Size3.GetValueOrDefault();
        public double Size3TemplateUnit => Tools.UnitConverter.ToTemplateUnit((double)_wcSection.OBJ_Size3.GetValueOrDefault(), nameof(WCSection.OBJ_Size3));
        public double Size4 => (double)_wcSection.OBJ_Size4.GetValueOrDefault();
        public double Size4TemplateUnit => Tools.UnitConverter.ToTemplateUnit((double)_wcSection.OBJ_Size4.GetValueOrDefault(), nameof(WCSection.OBJ_Size4));
        public string Material => _wcSection.OBJ_Material as string;
        public int SortOrder => _wcSection.sortOrder;
        public bool Visible => true;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Parses the entity's WKT at once so Shape is ready before any other member is read.
        /// </summary>
        public Section(WCSection wcSection)
        {
            _wcSection = wcSection;
            UpdateShapeInfo();
        }
        #endregion

        #region Public
        /// <summary>
        /// Entities of another type are ignored. Pending changes are cleared before the shape is
        /// reparsed, and the empty property name in the event tells listeners that every property
        /// may have changed.
        /// </summary>
        public void UpdateEntity(WCEntity entity)
        {
            if (entity is WCSection wcSection)
            {
                _wcSection = wcSection;
                ClearDirty();
                UpdateShapeInfo();
                _validationItems = null;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        /// <summary>
        /// Builds an entity carrying only this section's key and a null WKT, for sending a shape
        /// reset.
        /// </summary>
        internal MQEntity PrepareShapeResetChanges()
        {
            return MQ.MQData.DTOFactory.PrepareEntity(EntityType.Section, new Dictionary<string, object?>()
            {
                [nameof(WCSection.OBJ_PK)] = Id,
                [nameof(WCSection.OBJ_Shape_WKT)] = null,
            });
        }

        /// <summary>
        /// "URL" is served from ValvaRiaWebLink rather than the entity; every other key goes
        /// through the entity indexer.
        /// </summary>
        public object? GetValue(ShapeFieldDefinition fieldDef)
        {
            if (fieldDef.Key == "URL")
                return this.ValvaRiaWebLink;

            return _wcSection?[fieldDef.Key];
        }
        #endregion

        #region Internal
        internal void SetDirty(WCSection wcSection)
        {
            if (_wcSectionDirty != null)
                _wcSectionDirty.Merge(wcSection);
            else
                _wcSectionDirty = wcSection;

            UpdateDirtyShapeInfo();
        }

        internal void ClearDirty()
        {
            _wcSectionDirty = null;
            _shapeDirty = null;
            _isShapeDirty = false;
        }

        /// <summary>
        /// Builds a partial entity keyed by Id with a null WKT and flagged OnlyModified. Through
        /// SetDirty, UpdateDirtyShapeInfo sees the empty WKT and clears the existing dirty shape
        /// instead of parsing one.
        /// </summary>
        internal void ResetDirtyShape()
        {
            WCSection section = new WCSection()
            {
                OBJ_PK = this.Id
            };
            section.OnlyModified = true;
            section.OBJ_Shape_WKT = null;
            SetDirty(section);
        }

        internal object? GetValue(string key)
        {
            return _wcSection?[key];
        }

        /// <summary>
        /// Returns the pending value only when the dirty entity marks that field as modified;
        /// otherwise returns the committed value.
        /// </summary>
        internal object? GetValueDirty(string key)
        {
            if (_wcSectionDirty != null && _wcSectionDirty.IsFieldModified(key))
                return _wcSectionDirty[key];

            return _wcSection?[key];
        }
        #endregion

        #region Only for Section

        #region Public
        /// <summary>
        /// An inspection replaces the current one when there is none, the current date is null, its
        /// date is later, or the dates match and its SortOrder is higher. For example, two
        /// inspections on the same day with SortOrder 1 and 2 leave the second one flagged. A null
        /// date on the new inspection never wins against a dated one, because lifted comparisons
        /// with null are false.
        /// </summary>
        public void AddInspection(SectionInspection inspection)
        {
            _inspections.Add(inspection);

            // Only completed inspections compete for LastCompleted; the previous holder has its
            // flag cleared before the new one is set.
            if(inspection.IsCompleted)
            {
                if (LastCompleted == null || LastCompleted.InspectionDate == null || inspection.InspectionDate > LastCompleted.InspectionDate || (inspection.InspectionDate == LastCompleted.InspectionDate && inspection.SortOrder > LastCompleted.SortOrder))
                {
                    if (LastCompleted != null)
                        LastCompleted.IsLastCompleted = false;

                    inspection.IsLastCompleted = true;
                    LastCompleted = inspection;
                }
            }
            if (LatestInspection.InspectionDate == null || inspection.InspectionDate > LatestInspection.InspectionDate || (inspection.InspectionDate == LatestInspection.InspectionDate && inspection.SortOrder > LatestInspection.SortOrder))
            {
                if (_latestInspection != null)
                    _latestInspection.IsLatest = false;

                inspection.IsLatest = true;
                _latestInspection = inspection;
            }
        }

        /// <summary>
        /// Compares by reference. If the removed inspection was the latest, the one with the
        /// highest date among the rest becomes latest. SortOrder is not used here, and an empty set
        /// leaves null, so LatestInspection falls back to its placeholder.
        /// </summary>
        internal void RemoveInspection(SectionInspection inspection)
        {

            _inspections.Remove(inspection);

            if (LatestInspection == inspection)
            {
                _latestInspection = _inspections.OrderByDescending(x => x.InspectionDate).FirstOrDefault();
            }
        }

        /// <summary>
        /// With no pending entity, or a pending entity carrying a non-empty WKT, a dirty shape
        /// whose vertices match the committed shape is only worth sending if the measurement
        /// differs and the dirty shape has points. All other cases return true.
        /// </summary>
        internal bool ShouldUpdate()
        {
            if (_wcSectionDirty == null || !String.IsNullOrEmpty(_wcSectionDirty?.OBJ_Shape_WKT))
            {
                if (Shape != null && Shape.AreVerticesSimilar(ShapeDirty))
                {
                    return Shape.Measurement != ShapeDirty.Measurement && ShapeDirty.Points.Count() > 0;
                }
            }
            return true;
        }
        #endregion

        #region Private
        /// <summary>
        /// An empty WKT clears the existing Shape in place rather than setting it to null. Updated
        /// is set only when a shape was parsed.
        /// </summary>
        private void UpdateShapeInfo()
        {
            if (!string.IsNullOrEmpty(_wcSection.OBJ_Shape_WKT) )
            {
                Shape = Infrastructure.ShapeWKT.Parse(_wcSection.OBJ_Shape_WKT);
                Updated = true;
            }
            else
            {
                Shape?.ClearShape();
            }
        }

        /// <summary>
        /// Assigning through the ShapeDirty setter also sets _isShapeDirty. An empty pending WKT
        /// clears any earlier dirty shape in place.
        /// </summary>
        private void UpdateDirtyShapeInfo()
        {
            if(!string.IsNullOrEmpty(_wcSectionDirty.OBJ_Shape_WKT))
            {
                ShapeDirty = Infrastructure.ShapeWKT.Parse(_wcSectionDirty.OBJ_Shape_WKT);
            }
            else
            {
                _shapeDirty?.ClearShape();
            }
        }

        /// <summary>
        /// Appends to _validationItems, so the list must already exist; ValidationResult creates it
        /// before calling this.
        /// </summary>
        internal void UpdateValidationItems()
        {
            if (Length <= 0)
                _validationItems.Add(new GisObjectValidationItem(Severity.Warning, ValidationFlag.InvalidLength));

            if (Size1TemplateUnit <= 0)
                _validationItems.Add(new GisObjectValidationItem(Severity.Warning, ValidationFlag.InvalidSize1));
            
            _validationItems.ValidateCoordinates(Shape);
            _validationItems.ValidateMeasurement(Shape);
        }

        /// <summary>
        /// Missing offsets count as 0. Example: shape length 100, fromOffset 5, toOffset 10 gives
        /// 85. SubShape runs over the reversed points starting at toOffset for that length, and the
        /// result is reversed back into the original order. If the offsets use up the whole length,
        /// the result is null.
        /// </summary>
        public ShapeWKT? GetShapeWithoutOffsets()
        {
            double fromOffset = (double)FromOffset.GetValueOrDefault();
            double toOffset = (double)ToOffset.GetValueOrDefault();
            if (Shape == null)
                return null;
            double shapeLength = Shape.GetLength() - fromOffset - toOffset;

            if (shapeLength <= 0)
                return null;

            if (fromOffset > 0 || toOffset > 0)
            {
                LineStringShape? lineString = LineStringShape.Create(Infrastructure.Calculations.SubShape(Shape.Points.Reverse().ToList(), toOffset, shapeLength, false).AsEnumerable().Reverse());
                if (lineString != null)
                {
                    lineString.Measurement = Shape.Measurement;
                    lineString.ShapeState = Shape.ShapeState;
                }
                return lineString;
            }
            // With no positive offset, the committed Shape instance itself is returned.
            return Shape;
        }

        /// <summary>
        /// False without a shape or a positive offset. The reference check excludes the case where
        /// GetShapeWithoutOffsets just handed back Shape.
        /// </summary>
        public bool IsShapeWithoutOffsets(ShapeWKT shape)
        {
            if (shape == null || Shape == null || (FromOffset.GetValueOrDefault() <= 0 && ToOffset.GetValueOrDefault() <= 0))
                return false;

            var shapeWithoutOffsets = GetShapeWithoutOffsets();
            return shapeWithoutOffsets != null && shapeWithoutOffsets != Shape && shapeWithoutOffsets.AreVerticesSimilar(shape);
        }
        #endregion
        #endregion

    }

}
