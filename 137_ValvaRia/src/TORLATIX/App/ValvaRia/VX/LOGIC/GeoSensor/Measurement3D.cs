/*
 * Holds one 3D measurement run as a map from distance to point, where IsForward decides which end
 * of the run is the far end. Start seeds the first point. Update adds points at new distances and,
 * when the distance moves against the run's direction, drops the points past the new distance. The
 * other members reshape the collected points: they add a point beyond the far end by a camera
 * preset, rotate the shape about its lowest-distance point, or return the farthest point.
 * _lastDistance, written by Start and Update, is the state that links consecutive updates.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Models;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    public class Measurement3D
    {
        /// <summary>
        /// Compares by Distance alone, so two entries at the same distance compare as equal.
        /// </summary>
        private class HydrostaticHeightPoint : IComparable<HydrostaticHeightPoint>
        {
            public double Distance { get; set; }
            public double HydroHeight { get; set; }
            public double DeviceHeight { get; set; }

            public int CompareTo(HydrostaticHeightPoint other)
            {
                return Distance.CompareTo(other.Distance);
            }
        }

        private ILogger _logger;
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D";
        private const string CLASS_NAMELOG = "ValvaRia.VX.Measurement3D";

        /// <summary>
        /// Holds one point per distance. Update keeps the first point stored at a distance, while
        /// Start uses Dictionary.Add and so throws if the distance already exists.
        /// </summary>
        private Dictionary<double, Point3D> _points = new Dictionary<double, Point3D>();

        private DateTime _startTime;
        private double _lastDistance;
        private List<HydrostaticHeightPoint> _hydrostaticHeightCorrection = new List<HydrostaticHeightPoint>();
        public bool IsCombined { get; private set; }
        public bool IsForward { get; private set; } = true;
        public bool IsBackward => !IsForward;
        public Guid PK;
        private double? _oppositeDirectionStartDistance;
        public Vector3D Direction { get; set; } = new Vector3D(0, 1, 0);
        public double DirectionZDeg = 0;
        public Point3D StartPoint { get; set; }

        public double EndOffset { get; set; }
        public double StartOffset { get; set; }
        public Guid InspectionFk { get; set; }
        public Guid StartNodePK { get; set; }

        public bool NeedsDirectionZ { get; set; }
        public DateTime? Date { get; set; }

        /// <summary>
        /// Leaves _logger null and IsForward true, so LogCurrentState needs the constructor that
        /// takes a logger.
        /// </summary>
        public Measurement3D()
        {
            
        }

        public Measurement3D(ILogger logger, bool isForward, Guid startNodePK, bool isCombined = false)
        {
            _logger = logger;
            _startTime = DateTime.Now;
            IsForward = isForward;
            StartNodePK = startNodePK;
            IsCombined = isCombined;
        }

        public void Start(double distance, Point3D newPoint)
        {
            _lastDistance = distance;
            _points.Add(distance, newPoint);
        }

        public Dictionary<double, Point3D> GetCurrentMeasurementPoints()
        {
            return _points;
        }

        /// <summary>
        /// Worked example, forward run with points at 1.0, 1.5, 2.5 and 3.0 and _lastDistance at
        /// 3.0: an update at 2.0 adds that point, sees a backward move and keeps only keys below
        /// 2.0, so the new point is dropped too. _lastDistance becomes 2.0 even when
        /// ignoreOppositeDirection is set. With a single point, the method returns before updating
        /// _lastDistance.
        /// </summary>
        public void Update(double distance, Point3D newPoint, bool ignoreOppositeDirection = false)
        {
            if (!_points.ContainsKey(distance))
            {
                _points.Add(distance, newPoint);
            }
            if (_points.Count == 1) { return; }

            if (SensorMovedInOppositeDirection(distance) && !ignoreOppositeDirection)
            {
                RemovePointsToDistance(distance);
            }

            _lastDistance = distance;
        }

        private void RemovePointsToDistance(double currentDistance)
        {
            if (IsForward)
            {
                // The comparison is strict, so the point at exactly currentDistance is removed
                // along with those beyond it.
                _points = _points.Where(pointAtDistance => currentDistance > pointAtDistance.Key).Select(elem => elem).ToDictionary(elem => elem.Key, elem => elem.Value);
            }
            else
            {
                _points = _points.Where(pointAtDistance => currentDistance < pointAtDistance.Key).Select(elem => elem).ToDictionary(elem => elem.Key, elem => elem.Value);
            }
        }

        private bool SensorMovedInOppositeDirection(double currentDistance)
        {
            // && binds tighter than ||, so each direction pairs with its own comparison.
            return IsForward && _lastDistance > currentDistance || IsBackward && _lastDistance < currentDistance;
        }

        private string Point3DToString(Point3D pt)
        {
            return $"X: {pt.X}, Y: {pt.Y}, Z: {pt.Z}";
        }

        internal void LogCurrentState()
        {
            _logger.Debug("Method: " + Method);
            _logger.Debug($"_points: {_points.Count}");
            _logger.Debug("StartPoint: " + Point3DToString(StartPoint));
            _logger.Debug($"Direction XY: {Vector3DTools.GetAngleXY(Direction)}");
            _logger.Debug($"Direction Z:  {Vector3DTools.GetAngleZ(Direction)}");
        }

        /// <summary>
        /// Orders the keys farthest-first, takes two and reverses them. For a forward run with keys
        /// 0, 1 and 2 this gives [1, 2]. The unit direction from the point at 1 to the point at 2
        /// is then used to add a point CameraPreset further on. With a preset of 0.5, the new key
        /// is 2.5, and for a backward run the key moves down instead.
        /// </summary>
        internal void ApplyEndCameraPreset(OffsetAndCameraPreset offsetAndCameraPreset)
        {
            int directionModifier = IsForward ? 1 : -1;

            var farPoints = _points.Keys.OrderBy(x=> -directionModifier*x).Take(2).Reverse().ToArray();

            Vector3D newDirection = _points[farPoints.Last()] - _points[farPoints.First()];
            newDirection.Normalize();

            Point3D newEndPoint = _points[farPoints.Last()] + newDirection * offsetAndCameraPreset.CameraPreset;

            _points[farPoints.Last() + directionModifier * offsetAndCameraPreset.CameraPreset] = newEndPoint;
        }

        /// <summary>
        /// Returns the farthest point of the run: the largest key when forward, the smallest when
        /// backward, and null when there are no points.
        /// </summary>
        internal Point3D? GetLastPoint()
        {
            if (_points == null || _points.Count < 1) { return null; }
            if (IsForward)
            {
                return _points[_points.Max(kp => kp.Key)];
            }
            else
            {
                return _points[_points.Min(kp => kp.Key)];
            }
        }

        internal void RotateAroundPointWithLowestDistance(double angle)
        {
            // Sorts by distance, so shape[0] is the point with the lowest distance, whatever the
            // direction of the run.
            var orderedPoints = _points.OrderBy(x => x.Key).ToArray();
            if (orderedPoints.Length < 2)
            {
                // Uses the static Logger rather than _logger, so this warning is written even on
                // an instance built with the parameterless constructor.
                Logger.Get<Measurement3D>(VXComponent.GIS).Warning($"Cannot rotate measurement shape, because there are not enough points. MeasurementPK = {PK}");
                return;
            }

            var shape = orderedPoints.Select(x => x.Value).ToList();
            // The target start direction passed to Tools.RotateShapeToStartDirection is the first
            // segment rotated by angle about the Z axis.
            shape = Tools.RotateShapeToStartDirection(shape, (shape[1] - shape[0]).Rotate(angle, new Vector3D(0, 0, 1)));
            // Zip pairs each original key with the returned point by position, and the loop below
            // overwrites only keys that are already stored.
            orderedPoints = orderedPoints.Zip(shape, (x, point) => new KeyValuePair<double, Point3D>(x.Key, point)).ToArray();

            foreach (var pointAtDistance in orderedPoints)
            {
                if (_points.ContainsKey(pointAtDistance.Key))
                {
                    _points[pointAtDistance.Key] = pointAtDistance.Value;
                }
            }
        }

        private string Method
        {
            get
            {
                if (IsBackward) { return "backward"; }
                return "forward";
            }
        }
    }
}
