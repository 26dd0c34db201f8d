/*
 * Turns the section's WKT line into one GP point record per vertex, formats the coordinates as
 * three-decimal invariant strings, and names each point from the parent HG record's keys.
 */
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    class HgGoGpBuilder
    {
        public void Build(SECTION section, DATAHG hg, DATAHGGO go)
        {
            if(go.GP == null)
            {
                go.GP = new List<DATAHGGOGP>();
            }

            var points = ShapeWKTHelper.FromWktLineToPointWkt(section.OBJ_Shape_WKT, "F3");
            // The count is taken before the loop so GetGp001 can recognise the last vertex.
            var pointsCount = points.Count();
            var counter = 0;

            foreach (var point in points)
            {
                var dataHgGoGp = new DATAHGGOGP();

                dataHgGoGp.GP001 = GetGp001(counter, pointsCount, hg);
                dataHgGoGp.GP002 = "UTM";
                dataHgGoGp.GP010 = "mNN";
                // A vertex with no X, Y or Z value leaves the matching GP field null instead of
                // empty.
                dataHgGoGp.GP003 = point.X?.ToString("F3", CultureInfo.InvariantCulture);
                dataHgGoGp.GP004 = point.Y?.ToString("F3", CultureInfo.InvariantCulture);
                dataHgGoGp.GP005 = string.Empty;
                dataHgGoGp.GP006 = string.Empty;
                dataHgGoGp.GP007 = point.Z?.ToString("F3", CultureInfo.InvariantCulture);
                dataHgGoGp.GP008 = string.Empty;
                dataHgGoGp.GP009 = string.Empty;
                dataHgGoGp.GP010 = string.Empty;
                dataHgGoGp.GP101 = string.Empty;
                dataHgGoGp.GP102 = string.Empty;
                dataHgGoGp.GP999 = string.Empty;

                go.GP.Add(dataHgGoGp);
                counter++;
            }
        }

        /// <summary>
        /// The first point takes HG001 and the last takes HG004; points in between are numbered.
        /// For example, four points give HG001, "HG001 KP 1", "HG001 KP 2" and HG004, and a single
        /// point gets only HG001.
        /// </summary>
        private string GetGp001(int counter, int pointsCount, DATAHG hg)
        {
            if (counter == 0)
            {
                return hg.HG001;
            }

            if ((counter == pointsCount - 1) && counter > 0)
            {
                return hg.HG004;
            }

            return string.Format("{0} KP {1}", hg.HG001, counter);
        }
    }
}
