/*
 * Carries Cartegraph run settings on top of the DORVOLIO base config: the Cartegraph service, an
 * integer coordinate system, the task classes to import and a GIS service, all settable with no
 * checks.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph
{
    public class CartegraphConfig : DORVOLIOConfig
    {
        public CartegraphService CartegraphService { get; set; }
        public int CoordinateSystem { get; set; }
        public List<cgTasksClass> TasksToImport { get; set; }
        public IGISService GISService { get; set; }
    }
}
