/*
 * Wraps one section-observation record and exposes its fields as a GIS object, with a parsed WKT
 * shape alongside. The constructor and UpdateEntity both first replace -999 values in the record
 * through FixMVNulls, then parse the record's WKT into Shape. Pending edits arrive through
 * SetDirty, which keeps a second record and its own parsed shape, merging successive edits into
 * it. GetValueDirty and ShapeDirty then prefer those pending values over the current ones until
 * ClearDirty or UpdateEntity drops them. Validation items are computed lazily against Shape and
 * discarded whenever the record is replaced.
 */
#nullable enable
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.MQData;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.App.Services;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using static TORLATIX.ValvaRia.SDK.GIS.Tools;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class Observation : IGisObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public Guid Id => _wcObservation.m_id;
        public string Key => _wcObservation.OBS_OpCode;
        public string Text => _wcObservation.OBS_Observation;

        private WCSectionObservation _wcObservation;
        /// <summary>
        /// Pending record built up by SetDirty; null means no pending edit, which is what IsDirty
        /// tests.
        /// </summary>
        private WCSectionObservation? _wcObservationDirty;

        public bool Updated { get; set; }

        public bool RecalculationNeeded
        {
            get => _wcObservation.RecalculationNeeded;
            set => _wcObservation.RecalculationNeeded = value;
        }

        public string? ShapeWKT
        {
            get => _wcObservation.OBS_Shape_WKT;
            set => _wcObservation.OBS_Shape_WKT = value;
        }

        public ShapeWKT? Shape { get; set; }

        private ShapeWKT? _shapesdirty;
        /// <summary>
        /// Reads fall back to Shape when no dirty shape is held, so callers get either the pending
        /// shape or the current one.
        /// </summary>
        public ShapeWKT? ShapeDirty
        {
            get { return _shapesdirty ?? Shape; }
            set
            {
                _shapesdirty = value;
            }
        }


        public EntityType EntityType => EntityType.SectionObservation;
        public EntityType ParentType => EntityType.Section;
        public Guid ParentId => _wcObservation.inspection_ref;
        public Guid InspectionId => _wcObservation.inspection_ref;

        public CodeTypeFlag CodeTypeFlags => (CodeTypeFlag)_wcObservation.codeTypeFlags;
        public double Distance => _wcObservation.distance_Inspection;
        public double BendClock => _wcObservation.bendClockH;
        public decimal? WaterLevel => _wcObservation.OBS_WaterLevel;
        public decimal? RateValue => _wcObservation.OBS_RateValue;
        /// <summary>
        /// A null OBS_ClockPos1 is reported as 3.
        /// </summary>
        public int ClockPosition => _wcObservation.OBS_ClockPos1 ?? 3;
        /// <summary>
        /// Set by FixMVNulls only when a connection's jointAngle was -999 and got replaced by the
        /// default.
        /// </summary>
        public bool JointAngleDefaulted { get; private set; } = false;
        public double JointAngle => _wcObservation.jointAngle;
        public bool IsConnection => _wcObservation.isLateral();
        public int SortOrder => _wcObservation.OBS_SortOrder;
        public Vector3D? LateralDirection { get; set; }
        public Vector3D? ParentPipeDirection { get; internal set; }
        public bool Visible { get; internal set; } = true;
        public Guid LateralReference
        {
            get => _wcObservation.lateralSection_ref;
            set { _wcObservation.lateralSection_ref = value; }
        }

        public Guid CONNodeReference
        {
            get => _wcObservation.entry_ref;
            set { _wcObservation.entry_ref = value; }
        }

        private List<GisObjectValidationItem>? _validationItems = null;
        /// <summary>
        /// The first read creates the list and fills it. UpdateEntity sets the cache back to null,
        /// so the next read recomputes it for the new record.
        /// </summary>
        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_validationItems == null)
                {
                    _validationItems = [];
                    UpdateValidationItems();
                }

                return _validationItems;
            }
        }
        /// <summary>
        /// A q1Value of -999 yields 0 (default double); anything else is converted with the
        /// "OBJ_Size1" key.
        /// </summary>
        public double Size1TemplateUnit => _wcObservation.q1Value == -999? default : Tools.UnitConverter.ToTemplateUnit(_wcObservation.q1Value, "OBJ_Size1");
        public double Size2TemplateUnit => _wcObservation.q2Value == -999 ? default : Tools.UnitConverter.ToTemplateUnit(_wcObservation.q2Value, "OBJ_Size2");
        public object? ExternalItem { get; set; }
        public long ExternalItemId { get; set; }

        public string? Picture1 { get; internal set; }
        public string? Picture2 { get; internal set; }
        public string? Video { get; internal set; }

        public Observation(WCSectionObservation observationEntity)
        {
            _wcObservation = observationEntity;
            // FixMVNulls must run before shape parsing and before any property reads, since
            // CodeTypeFlags and JointAngle read the record directly.
            FixMVNulls();
            UpdateShapeInfo();
        }
        
        /// <summary>
        /// Entities of any other type are ignored. The empty property name in the event signals
        /// that all properties may have changed. Pending edits are discarded because they were made
        /// against the previous record.
        /// </summary>
        public void UpdateEntity(WCEntity entity)
        {
            if (entity is WCSectionObservation wCSectionObservation)
            {
                _wcObservation = wCSectionObservation;
                _validationItems = null;
                FixMVNulls();
                ClearDirty();
                UpdateShapeInfo();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            }
        }
        /// <summary>
        /// Picture and WKT keys come from the wrapper's properties; every other key goes to the
        /// record's indexer.
        /// </summary>
        public object? GetValue(ShapeFieldDefinition fieldDef)
        {
            if (fieldDef.Key == "Picture1")
                return Picture1;
            if (fieldDef.Key == "Picture2")
                return Picture2;
            if (fieldDef.Key == "OBS_Shape_WKT")
                return ShapeWKT;
            return _wcObservation?[fieldDef.Key];
        }

        public override string ToString()
        {
            if (_wcObservation == null) return "Missing DTO";
            return $"{Distance} - {Key} {_wcObservation.observationText}";
        }

        /// <summary>
        /// Merging into an existing dirty record lets several partial edits accumulate before
        /// ClearDirty; the dirty shape is re-parsed after each call.
        /// </summary>
        internal void SetDirty(WCSectionObservation observation)
        {
            if (_wcObservationDirty != null)
                _wcObservationDirty.Merge(observation);
            else
                _wcObservationDirty = observation;
            UpdateDirtyShapeInfo();
        }

        internal bool IsDirty => _wcObservationDirty != null;

        internal object? GetValue(string key) => _wcObservation?[key];
        /// <summary>
        /// A dirty value is returned only for fields the dirty record marks as modified; other keys
        /// fall through to the current record.
        /// </summary>
        internal object? GetValueDirty(string key)
        {
            if (_wcObservationDirty != null && _wcObservationDirty.IsFieldModified(key))
            {
                return _wcObservationDirty[key];
            }
            return _wcObservation?[key];
        }

        internal MQEntity Entity => _wcObservation;

        /// <summary>
        /// With empty WKT the existing Shape object is cleared in place rather than set to null,
        /// and Updated is not touched.
        /// </summary>
        private void UpdateShapeInfo()
        {
            if (!string.IsNullOrEmpty(_wcObservation.OBS_Shape_WKT))
            {
                Shape = Infrastructure.ShapeWKT.Parse(_wcObservation.OBS_Shape_WKT);
                Updated = true;
            }
            else
                Shape?.ClearShape();
        }

        private void UpdateDirtyShapeInfo()
        {
            // The null-forgiving operator relies on SetDirty having assigned the dirty record just
            // before this call.
            if (!string.IsNullOrEmpty(_wcObservationDirty!.OBS_Shape_WKT))
            {
                ShapeDirty = Infrastructure.ShapeWKT.Parse(_wcObservationDirty.OBS_Shape_WKT);
            }
            else
                _shapesdirty?.ClearShape();
        }

        internal void ClearDirty()
        {
            _wcObservationDirty = null;
            _shapesdirty = null;
        }

        /// <summary>
        /// The flag is reset first so a replaced record does not inherit the previous result.
        /// codeTypeFlags is normalised for every observation, but bend clock and joint angle only
        /// for connections.
        /// </summary>
        private void FixMVNulls()
        {
            JointAngleDefaulted = false;
            if (_wcObservation.codeTypeFlags == -999)
                _wcObservation.codeTypeFlags = 0;
            if (IsConnection)
            {
                if (_wcObservation.bendClockH == -999)
                    _wcObservation.bendClockH = Const.DefaultBendClock;
                if (_wcObservation.jointAngle == -999)
                {
                    _wcObservation.jointAngle = Const.DefaultJointAngle;
                    JointAngleDefaulted = true;
                }
            }
        }

        /// <summary>
        /// Mirrors the observation along the section. For example, Distance 10 in a section of
        /// length 50 gives OBS_Distance 40, and the clock values are flipped. Only the listed
        /// fields are copied, and the new wrapper goes through the constructor's normalisation.
        /// </summary>
        internal Observation GetInvertedObservation(double sectionLength)
        {
            var newObs = new WCSectionObservation
            {
                m_id = this.Id,
                jointAngle = this.JointAngle,
                OBS_Distance = (decimal)(sectionLength - this.Distance),
                OBS_CodeTypeFlags = (long)this.CodeTypeFlags,
                OBS_OpCode = this.Key,
                bendClockH = InvertClock((int)this.BendClock),
                OBS_ClockPos1 = InvertClock(this.ClockPosition),
            };
            return new Observation(newObs);
        }

        /// <summary>
        /// Hours 1–5 gain 6 (2 → 8) and hours 7–11 lose 6 (9 → 3). The values -999, 0, 6, 12 and
        /// anything out of range are returned unchanged.
        /// </summary>
        private int InvertClock(int clockValue)
        {
            if (clockValue == -999)
            {
                return clockValue;
            }
            if (clockValue < 6 && clockValue > 0)
            {
                return clockValue + 6;
            }
            if (clockValue < 12 && clockValue > 6)
            {
                return clockValue - 6;
            }
            return clockValue;
        }

        private void UpdateValidationItems()
        {
            _validationItems.ValidateCoordinates(Shape);
            _validationItems.ValidateMeasurement(Shape);
        }

        /// <summary>
        /// Builds a change entity holding only the primary key and a null WKT; this object itself
        /// is not modified.
        /// </summary>
        internal MQEntity PrepareShapeResetChanges()
        {
            var dict = new Dictionary<string, object?>
            {
                { "OBS_PK", this.Id },
                { "OBS_Shape_WKT", null },
            };
            return DTOFactory.PrepareEntity(EntityType.SectionObservation, dict);
        }

        /// <summary>
        /// When there is no dirty record or its WKT is non-empty, and Shape exists, the result is
        /// whether the vertices differ from ShapeDirty beyond a 0.001 tolerance. ShapeDirty is
        /// Shape itself unless a dirty shape is held. In every other case the method returns true.
        /// </summary>
        internal bool ShouldUpdate()
        {
            if (_wcObservationDirty == null || !string.IsNullOrEmpty(_wcObservationDirty?.OBS_Shape_WKT))
                if (Shape != null)
                    return !Shape.AreVerticesSimilar(ShapeDirty, 0.001);
            return true;
        }
    }
}
