/*
 * Plain mutable holder grouping a clock position, parent section height, width and direction, and
 * an observation point.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public class RapCalculationData
    {
        public int ClockPosition;
        public double ParentSectionHeight;
        public double ParentSectionWidth;
        public Point3D? ObservationPoint;
        public Vector3D? ParentSectionDirection;
    }
}
