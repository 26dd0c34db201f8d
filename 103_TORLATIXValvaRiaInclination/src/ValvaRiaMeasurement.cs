/*
 * Loads a pipe-section measurement profile from the Entity Framework context, converts it to
 * meters, smooths it and exposes the results in the project's length unit. The constructor fixes
 * the project unit. CheckExistence then picks the SECMES row that ReadMeasurement needs.
 * ReadDataFromDB or RefreshMeasurementData fill the two point lists, and Filter computes the
 * smoothed values and their Y range. Distances and altitudes are kept internally in meters and
 * converted on every property get and set, so all three unit factor pairs must be set before those
 * values are used. Static helpers mark or unmark points as ignored, delete measurements, and copy
 * two measurements into a combined one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using System.Data;
using System.Data.Entity;
using TORLATIX.Core.Inclination;

namespace TORLATIX.ValvaRia.Inclination
{
    /// <summary>
    /// Base class for one measurement type. The type string in m_measurementType selects which
    /// SECMES rows of an inspection belong to an instance.
    /// </summary>
    public abstract class ValvaRiaMeasurement
    {
        /// <summary>
        /// Cached by ReadSectionInspection and refreshed on every ReadMeasurement. Both stay null
        /// when the inspection is deleted or not found.
        /// </summary>
        protected TORLATIX.ValvaRia.Data.EF.SECINSP _inspection = null;
        protected TORLATIX.ValvaRia.Data.EF.SECTION _section = null;

        public string MeasurementType
        {
            get
            {
                return m_measurementType;
            }
        }

        /// <summary>
        /// Matched against MES_Type when looking up this instance's measurements, and written as
        /// the type of a combined measurement.
        /// </summary>
        protected string m_measurementType = "UKN";

        public Guid SecInspPK { get; set; }
        /// <summary>
        /// Converts the project unit at once, so the factors used by every property are ready
        /// before any data is read. For example, "FT" becomes "ft" with factors 0.3048 and about
        /// 3.2808.
        /// </summary>
        public ValvaRiaMeasurement(Guid inspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities dbContext, string projectUnit)
        {
            _dbContext = dbContext;
            this.SecInspPK = inspPK;
            m_projectUnit = projectUnit;
            UnitMeterConversion(ref m_projectUnit, out m_projectUnitToMeter, out m_meterToProjectUnit);
        }

        /// <summary>
        /// MeasurementRAW and Measurement are both rebuilt from the same database points by
        /// ReadMeasurement. Filtering writes its values only onto points in Measurement.
        /// </summary>
        public List<TORLATIX.Core.Inclination.MeasurementPoint> MeasurementRAW = new List<TORLATIX.Core.Inclination.MeasurementPoint>();
        public List<TORLATIX.Core.Inclination.MeasurementPoint> Measurement = new List<TORLATIX.Core.Inclination.MeasurementPoint>();
        /// <summary>
        /// Unit of the stored X values (MES_X_AxisUnit), used to turn raw distances into meters.
        /// </summary>
        protected string m_measureUnit = "m";
        protected double m_measureUnitToMeter = 1;
        protected double m_meterToMeasureUnit = 1;

        protected string m_projectUnit = "m";
        protected double m_projectUnitToMeter = 1;
        protected double m_meterToProjectUnit = 1;

        /// <summary>
        /// Unit of the section's size column, used to convert OBJ_Size1 into the pipe height in
        /// meters.
        /// </summary>
        protected string m_sizeUnit = "m";
        protected double m_sizeUnitToMeter = 1;
        protected double m_meterToSizeUnit = 1;

        protected double m_startDist = 0;
        /// <summary>
        /// Stored in meters and returned in project units. For example, 3.048 m with project unit
        /// "ft" reads as 10.
        /// </summary>
        public double StartDist { get { return m_startDist * m_meterToProjectUnit; } }
        protected double m_endDist = 0;
        public double EndDist { get { return m_endDist * m_meterToProjectUnit; } }

        protected double m_fromNodeAlt = 0;
        /// <summary>
        /// The setter takes project units and stores meters, so a round trip through set and get
        /// returns the same number.
        /// </summary>
        public double FromNodeAlt { get { return m_fromNodeAlt * m_meterToProjectUnit; } set { m_fromNodeAlt = value * m_projectUnitToMeter; } }
        protected double m_toNodeAlt = 0;
        public double ToNodeAlt { get { return m_toNodeAlt * m_meterToProjectUnit; } set { m_toNodeAlt = value * m_projectUnitToMeter; } }
        protected double _pipeStartAlt = 0;
        public double PipeStartAltitude { get { return _pipeStartAlt * m_meterToProjectUnit; } set { _pipeStartAlt = value * m_projectUnitToMeter; } }
        protected double _pipeEndAlt = 0;
        public double PipeEndAltitude { get { return _pipeEndAlt * m_meterToProjectUnit; } set { _pipeEndAlt = value * m_projectUnitToMeter; } }

        protected double? _fromNodeInvert = null;
        /// <summary>
        /// Nullable multiplication keeps null as null in both directions, so an unknown invert
        /// level stays unknown.
        /// </summary>
        public double? FromNodeInvert { get { return _fromNodeInvert * m_meterToProjectUnit; } set { _fromNodeInvert = value * m_projectUnitToMeter; } }
        protected double? _toNodeInvert = null;
        public double? ToNodeInvert { get { return _toNodeInvert * m_meterToProjectUnit; } set { _toNodeInvert = value * m_projectUnitToMeter; } }

        protected double m_fromNodeDepth = 0;
        public double FromNodeDepth { get { return m_fromNodeDepth * m_meterToProjectUnit; } set { m_fromNodeDepth = value * m_projectUnitToMeter; } }
        protected double m_toNodeDepth = 0;
        public double ToNodeDepth { get { return m_toNodeDepth * m_meterToProjectUnit; } set { m_toNodeDepth = value * m_projectUnitToMeter; } }

        protected double _maxDeviation = 0;
        public double MaxDeviation { get { return _maxDeviation * m_meterToProjectUnit; } set { _maxDeviation = value * m_projectUnitToMeter; } }
        protected double _maxDeviationDistance = 0;
        public double MaxDeviationDistance { get { return _maxDeviationDistance * m_meterToProjectUnit; } set { _maxDeviationDistance = value * m_projectUnitToMeter; } }
        protected double _minDeviation = 0;
        public double MinDeviation { get { return _minDeviation * m_meterToProjectUnit; } set { _minDeviation = value * m_projectUnitToMeter; } }
        protected double _minDeviationDistance = 0;
        public double MinDeviationDistance { get { return _minDeviationDistance * m_meterToProjectUnit; } set { _minDeviationDistance = value * m_projectUnitToMeter; } }
        protected double m_pipeHeight = 0;
        public double PipeHeight { get { return m_pipeHeight * m_meterToProjectUnit; } }

        protected double m_sectionLength = 0;
        public double SectionLength { get { return m_sectionLength * m_meterToProjectUnit; } }

        public string MesMethod { get { return this.SecMesObj.MES_Method; } }
        /// <summary>
        /// Set once both moving averages have been computed, so a later Filter call only re-selects
        /// between them.
        /// </summary>
        protected bool m_bFiltered = false;

        public bool IsForward { get { return this.MeasurementRAW[0].DistanceRAW < this.MeasurementRAW[this.Measurement.Count - 1].DistanceRAW; } }

        public string FromNodeKey = "";
        public string ToNodeKey = "";

        /// <summary>
        /// Set by the instance CheckExistence. ReadMeasurement and MesMethod depend on it being
        /// non-null.
        /// </summary>
        protected TORLATIX.ValvaRia.Data.EF.SECMES SecMesObj { get; set; }
        public string SecMesName { get; set; }
        protected TORLATIX.ValvaRia.Data.EF.WCUSEREntities _dbContext = null;

        protected string m_resourcesPath = "";

        /// <summary>
        /// Full moving-average window widths. Their integer halves, 1 and 6, are the number of
        /// neighbours taken on each side.
        /// </summary>
        protected int m_normalWindowSize = 3;
        protected int m_smoothWindowSize = 13;
        

        public string SizeUnit { get { return m_sizeUnit; } }

        public string ProjectUnit { get { return m_projectUnit; } }

        public double MeterToProjectUnit { get { return m_meterToProjectUnit; } }

        /// <summary>
        /// Normalizes the unit to lower case and returns factors to and from meters. An empty unit
        /// falls back to the project unit, and an unrecognized unit keeps the factor 1, so it is
        /// treated as meters. For example, "mm" gives 0.001 and 1000.
        /// </summary>
        protected void UnitMeterConversion(ref string unit, out double unitToMeter, out double meterToUnit)
        {
            if (string.IsNullOrEmpty(unit)) unit = m_projectUnit;
            unit = unit.ToLowerInvariant();
            unitToMeter = 1;
            switch (unit)
            {
                case "m": unitToMeter = 1; break;
                case "ft": unitToMeter = 0.3048; break;
                case "cm": unitToMeter = 0.01; break;
                case "mm": unitToMeter = 0.001; break;
                case "inch":
                case "in": unitToMeter = 0.0254; break;
            }
            meterToUnit = 1 / unitToMeter;
        }

        /// <summary>
        /// Full load: reads the points, then section length, pipe height and node altitudes, then
        /// checks direction. It returns false when there is no measurement row, no inspection or
        /// section, or no points survive the range filter.
        /// </summary>
        public bool ReadDataFromDB()
        {
            if (!ReadMeasurement()) return false;
            if (this.MeasurementRAW.Count == 0) return false;

            ReadSection();
            FlipData();
            return true;
        }

        /// <summary>
        /// Reloads only the points, keeping the section data from an earlier ReadDataFromDB. It
        /// clears the filter flag so the next Filter recomputes the averages on the new points.
        /// </summary>
        public bool RefreshMeasurementData()
        {
            if (!ReadMeasurement()) return false;
            if (this.MeasurementRAW.Count == 0) return false;
            this.m_bFiltered = false;
            FlipData();

            return true;
        }

        /// <summary>
        /// Direction code 2 means upstream and 1 means downstream. With no inspection loaded, both
        /// methods return false.
        /// </summary>
        public bool IsInspectionUpstream()
        {
            return _inspection?.INS_InspectionDir == 2;
        }
        public bool IsInspectionDownstream()
        {
            return _inspection?.INS_InspectionDir == 1;
        }

        public bool DisplayYScale { get; protected set; }

        /// <summary>
        /// Marks the given points as ignored by stamping MP_Deleted with the current time and
        /// setting the Ignored state, and flags the parent measurement. IDs are sent in groups of
        /// 1000 to keep each Contains list bounded. Empty or null input, or no measurement row,
        /// returns false without touching the database.
        /// </summary>
        public bool IgnorePoints(List<TORLATIX.Core.Inclination.MeasurementPoint> points)
        {
            int result = 0;
            if (this.SecMesObj == null) return false;
            if (points == null) return false;
            if (points.Count == 0) return false;

            DateTime now = DateTime.Now;

            this.SecMesObj.V_MES_LengthIgnored = true;

            var ptIdLists = points.Select(mp => mp.Id).ToList().Chunk(1000);
            foreach (var pointIds in ptIdLists)
            {
                foreach (var secMp in _dbContext.SECMP.Where(secmp => pointIds.Contains(secmp.MP_PK)))
                {
                    secMp.MP_Deleted = now;
                    secMp.MP_State = (int)TORLATIX.Core.MeasurementPointState.Ignored;
                }
                // SaveChanges(false) tells the context not to accept changes after saving. result
                // is overwritten each pass, so the return value reports the last group's save
                // count.
                result = _dbContext.SaveChanges(false);
            }
            return result > 0;
        }

        /// <summary>
        /// First restores every point that earlier runs ignored on flagged measurements, then
        /// ignores all points of matching measurements whose X value is at most ignoreLength. For
        /// example, with ignoreLength 0.5, points at X 0.0 through 0.5 are hidden and the rest stay
        /// visible. The return value adds both passes' save counts.
        /// </summary>
        protected static int IgnorePoints(TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, IEnumerable<Guid> sectionIds, decimal ignoreLength, string type)
        {
            var result = ShowIgnoredPoints(context, sectionIds, type);
            var measurementIdsParts = GetMeasurementIds(context, sectionIds, type, false);

            DateTime now = DateTime.Now;
            foreach (var measurementIdsPart in measurementIdsParts)
            {
                foreach (var secMes in context.SECMES.Where(secmes => measurementIdsPart.Contains(secmes.MES_PK)))
                {
                    secMes.V_MES_LengthIgnored = true;
                }
                // The comparison uses the raw stored X value, so ignoreLength is in the
                // measurement's own X unit, not in meters.
                foreach (var secMp in context.SECMP.Where(secmp => measurementIdsPart.Contains(secmp.MP_Measurement_FK) && secmp.MP_X_Value <= ignoreLength))
                {
                    secMp.MP_Deleted = now;
                    secMp.MP_State = (int)TORLATIX.Core.MeasurementPointState.Ignored;
                }
                result += context.SaveChanges(false);
            }
            return result;
        }

        /// <summary>
        /// Undoes IgnorePoints only for measurements whose MES_Control has bit 16 set. Points go
        /// back to a null state with no deletion time, and the measurement's ignored flag is
        /// cleared.
        /// </summary>
        protected static int ShowIgnoredPoints(TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, IEnumerable<Guid> sectionIds, string type)
        {
            var measurementIdsParts = GetMeasurementIds(context, sectionIds, type, true);

            int result = 0;
            foreach (var measurementIdsPart in measurementIdsParts)
            {
                foreach (var secMes in context.SECMES.Where(secmes => measurementIdsPart.Contains(secmes.MES_PK)))
                {
                    secMes.V_MES_LengthIgnored = false;
                }
                foreach (var secMp in context.SECMP.Where(secmp => measurementIdsPart.Contains(secmp.MP_Measurement_FK) && secmp.MP_State == (int)TORLATIX.Core.MeasurementPointState.Ignored))
                {
                    secMp.MP_Deleted = null;
                    secMp.MP_State = null;
                }
                result += context.SaveChanges(false);
            }
            return result;
        }

        /// <summary>
        /// Collects non-deleted measurement keys of the given type for inspections of the given
        /// sections, in arrays of up to 10. For example, 25 keys give arrays of 10, 10 and 5. With
        /// ignored true, only measurements with bit 16 of MES_Control set are returned; otherwise
        /// the bit is not checked.
        /// </summary>
        private static List<Guid[]> GetMeasurementIds(TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, IEnumerable<Guid> sectionIds, string type, bool ignored)
        {
            return (from mes in context.SECMES
                    join insp in context.SECINSP
                    on mes.MES_Inspection_FK equals insp.INS_PK
                    where sectionIds.Contains(insp.INS_Section_FK)
                    && mes.MES_Type == type
                    && mes.MES_Deleted == null
                    && (ignored ? (mes.MES_Control & 16) == 16 : true)
                    select mes.MES_PK).ToList().Chunk(10).ToList();
        }

        /// <summary>
        /// Requires SecMesObj, so CheckExistence must run first. It reloads the inspection and
        /// section on every call and returns false if either is missing or the measurement has no
        /// undeleted points.
        /// </summary>
        protected bool ReadMeasurement()
        {
            if (this.SecMesObj == null) return false;
            var secmes = this.SecMesObj;
            ReadSectionInspection();
            if (_inspection == null || _section == null) return false;

            var secmps = _dbContext.SECMP.Where(secmp => secmp.MP_Measurement_FK == secmes.MES_PK && secmp.MP_Deleted == null)?.ToList();
            if (secmps == null || secmps.Count < 1) return false;

            m_measureUnit = CoreLib.DataField(secmes.MES_X_AxisUnit);
            UnitMeterConversion(ref m_measureUnit, out m_measureUnitToMeter, out m_meterToMeasureUnit);

            // Keeps points whose raw X lies between 0 and the section length as stored. Null X or
            // Y values become 0. Each point carries the raw X, the X in meters, and the Y value as
            // the source, raw and inclination values. Index is the position among kept points
            // before sorting.
            this.MeasurementRAW = secmps.Where(secmp => secmp.MP_X_Value >= 0m && secmp.MP_X_Value <= _section.OBJ_Length)
              .Select((mp, idx) => new TORLATIX.Core.Inclination.MeasurementPoint(mp.MP_PK) { DistanceRAW = (double)(mp.MP_X_Value ?? 0), Distance = (double)(mp.MP_X_Value ?? 0) * m_measureUnitToMeter, MeasurementRAW = (double)(mp.MP_Y_Value ?? 0), MeasurementSrc = (double)(mp.MP_Y_Value ?? 0), Index = idx, SortOrder = mp.MP_SortOrder ?? 0, Inclination = (double)(mp.MP_Y_Value ?? 0), PointState=(TORLATIX.Core.MeasurementPointState)((int?)mp.MP_State ?? 0) }).ToList();
            // Measurement starts as a second list over the same points. Sorting happens after the
            // copy, so both lists are ordered by the point type's own comparison.
            this.Measurement = new List<TORLATIX.Core.Inclination.MeasurementPoint>(this.MeasurementRAW);
            this.MeasurementRAW.Sort();
            this.Measurement.Sort();

            // True only for the three combined method names. Any other method leaves it false.
            this.CombinedMeasurement = secmes.MES_Method == "VALVARIA_COMBINED_BACKWARD" || secmes.MES_Method == "VALVARIA_COMBINED_FORWARD" || secmes.MES_Method == "VALVARIA_COMBINED_BOTH";

            // Display name is the section key, followed by ", " and the inspection key when that
            // key is not empty.
            this.SecMesName = _section.OBJ_Key + (string.IsNullOrEmpty(_inspection.INS_Key) ? "" : ", " + _inspection.INS_Key);

            return true;
        }

        protected void ReadSectionInspection()
        {
            _inspection = _dbContext.SECINSP.FirstOrDefault((insp) => insp.INS_Deleted == null && insp.INS_PK == this.SecInspPK);
            _section = _inspection?.SECTION;
        }

        /// <summary>
        /// Section length is stored in project units and converted to meters. Pipe height uses the
        /// section's own size unit, which falls back to the project unit when empty. Returns false
        /// only when ReadMeasurement has not loaded the inspection and section.
        /// </summary>
        protected bool ReadSection()
        {
            if (_inspection == null || _section == null) return false;
            m_sectionLength = (double)CoreLib.DataField(_section.OBJ_Length) * m_projectUnitToMeter;

            m_sizeUnit = _section.OBJ_Unit;
            UnitMeterConversion(ref m_sizeUnit, out m_sizeUnitToMeter, out m_meterToSizeUnit);
            m_pipeHeight = (double)CoreLib.DataField(_section.OBJ_Size1) * m_sizeUnitToMeter;

            if (_section.OBJ_FromNode_REF != null)
            {
                var nodes = _dbContext.NODE.Where(nod => nod.OBJ_PK == _section.OBJ_FromNode_REF.Value && nod.OBJ_Deleted == null);
                var node = nodes.FirstOrDefault();
                if( node != null)
                {
                    FromNodeKey = node.OBJ_Key;
                    // Node cover altitude, node depth to invert, and the section's depth and
                    // invert at that node are passed together to the SDK altitude tool. Afterwards
                    // only the values that have one are copied into this object.
                    var totalHeight = new SectionNodeAltitudes
                    {
                        NodeCoverAltitude = node.V_OBJ_Shape_WKT_Z,
                        NodeHeight = node.OBJ_DepthToInvert,
                        NodeCoverToPipeDepth = _section.OBJ_FromNodeDepth,
                        SectionAltitude = _section.OBJ_FromNodeInvert
                    };
                    SDK.GIS.Tools.CalculateAltitudes(totalHeight);
                    
                    // Values pass through the property setters, so they are treated as project
                    // units and stored in meters. A missing altitude or depth keeps the previous
                    // value, while the invert is set to null when absent.
                    if (totalHeight.NodeCoverAltitude.HasValue) FromNodeAlt = (double)totalHeight.NodeCoverAltitude.Value;
                    if (totalHeight.NodeCoverToPipeDepth.HasValue) FromNodeDepth = (double)totalHeight.NodeCoverToPipeDepth.Value;
                    FromNodeInvert = totalHeight.SectionAltitude != null ? (double?)totalHeight.SectionAltitude.Value : default(double?);
                }
            }
            if (_section.OBJ_ToNode_REF != null)
            {
                var nodes = _dbContext.NODE.Where(nod => nod.OBJ_PK == _section.OBJ_ToNode_REF.Value && nod.OBJ_Deleted == null);
                var toNode = nodes.FirstOrDefault();
                if (toNode != null)
                {
                    ToNodeKey = toNode.OBJ_Key;
                    var totalHeightEnd = new SectionNodeAltitudes
                    {
                        NodeCoverAltitude = toNode.V_OBJ_Shape_WKT_Z,
                        NodeHeight = toNode.OBJ_DepthToInvert,
                        NodeCoverToPipeDepth = _section.OBJ_ToNodeDepth,
                        SectionAltitude = _section.OBJ_ToNodeInvert
                    };
                    SDK.GIS.Tools.CalculateAltitudes(totalHeightEnd);
                    if (totalHeightEnd.NodeCoverAltitude.HasValue) ToNodeAlt = (double)totalHeightEnd.NodeCoverAltitude.Value;
                    if (totalHeightEnd.NodeCoverToPipeDepth.HasValue) ToNodeDepth = (double)totalHeightEnd.NodeCoverToPipeDepth.Value;
                    ToNodeInvert = totalHeightEnd.SectionAltitude != null ? (double?)totalHeightEnd.SectionAltitude.Value : default(double?);
                }
            }
            return true;
        }

        public bool CombinedMeasurement { get; private set; }

        /// <summary>
        /// Copies this measurement's points and those of measurement2 into a new SECMES named
        /// "combined" under combineInsp. Type, method and unit come from this instance. Nothing is
        /// written when either measurement is missing or unreadable, or when the section is shorter
        /// than 0.1 m after unit conversion. New rows are only added to dbContext, so the caller
        /// must save.
        /// </summary>
        protected void CombineAbandonedInspections(ValvaRiaMeasurement measurement2, decimal? sectionLength, TORLATIX.ValvaRia.Data.EF.WCUSEREntities dbContext, string projectUnit, TORLATIX.ValvaRia.Data.EF.SECINSP combineInsp)
        {
            var measurement1 = this;
            if (!measurement1.CheckExistence()) return;
            if (!measurement2.CheckExistence()) return;
            if (!measurement1.ReadMeasurement()) return;
            if (!measurement2.ReadMeasurement()) return;
            if ((double)sectionLength.Value * measurement1.m_projectUnitToMeter < 0.1) return;

            var secmesCombined = new SECMES
            {
                MES_PK = Guid.NewGuid(),
                MES_Name = "combined",
                MES_Inspection_FK = combineInsp.INS_PK,
                MES_Type = measurement1.m_measurementType,
                MES_Method = measurement1.SecMesObj.MES_Method,
                MES_X_AxisUnit = measurement1.m_projectUnit,
                MES_Date = DateTime.Now
            };
            dbContext.SECMES.AddObject(secmesCombined);

            int measurementCnt = 0;
            double meterToProjectUnit = measurement1.m_meterToProjectUnit;
            // The running count carries over, so if the first measurement has 40 points, the
            // second one's sort orders start at 41.
            measurementCnt = this.StoreMeasurement(dbContext, measurement1, secmesCombined, measurementCnt, meterToProjectUnit);
            measurementCnt = this.StoreMeasurement(dbContext, measurement2, secmesCombined, measurementCnt, meterToProjectUnit);
        }

        /// <summary>
        /// Writes each point's distance converted from meters back to project units, and its
        /// unmodified source Y value. Sort order continues from measurementCnt, and the method
        /// returns the updated count.
        /// </summary>
        protected int StoreMeasurement(TORLATIX.ValvaRia.Data.EF.WCUSEREntities dbContext, ValvaRiaMeasurement measurement, TORLATIX.ValvaRia.Data.EF.SECMES secmes, int measurementCnt, double meterToProjectUnit)
        {
            foreach (var meas in measurement.Measurement)
            {
                measurementCnt++;
                var secmp = new SECMP()
                {
                    MP_PK = Guid.NewGuid(),
                    MP_Measurement_FK = secmes.MES_PK,
                    MP_X_Value = (decimal)(meas.Distance * meterToProjectUnit),
                    MP_Y_Value = (decimal)meas.MeasurementSrc,
                    MP_SortOrder = measurementCnt
                };
                dbContext.SECMP.AddObject(secmp);
            }
            return measurementCnt;
        }

        /// <summary>
        /// Does nothing with fewer than two points. Smoothing must run before ProcessData, because
        /// the Y range is taken from the selected filter values.
        /// </summary>
        public void Filter(bool smoothFilter)
        {
            if (this.Measurement.Count < 2) return;

            this.SmoothData(smoothFilter);
            this.ProcessData();
        }

        /// <summary>
        /// Both averages are computed once per load. The flag only decides whether normal or smooth
        /// values are copied into MeasurementFilterSelect.
        /// </summary>
        private void SmoothData(bool smoothFilter)
        {


            if (!m_bFiltered)
            {
                this.FilterData(m_normalWindowSize, (m, mesVal) => m.MeasurementNormal = mesVal);
                this.FilterData(m_smoothWindowSize, (m, mesVal) => m.MeasurementSmooth = mesVal);
                m_bFiltered = true;
            }

            Action<MeasurementPoint> selectedFilter = m => m.MeasurementFilterSelect = m.MeasurementNormal;
            if (smoothFilter) selectedFilter = m => m.MeasurementFilterSelect = m.MeasurementSmooth;
            this.Measurement.ForEach(selectedFilter);
        }

        /// <summary>
        /// Centered moving average over MeasurementSrc. Near the ends the window is cut off rather
        /// than shifted: with width 3 and 5 points, point 0 averages points 0 to 1, points 1 to 3
        /// average their neighbours, and point 4 averages points 3 to 4. When half the window
        /// exceeds half the point count (for example, width 13 with 10 points, since 6 &gt; 5), or
        /// the width is 1, the source values are copied unchanged.
        /// </summary>
        private void FilterData(int filterWidth, Action<MeasurementPoint, double> storeValue)
        {
            int windowSide = filterWidth / 2;
            var cnt = this.Measurement.Count;

            if ((windowSide > cnt / 2)||(filterWidth==1))
            {
                this.Measurement.ForEach(m => storeValue(m, m.MeasurementSrc));
                return;
            }

            for (var i = 0; i < cnt; i++)
            {
                if (i < windowSide)
                {
                    storeValue(this.Measurement[i], this.AverageFromTo(this.Measurement, 0, i + windowSide));
                }
                else if (i >= cnt - windowSide)
                {
                    storeValue(this.Measurement[i], this.AverageFromTo(this.Measurement, i - windowSide, cnt - 1));
                }
                else
                {
                    storeValue(this.Measurement[i], this.AverageFromTo(this.Measurement, i - windowSide, i + windowSide));
                }
            }
        }

        /// <summary>
        /// Averages MeasurementSrc over the inclusive index range fromIdx to toIdx.
        /// </summary>
        private double AverageFromTo(List<MeasurementPoint> samples, int fromIdx, int toIdx)
        {
            return samples.Skip(fromIdx).Take(toIdx - fromIdx + 1).Average(m => m.MeasurementSrc);
        }

        public double MinY2 { get; set; }
        public double MaxY2 { get; set; }
        public bool DisplayY2 { get; set; }
        public bool ShowGridlines { get; set; }
        public double? FixedAltitudeScale { get; set; }

        /// <summary>
        /// Sets MinY2 and MaxY2 to the range of the selected filter values, for a secondary axis.
        /// Derived classes can extend this.
        /// </summary>
        protected virtual bool ProcessData()
        {
            if (this.Measurement.Count < 2) return false;

            Func<MeasurementPoint, double> selectedFilter = m => m.MeasurementFilterSelect;
            this.MinY2 = this.Measurement.Min(selectedFilter);
            this.MaxY2 = this.Measurement.Max(selectedFilter);
            return true;
        }

        /// <summary>
        /// When the first sorted raw distance is larger than the last, every point in Measurement
        /// gets an inclination factor of -1.
        /// </summary>
        protected void FlipData()
        {
            if (this.MeasurementRAW[0].DistanceRAW > this.MeasurementRAW[this.MeasurementRAW.Count - 1].DistanceRAW)
            {
                this.FlipInclination();
            }
        }

        private void FlipDistance()
        {
            Action<MeasurementPoint> doFlip = m => m.Distance = m_sectionLength - m.Distance;
            this.Measurement.ForEach(doFlip);
        }

        private void FlipInclination()
        {
            Action<MeasurementPoint> doFlip = m => m.InclinationFactor = -1;
            this.Measurement.ForEach(doFlip);
        }

        private void Reorder()
        {
            this.Measurement = this.Measurement.OrderBy(m => m.Distance).ToList();
        }

        protected virtual void FlipMeasurement(TORLATIX.Core.Inclination.MeasurementPoint measurePoint) { }

        /// <summary>
        /// Selects the first non-deleted measurement of this instance's type for the inspection and
        /// makes it SecMesObj. Returns false when there is none.
        /// </summary>
        public bool CheckExistence()
        {
            var secMesList = this.GetMeasurementsForInspection(SecInspPK);
            if (secMesList.Count == 0) return false;
            this.SecMesObj = secMesList[0];
            return true;
        }

        public static bool CheckExistence(Guid secInspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, string measurementType)
        {
            return CheckExistence(secInspPK, context, (secMes => secMes.MES_Type == measurementType));
        }

        /// <summary>
        /// The predicate is a plain delegate rather than an expression, so it runs in memory over
        /// the inspection's undeleted measurements after they are loaded.
        /// </summary>
        public static bool CheckExistence(Guid secInspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, Func<TORLATIX.ValvaRia.Data.EF.SECMES, bool> predicate)
        {
            var secMeasurements = context.SECMES.Where(t => t.MES_Inspection_FK == secInspPK && t.MES_Deleted == null);
            return secMeasurements.Any(predicate);
        }

        public static void DeleteMeasurements(Guid secInspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, string measurementType)
        {
            DeleteMeasurements(secInspPK, context, (secMes => secMes.MES_Type == measurementType));
        }

        public static void DeleteMeasurements(Guid secInspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities context)
        {
            DeleteMeasurements(secInspPK, context, (t => true));
        }

        /// <summary>
        /// Removes matching measurements and all their points with DeleteObject, points first, then
        /// saves. Unlike the ignore methods, this deletes rows instead of stamping them.
        /// </summary>
        public static void DeleteMeasurements(Guid secInspPK, TORLATIX.ValvaRia.Data.EF.WCUSEREntities context, Func<TORLATIX.ValvaRia.Data.EF.SECMES, bool> predicate)
        {
            var secMeasurements = context.SECMES.Where(t => t.MES_Inspection_FK == secInspPK && t.MES_Deleted == null).Where(predicate).ToArray();
            var mesPks = secMeasurements.Select(t => t.MES_PK).ToList();
            context.SECMP.Where(t => mesPks.Contains(t.MP_Measurement_FK)).ForEach(t => context.SECMP.DeleteObject(t));
            secMeasurements.ForEach(t => context.SECMES.DeleteObject(t));
            context.SaveChanges(false);
        }

        /// <summary>
        /// Deletes every undeleted measurement of this instance's type for its inspection, together
        /// with their points.
        /// </summary>
        public void DeleteConnectedMeasurements()
        {
            Guid[] secMesPKs = this.GetMeasurementsForInspection(SecInspPK).Select(t => t.MES_PK).ToArray();
            DeleteMeasurements(SecInspPK, _dbContext, t => secMesPKs.Contains(t.MES_PK));
        }

        /// <summary>
        /// Filters by inspection, this instance's type and no deletion time. The order of the
        /// result is left to the database.
        /// </summary>
        protected List<TORLATIX.ValvaRia.Data.EF.SECMES> GetMeasurementsForInspection(Guid inspPK)
        {
            return _dbContext.SECMES.Where(t => t.MES_Inspection_FK == inspPK && t.MES_Type == m_measurementType && t.MES_Deleted == null).ToList();
        }
    }
}
