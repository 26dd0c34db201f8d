/*
 * Maps a hand-built TylerStandardModel straight through TylerVxModelMappingHandler, with no file
 * parsing. The model has two work orders whose inspections both concern asset 5, which is listed
 * as a work-order entity only under the first. The test then checks that the asset becomes one
 * node carrying both inspections, each tied to the job of its own work order.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using Xunit;

namespace DataExchange.Tests
{
    public class TylerImportMappingTests
    {
        [Fact]
        public void TylerImportKeepsEachInspectionOfAManholeUnderItsOwnWorkOrder()
        {
            var first = new WorkOrderBase { WorkOrderId = 1, Number = "WO-1" };
            var second = new WorkOrderBase { WorkOrderId = 2, Number = "WO-2" };
            var standard = new TylerStandardModel { WorkOrders = new List<WorkOrderBase> { first, second } };
            // Asset 5 is listed only under the first work order; its type "MNHLE" is expected to
            // map to a node.
            standard.WorkOrdersEntities[first] = new List<WorkOrderAsset> { new WorkOrderAsset { AssetId = 5, AssetCode = "MH-5", AssetType = "MNHLE", WorkOrderId = 1 } };
            standard.WorkorderInspections[first] = new List<TvInspection> { new TvInspection { AssetInspectionId = 11, AssetId = 5 } };
            // The second work order's inspection points at asset 5 even though that work order
            // lists no entities.
            standard.WorkorderInspections[second] = new List<TvInspection> { new TvInspection { AssetInspectionId = 12, AssetId = 5 } };
            var context = new DataExchangeContext("TYLER", new TylerImportConfig
            {
                DatabaseConnection = new DbConnectionProperties { WcuserKey = "TOWN", WcmetaServer = "", WcmetaDbType = DatabaseType.SQLite },
                DefaultProjectUsage = "0", DefaultProjectStatus = "0", ProjectRootCatalog = System.IO.Path.GetTempPath(), ProjectName = "Town"
            });
            context.SetStandardModel(standard);
            context.SetValvariaModel(new ValvariaModelImport());

            new TylerVxModelMappingHandler(null).HandleRequest(context);

            var model = context.GetValvariaModel<ValvariaModelImport>();
            // One node shows the shared asset was not duplicated per work order.
            var node = Assert.Single(model.Nodes);
            // INS_Foreign_REF carries the AssetInspectionId as text.
            Assert.Equal(new[] { "11", "12" }, node.NODINSP.Select(i => i.INS_Foreign_REF).OrderBy(r => r).ToArray());
            foreach (var workOrder in new[] { first, second })
            {
                var job = model.Jobs.Single(j => j.JOB_Foreign_REF == workOrder.WorkOrderId.ToString());
                // The inspection ids are 10 plus the work order id: work order 1 owns "11" and
                // work order 2 owns "12".
                Assert.Equal(job.JOB_PK, node.NODINSP.Single(i => i.INS_Foreign_REF == (10 + workOrder.WorkOrderId).ToString()).INS_Job_FK);
            }
        }
    }
}
