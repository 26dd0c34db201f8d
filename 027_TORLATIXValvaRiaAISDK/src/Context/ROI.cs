/*
 * Holds a two-point region and turns it into coordinate pairs.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    public class ROI
    {
        public Point<double> First { get; set; }
        public Point<double> Last { get; set; }

        /// <summary>
        /// For First (0.1, 0.2) and Last (0.5, 0.6) this gives [[0.1, 0.2], [0.5, 0.6]].
        /// </summary>
        public List<double[]> ToList()
        {
            var points = new List<double[]>();
            points.Add(new double[] { First.X, First.Y });
            points.Add(new double[] { Last.X, Last.Y });
            return points;
        }
    }
}
