using System;
using System.Collections.Generic;
using System.Globalization;
using CalveFen.Validation.Models.Geometry;

namespace CalveFen.Validation.DataProviders
{
    /// <summary>
    /// Small helper to parse WKT "SHAPE" strings into PointData3D objects.
    /// Parsing is defensive: it tries to interpret triples of (X, Y, Z), (X, Y, Z, M)
    /// or (X, Y, Z, M, S) tokens. Invalid tokens are ignored.
    /// Coordinates are split by comma and by spacing.
    /// </summary>
    internal class ShapeWktParser
    {
        /// <summary>
        /// Parses all points from the given SHAPE string.
        /// 
        /// Expected input formats (can vary between implementations):
        /// - Points separated by commas: "x y z, x y z, ..."
        /// - Alternative forms that include M and S values: "x y z m s, x y z m s, ..."
        ///
        /// The parser:
        /// - Strips characters before the first '(' and after the last ')'.
        /// - Splits the inner content by commas, trims entries and splits by whitespace.
        /// - Tries to interpret numeric tokens grouped in triples: X (Rechtswert/east), Y (Hochwert/north), Z (elevation).
        /// - Ignores tokens that cannot be parsed into numeric values.
        /// </summary>
        /// <param name="shapeWkt">WKT SHAPE string containing numbers like "x y z, x y z"</param>
        /// <returns>List of PointData3D found in the input (empty when input is null/empty)</returns>
        public static List<PointData3D> GetAllPoints(string shapeWkt)
        {
            // Without this guard IndexOf on a null string would throw.
            if (string.IsNullOrEmpty(shapeWkt))
                return new List<PointData3D>();

            // Strip leading characters up to and including the first '('
            shapeWkt = shapeWkt.Substring(shapeWkt.IndexOf('(') + 1);

            // Strip trailing characters from the last ')' to the end
            int closeIndex = shapeWkt.LastIndexOf(')');
            if (closeIndex >= 0)
                shapeWkt = shapeWkt.Substring(0, closeIndex);
            shapeWkt = shapeWkt.Replace("(", "").Replace(")", "").Trim();

            // Split by ',' and parse each set of numbers separated by spaces as one point
            string[] coordPairs = shapeWkt.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // With no ')' at all, the remaining string is kept whole.
            var points = new List<PointData3D>();

            // Each comma-separated entry is one point; extra tokens beyond the third (M, S) are
            // ignored.
            for (int i = 0; i < coordPairs.Length; i++)
            {
                // Measurement Shape (x y z, m, s)
                string[] splitVals = coordPairs[i].Trim().Split(' ');
                // Split on single spaces means double spaces produce empty tokens, so "1  2 3"
                // fails to parse and the point is dropped.
                if (splitVals.Length >= 3 &&
                  decimal.TryParse(splitVals[0], NumberStyles.Any, CultureInfo.InvariantCulture, out decimal xv) &&
                  decimal.TryParse(splitVals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out decimal yv) &&
                  decimal.TryParse(splitVals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out decimal zv))
                    points.Add(new PointData3D { X = xv, Y = yv, Z = zv });
            }

            // Points keep input order; an input with no valid triple returns an empty list.
            return points;
        }
    }
}
