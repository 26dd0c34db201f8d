using System.Collections.Generic;
using System.Globalization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities
{
    /// <summary>
    /// One geometry object (GO record) of a node's or section's complex shape as DwaM150ShapeWktCreator
    /// stores it in OBJ_Complex_Shape (JSON) and reads it back into the GO/GP records.
    /// </summary>
    public class GeometryObject
    {
        public string Name { get; set; }
        public string Identification { get; set; }
        public string Type { get; set; }
        public string SurfacePattern { get; set; }
        public string Document { get; set; }
        public string Comment { get; set; }
        public List<PointData> PointData { get; set; }
    }

    /// <summary>
    /// One point (GP record) of a geometry object, the record's values as given.
    /// </summary>
    public class PointData
    {
        public string Name { get; set; }
        public string CoordinateSystemIndication { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }
        public string LocationAccuracy { get; set; }
        public string HeightAccuracy { get; set; }
        public string AltitudeSystemIndication { get; set; }
        public string Type { get; set; }
        public string NextPointArcOrientation { get; set; }
        public string Comment { get; set; }

        /// <summary>Moves the point by the vector; a missing coordinate counts as 0, and the result is written invariant.</summary>
        public void ShiftByVector(Vector3D vector)
        {
            X = ((X.ToDouble() ?? 0) + vector.X).ToString(CultureInfo.InvariantCulture);
            Y = ((Y.ToDouble() ?? 0) + vector.Y).ToString(CultureInfo.InvariantCulture);
            Z = ((Z.ToDouble() ?? 0) + vector.Z).ToString(CultureInfo.InvariantCulture);
        }
    }
}
