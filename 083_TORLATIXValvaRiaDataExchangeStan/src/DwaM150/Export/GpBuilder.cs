/*
 * Turns a section's WKT line into DATAHGGOGP points on a DATAHGGO. Each point is named from the
 * DATAHG and has its coordinates formatted with three decimals in the invariant culture.
 */
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using static TORLATIX.Data.ShapeWKTHelper;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    internal class GpBuilder
    {
        public void Build(SECTION section, DATAHG hg, DATAHGGO go)
        {
            if (go.GP == null)
                go.GP = new List<DATAHGGOGP>();

            var points = section.OBJ_Shape_WKT.FromWktLineToPointWkt("F3");
            var points_count = points.Count();
            var i = 0;
            foreach (var point in points)
            {
                var gp = new DATAHGGOGP();
                // With 4 points the names are HG003, "HG003 KP 1", "HG003 KP 2" and HG004.
                gp.GP001 = GetGp001(counter: i, pointsCount: points_count, hg: hg);
                gp.GP002 = "UTM";
                gp.GP010 = "mNN";

                // A missing coordinate becomes a null field instead of text.
                gp.GP003 = point.X?.ToString("F3", CultureInfo.InvariantCulture);
                gp.GP004 = point.Y?.ToString("F3", CultureInfo.InvariantCulture);
                gp.GP007 = point.Z?.ToString("F3", CultureInfo.InvariantCulture);

                go.GP.Add(gp);
                i++;
            }
        }

        private string GetGp001(int counter, int pointsCount, DATAHG hg)
        {
            if (counter == 0)
                return hg.HG003;
            else if (counter == pointsCount - 1 && counter > 0)
                return hg.HG004;

            return $"{hg.HG003} KP {counter}";
        }
    }
}
