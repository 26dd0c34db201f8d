using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;

/// <summary>
/// Describes capabilities for a line shape (manipulating the shape - moving, scaling, rotating, etc.)
/// </summary>
public interface ILineShape
{
    /// <summary>
    /// Creates the shape for given range on the basis of the current shape.
    /// </summary>
    /// <param name="distanceStart">The starting node (if <see cref="extendShape"/> is true then it can be out of current shape).</param>
    /// <param name="length">The length of the new shape.</param>
    /// <param name="extendShape">Indication whether the shape should be extended when exceeds the current shape boundaries</param>
    /// <returns>New shape</returns>
    ShapeWKT CreateSubShape(double distanceStart, double length, bool extendShape = false);
    /// <summary>
    /// Returns the point at the given distance along the shape. extendShape allows a distance
    /// beyond the current shape, as in CreateSubShape.
    /// </summary>
    Point3D GetPointOnShape(double distance, bool extendShape = false);

    /// <summary>
    /// Trims the shape to the given distance (from start of the shape).
    /// </summary>
    /// <param name="distance"></param>
    /// <returns></returns>
    ShapeWKT TrimShapeToGivenDistance(double distance);

    /// <summary>
    /// Scales the shape to the given length
    /// </summary>
    /// <param name="length">The new length of the shape</param>
    /// <param name="extendAtStart">If true, the shape will be extended at the starting point; otherwise, at the ending point.</param>
    /// <returns></returns>
    ShapeWKT ExtendShapeToLength(double length, bool extendAtStart);

    /// <summary>
    /// Reverses the shape (inverts the direction of the shape).
    /// </summary>
    void ReverseShape();
    /// <summary>
    /// Gives the current shape as WKT, which reflects changes such as ReverseShape.
    /// </summary>
    string ToWKTString();
}
