/*
 * Runs the Cityworks model mapping handler on one work order with two pipe entities and two TV
 * inspections that share manhole MH2, then checks the resulting VX model. The context gets the
 * standard model and an empty import model before HandleRequest runs. Afterwards the test expects
 * exactly three nodes, with P1's downstream node reused as P2's upstream node.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using Xunit;

namespace DataExchange.Tests
{
    public class CityworksImportMappingTests
    {
        [Fact]
        public void CityworksImportSharesAManholeBetweenThePipesThatNameIt()
        {
            var workOrder = new WorkOrderBase { WorkOrderId = "101" };
            var standard = new CityworksStandardModel { WorkOrders = new List<WorkOrderBase> { workOrder } };
            // The inspections' PipeId values "1" and "2" equal these entities' EntitySid values.
            // The final assertion relies on T1 going to P1 and T2 going to P2.
            standard.WorkOrdersEntities[workOrder] = new List<WorkOrderEntity> { new WorkOrderEntity { EntityUid = "P1", EntitySid = 1 }, new WorkOrderEntity { EntityUid = "P2", EntitySid = 2 } };
            standard.WorkorderInspections[workOrder] = new List<TvInspection>
            {
                new TvInspection { TvId = "T1", PipeId = "1", UpMh = "MH1", DownMh = "MH2" },
                new TvInspection { TvId = "T2", PipeId = "2", UpMh = "MH2", DownMh = "MH3" },
            };
            var context = new DataExchangeContext("CITYWORKS", new CityworksImportConfig
            {
                Mappings = new List<MappingItem>(),
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "TOWN", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                DefaultProjectUsage = "0", DefaultProjectStatus = "0", ProjectRootCatalog = System.IO.Path.GetTempPath(), ProjectName = "Town"
            });
            context.SetStandardModel(standard);
            context.SetValvariaModel(new ValvariaModelImport());

            // The handler is built with null as its constructor argument and run by itself,
            // without any other import step.
            new CityworksVxModelMappingHandler(null).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            // Sorting the keys makes the check independent of the order in which nodes are
            // created; a second MH2 node would give four keys.
            Assert.Equal(new[] { "MH1", "MH2", "MH3" }, model.Nodes.Select(n => n.OBJ_Key).OrderBy(k => k).ToArray());
            Assert.Equal(model.Sections.Single(s => s.OBJ_Key == "P1").OBJ_ToNode_REF, model.Sections.Single(s => s.OBJ_Key == "P2").OBJ_FromNode_REF);
        }
    }
}
