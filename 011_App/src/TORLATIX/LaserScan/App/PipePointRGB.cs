/*
 * Extends the geometry library's colored point with per-point scan data: a degree value, a delta
 * and a slice index, all readonly and fixed at construction.
 */
using devDept.Geometry;

namespace TORLATIX.LaserScan.App
{
    public class PipePointRGB : PointRGB
    {
        public readonly double Degree;
        /// <summary>
        /// Values a shorter constructor does not take stay zero, so a point built without a slice
        /// has Slice 0.
        /// </summary>
        public readonly double Delta;
        public readonly int Slice;

        public PipePointRGB(double x, double y, double z, byte red, byte green, byte blue, double degree) : base(x, y, z, red, green, blue)
        {
            Degree = degree;
        }

        public PipePointRGB(double x, double y, double z, byte red, byte green, byte blue, double degree, double delta) : this(x, y, z, red, green, blue, degree)
        {
            Delta = delta;
        }

        /// <summary>
        /// Chains through the shorter constructors, so coordinates and color are set first, then
        /// Degree, Delta and Slice in that order.
        /// </summary>
        public PipePointRGB(double x, double y, double z, byte red, byte green, byte blue, double degree, double delta, int slice) : this(x, y, z, red, green, blue, degree, delta)
        {
            Slice = slice;
        }
    }
}
