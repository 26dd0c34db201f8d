/*
 * Builds the Tyler standard model for an import. It copies the work orders selected in the import
 * config into a new model, pairs each one with a one-item asset list taken from its own Asset,
 * asks the Tyler service for that work order's inspections, and stores the model in the context
 * for the handlers that follow. A TylerServiceException for one work order is logged through the
 * export handler's shared routine, and the loop goes on with the next.
 */
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers {
    public class TylerModelParsingHandler : DataExchangeHandler {
        private const string CLASS_NAME =
            "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers.TylerModelParsingHandler";

        public TylerModelParsingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context) {
            TylerImportConfig config = context.GetConfig<TylerImportConfig>();
            TylerStandardModel tylerStandardModel = new TylerStandardModel();
            TylerService tylerService = config.TylerService;
            tylerStandardModel.WorkOrders.AddRange(config.SelectedWorkOrders);
            context.LogInfo(Translation.Txt(CLASS_NAME, "TylerDataRetrieval", "Retrieving data from Tyler..."));

            MapWorkOrders(tylerStandardModel, tylerService);
            context.SetStandardModel<TylerStandardModel>(tylerStandardModel);
        }

        private void MapWorkOrders(TylerStandardModel standardModel, TylerService tylerService) {
            // Map work orders to assets and inspections
            foreach (var workOrder in standardModel.WorkOrders) {
                // The asset entry is added before the inspections are fetched, so if
                // GetInspections throws, that work order keeps its assets but gets no inspection
                // entry.
                try {
                    var assets = new List<WorkOrderAsset>() { workOrder.Asset };
                    standardModel.WorkOrdersEntities.Add(workOrder, assets);

                    var inspections = tylerService.GetInspections(workOrder.WorkOrderId);
                    standardModel.WorkorderInspections.Add(workOrder, inspections);
                }
                catch (TylerServiceException e) {
                    TylerExportHandler.HandleTylerServiceException(_context.Logger, e);
                }
            }
        }
    }
}
