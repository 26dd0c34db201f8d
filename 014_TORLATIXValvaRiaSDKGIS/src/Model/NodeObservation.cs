/*
 * Wraps a node observation record as a GIS object under a node inspection, holding a committed
 * record with its parsed Shape plus a pending record with a pending shape. On construction and on
 * every UpdateEntity, FixMVNulls first replaces -999 markers with defaults on the record itself,
 * and then the shape is parsed. SetDirty accumulates pending changes and reparses the pending
 * shape. GetValueDirty reads a field from the pending record only when that record marks it
 * modified, otherwise from the committed one. Validation is built lazily against the committed
 * Shape and discarded whenever the record changes.
 */
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.Template.Library;
using TORLATIX.ValvaRia.Template.Library.Standard;
using TORLATIX.ValvaRia.Tools.Standard.ObservationsManager.Enums.TagFields;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class NodeObservation : IGisObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Committed record; FixMVNulls rewrites its -999 fields in place, so the record passed in
        /// is modified as well.
        /// </summary>
        private MQNodeObservation _mqObservation;
        private MQNodeObservation _mqObservationDirty;
        private ShapeWKT _shapesDirty;
        private List<GisObjectValidationItem> _validationItems;

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Id { get => _mqObservation.m_id; }
        public string Key => _mqObservation.OBS_OpCode; // is for text lookup of observations
        public string Text => _mqObservation.OBS_Observation;
        public bool Updated { get; set; }
        public bool RecalculationNeeded { get => _mqObservation.RecalculationNeeded; set => _mqObservation.RecalculationNeeded = value; }
        public string ShapeWKT { get => _mqObservation.OBS_Shape_WKT; set => _mqObservation.OBS_Shape_WKT = value; }
        public Infrastructure.ShapeWKT Shape { get; set; }
        /// <summary>
        /// Returns the pending shape while one exists, else the committed Shape.
        /// </summary>
        public Infrastructure.ShapeWKT ShapeDirty { get => _shapesDirty ?? Shape; set => _shapesDirty = value; }
        public EntityType EntityType => EntityType.NodeObservation;
        public EntityType ParentType => EntityType.NodeInspection;
        public Guid ParentId => _mqObservation.inspection_ref;
        public Guid InspectionId => _mqObservation.inspection_ref;
        public CodeTypeFlag CodeTypeFlags => (CodeTypeFlag)_mqObservation.codeTypeFlags;
        public double Depth => _mqObservation.depth_Inspection;
        public double BendClock => _mqObservation.bendClockH;
        public double JointAngle => _mqObservation.jointAngle;
        public int SortOrder => _mqObservation.OBS_SortOrder;
        public Vector3D LateralDirection { get; set; }
        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_validationItems is null)
                {
                    _validationItems = new List<GisObjectValidationItem>();
                    UpdateValidationItems();
                }
                return _validationItems;
            }
        }

        public bool Visible { get; internal set; } = true;

        public double Size1TemplateUnit
        {
            get
            {
                // -999 marks a missing value and yields 0.0; any other q1Value is converted to the
                // template unit under the OBJ_Size1 key.
                if (_mqObservation.q1Value == -999)
                {
                    return 0.0;
                }
                return Tools.UnitConverter.ToTemplateUnit(_mqObservation.q1Value, "OBJ_Size1");
            }

        }
        public double Size2TemplateUnit
        {
            get
            {
                // Same rule for q2Value under the OBJ_Size2 key.
                if (_mqObservation.q2Value == -999)
                {
                    return 0.0;
                }
                return Tools.UnitConverter.ToTemplateUnit(_mqObservation.q2Value, "OBJ_Size2");
            }
        }

        public NodeObservation(MQNodeObservation observationEntity)
        {
            _mqObservation = observationEntity;
            FixMVNulls();
            UpdateShapeInfo();
        }

        public object ExternalItem { get; set; }
        public long ExternalItemId { get; set; }
        public string Picture1 { get; internal set; }
        public string Picture2 { get; internal set; }
        public string Video { get; internal set; }

        public void UpdateEntity(WCEntity entity)
        {
            // An entity of another type is ignored. FixMVNulls runs before anything reads the new
            // record, and ClearDirty runs before UpdateShapeInfo so ShapeDirty falls back to the
            // new Shape.
            if (entity is MQNodeObservation newObservation)
            {
                _mqObservation = newObservation;
                FixMVNulls();
                _validationItems = null;
                ClearDirty();
                UpdateShapeInfo();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }

        public object GetValue(ShapeFieldDefinition fieldDef)
        {
            // The picture names and the WKT text are answered from this object's own members; any
            // other key goes to the committed record, or returns null when none is held.
            if (fieldDef.Key == "Picture1")
            {
                return Picture1;
            }
            if (fieldDef.Key == "Picture2")
            {
                return Picture2;
            }
            if (fieldDef.Key == "OBS_Shape_WKT")
            {
                return ShapeWKT;
            }
            return _mqObservation?[fieldDef.Key];
        }

        public override string ToString()
        {
            if (_mqObservation is null)
            {
                return "Missing DTO";
            }

            // For example, depth 12.5 and code X give "12.5 - X " followed by the observation
            // text.
            return $"{Depth} - {Key} {_mqObservation.observationText}";
        }

        internal void SetDirty(MQNodeObservation observation)
        {
            // The first call adopts the passed record as the pending one; later calls merge into
            // it, so several partial edits build up one pending record.
            if (_mqObservationDirty is not null)
            {
                _mqObservationDirty.Merge(observation);
            }
            else
            {
                _mqObservationDirty = observation;
            }
            UpdateDirtyShapeInfo();
        }

        internal bool IsDirty => _mqObservationDirty is not null;

        internal object GetValue(string key) => _mqObservation?[key];
        internal object GetValueDirty(string key)
        {

            // A field counts as pending only if the pending record reports it modified, so
            // unedited fields of a partial pending record never hide committed values.
            if (_mqObservationDirty != null && _mqObservationDirty.IsFieldModified(key))
            {
                return _mqObservationDirty[key];
            }
            return _mqObservation?[key];

        }


        internal MQEntity Entity => _mqObservation;

        private void UpdateShapeInfo()
        {
            // Only a successful shape parse sets Updated; an empty WKT clears the existing Shape
            // in place and leaves Updated as it was.
            if (!string.IsNullOrEmpty(_mqObservation.OBS_Shape_WKT))
            {
                Shape = Infrastructure.ShapeWKT.Parse(_mqObservation.OBS_Shape_WKT);
                Updated = true;
            }
            else
            {
                Shape?.ClearShape();
            }
        }

        private void UpdateDirtyShapeInfo()
        {
            if (!string.IsNullOrEmpty(_mqObservationDirty.OBS_Shape_WKT))
            {
                ShapeDirty = Infrastructure.ShapeWKT.Parse(_mqObservationDirty.OBS_Shape_WKT);
            }
            else
            {
                // Only an earlier pending shape is cleared; the stored shape is left as it is.
                _shapesDirty?.ClearShape();
            }
        }

        internal void ClearDirty()
        {
            _mqObservationDirty = null;
            _shapesDirty = null;
        }

        private void FixMVNulls()
        {
            // -999 is the missing-value marker: missing code type flags become 0, and missing bend
            // clock and joint angle take the constants, so BendClock and JointAngle never report
            // -999.
            if (_mqObservation.codeTypeFlags == -999)
            {
                _mqObservation.codeTypeFlags = 0;
            }
            if (_mqObservation.bendClockH == -999)
            {
                _mqObservation.bendClockH = Const.DefaultBendClock;
            }
            if (_mqObservation.jointAngle == -999)
            {
                _mqObservation.jointAngle = Const.DefaultJointAngle;
            }
        }

        private void UpdateValidationItems()
        {
            // Both checks use the committed Shape, not ShapeDirty, so pending edits are not
            // validated here.
            _validationItems.ValidateCoordinates(Shape);
            _validationItems.ValidateMeasurement(Shape);
        }

    }
}
