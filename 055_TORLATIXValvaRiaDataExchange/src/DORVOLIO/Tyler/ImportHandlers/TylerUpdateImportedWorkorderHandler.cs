/*
 * Marks every work order selected in the import config as in progress in Tyler, sending one status
 * update per work order signed with the service's configured Tyler username. It then stores a
 * standard model in the context that holds just those work orders, with no assets or inspections
 * filled in. A failed update for one work order is logged through the export handler's shared
 * routine and does not stop the others.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers {
    public class TylerUpdateImportedWorkorderHandler : DataExchangeHandler {
        private const string CLASS_NAME =
            "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.ImportHandlers.TylerModelParsingHandler";

        public TylerUpdateImportedWorkorderHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context) {
            TylerImportConfig config = context.GetConfig<TylerImportConfig>();
            TylerStandardModel tylerStandardModel = new TylerStandardModel();
            TylerService tylerService = config.TylerService;
            tylerStandardModel.WorkOrders.AddRange(config.SelectedWorkOrders);
            context.LogInfo(Translation.Txt(CLASS_NAME, "TylerUpdateImportedWorkorder",
                "Updating imported Tyler workorder...")
            );

            foreach (var workOrder in tylerStandardModel.WorkOrders) {
                try {
                    // Convert.ToInt32 turns the InProgress enum member into its underlying
                    // integer, which is what the Status field carries.
                    var statusUpdate = new WorkOrderStatusUpdate() {
                        WorkOrderId = workOrder.WorkOrderId,
                        Status = Convert.ToInt32(TylerEnums.WorkOrderStatus.InProgress),
                        Username = tylerService.Credentials.TylerUsername
                    };
                    tylerService.UpdateWorkOrderStatus(statusUpdate);
                }
                catch (TylerServiceException e) {
                    TylerExportHandler.HandleTylerServiceException(_context.Logger, e);
                }
            }
            context.SetStandardModel<TylerStandardModel>(tylerStandardModel);
        }
    }
}
