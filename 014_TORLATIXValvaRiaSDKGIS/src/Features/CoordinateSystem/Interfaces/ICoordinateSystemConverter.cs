namespace TORLATIX.ValvaRia.SDK.GIS.Features.CoordinateSystem.Interfaces;

/// <summary>
/// Converts vector shape strings between the dataset/storage coordinate system and
/// the currently active working project coordinate system.
///
/// The shape parameter is always a Well-Known-Text string, e.g.:
///   "POINT(0 0)"
///   "LINESTRING(0 0, 10 10)"
///   "LINESTRING(4848808.05439498 3481324.92202942, 4848789.67552602 3481349.89239313)"
///   "LINESTRING Z(4848808.05439498 3481324.92202942 756.962409599957, 4848789.67552602 3481349.89239313 755.392840126973)"
///   "MULTIPOINT Z((4848808.05439498 3481324.92202942 756.962409599957), (4848789.67552602 3481349.89239313 755.392840126973))"
/// </summary>
public interface ICoordinateSystemConverter
{
    /// <summary>
    /// Converts a WKT vector shape from the dataset/storage CRS to the working CRS.
    /// </summary>
    /// <param name="shapeWkt">The shape string to convert.</param>
    /// <returns>
    /// The converted WKT string, or <c>null</c> when either CRS is unknown or
    /// coordinate conversion could not be evaluated.
    /// </returns>
    string? Convert(string shapeWkt);

    /// <summary>
    /// Converts a WKT vector shape from the working CRS to the dataset/storage CRS.
    /// </summary>
    /// <param name="shapeWkt">The shape string to convert.</param>
    /// <returns>
    /// The converted WKT string, or <c>null</c> when either CRS is unknown or
    /// coordinate conversion could not be evaluated.
    /// </returns>
    string? ConvertBack(string shapeWkt);
}
