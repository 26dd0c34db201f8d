/*
 * Runs a project merge in the background and exposes its state to the progress view. MergeProjects
 * first pre-creates a SQL Server target when needed, then starts the merge on a long-running task.
 * Progress callbacks update CurrentOperation, and on success the view moves to a result view model
 * built by an injected factory. IsInProgress brackets the run. A fresh log viewer is created for
 * each merge and disposed when the merge ends. GoBack cancels the shared token source and leaves
 * the page.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Valvaria.Merger.App.Features.LogViewer;
using Valvaria.Merger.App.Features.MergeResult;
using Valvaria.Merger.App.Navigation;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;

namespace Valvaria.Merger.App.Features.MergeProgress
{
    class MergeProgressViewModel : ViewModelBase
    {
        private static readonly string IntegrityLostCaption = TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(IntegrityLostCaption), "Integrity lost");

        /// <summary>
        /// Shows the message in a modal warning box with an OK button and the translated caption;
        /// being static, it needs no view model instance.
        /// </summary>
        public static void OnIntegrityLost(string message)
        {
            MessageBox.Show(message, IntegrityLostCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeProgress.MergeProgressViewModel";
        /// <summary>
        /// Callers supply only the configuration; the remaining constructor arguments are filled in
        /// by whoever creates the factory.
        /// </summary>
        public delegate MergeProgressViewModel Factory(MergerConfiguration configuration);

        private readonly MergerNavigationService _navigation;

        private readonly LogContext _logContext;

        private readonly VxIntegrationService _vxIntegrationService;

        /// <summary>
        /// Created once per view model and never replaced; its token is handed to every merge
        /// started here, and GoBack cancels it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private bool _isInProgress;
        private string _currentOperation;

        private LogsViewerViewModel _logViewerViewModel;
        private readonly MergerConfiguration _configuration;
        private readonly MergeResult.MergeResultViewModel.Factory _mergeResultViewModelFactory;
        private readonly LogsViewerViewModel.Factory _logViewerFactory;
        private readonly ProjectMerger _merger;

        public MergeProgressViewModel(MergerConfiguration configuration,
            MergerNavigationService navigation, ProjectMerger merger,
            MergeResult.MergeResultViewModel.Factory mergeResultViewModelFactory,
            VxIntegrationService vxIntegrationService, LogsViewerViewModel.Factory logViewerFactory)
        {
            _configuration = configuration;
            _navigation = navigation;
            _logViewerFactory = logViewerFactory;
            _merger = merger;
            _logContext = configuration.LogContext;

            _vxIntegrationService = vxIntegrationService;

            GoBackCommand = new RelayCommand(GoBack);

            // An initial viewer exists before any merge starts; MergeProjects swaps in a fresh
            // one.
            LogViewerViewModel = _logViewerFactory(_logContext);
            _mergeResultViewModelFactory = mergeResultViewModelFactory;
        }

        private readonly string loadMergeSaveTookLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "LoadMergeSaveTookLog", "Load & Merge & Save took: {0}");
        private readonly string canceledByUserLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CanceledByUserLog", "Canceled by user");
        private readonly string validationErrorsLogs = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationErrorsLog", "There were validation errors which prevent merge process. Please check above errors for more details.");
        private readonly string failedtToMergeLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "FaildetToMergeLog", "Failed to merge projects: ");

        /// <summary>
        /// Creates the target database up front, synchronously and without cancellation, but only
        /// for a new project stored on SQL Server. Every other configuration returns true without
        /// doing anything. A failure is logged with the server's short name and returns false.
        /// </summary>
        private bool PreCreateSqlServerDatabases(Logger logger)
        {
            bool preCreateSuccess = true;
            if (_configuration.NewProject.Target == MergerTarget.NewProject
                && _configuration.NewProject.UserDbAddress.Type == Project.Connection.DatabaseType.SqlServer)
            {
                try
                {
                    _merger.CreateTargetProject(_configuration, CancellationToken.None);
                }
                catch (Exception ex)
                {
                    logger.Exception("Failed to create target project on " + _configuration.NewProject.UserDbAddress.ShortName, ex);
                    preCreateSuccess = false;
                }
            }

            return preCreateSuccess;
        }

        public void MergeProjects()
        {
            Logger logger = Logger.Get<MergeProgressViewModel>(_logContext);

            // On a pre-create failure the method returns before IsInProgress is set or any task
            // starts, leaving the error in the log.
            if (!PreCreateSqlServerDatabases(logger))
            {
                return;
            }

            IsInProgress = true;

            // The previous viewer is disposed and replaced, so this run's output goes to a new
            // viewer bound to the same log context.
            LogViewerViewModel?.Dispose();
            LogViewerViewModel = _logViewerFactory(_logContext);

            CancellationToken cancellationToken = _cancellationTokenSource.Token;


            var mergerProgress = new MergerProgress(OnCurrentOperationChanged);
            // StartNew with an async lambda yields a task that completes at the first await, so
            // LongRunning covers only the part before it. The returned task is not kept, and
            // outcomes are handled inside the lambda. If the token is already cancelled when
            // StartNew is called, the body does not run, so its finally block does not run either.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    IValvariaProject resultProject = await _merger.MergeProjectsAsync(_configuration, mergerProgress, logger, cancellationToken);

                    var mergeResultViewModel = _mergeResultViewModelFactory(_configuration, resultProject, _logContext);
                    // Navigation happens before the integration message is sent; a null result
                    // project sends a null address.
                    _navigation.Navigate(mergeResultViewModel);

                    _vxIntegrationService.SendMergingFinishedMessage(resultProject?.UserDatabase.Address);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation requested through GoBack surfaces here and is logged as info,
                    // not as an error.
                    logger.Info(canceledByUserLog);
                }
                catch (AggregateException aggregateException)
                {
                    // Logs only the innermost cause of an aggregate failure, not the wrapper.
                    logger.Error(failedtToMergeLog + aggregateException
                                .GetBaseException()
                                .ToString());
                }
                catch (Exception e)
                {
                    logger.Error(failedtToMergeLog + e.ToString());
                }
                finally
                {
                    // Runs after success, cancellation or failure: it clears the busy flag,
                    // disposes the current viewer and removes the temporary database.
                    IsInProgress = false;
                    LogViewerViewModel.Dispose();
                    _merger.RemoveTemporaryDatabase(_configuration, logger);
                }
            }, cancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Current);
        }

        /// <summary>
        /// The progress value is ignored; only the description reaches the view.
        /// </summary>
        private void OnCurrentOperationChanged(string operationDescription, int progress)
        {
            CurrentOperation = operationDescription;
        }

        public bool IsInProgress
        {
            get { return _isInProgress; }
            set { Set(ref _isInProgress, value); }
        }

        public string CurrentOperation
        {
            get { return _currentOperation; }
            set { Set(ref _currentOperation, value); }
        }

        public LogsViewerViewModel LogViewerViewModel
        {
            get { return _logViewerViewModel; }
            set { Set(ref _logViewerViewModel, value); }
        }

        private string _title;

        public string Title
        {
            get { return _title; }
            // Uses the expression overload of Set, which raises the change notification for Title
            // in the same way the other setters do.
            set { Set(() => Title, ref _title, value); }
        }

        public ICommand GoBackCommand { get; }
        private void GoBack()
        {
            // Cancellation is signalled first, but navigation does not wait for the merge to stop;
            // its cleanup still runs in the task's finally block.
            _cancellationTokenSource.Cancel();
            _navigation.GoBack();
        }
    }
}
