/*
 * Carries the two distances from a line's first and last point to a related shape, which a handler
 * compares with the rule's tolerance.
 */
namespace TORLATIX.GISValidator.Model
{
    public class LineEndsMatchPointShapeResult
    {
        public readonly double DistanceToFirstPoint;
        public readonly double DistanceToLastPoint;
        public LineEndsMatchPointShapeResult(double distanceToFirstPoint, double distanceToLastPoint)
        {
            DistanceToFirstPoint = distanceToFirstPoint;
            DistanceToLastPoint = distanceToLastPoint;
        }
    }
}
