/*
 * Builds the import's standard model from Cityworks. The work orders chosen in the import config
 * are copied into a new CityworksStandardModel. For each one, the Cityworks service is asked for
 * its assets and then its inspections, and both are stored against that work order. The finished
 * model is set on the context for the handlers that follow; the constructor only hands its
 * successor to the DataExchangeHandler base.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using System.Linq;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ImportHandlers
{
    public class CityworksModelParsingHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.ImportHandlers.CityworksModelParsingHandler";

        /// <summary>
        /// Construct DataExchangeHandler.
        /// </summary>
        /// <param name="successor"></param>
        public CityworksModelParsingHandler(DataExchangeHandler successor)
            : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            CityworksImportConfig config = context.GetConfig<CityworksImportConfig>();
            CityworksStandardModel cwSM = new CityworksStandardModel();
            CityworksService cwService = config.CityworksService;
            cwSM.WorkOrders.AddRange(config.SelectedWorkOrders);

            context.LogInfo(Translation.Txt(CLASS_NAME, "CityworksDataRetrieval", "Retrieving data from Cityworks..."));
            foreach (WorkOrderBase workOrder in cwSM.WorkOrders)
            {
                try
                {
                    // A CityworksServiceException from either call is handed to the export
                    // handler's shared routine, and the loop moves on to the next work order. A
                    // work order whose asset call succeeded but whose inspection call failed
                    // therefore keeps its assets but gets no inspections entry.
                    var assetList = cwService.GetAssets(workOrder.WorkOrderId);
                    cwSM.WorkOrdersEntities.Add(workOrder, assetList);

                    var inspList = cwService.GetInspections(workOrder.WorkOrderId);
                    cwSM.WorkorderInspections.Add(workOrder, inspList);
                }
                catch (CityworksServiceException exception)
                {
                    CityworksExportHandler.HandleCityworksServiceException(_context.Logger, exception);
                }
            }

            context.SetStandardModel(cwSM);
        }
    }
}
