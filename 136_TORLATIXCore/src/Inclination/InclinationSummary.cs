/*
 * Turns inclination samples along a pipe section into an altitude profile with summary figures.
 * The constructor sorts the points and detects whether distances fall in sample order.
 * UsePipeAltitude may then supply node inverts, and Generate must run before the min/max
 * inclination properties are read. Generate integrates percent slopes into altitudes. With inverts
 * it tilts the profile onto the straight pipe-bottom line between them. Without them it starts at
 * zero and extrapolates the pipe ends from the average and last inclinations. Deviations from that
 * line are then written back into the shared MeasurementPoint objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace TORLATIX.Core.Inclination
{
    public class InclinationSummary
    {
        /// <summary>
        /// Upstream, GetMinAndMaxInclinations picks the opposite extreme, and negating it here
        /// reports values in the downstream sign convention. With raw inclinations 1 and -3
        /// upstream, the maximum point is the -3 one, so MaxInclination is 3 and MinInclination is
        /// -1. Reading this before Generate throws, since the point is still null.
        /// </summary>
        public double MaxInclination
        {
            get
            {
                if (!_inspectionDownstream)
                {
                    return _maximumPoint.Inclination * -1;
                }                    

                return _maximumPoint.Inclination;
            }
        }

        public double MaxIncDistance
        {
            get
            {
                return _maximumPoint.Distance;
            }
        }

        public double MinInclination
        {
            get
            {
                if (!_inspectionDownstream)
                {
                    return _minimumPoint.Inclination * -1;
                }
                    

                return _minimumPoint.Inclination;
            }
        }

        public double MinIncDistance
        {
            get
            {
                return _minimumPoint.Distance;
            }
        }

        /// <summary>
        /// Mean of all Inclination values. Generate sets it only when there are at least two
        /// points.
        /// </summary>
        public double Average { get; private set; }

        /// <summary>
        /// Largest deviation above the pipe-bottom line in millimetres, truncated toward zero by
        /// the int cast.
        /// </summary>
        public int MaxDeviation { get; private set; }

        public double MaxDeviationDistance { get; private set; }

        public int MinDeviation { get; private set; }

        public double MinDeviationDistance { get; private set; }

        /// <summary>
        /// Altitudes of the first and last sorted points once the profile is built. Both stay 0
        /// when Generate had fewer than two points.
        /// </summary>
        public double InclinationStartAltitude { get; private set; }
        public double InclinationEndAltitude { get; private set; }

        /// <summary>
        /// Based on the direction of the inspection and the from/to nodes it will be set by the pipe invert
        /// Otherwise 0 
        /// </summary>
        public double PipeStartAltitude { get; private set; }

        /// <summary>
        /// Based on the direction of the inspection and the from/to nodes it will be set by the pipe invert
        /// Otherwise 0
        /// </summary>
        public double PipeEndAltitude { get; private set; }

        public double FromNodeDepth { get; set; }
        public double ToNodeDepth { get; set; }

        /// <summary>
        /// Setting the unit also caches both conversion factors, e.g. "ft" gives 0.3048 metres per
        /// unit and about 3.2808 units per metre.
        /// </summary>
        public string ProjectUnit
        {
            get
            {
                return _projectUnit;
            }
            private set
            {
                _projectUnit = value;
                _projectUnitToMeter = GetUnitConversionFactor(_projectUnit);
                _meterToProjectUnit = 1.0 / _projectUnitToMeter;
            }
        }

        private double _projectUnitToMeter = 1.0;
        private double _meterToProjectUnit = 1.0;

        /// <summary>
        /// The caller's list is sorted in place by SortOrder, then Index, and it must not be empty,
        /// since its first and last elements are read. Section length is converted to metres, e.g.
        /// 100 with "ft" becomes 30.48. _backwardMeasurement is true when the first sorted point
        /// lies farther along the section than the last.
        /// </summary>
        public InclinationSummary(List<MeasurementPoint> measurement, bool inspectionDownstream, double sectionLength, string unit)
        {
            _measurement = measurement;
            _inspectionDownstream = inspectionDownstream;
            ProjectUnit = unit;
            _sectionLength = sectionLength * _projectUnitToMeter;

            _measurement.Sort();
            _backwardMeasurement = _measurement[0].Distance > _measurement[_measurement.Count - 1].Distance;
        }

        /// <summary>
        /// This has to be called before Generate to take effect. Downstream inspections put the
        /// from-node invert at section distance 0 and the to-node invert at the section length;
        /// upstream inspections swap them.
        /// </summary>
        public void UsePipeAltitude(double fromNodeInvert, double toNodeInvert)
        {
            _fromNodeInvert = fromNodeInvert;
            _toNodeInvert = toNodeInvert;

            PipeStartAltitude = _inspectionDownstream
                ? _fromNodeInvert
                : _toNodeInvert;

            PipeEndAltitude = _inspectionDownstream
                ? _toNodeInvert
                : _fromNodeInvert;

            _usePipeAltitude = true;
        }

        /// <summary>
        /// With fewer than two points, only the extreme inclinations are found, and altitudes,
        /// Average and deviations are left untouched. Altitudes must exist before
        /// CalculateDeviation compares them with the pipe-bottom line.
        /// </summary>
        public void Generate()
        {
            if (_measurement.Count < 2)
            {
                GetMinAndMaxInclinations();
                return;
            }

            _startDistance = _measurement[0].Distance;
            Average = _measurement.Average(m => m.Inclination);

            if (_usePipeAltitude)
            {
                CalculateAltitudeUsingPipeData();
            }
            else
            {
                CalculateAltitudeFromZeroLevel();
            }

            CalculateDeviation();
            GetMinAndMaxInclinations();
        }
        
        /// <summary>
        /// The strict comparisons make Aggregate keep the earlier point on ties. The selectors are
        /// swapped upstream to match the sign flip in the properties.
        /// </summary>
        private void GetMinAndMaxInclinations()
        {
            if (_inspectionDownstream)
            {
                _minimumPoint = _measurement.Aggregate((p1, p2) => p1.Inclination < p2.Inclination ? p1 : p2);
                _maximumPoint = _measurement.Aggregate((p1, p2) => p1.Inclination > p2.Inclination ? p1 : p2);
            }
            else
            {
                _minimumPoint = _measurement.Aggregate((p1, p2) => p1.Inclination > p2.Inclination ? p1 : p2);
                _maximumPoint = _measurement.Aggregate((p1, p2) => p1.Inclination < p2.Inclination ? p1 : p2);
            }            
        }

        /// <summary>
        /// Anchors the first point on the pipe-bottom line at its own distance, integrates, then
        /// rotates the profile so its end follows the line as well.
        /// </summary>
        private void CalculateAltitudeUsingPipeData()
        {
            InclinationStartAltitude = GetPipeBottomAltitude(_measurement[0].Distance);
            CalculateAltitudes();
            FitToManholeAltitudes();
        }

        /// <summary>
        /// The pipe end where measurement begins is set to 0. For backward runs this is the section
        /// end, where the first point sits. It may be replaced by an extrapolation, and after
        /// integration the other end is extrapolated from the last point. Finally, all altitudes
        /// are shifted onto the resulting line.
        /// </summary>
        private void CalculateAltitudeFromZeroLevel()
        {
            InclinationStartAltitude = 0;

            if (_backwardMeasurement)
            {
                PipeEndAltitude = InclinationStartAltitude;
            }
            else
            {
                PipeStartAltitude = InclinationStartAltitude;
            }

            AdjustPipeStartAltitudeIfNeeded();
            CalculateAltitudes();
            AdjustEndAltitudeIfNeeded();
            TranslateInclinationIfAltitudesChanged();

        }

        /// <summary>
        /// The shift is the line value at the first point minus that point's altitude. For example,
        /// a forward run with ends -0.1 and 0.93 over length 50 gives -0.1 + 1.03*5/50 = 0.003 at
        /// distance 5, so every altitude rises by 0.003.
        /// </summary>
        private void TranslateInclinationIfAltitudesChanged()
        {
            var pipeStartAltitude = GetPipeBottomAltitude(_measurement[0].Distance);
            var dif = pipeStartAltitude - InclinationStartAltitude;
            if (dif != 0)
            {
                foreach (var m in _measurement)
                {
                    m.Altitude += dif;
                }

                InclinationStartAltitude = _measurement[0].Altitude;
                InclinationEndAltitude = _measurement[_measurement.Count - 1].Altitude;
            }
        }

        private bool InclinationStartsAtFromNodeSide()
        {
            return _inspectionDownstream && !_backwardMeasurement || !_inspectionDownstream && _backwardMeasurement;
        }

        /// <summary>
        /// Each step uses the trapezoid of both inclinations and the current point's factor. When
        /// the previous point is a CombiningPosition, only the previous inclination and factor are
        /// used. For example, inclinations 2 and 4 with factor 1, 10 apart, give (2+4)*0.5*0.01*10
        /// = 0.3. The absolute distance lets backward runs integrate the same way.
        /// </summary>
        private void CalculateAltitudes()
        {
            _measurement[0].Altitude = InclinationStartAltitude;

            for (int i = 1; i < _measurement.Count; i++)
            {
                double distanceDif = Math.Abs(_measurement[i].Distance - _measurement[i - 1].Distance);

                double altitudeDif = _measurement[i - 1].PointState == MeasurementPointState.CombiningPosition 
                    ? _measurement[i - 1].Inclination * 0.01 * _measurement[i - 1].InclinationFactor * distanceDif
                    : (_measurement[i].Inclination + _measurement[i - 1].Inclination) * 0.5 * _measurement[i].InclinationFactor * 0.01 * distanceDif;

                _measurement[i].Altitude = _measurement[i - 1].Altitude + altitudeDif;
                _measurement[i].ChangeInAltitude = altitudeDif;

            }

            InclinationEndAltitude = _measurement[_measurement.Count - 1].Altitude;
        }

        /// <summary>
        /// Rotates the profile about the first point by the angle between its own chord and the
        /// chord to the pipe-bottom value at the last distance, so the end lands near the line.
        /// Vector.AngleBetween returns degrees, which Matrix.RotateAt takes. The rotation also
        /// shifts points sideways, so the line's value at the original and rotated x is compared
        /// and the difference added back. Backward runs use x = section length minus distance, as
        /// GetPipeBottomAltitude does.
        /// </summary>
        private void FitToManholeAltitudes()
        {
            double inclinationLenth = _backwardMeasurement
                ? _measurement[0].Distance - _measurement[_measurement.Count - 1].Distance
                : _measurement[_measurement.Count - 1].Distance - _measurement[0].Distance;

            var incV = new Vector(inclinationLenth, InclinationEndAltitude - InclinationStartAltitude);
            incV.Normalize();

            var manholeAltitudeLength = GetPipeBottomAltitude(_measurement.Last().Distance) - InclinationStartAltitude;
            var manholeV = new Vector(inclinationLenth, manholeAltitudeLength);
            manholeV.Normalize();

            var abAngle = Vector.AngleBetween(incV, manholeV);
            var abSlope = manholeAltitudeLength / inclinationLenth;

            var matrix = new Matrix();
            matrix.RotateAt(abAngle, _backwardMeasurement ? _sectionLength - _measurement[0].Distance : _measurement[0].Distance, InclinationStartAltitude);


            for (int i = 1; i < _measurement.Count; i++)
            {
                var x = _backwardMeasurement ? _sectionLength - _measurement[i].Distance : _measurement[i].Distance;
                var basePointY = abSlope * x + InclinationStartAltitude;

                var point = matrix.Transform(new Point(x, _measurement[i].Altitude));

                var baseSlope = (abSlope * point.X + InclinationStartAltitude);

                _measurement[i].Altitude = point.Y + (basePointY - baseSlope); 
            }


            InclinationEndAltitude = _measurement[_measurement.Count - 1].Altitude;
        }

        /// <summary>
        /// Extrapolates the far pipe end with the last point's inclination over its gap to the
        /// section boundary. For example, a forward run with section 50 and a last point at 48 with
        /// altitude 0.9 and inclination 1.5 gives 0.9 + 1.5*0.01*2 = 0.93. Backward runs end near
        /// distance 0, so PipeStartAltitude is set, and the gap is the last distance.
        /// </summary>
        private void AdjustEndAltitudeIfNeeded()
        {
            MeasurementPoint lastPoint = _measurement[_measurement.Count - 1];
            var distanceToSectionEnd = _backwardMeasurement ? lastPoint.Distance : _sectionLength - lastPoint.Distance;
            bool notInSectionEnd = distanceToSectionEnd != 0;

            if (_backwardMeasurement)
            {
                PipeStartAltitude = lastPoint.Altitude;

                if (notInSectionEnd)
                {
                    PipeStartAltitude = lastPoint.Altitude + lastPoint.Inclination * 0.01 * lastPoint.InclinationFactor * lastPoint.Distance;                    
                }
            }
            else
            {
                PipeEndAltitude = lastPoint.Altitude;

                if (notInSectionEnd)
                {
                    var distanceBehind = _sectionLength - lastPoint.Distance;
                    PipeEndAltitude = lastPoint.Altitude + lastPoint.Inclination * 0.01 * lastPoint.InclinationFactor * distanceBehind;
                }
            }
        }

        /// <summary>
        /// When the first point is off the boundary, the near pipe end becomes -Average over the
        /// gap, e.g. average 2 over a gap of 5 gives -0.1.
        /// </summary>
        private void AdjustPipeStartAltitudeIfNeeded()
        {
            MeasurementPoint firstPoint = _measurement[0];
            var distanceToSectionStart = _backwardMeasurement ? _sectionLength - firstPoint.Distance : firstPoint.Distance;

            if (distanceToSectionStart == 0)
            {
                return;
            }

            if (_backwardMeasurement)
            {
                var distanceBehind = _sectionLength - firstPoint.Distance;
                PipeEndAltitude = Average * 0.01 * firstPoint.InclinationFactor * distanceBehind * -1;
                return;
            }

            PipeStartAltitude = Average * 0.01 * firstPoint.InclinationFactor * firstPoint.Distance * -1;
        }

        /// <summary>
        /// Per-point deviations are stored in project units. The summary converts them back to
        /// metres and then to millimetres: 0.1 ft becomes 0.03048 m, then 30.48, then 30. Ties keep
        /// the first distance.
        /// </summary>
        private void CalculateDeviation()
        {
            double max = double.MinValue;
            double distanceAtMax = 0;

            double min = double.MaxValue;
            double distanceAtMin = 0;

            _measurement.ForEach(m =>
            {
                m.Deviation = (m.Altitude - GetPipeBottomAltitude(m.Distance)) * _meterToProjectUnit;

                if (m.Deviation > max)
                {
                    max = m.Deviation;
                    distanceAtMax = m.Distance;
                }

                if (m.Deviation < min)
                {
                    min = m.Deviation;
                    distanceAtMin = m.Distance;
                }
            });

            MaxDeviation = (int)((max * _projectUnitToMeter) * 1000);
            MaxDeviationDistance = distanceAtMax;
            MinDeviation = (int)((min * _projectUnitToMeter) * 1000);
            MinDeviationDistance = distanceAtMin;
        }

        /// <summary>
        /// Gives the node invert where the measurement starts (start true) or finishes. The
        /// from-node is at the start for forward downstream and backward upstream runs. Both values
        /// are 0 unless UsePipeAltitude was called.
        /// </summary>
        public double GetAltitude(bool start)
        {
            if (_inspectionDownstream)
            {
                if (_backwardMeasurement)
                {
                    if (start)
                    {
                        return _toNodeInvert;
                    }

                    return _fromNodeInvert;
                }

                if (start)
                {
                    return _fromNodeInvert;
                }

                return _toNodeInvert;  
            }
            else
            {
                if (_backwardMeasurement)
                {
                    if (start)
                    {
                        return _fromNodeInvert;
                    }

                    return _toNodeInvert;
                }

                if (start)
                {
                    return _toNodeInvert;
                }

                return _fromNodeInvert;
            }
            
        }

        /// <summary>
        /// Straight line from PipeStartAltitude at distance 0 to PipeEndAltitude at the section
        /// length, which backward runs parameterise from the far end. With start 10, end 9 and
        /// length 50, distance 25 gives 9.5 either way: 10 - 0.02*25 or 9 + 0.02*25.
        /// </summary>
        private double GetPipeBottomAltitude(double distance)
        {
            var initial = _backwardMeasurement ? PipeEndAltitude : PipeStartAltitude;
            var slope = (_backwardMeasurement
                ? PipeStartAltitude - PipeEndAltitude
                : PipeEndAltitude - PipeStartAltitude) / _sectionLength;

            var x = _backwardMeasurement ? _sectionLength - distance : distance;

            return slope * x + initial;
        }

        /// <summary>
        /// Metres per unit. Unrecognised units and null fall through to 1.0 and are treated as
        /// metres.
        /// </summary>
        public static double GetUnitConversionFactor(string unit)
        {
            double toM = 1.0;
            switch (unit)
            {
                case "m":
                    toM = 1.0;
                    break;
                case "ft":
                    toM = 0.3048;
                    break;
                case "cm":
                    toM = 0.01;
                    break;
                case "mm":
                    toM = 0.001;
                    break;
                case "inch":
                case "in":
                    toM = 0.0254;
                    break;
            }

            return toM;
        }

        private List<MeasurementPoint> _measurement;
        private bool _usePipeAltitude;
        private double _startDistance;
        private bool _inspectionDownstream;
        private bool _backwardMeasurement;
        private double _sectionLength;
        private double _fromNodeInvert;
        private double _toNodeInvert;
        private string _projectUnit;

        private MeasurementPoint _minimumPoint;
        private MeasurementPoint _maximumPoint;
    }

    /// <summary>
    /// Inclination maps to MeasurementFilterSelect, while Altitude and Temperature both map to
    /// MeasurementResult, so setting one overwrites the other.
    /// </summary>
    public class MeasurementPoint : IComparable<MeasurementPoint>
    {
        public MeasurementPoint(Guid id)
        {
            Id = id;
            // InclinationFactor multiplies each slope during integration, so -1 reverses a point's
            // contribution.
            InclinationFactor = 1;
        }

        public Guid Id { get; private set; }

        public MeasurementPointState PointState { get; set; }

        public double DistanceRAW { get; set; }

        public double MeasurementRAW { get; set; }

        public double Distance { get; set; }

        public int InclinationFactor { get; set; }

        public double MeasurementSrc { get; set; }

        public double MeasurementNormal { get; set; }

        public double MeasurementSmooth { get; set; }

        public double MeasurementFilterSelect { get; set; }

        public double MeasurementResult { get; set; }

        public double ChangeInAltitude { get; set; }

        public int SortOrder { get; set; }
        public int Index { get; set; }
        public double Deviation { get; set; }

        public int SampleNr
        {
            get{ return Index + 1; }
        }

        public double Inclination 
        { 
            get { return MeasurementFilterSelect;} 
            set { MeasurementFilterSelect = value; } 
        }

        public double Altitude
        { 
            get { return MeasurementResult; } 
            set { MeasurementResult = value; }
        }

        public double Temperature
        {
            get { return MeasurementResult; }
            set { MeasurementResult = value; }
        }

        /// <summary>
        /// Orders by SortOrder first, then by Index; InclinationSummary relies on this when
        /// sorting.
        /// </summary>
        public int CompareTo(MeasurementPoint other)
        {
            var res = SortOrder.CompareTo(other.SortOrder);
            if (res == 0)
            {
                res = Index.CompareTo(other.Index);
            }

            return res;
        }

        public override string ToString()
        {
            // A PointState of 0, the enum default, is left out of the text.
            return $"X:{Distance}, Alt:{Altitude} {((PointState == 0 ? string.Empty : ", " + PointState))}";
        }
    }
}
