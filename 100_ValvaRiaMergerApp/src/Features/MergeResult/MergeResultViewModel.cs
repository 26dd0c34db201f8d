/*
 * Shows the outcome of a merge: a preview of the result project, previews of the target and each
 * source project, and a command to reopen the merge log. The configuration is used only in the
 * constructor to build the previews. The log context is kept so the log can be shown on demand.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Features.LogViewer;
using Valvaria.Merger.App.Navigation;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;

namespace Valvaria.Merger.App.Features.MergeResult
{
    class MergeResultViewModel : ViewModelBase
    {
        /// <summary>
        /// Callers give the configuration, result project and merge log context; the other
        /// constructor arguments come from whoever creates the factory.
        /// </summary>
        public delegate MergeResultViewModel Factory(
            MergerConfiguration configuration,
            IValvariaProject resultProject,
            LogContext mergeLogContext);

        private ProjectPreviewViewModel _resultProject;

        private readonly ProjectPreviewViewModel.Factory _projectPreviewFactory;
        private readonly MergerNavigationService _mergerNavigationService;
        private readonly LogsViewerViewModel.Factory _logsViewerFactory;
        private readonly LogContext _mergeLogContext;

        private ObservableCollection<ProjectPreviewViewModel> _sourceProjects;

        public MergeResultViewModel(MergerConfiguration configuration, IValvariaProject resultProject, LogContext mergeLogContext,
            MergerNavigationService mergerNavigationService, LogsViewerViewModel.Factory logsViewerFactory,
            ProjectPreviewViewModel.Factory projectPreviewFactory)
        {
            _mergeLogContext = mergeLogContext;
            _mergerNavigationService = mergerNavigationService;

            GoBackCommand = new RelayCommand(GoBack);
            ShowMergeLogCommand = new RelayCommand(ShowMergeLog);

            _projectPreviewFactory = projectPreviewFactory;
            _logsViewerFactory = logsViewerFactory;

            ResultProject = _projectPreviewFactory(resultProject, isTarget: false, isResult: true);

            SourceProjects = new ObservableCollection<ProjectPreviewViewModel>();
            // The target goes first and is the only entry marked as target. It is followed by each
            // source in configuration order. The result project is kept separately in
            // ResultProject.
            SourceProjects.Add(_projectPreviewFactory(configuration.TargetProject, isTarget: true, isResult: false));

            foreach (IValvariaProject project in configuration.SourceProjects)
            {
                SourceProjects.Add(_projectPreviewFactory(project, isTarget: false, isResult: false));
            }
        }

        public ObservableCollection<ProjectPreviewViewModel> SourceProjects
        {
            get { return _sourceProjects; }
            set { Set(ref _sourceProjects, value); }
        }

        public ProjectPreviewViewModel ResultProject
        {
            get { return _resultProject; }
            set { Set(ref _resultProject, value); }
        }

        public ICommand GoBackCommand { get; }
        private void GoBack()
        {
            // Returns to the start page, not to the progress page before it.
            _mergerNavigationService.GoToStart();
        }

        public ICommand ShowMergeLogCommand { get; }
        /// <summary>
        /// Each click builds a new viewer for the stored merge log context and disposes it once the
        /// window's Show task completes. Because the method is async void, an exception here is not
        /// returned to the command.
        /// </summary>
        private async void ShowMergeLog()
        {
            using (LogsViewerViewModel logViewerViewModel = _logsViewerFactory(_mergeLogContext))
            {
                await new LogsViewerWindow().Show(logViewerViewModel);
            }
        }
    }
}
