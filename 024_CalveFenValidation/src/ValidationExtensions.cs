using System;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation
{
    /// <summary>
    /// Helper extension methods for validations.
    /// </summary>
    public static class ValidationExtensions
    {
        /// <summary>
        /// Calculate the 3D distance (in unit meters) between two points.
        /// </summary>
        public static double? DistanceTo3D(this PointData3D a, PointData3D b)
        {
            // Returns null rather than zero when either point is null or not valid, so callers can
            // tell "unknown" from "same place".
            if (a?.IsValid != true || b?.IsValid != true) return null;

            var dx = b.X.Value - a.X.Value;
            var dy = b.Y.Value - a.Y.Value;
            var dz = b.Z.Value - a.Z.Value;

            // Each difference is widened to double before squaring. Example: (0,0,0) to (3,4,12)
            // gives sqrt(9+16+144) = 13.
            return Math.Sqrt((double)dx * (double)dx + (double)dy * (double)dy + (double)dz * (double)dz);
        }

        /// <summary>
        /// Calculate the 2D distance (in unit meters) between two points (ignoring Z).
        /// </summary>
        public static double? DistanceTo2D(this PointData2D a, PointData2D b)
        {
            // Only X and Y are checked, so a point without Z still yields a 2D distance.
            if (a?.HasValidXY != true || b?.HasValidXY != true) return null;

            var dx = b.X.Value - a.X.Value;
            var dy = b.Y.Value - a.Y.Value;
            return Math.Sqrt((double)dx * (double)dx + (double)dy * (double)dy);
        }

        /// <summary>
        /// Determines whether contains specified value <param name="value"/> (case insensitive).
        /// </summary>
        /// <param name="source">The source value.</param>
        /// <param name="value">The value.</param>
        internal static bool ContainsCaseLess(this string source, string value)
        {
            // A null on either side counts as "not contained" instead of throwing.
            if (source == null || value == null)
            {
                return false;
            }

            // Ordinal comparison ignores culture; an empty value is found in any non-null source.
            return source.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Checks a bit is on or off in a bit mask.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="bit">The bit index (0-63).</param>
        /// <returns><c>true</c> if the specified bit is on, otherwise <c>false</c>.</returns>
        internal static bool BitTest(this long value, int bit)
        {
            // Shifting a long by 64 or more would wrap the shift count, so bits outside 0-63 are
            // rejected.
            if (bit < 0 || bit > 63)
            {
                throw new ArgumentOutOfRangeException(nameof(bit), "Bit must be between 0 and 63.");
            }
            // Example: value 5 (binary 101) gives true for bit 0 and bit 2, false for bit 1.
            return (value & (1L << bit)) != 0;
        }
    }
}
