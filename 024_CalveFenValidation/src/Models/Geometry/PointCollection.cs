/*
 * An ordered list of 3D points that works out path lengths, distinct heights and highest or lowest
 * points anew on each access, with no caching.
 */
using System.Collections.Generic;
using System.Linq;

namespace CalveFen.Validation.Models.Geometry;

public class PointCollection : List<PointData3D>
{
    public PointCollection()
    {
    }

    public PointCollection(IEnumerable<PointData3D> points)
        : base(points)
    {
    }

    /// <summary>
    /// Built on every read; points without Z are skipped and a repeated height appears once.
    /// </summary>
    public List<decimal> ZValues { get => GetZValues(); }

    private List<decimal> GetZValues() => this.Where(p => p.HasValidZ)
        .Select(p => p.Z!.Value).Distinct()
        .ToList();

    public double Length2D
    {
        get
        {
            if (Count < 2)
                return 0;

            double length = 0;
            // Adds the distances between neighbouring points in list order, so fewer than two
            // points give zero and a pair whose distance is null adds nothing.
            for (int i = 1; i < Count; ++i)
                length += this[i - 1].DistanceTo2D(this[i]) ?? 0;

            return length;
        }
    }

    public double Length3D
    {
        get
        {
            if (Count < 2)
                return 0;

            double length = 0;
            for (int i = 1; i < Count; ++i)
                length += this[i - 1].DistanceTo3D(this[i]) ?? 0;

            return length;
        }
    }

    /// <summary>
    /// Points without Z are ignored, and null is returned when no point has a Z.
    /// </summary>
    public PointData3D? GetHighestPoint() => this.Where(p => p.HasValidZ).OrderByDescending(p => p.Z).FirstOrDefault();

    public PointData3D? GetLowestPoint() => this.Where(p => p.HasValidZ).OrderBy(p => p.Z).FirstOrDefault();
}
