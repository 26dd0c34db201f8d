/*
 * Adds an optional Z with its confidence, and validity then also needs Z.
 */
namespace CalveFen.Validation.Models.Geometry;

public class PointData3D : PointData2D
{
    public decimal? Z { get; set; }

    public string? ConfidenceZ { get; set; }

    public bool HasValidZ => Z.HasValue;

    public override bool IsValid => HasValidXY && HasValidZ;
}
