/*
 * Runs a Cityworks import in the background, in the same way as the export view model but with the
 * import handler and an import config. The constructor builds the CITYWORKS context, applies the
 * inherited merger action to it and lets the import handler estimate the request. PerformExchange
 * copies the selected work orders, the services, the target project and the database settings from
 * the stored config. It then runs the handler on a task whose continuations write the outcome and
 * toggle the buttons.
 */
using System;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    class CityworksImportProgressViewModel : DORVOLIOImportExportProgressViewModelBase
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks.CityWorksImportControl";
        private CityworksConfig _config;

        private readonly DataExchangeContext _exchangeContext;
        
        private readonly IDataExchangeHandler _exchangeHandler;
        
        public override event Action<DataExchangeProgressInfo> ProgressUpdated;

        public CityworksImportProgressViewModel(DORVOLIOConfig config)
        {
            // The cast throws InvalidCastException unless the caller passes a CityworksConfig.
            _config = (CityworksConfig) config;
            var handlerFactory = new DataExchangeHandlerFactory();
            _exchangeContext = new DataExchangeContext("CITYWORKS");
            SetMergerAction(_exchangeContext);
            if (_exchangeContext == null)
                throw new Exception("Exchange context was not initialized!");
            _exchangeHandler = handlerFactory.GetImportHandler(_exchangeContext.StandardName);
            _exchangeHandler.EstimateRequest(_exchangeContext);
        }

        public override void PerformExchange()
        {
            // As in the export, only handlers subscribed before this call are forwarded.
            _exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdated;
            _exchangeContext.Logger = Logger;
            // Merge is derived from MergeProjectId: an id means merge into that project, while
            // null gives Merge false and Guid.Empty. ProjectName, DatabaseConnection,
            // ProjectRootCatalog, StandardType, ImportSchemaFile and MergeProjectId are the fields
            // ImportConfigurationControl.Next fills, and they pass through unchanged.
            _exchangeContext.SetConfig(new CityworksImportConfig()
            {
                CityworksService = _config.CityworksService,
                GISService = _config.GISService,
                SelectedWorkOrders = _config.SelectedWorkOrders,

                DatabaseConnection = _config.DatabaseConnection,
                ProjectName = _config.ProjectName,
                ProjectRootCatalog = _config.ProjectRootCatalog,
                StandardType = _config.StandardType,
                ImportSchemaFile = _config.ImportSchemaFile,
                Merge = _config.MergeProjectId != null,
                MergeProjectId = _config.MergeProjectId ?? Guid.Empty,
                MergerUseUpstreamDownstream = false
                
            });
            var work = new Task(()=>
             _exchangeHandler.HandleRequest(_exchangeContext));
            work.ContinueWith(x =>
            {
                // On a fault only a translated line and the first inner exception's message are
                // written to the user log; nothing goes to a static log, and Finish stays hidden.
                Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "CityworksFailed", "Import failed"));
                Logger.WriteTextLine(x.Exception?.InnerException?.Message);
                FinishButtonVisible = false;
                CancelButtonVisible = true;
            }, TaskContinuationOptions.OnlyOnFaulted);

            work.ContinueWith(x =>
            {
                Logger.WriteTextLine(Translation.Txt(CLASS_NAME, "CityworksImportCompleted", "Import completed"));
                // A successful run sets ExchangeCompleted and shows Finish instead of Cancel.
                ExchangeCompleted = true;
                FinishButtonVisible = true;
                CancelButtonVisible = false;
            }, TaskContinuationOptions.OnlyOnRanToCompletion);
            work.Start();
        }
    }
}
