/*
 * Wraps one WCSectionInspection entity. It exposes its fields and decodes the control bit flags
 * for completed and abandoned states. The inspection WKT is parsed into Shape, and pending edits
 * are kept in a separate dirty entity and dirty shape in the same way as Section. Values for
 * dynamic fields live in an in-memory dictionary, and GetValue reads from it or from the entity
 * depending on the field definition. Section.AddInspection sets IsLatest and IsLastCompleted on
 * instances of this class.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class SectionInspection : IGisObject, INotifyPropertyChanged, IInspection
    {
        #region Private
        private WCSectionInspection _wcSectionInspection;
        /// <summary>
        /// Pending changes, null when there are none; the first SetDirty stores the passed entity
        /// and later calls merge into it.
        /// </summary>
        private WCSectionInspection _wcSectionInspectionDirty = null;
        ShapeWKT _shapeDirty = null;
        List<GisObjectValidationItem> _validationItems = null;
        /// <summary>
        /// Set only by the ShapeDirty setter, so a dirty shape assigned as null is still treated as
        /// pending.
        /// </summary>
        bool _isShapeDirty = false;
        public event PropertyChangedEventHandler? PropertyChanged;
        #endregion

        #region Properties
        public Guid Id => _wcSectionInspection.m_id;
        public string Key => _wcSectionInspection.INS_Key;
        public object? ExternalItem { get; set; }
        public long ExternalItemId { get; set; }
        public bool Visible { get; internal set; } = true;
        public bool Updated { get; set; }
        public bool RecalculationNeeded { get => _wcSectionInspection.RecalculationNeeded; set => _wcSectionInspection.RecalculationNeeded = value; }

        public string ShapeWKT
        {
            get => _wcSectionInspection.INS_Shape_WKT;
            set => _wcSectionInspection.INS_Shape_WKT = value;
        }

        public ShapeWKT? Shape { get; set; }
        public bool Approved => _wcSectionInspection.V_INS_InspDir_Approved;

        /// <summary>
        /// Falls back to the committed Shape until a dirty shape has been assigned.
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
        #endregion

        #region Interface Properties
        public Guid SectionId => _wcSectionInspection.section_ref;
        public InspectionDirection Direction { get => (InspectionDirection)_wcSectionInspection.inspectionDir; set => _wcSectionInspection.inspectionDir = (int)value; }
        public EntityType EntityType => EntityType.SectionInspection;
        public EntityType ParentType => EntityType.Section;
        public Guid ParentId => _wcSectionInspection.INS_Section_FK;
        public DateTime? InspectionDate => _wcSectionInspection.INS_StartDate;
        /// <summary>
        /// A missing sort order counts as 0 when Section compares inspections that share a date.
        /// </summary>
        public int SortOrder => _wcSectionInspection.INS_SortOrder ?? 0;
        public bool IsLatest { get; internal set; }
        public bool IsLastCompleted { get; internal set; }
        /// <summary>
        /// Masks INS_Control with the flag so that other bits set alongside it don't affect the
        /// result; a null control value reads as false.
        /// </summary>
        public bool IsAbandoned => _wcSectionInspection.INS_Control != null && ((int)_wcSectionInspection.INS_Control & (int)InspectionControlEnum.Abandoned) == (int)InspectionControlEnum.Abandoned;
        public bool IsCompleted => _wcSectionInspection.INS_Control != null && ((int)_wcSectionInspection.INS_Control & (int)InspectionControlEnum.Completed) == (int)InspectionControlEnum.Completed;
        public bool IsUpstream => _wcSectionInspection.INS_InspectionDir == (int)InspectionDirection.UpStream;
        public double InspectedLength => (double)_wcSectionInspection.INS_InspectedLength.GetValueOrDefault();
        /// <summary>
        /// UpdateValidationItems adds nothing, so this is always an empty list, created once and
        /// reset by UpdateEntity.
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
        internal MQEntity Entity => _wcSectionInspection;
        #endregion

        #region Constructor
        public SectionInspection(WCSectionInspection inspectionEntity)
        {
            _wcSectionInspection = inspectionEntity;
            UpdateShapeInfo();
        }
        #endregion

        #region Public
        /// <summary>
        /// Ignores other entity types. It resets validation and pending changes, reparses the
        /// shape, then notifies listeners that all properties may have changed.
        /// </summary>
        public void UpdateEntity(WCEntity entity)
        {
            if (entity is WCSectionInspection wcSectionInspection)
            {
                _wcSectionInspection = wcSectionInspection;
                _validationItems = null;
                ClearDirty();
                UpdateShapeInfo();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }
        public object? GetValue(ShapeFieldDefinition fieldDef)
        {
            // Dynamic fields are read from m_dynamicFields, not the entity; every other key goes
            // through the entity indexer.
            if (fieldDef.IsDynamic)
                return GetDynamicField(fieldDef.Key);

            return _wcSectionInspection[fieldDef.Key];
        }

        public void SetDynamicField(string key, object? value)
        {
            // Adds the key or overwrites any earlier value.
            m_dynamicFields[key] = value;
        }

        /// <summary>
        /// A missing key yields null from TryGetValue, and an empty string is also returned as
        /// null.
        /// </summary>
        public object? GetDynamicField(string key)
        {
            m_dynamicFields.TryGetValue(key, out var value);
            if (value is string valueStr && valueStr == string.Empty) return null;
            return value;
        }

        #endregion

        #region Internal
        /// <summary>
        /// Works on a deep copy so the reversal doesn't touch Shape. A negative distance is clamped
        /// to 0. Returns null when there is no shape or it is not a line shape.
        /// </summary>
        public Point3D? GetInspectionPosition(double distance)
        {
            if (Shape?.DeepCopy() is ILineShape shapeCopy)
            {
                shapeCopy.ReverseShape();
                return shapeCopy.GetPointOnShape(distance < 0 ? 0 : distance, true);
            }
            return null;
        }

        #endregion

        #region Private
        /// <summary>
        /// Held only in memory on this wrapper; UpdateEntity and ClearDirty leave it as is.
        /// </summary>
        Dictionary<string, object?> m_dynamicFields = new();

        /// <summary>
        /// An empty WKT clears the existing Shape in place, and Updated is set only after a
        /// successful parse.
        /// </summary>
        private void UpdateShapeInfo()
        {
            if (!string.IsNullOrEmpty(_wcSectionInspection.INS_Shape_WKT))
            {
                Shape = Infrastructure.ShapeWKT.Parse(_wcSectionInspection.INS_Shape_WKT);
                Updated = true;
            }
            else
            {
                Shape?.ClearShape();
            }
        }

        private void UpdateDirtyShapeInfo()
        {
            if (!string.IsNullOrEmpty(_wcSectionInspectionDirty.INS_Shape_WKT))
            {
                ShapeDirty = Infrastructure.ShapeWKT.Parse(_wcSectionInspectionDirty.INS_Shape_WKT);
            }
            else
            {
                _shapeDirty?.ClearShape();
            }
        }

        /// <summary>
        /// The merge happens before the dirty shape is reparsed, so the shape always reflects the
        /// combined pending WKT.
        /// </summary>
        internal void SetDirty(WCSectionInspection wcInspection)
        {
            if (_wcSectionInspectionDirty != null)
                _wcSectionInspectionDirty.Merge(wcInspection);
            else
                _wcSectionInspectionDirty = wcInspection;

            UpdateDirtyShapeInfo();
        }

        internal void ClearDirty()
        {
            _wcSectionInspectionDirty = null;
            _shapeDirty = null;
            _isShapeDirty = false;
        }

        private void UpdateValidationItems()
        {
        }

        /// <summary>
        /// The key field is named by the literal "INS_PK"; the result carries only that key and a
        /// null WKT.
        /// </summary>
        internal MQEntity PrepareShapeResetChanges()
        {
            return MQ.MQData.DTOFactory.PrepareEntity(EntityType.SectionInspection, new Dictionary<string, object?>()
            {
                ["INS_PK"] = Id,
                [nameof(WCSectionInspection.INS_Shape_WKT)] = null,
            });
        }

        /// <summary>
        /// With no pending entity, or a pending entity carrying a non-empty WKT, returns true only
        /// when there is no committed shape or its vertices differ from the dirty shape. Otherwise
        /// it returns true.
        /// </summary>
        internal bool ShouldUpdate()
        {
            if (_wcSectionInspectionDirty == null || !String.IsNullOrEmpty(_wcSectionInspectionDirty.INS_Shape_WKT))
            {
                return (Shape == null || !Shape.AreVerticesSimilar(ShapeDirty));
            }
            return true;
        }
        #endregion
    }
}
