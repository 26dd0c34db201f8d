/*
 * Adds one polyline DATAHGGO, with its points from GpBuilder, to a DATAHG for a section whose WKT
 * holds at least one valued point.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    internal class GoBuilder
    {
        private GpBuilder m_gpBuilder = new GpBuilder();

        /// <summary>
        ///   Method builds one complete DATAHGGO from a SECTION, nothing is added if no usable geometry is found
        /// </summary>
        public void BuildGo(SECTION section, DATAHG dataHg)
        {
            // The list is created even when the section has no geometry, so GO is never null
            // afterwards.
            if (dataHg.GO == null)
                dataHg.GO = new List<DATAHGGO>();

            var isEmpty = !(ShapeWKTHelper.FromWKTPoint(section.OBJ_Shape_WKT).Any(x => x.HasValue));
            if (isEmpty)
                return;

            var dataHgGo = new DATAHGGO();
            dataHgGo.GO001 = section.OBJ_Key;
            dataHgGo.GO002 = "D";
            dataHgGo.GO003 = "Poly";

            // Points are filled in before the object is added to the list.
            m_gpBuilder.Build(section, dataHg, dataHgGo);
            dataHg.GO.Add(dataHgGo);
        }
    }
}
