/*
 * Carries Cartegraph import settings on top of the base import config: the Cartegraph service, the
 * task classes to import, a list of mapping items and a GIS service; unlike the export config it
 * holds no coordinate system.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph
{
    public class CartegraphImportConfig : DataExchangeImportConfig
    {
        public CartegraphService CartegraphService { get; set; }
        public List<cgTasksClass> TasksToImport { get; set; }
        public List<MappingItem> Mappings { get; set; }
        public IGISService GISService { get; set; }
    }
}
