using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core.Inclination;

namespace TORLATIX.ValvaRia.Inclination
{
    public static class MeasurementAPI
    {
        /// <summary>
        /// The point of the measured line at the given distance: its altitude is interpolated
        /// linearly between the two points next to each other that enclose the distance; outside
        /// the measured range the nearest point's altitude is taken.
        /// </summary>
        public static MeasurementPoint GetPoint(List<MeasurementPoint> measurement, double distance)
        {
            for (int i = 1; i < measurement.Count; i++)
            {
                MeasurementPoint p1 = measurement[i - 1], p2 = measurement[i];
                if (distance < Math.Min(p1.Distance, p2.Distance) || distance > Math.Max(p1.Distance, p2.Distance))
                    continue;
                double t = p2.Distance == p1.Distance ? 0 : (distance - p1.Distance) / (p2.Distance - p1.Distance);
                return new MeasurementPoint(Guid.Empty) { Distance = distance, Altitude = p1.Altitude + t * (p2.Altitude - p1.Altitude) };
            }
            MeasurementPoint nearest = measurement.OrderBy(m => Math.Abs(m.Distance - distance)).First();
            return new MeasurementPoint(Guid.Empty) { Distance = distance, Altitude = nearest.Altitude };
        }
    }
}
