/*
 * Base point with optional X and Y plus text attributes; it counts as valid only when both X and Y
 * are set.
 */
namespace CalveFen.Validation.Models.Geometry;

public abstract class PointData2D
{
    public decimal? X { get; set; }

    public decimal? Y { get; set; }

    public string? PointType { get; set; }

    public string? ConfidenceXY { get; set; }

    public bool HasValidXY => X.HasValue && Y.HasValue;

    public virtual bool IsValid => HasValidXY;
}
