/*
 * Carries Cartegraph export settings on top of the base export config: the Cartegraph service, an
 * integer coordinate system and a GIS service, with no task list or mappings.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph
{
    public class CartegraphExportConfig : DataExchangeExportConfig
    {
        public CartegraphService CartegraphService { get; set; }        
        public int CoordinateSystem { get; set; }
        public IGISService GISService { get; set; }
    }
}
