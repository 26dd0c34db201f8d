using System;

namespace TORLATIX.ValvaRia.Database.Model
{
    /// <summary>
    /// Flagged enumeration for export geometry types.
    /// </summary>
    [Flags]
    public enum ExportGeometryType
    {
        /// <summary>
        /// No geometry type specified.
        /// </summary>
        None = 0,
        /// <summary>
        /// Sewer line segment - line or polyline.
        /// </summary>
        Line = 1 << 0,
        /// <summary>
        /// All polyline geometriesof the sewer will be exported.
        /// </summary>
        Polyline = 1 << 1,
        /// <summary>
        /// All possible geometries after union of Polyline and Line geometries will be exported.
        /// </summary>
        Complex = Line | Polyline //by logical union of previous as complex is
    }
}
