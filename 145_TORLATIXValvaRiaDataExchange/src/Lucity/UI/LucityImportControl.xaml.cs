/*
 * Runs a Lucity import from a WPF user control. Load builds a "LUCITY" exchange context, gets the
 * import handler and passes it an import config built from the given DORVOLIOConfig, then starts
 * the handler on a background task. Progress is shown as timestamped log lines and a progress bar,
 * always updated through the control's Dispatcher. Task continuations report failure or completion
 * to the owning LucityForm and, for a standalone import, request a refresh of the user database.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.UI
{
    /// <summary>
    /// Interakční logika pro LucityImportControl.xaml
    /// </summary>
    public partial class LucityImportControl : UserControl,IAMEControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.UI.LucityImportControl";
        /// <summary>
        /// Owning form; its buttons and ImportCompleted flag are changed as the import starts and
        /// ends.
        /// </summary>
        private readonly LucityForm _lucityForm;

        public LucityImportControl(LucityForm lucityForm)
        {
            _lucityForm = lucityForm;
            InitializeComponent();
        }

        public bool Next(Action success = null)
        {
            // Stepping forward is not supported by this control, so any call throws.
            throw new NotSupportedException();
        }

        public void Load(DORVOLIOConfig config)
        {
            // Direct cast, so a config that is not a LucityConfig throws InvalidCastException.
            var lucityConfig = (LucityConfig)config;
            
            this._lucityForm.SetVisibilityButtons(false, false, false, true);

            DataExchangeHandlerFactory exchangeHandlerFactory = new DataExchangeHandlerFactory();
            var exchangeContext = new DataExchangeContext("LUCITY");
            if (exchangeContext == null)
            {
                throw new Exception("Exchange context was not intialized!");
            }

            var exchangeHandler = exchangeHandlerFactory.GetImportHandler(exchangeContext.StandardName);

            exchangeHandler.EstimateRequest(exchangeContext);
            exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdate;
            // Connection and project settings are taken from the passed config; Merge is true
            // exactly when MergeProjectId has a value, and a missing id becomes Guid.Empty.
            exchangeContext.SetConfig(new LucityImportConfig()
            {
                DatabaseConnection = config.DatabaseConnection,
                LucityService = lucityConfig.LucityService,
                SelectedWorkOrders = lucityConfig.SelectedWorkOrders,
                ProjectName = config.ProjectName,
                ProjectRootCatalog = config.ProjectRootCatalog,
                StandardType = config.StandardType,
                ImportSchemaFile = config.ImportSchemaFile,
                Merge = config.MergeProjectId != null,
                MergeProjectId = config.MergeProjectId ?? Guid.Empty,
                MergerUseUpstreamDownstream = false,
            });

            // Created unstarted so both continuations are attached before it can finish.
            Task importTask = new Task(() =>
            {
                exchangeHandler.HandleRequest(exchangeContext);
            });

            // Runs only if HandleRequest throws; the inner exception's message from the
            // AggregateException is appended to the log.
            importTask.ContinueWith(x =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "LucityImportFailed", "Import failed"));
                    RichTextBoxProgressLog.AppendText("\r\n");
                    RichTextBoxProgressLog.AppendText(x.Exception?.InnerException?.Message);
                    _lucityForm.SetVisibilityButtons(false, false, false, true);
                });
            }, TaskContinuationOptions.OnlyOnFaulted);

            // On success sets ImportCompleted and switches the buttons; then, when no merge id was
            // given, it sends DORVOLIOUserDatabaseRefreshRequest with the user connector info from
            // the continuation's own thread.
            importTask.ContinueWith(x =>
            {
                this.Dispatcher.Invoke(() =>
                {
                    RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "LucityImportCompleted", "Import completed"));
                    RichTextBoxProgressLog.AppendText("\r\n");
                    _lucityForm.ImportCompleted = true;
                    _lucityForm.SetVisibilityButtons(false, false, true, false);


                });
                // only for standalone import of project to DB
                if (!config.MergeProjectId.HasValue)
                    Messaging.SpreadMessage(this, Messages.DORVOLIOUserDatabaseRefreshRequest, config.DatabaseConnection.GetUserConnectorInfo());
            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            importTask.Start();
        }

        /// <summary>
        /// Each progress event also appends a line with the local time and the current status text.
        /// </summary>
        private void ProgressUpdate(DataExchangeProgressInfo obj)
        {
            this.Dispatcher.Invoke((() =>
            {
                RichTextBoxProgressLog.AppendText($"{DateTime.Now} - {obj.CurrentStatusText}\r\n");
                ProgressBarImport.Value = obj.CurrentStep;
                ProgressBarImport.Maximum = obj.StepsCount;
            }));
        }
    }
}
