/*
 * Runs a Cityworks import from a WPF control and reports its progress. Load casts the config to
 * CityworksConfig and gets the import handler for a CITYWORKS context. It passes the Cityworks
 * service, the selected work orders and the project, schema and merge settings through a
 * CityworksImportConfig. HandleRequest then runs on a background task. Progress and log callbacks
 * are marshalled back through the Dispatcher, and two continuations report failure or completion
 * and switch the form's buttons.
 */
#region

using System;
using System.Windows.Documents;
using System.Windows.Media;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;

#endregion 

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks
{
    /// <summary>
    /// Interaction logic for CityworksImportControl.xaml
    /// </summary>
    public partial class CityworksImportControl : IAMEControl
    {
        #region Constants and Fields

        /// <summary>
        /// Passed to Translation.Txt with each result message key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Cityworks.CityWorksImportControl";

        #endregion 

        #region Constructors and Destructors

        /// <summary>
        /// The CityworksImportControl constructor.
        /// </summary>
        /// <param name="cityworksForm">
        /// The cityworks form.
        /// </param>
        public CityworksImportControl(CityworksForm cityworksForm)
        {
            _cityworksForm = cityworksForm;
            InitializeComponent();
        }

        #endregion 

        #region Fields

        private readonly CityworksForm _cityworksForm;

        /// <summary>
        /// Kept after Load so the Cityworks settings stay available on the control.
        /// </summary>
        private CityworksConfig _config;

        private CityworksService _cityworksService;

        #endregion 

        #region Public Methods and Operators

        public void Load(DORVOLIOConfig config)
        {
            // Set before the cast, so the buttons change even if the cast then throws.
            _cityworksForm.SetVisibilityButtons(false, false, false, true);

            // Throws InvalidCastException if the caller passes any other DORVOLIOConfig subtype.
            _config = (CityworksConfig)config;

            _cityworksService = _config.CityworksService;

            DataExchangeHandlerFactory dataExchangeHandlerFactory = new DataExchangeHandlerFactory();

            DataExchangeContext exchangeContext = new DataExchangeContext("CITYWORKS");

            if (exchangeContext == null) throw new Exception("Exchange context was not intialized!");

            // Same context name as the export control, but the factory's import lookup is used.
            IDataExchangeHandler exchangeHandler = dataExchangeHandlerFactory.GetImportHandler(exchangeContext.StandardName);

            // Estimation runs synchronously on the calling thread, before ProgressUpdate is
            // subscribed.
            exchangeHandler.EstimateRequest(exchangeContext);
            exchangeContext.ProgressInfo.ProgressUpdated += ProgressUpdate;
            exchangeContext.Logger = new DataExchangeLogger(RichTextBoxProgressLogUpdate);

            // Database connection and project settings come straight from the passed config, not
            // from the running application's connectors. Merge is true exactly when MergeProjectId
            // has a value; with no merge id, MergeProjectId becomes Guid.Empty.
            exchangeContext.SetConfig(new CityworksImportConfig
            {
                CityworksService = _config.CityworksService,
                SelectedWorkOrders = _config.SelectedWorkOrders,
                DatabaseConnection = config.DatabaseConnection,
                ProjectName = config.ProjectName,
                ProjectRootCatalog = config.ProjectRootCatalog,
                StandardType = config.StandardType,
                ImportSchemaFile = config.ImportSchemaFile,
                Merge = config.MergeProjectId.HasValue,
                MergeProjectId = config.MergeProjectId ?? Guid.Empty,
                MergerUseUpstreamDownstream = false
            });

            // The task is created unstarted so both continuations are attached before it runs;
            // HandleRequest runs off the UI thread.
            System.Threading.Tasks.Task exchangeTask = new System.Threading.Tasks.Task(() => { exchangeHandler.HandleRequest(exchangeContext); });
            // Runs only on an exception; shows the handler's exception message taken from the
            // AggregateException and restores the initial button state.
            exchangeTask.ContinueWith(x => Dispatcher.Invoke(new Action(() =>
                                                                        {
                                                                            RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "CityworksFailed", "Import failed"));
                                                                            RichTextBoxProgressLog.AppendText("\r\n");
                                                                            RichTextBoxProgressLog.AppendText(x.Exception?.InnerException?.Message);
                                                                            _cityworksForm.SetVisibilityButtons(false, false, false, true);
                                                                            })
                                                    ),
                                      System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);

            // Runs only after normal completion; marks the form's import as completed and switches
            // to the third button flag.
            exchangeTask.ContinueWith(x => Dispatcher.Invoke(new Action(() =>
                                                                        {
                                                                            RichTextBoxProgressLog.AppendText(Translation.Txt(CLASS_NAME, "CityworksImportCompleted", "Import completed"));
                                                                            RichTextBoxProgressLog.AppendText("\r\n");
                                                                            _cityworksForm.ImportCompleted = true;
                                                                            _cityworksForm.SetVisibilityButtons(false, false, true, false);
                                                                            })
                                                 ),
                                       System.Threading.Tasks.TaskContinuationOptions.OnlyOnRanToCompletion);

            exchangeTask.Start();
        }

        public bool Next(Action success = null)
        {
            throw new NotImplementedException();
        }

        #endregion 

        #region Methods

        /// <summary>
        /// Blocks the worker until the UI thread has applied CurrentStep and StepsCount to the bar.
        /// </summary>
        private void ProgressUpdate(DataExchangeProgressInfo obj)
        {
            Dispatcher.Invoke(new Action(() =>
                                        {
                                            ProgressBarImport.Value = obj.CurrentStep;
                                            ProgressBarImport.Maximum = obj.StepsCount;
                                            })
                             );
        }

        /// <summary>
        /// Same as the export log writer but scrolls to the newest line after each append; null or
        /// empty text is skipped.
        /// </summary>
        private void RichTextBoxProgressLogUpdate(string text, bool error)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            Dispatcher.Invoke(new Action(() =>
                                        {
                                            TextRange tr = new TextRange(RichTextBoxProgressLog.Document.ContentEnd, RichTextBoxProgressLog.Document.ContentEnd) { Text = text + "\r\n" };
                                            tr.ApplyPropertyValue(TextElement.ForegroundProperty, error ? Brushes.Red : Brushes.Black);
                                            RichTextBoxProgressLog.ScrollToEnd();
                                        })
                             );
        }

        #endregion 
    }
}
