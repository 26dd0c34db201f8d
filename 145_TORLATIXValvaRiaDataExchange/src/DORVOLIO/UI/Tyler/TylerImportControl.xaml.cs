/*
 * Runs a Tyler import in the background and shows its progress in a WPF control. Load takes a
 * TylerConfig and builds a TylerImportConfig from its service and selected work orders plus the
 * connection, project and schema settings of the base config. It then runs the "TYLER" import
 * handler on a task. Progress and log callbacks and the two task continuations report to the UI
 * thread through Dispatcher.Invoke, and they set the form's buttons and ImportCompleted flag.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler
{
    public partial class TylerImportControl : UserControl, IAMEControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Tyler.TylerImportControl";

        /// <summary>
        /// Owning form whose buttons and ImportCompleted flag this control updates.
        /// </summary>
        private readonly TylerForm _tylerForm;
        /// <summary>
        /// Set by Load from the config it receives; null until Load runs.
        /// </summary>
        private TylerConfig _config;
        private TylerService _tylerService;

        public TylerImportControl(TylerForm tylerForm)
        {
            _tylerForm = tylerForm;
            InitializeComponent();
        }

        /// <summary>
        /// Throws InvalidCastException when config is not a TylerConfig. Returns once the task has
        /// started.
        /// </summary>
        public void Load(DORVOLIOConfig config)
        {
            _tylerForm.SetVisibilityButtons(false, false, false, true);
            _config = (TylerConfig)config;
            _tylerService = _config.TylerService;

            DataExchangeHandlerFactory handlerFactory = new DataExchangeHandlerFactory();
            DataExchangeContext exchangeContext = new DataExchangeContext("TYLER", null, null, default(CancellationToken?));
            IDataExchangeHandler exchangeHandler = handlerFactory.GetImportHandler(exchangeContext.StandardName);
            // Estimation happens before progress and logging are wired, so any output it produces
            // is not shown here.
            exchangeHandler.EstimateRequest(exchangeContext);
            exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdate;
            exchangeContext.Logger = new DataExchangeLogger(RichTextBoxProgressLogUpdate);

            // A merge is requested exactly when MergeProjectId has a value; without one, Merge is
            // false and MergeProjectId is Guid.Empty. Upstream/downstream merging is always off.
            TylerImportConfig importConfig = new TylerImportConfig
            {
                TylerService = _config.TylerService,
                SelectedWorkOrders = _config.SelectedWorkOrders,
                DatabaseConnection = config.DatabaseConnection,
                ProjectName = config.ProjectName,
                ProjectRootCatalog = config.ProjectRootCatalog,
                StandardType = config.StandardType,
                ImportSchemaFile = config.ImportSchemaFile,
                Merge = config.MergeProjectId.HasValue,
                MergeProjectId = config.MergeProjectId ?? Guid.Empty,
                MergerUseUpstreamDownstream = false
            };
            exchangeContext.SetConfig(importConfig);

            // Both continuations are attached before Start. A task with no cancellation token ends
            // either faulted or run to completion, so exactly one of them runs.
            Task importTask = new Task(() => exchangeHandler.HandleRequest(exchangeContext));

            importTask.ContinueWith(x =>
            {
                Dispatcher.Invoke(() =>
                {
                    RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "TylerFailed", "Import failed"));
                    RichTextBoxProgressLog.AppendText("\r\n");
                    // Shows only the first inner exception's message from the AggregateException,
                    // or nothing if there is none.
                    RichTextBoxProgressLog.AppendText(x.Exception?.InnerException?.Message);
                    _tylerForm.SetVisibilityButtons(false, false, false, true);
                });
            }, TaskContinuationOptions.OnlyOnFaulted);

            importTask.ContinueWith(x =>
            {
                Dispatcher.Invoke(() =>
                {
                    RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "TylerImportCompleted", "Import completed"));
                    RichTextBoxProgressLog.AppendText("\r\n");
                    _tylerForm.ImportCompleted = true;
                    _tylerForm.SetVisibilityButtons(false, false, true, false);
                });
            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            importTask.Start();
        }

        /// <summary>
        /// Always returns false without calling success.
        /// </summary>
        public bool Next(Action success = null)
        {
            return false;
        }

        private void ProgressUpdate(DataExchangeProgressInfo obj)
        {
            Dispatcher.Invoke(() =>
            {
                ProgressBarImport.Value = obj.CurrentStep;
                ProgressBarImport.Maximum = obj.StepsCount;
            });
        }

        /// <summary>
        /// Log lines are added at the end of the document, red for errors and black otherwise. The
        /// view then scrolls so the newest line stays visible; null or empty text is ignored.
        /// </summary>
        private void RichTextBoxProgressLogUpdate(string text, bool error)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            Dispatcher.Invoke(() =>
            {
                TextRange range = new TextRange(RichTextBoxProgressLog.Document.ContentEnd, RichTextBoxProgressLog.Document.ContentEnd)
                {
                    Text = text + "\r\n"
                };
                range.ApplyPropertyValue(TextElement.ForegroundProperty, error ? Brushes.Red : Brushes.Black);
                RichTextBoxProgressLog.ScrollToEnd();
            });
        }
    }
}
