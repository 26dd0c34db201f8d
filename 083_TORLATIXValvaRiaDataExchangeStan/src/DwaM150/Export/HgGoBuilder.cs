/*
 * Adds one polyline geometry record (GO002 "D", GO003 "Poly") to an HG record, keyed by the
 * section key, and passes it to HgGoGpBuilder for its vertices.
 */
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    class HgGoBuilder
    {
        public void BuildGo(SECTION section, DATAHG dataHg)
        {
            if (dataHg.GO == null)
            {
                dataHg.GO = new System.Collections.Generic.List<DATAHGGO>();
            }

            var points = ShapeWKTHelper.FromWKTPoint(section.OBJ_Shape_WKT);

            // The GO list is created before this check, so a shape with no parsed points leaves an
            // empty list and no record.
            if (!points.Any(x => x.HasValue))
            {
                return;
            }

            var dataHgGo = new DATAHGGO();

            dataHgGo.GO001 = section.OBJ_Key ?? string.Empty;
            dataHgGo.GO002 = "D";
            dataHgGo.GO003 = "Poly";
            dataHgGo.GO999 = string.Empty;

            // The vertices are added before the GO record joins the list.
            m_hgGoGpBuilder.Build(section, dataHg, dataHgGo);

            dataHg.GO.Add(dataHgGo);

        }

        private HgGoGpBuilder m_hgGoGpBuilder = new HgGoGpBuilder();
    }
}
