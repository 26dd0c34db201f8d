/*
 * Backs one project's preview panel: it shows the project's template, summary counts and database
 * size, and lets the user choose which inspections take part in the merge. The constructor fills
 * in placeholders and starts a background load. That load reads template details and project
 * information and, for non-result projects, restores the saved filtering mode and counts the
 * selected inspections. The four flags All, MostRecent, MostRecentComplete and Custom write the
 * chosen mode into the project's InspectionsFiltering and recount; Custom first opens a filtering
 * window and waits for the user's selection. IsLoading is true while either load runs.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Input;
using Valvaria.Merger.App.Features.DatabaseInfo;
using Valvaria.Merger.App.Services;
using Valvaria.Project;
using Valvaria.Project.Model;

namespace Valvaria.Merger.App.Features.Common
{
    internal class ProjectPreviewViewModel : ViewModelBase
    {
        /// <summary>
        /// Takes only the three per-instance arguments; the remaining constructor parameters are
        /// not part of this delegate.
        /// </summary>
        public delegate ProjectPreviewViewModel Factory(IValvariaProject project, bool isTarget, bool isResult);

        private readonly DatabaseInfoViewModel.Factory _databaseInfoViewModelFactory;
        private readonly InspectionFiltering.InspectionFilteringViewModel.Factory _inspectionFilteringViewModelFactory;
        private readonly TemplateService _templateService;
        private readonly InspectionFiltering.InspectionFilteringService _inspectionFilteringService;
        private readonly IDispatcherService _dispatcherService;
        private bool _isLoading;
        private string _shortName;
        private string _schemaVersion;
        private string _totalRecords;
        private string _sectionsRecords;
        private string _lateralsRecords;
        private string _nodesRecords;
        private string _selectedInspections;
        private string _selectedLaterals;
        private string _databaseSize;
        private string _projectType;
        private string _fullProjectPath;
        private string _templateName;
        private string _templateUnits;
        private bool _closeVisible;
        private readonly OpenProjectInVxService _openProjectInVxService;

        public ProjectPreviewViewModel(IValvariaProject project, bool isTarget, bool isResult,
            TemplateService templateService,
            InspectionFiltering.InspectionFilteringService inspectionFilteringService,
            DatabaseInfoViewModel.Factory databaseInfoViewModelFactory,
            InspectionFiltering.InspectionFilteringViewModel.Factory inspectionFilteringViewModelFactory,
            OpenProjectInVxService openProjectInVxService, IDispatcherService dispatcherService)
        {
            Project = project;
            IsTarget = isTarget;
            IsResult = isResult;
            _databaseInfoViewModelFactory = databaseInfoViewModelFactory;
            _inspectionFilteringViewModelFactory = inspectionFilteringViewModelFactory;
            // Record counts, size and schema version start as "-" so the panel shows a placeholder
            // until the background load replaces them.
            TotalRecords = DatabaseSize = NodesRecords = LateralsRecords = SectionsRecords = SchemaVersion = "-";

            _templateService = templateService;
            _openProjectInVxService = openProjectInVxService;
            _dispatcherService = dispatcherService;
            _inspectionFilteringService = inspectionFilteringService;
            OpenRecordCountsCommand = new RelayCommand(OpenRecordCount);
            OpenInVxCommand = new RelayCommand(OpenInVx);
            IsLoading = true;
            // Not awaited, since a constructor cannot await; the view model is returned with
            // placeholders while loading continues.
            LoadProjectInfo();
        }

        /// <summary>
        /// async void: a failing load is logged and IsLoading is cleared even if loading throws.
        /// </summary>
        private async void LoadProjectInfo()
        {
            try
            {
                // Task.Run moves the whole detail load, including the synchronous project
                // information read, off the calling thread.
                await Task.Run(LoadProjectDetails);
            }
            catch (Exception e)
            {
                Logging.Logger.Get<ProjectPreviewViewModel>().Exception("Load project info", e, nameof(LoadProjectInfo));
            }
            finally
            {
                IsLoading = false;
            }
        }

        public IValvariaProject Project { get; }
        public bool IsTarget { get; }
        public bool IsResult { get; }

        private async Task LoadProjectDetails()
        {
            // The template lookup runs on its own task and is awaited before any property is set;
            // Name and Units are read without a null check, so GetTemplateDetails must return an
            // object.
            var templateDetails = await Task.Factory.StartNew(() => _templateService.GetTemplateDetails(Project?.GetTemplateId()));
            TemplateName = templateDetails.Name;
            TemplateUnits = templateDetails.Units;

            // All summary values come from one GetProjectInformation call; a null result sets each
            // of them to null, replacing the "-" placeholders.
            var projectInformation = Project?.GetProjectInformation();
            ShortName = projectInformation?.ShortName;
            ProjectType = projectInformation?.ProjectType;
            FullProjectPath = projectInformation?.FullName;
            SchemaVersion = projectInformation?.SchemaVersion;
            SectionsRecords = projectInformation?.SectionsCount;
            LateralsRecords = projectInformation?.LateralsCount;
            NodesRecords = projectInformation?.NodesCount;
            TotalRecords = projectInformation?.TotalRecordsCount;


            DatabaseSize = projectInformation?.DatabaseSize;

            // Result projects skip filtering: no mode flag is set and SelectedInspectionsCountStr
            // stays unset.
            if (!IsResult)
            {
                // The saved mode is restored by writing the backing field rather than the
                // property, so ChangeInspectionFiltering is not triggered and the Custom window
                // does not reopen; RaisePropertyChanged then updates the bound control. A mode not
                // listed leaves all four flags false.
                switch (Project.InspectionsFiltering.InspectionFiltering)
                {
                    case Valvaria.Project.Model.InspectionFiltering.All:
                        _all = true;
                        await UpdateSelectedInspectionsCount();
                        RaisePropertyChanged(nameof(All));
                        break;
                    case Valvaria.Project.Model.InspectionFiltering.MostRecent:
                        _mostRecent = true;
                        await UpdateSelectedInspectionsCount();
                        RaisePropertyChanged(nameof(MostRecent));
                        break;
                    case Valvaria.Project.Model.InspectionFiltering.MostRecentComplete:
                        _mostRecentComplete = true;
                        await UpdateSelectedInspectionsCount();
                        RaisePropertyChanged(nameof(MostRecentComplete));
                        break;
                    case Valvaria.Project.Model.InspectionFiltering.Custom:
                        _custom = true;
                        await UpdateSelectedInspectionsCount();
                        RaisePropertyChanged(nameof(Custom));
                        break;
                }
            }

            // Also cleared by LoadProjectInfo's finally block once this returns.
            IsLoading = false;
        }

        private async Task UpdateSelectedInspectionsCount()
        {
            // A null count from the service is shown as 0, so the text becomes the translated
            // label followed by ": 0".
            var inspectionsCount = await Task.Run(async () =>
                await _inspectionFilteringService.GetInspectionCountAsync(Project.UserDatabase, Project.InspectionsFiltering) ?? 0);

            SelectedInspectionsCountStr = $"{CommonResourcesTranslations.MergeSelectedInspectionsText}: {inspectionsCount}";
        }

        public ICommand OpenRecordCountsCommand { get; }
        public ICommand OpenInVxCommand { get; }

        /// <summary>
        /// Opens a non-modal window owned by the main window, with a new DatabaseInfoViewModel for
        /// this project from the factory.
        /// </summary>
        private void OpenRecordCount()
        {
            var window = new DatabaseInfoWindow
            {
                Owner = Application.Current.MainWindow,
                DataContext = _databaseInfoViewModelFactory(Project)
            };
            window.Show();
        }

        /// <summary>
        /// async void because it is started from property setters. IsLoading stays true from here
        /// until the recount ends, and the new mode is written to the project first so the service
        /// counts with it.
        /// </summary>
        private async void ChangeInspectionFiltering(Valvaria.Project.Model.InspectionFiltering filtering)
        {
            IsLoading = true;

            Project.InspectionsFiltering.InspectionFiltering = filtering;
            // For Custom, counting waits until the user's selection has been stored.
            if (filtering == Valvaria.Project.Model.InspectionFiltering.Custom)
            {
                await GetCustomInspectionsAsync();
            }

            var inspectionsCount = await Task.Run(async () =>
                await _inspectionFilteringService.GetInspectionCountAsync(Project.UserDatabase, Project.InspectionsFiltering) ?? 0);

            SelectedInspectionsCountStr = $"{CommonResourcesTranslations.MergeSelectedInspectionsText}: {inspectionsCount}";
            IsLoading = false;
        }

        private async Task GetCustomInspectionsAsync()
        {
            var window = new InspectionFiltering.InspectionFilteringWindow
            {
                Owner = Application.Current.MainWindow
            };

            // A new filtering view model is made for this project and becomes the window's
            // DataContext before its data loads.
            var viewModel = _inspectionFilteringViewModelFactory(Project);
            ((FrameworkElement)window).DataContext = viewModel;
            // Inspections load on a worker thread before the window appears, then the project's
            // saved selection is applied to them.
            await Task.Run(async () => { await viewModel.LoadInspectionsAsync(); });
            viewModel.SetFilteredInspections(Project.InspectionsFiltering?.SelectedInspections);
            window.Show();

            // The window is non-modal, but this awaits the selection task, so the caller's recount
            // runs only after that task completes.
            var inspections = await viewModel.GetSelectedInspections();
            Project.InspectionsFiltering.SelectedInspections = GetFilteredInspections(inspections);
        }

        /// <summary>
        /// Adds NODINSP and SECINSP with null when missing and turns an empty array into null, so
        /// afterwards both keys exist and neither holds an empty array. E.g. {"SECINSP": []}
        /// becomes {"SECINSP": null, "NODINSP": null}. The same dictionary is changed in place and
        /// returned.
        /// </summary>
        private Dictionary<string, Guid[]> GetFilteredInspections(Dictionary<string, Guid[]> inspections)
        {
            if (!inspections.ContainsKey("NODINSP"))
            {
                inspections.Add("NODINSP", null);
            }
            else if (inspections["NODINSP"] != null && inspections["NODINSP"].Length == 0)
            {
                inspections["NODINSP"] = null;
            }

            if (!inspections.ContainsKey("SECINSP"))
            {
                inspections.Add("SECINSP", null);
            }
            else if (inspections["SECINSP"] != null && inspections["SECINSP"].Length == 0)
            {
                inspections["SECINSP"] = null;
            }

            return inspections;
        }

        public void OpenInVx()
        {
            // Opening runs on the thread pool and is not awaited, so the command returns at once.
            Task.Run(() => _openProjectInVxService.OpenProject(Project));
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => Set(ref _isLoading, value);
        }

        public string ShortName
        {
            get => _shortName;
            set => Set(ref _shortName, value);
        }

        public string SchemaVersion
        {
            get => _schemaVersion;
            set => Set(ref _schemaVersion, value);
        }

        public string TotalRecords
        {
            get => _totalRecords;
            set => Set(ref _totalRecords, value);
        }

        public string SectionsRecords
        {
            get => _sectionsRecords;
            set => Set(ref _sectionsRecords, value);
        }

        public string LateralsRecords
        {
            get => _lateralsRecords;
            set => Set(ref _lateralsRecords, value);
        }

        public string NodesRecords
        {
            get => _nodesRecords;
            set => Set(ref _nodesRecords, value);
        }

        public string SelectedInspectionsCountStr
        {
            get => _selectedInspections;
            set => Set(ref _selectedInspections, value);
        }

        public string SelectedLaterals
        {
            get => _selectedLaterals;
            set => Set(ref _selectedLaterals, value);
        }

        public string DatabaseSize
        {
            get => _databaseSize;
            set => Set(ref _databaseSize, value);
        }

        public string ProjectType
        {
            get => _projectType;
            set => Set(ref _projectType, value);
        }

        public string FullProjectPath
        {
            get => _fullProjectPath;
            set => Set(ref _fullProjectPath, value);
        }

        public string TemplateName
        {
            get => _templateName;
            set => Set(ref _templateName, value);
        }

        public string TemplateUnits
        {
            get => _templateUnits;
            set => Set(ref _templateUnits, value);
        }

        public bool CloseVisible
        {
            get => _closeVisible;
            set => Set(ref _closeVisible, value);
        }

        /// <summary>
        /// Backing fields for the four filtering modes; LoadProjectDetails sets one of them
        /// directly.
        /// </summary>
        private bool _all;
        private bool _mostRecent;
        private bool _mostRecentComplete;
        private bool _custom;

        public bool All
        {
            get => _all;
            set
            {
                // Setting true first starts the mode change, which runs on without being awaited,
                // and then stores the flag; setting false only stores it, so clearing a flag does
                // not change the project's filtering.
                if (value)
                {
                    ChangeInspectionFiltering(Valvaria.Project.Model.InspectionFiltering.All);
                }
                Set(ref _all, value);
            }
        }

        public bool MostRecent
        {
            get => _mostRecent;
            set
            {
                if (value)
                {
                    ChangeInspectionFiltering(Valvaria.Project.Model.InspectionFiltering.MostRecent);
                }
                Set(ref _mostRecent, value);
            }
        }

        public bool MostRecentComplete
        {
            get => _mostRecentComplete;
            set
            {
                if (value)
                {
                    ChangeInspectionFiltering(Valvaria.Project.Model.InspectionFiltering.MostRecentComplete);
                }
                Set(ref _mostRecentComplete, value);
            }
        }

        public bool Custom
        {
            get => _custom;
            set
            {
                if (value)
                {
                    // Choosing Custom opens the inspection filtering window through
                    // ChangeInspectionFiltering before the count is updated.
                    ChangeInspectionFiltering(Valvaria.Project.Model.InspectionFiltering.Custom);
                }
                Set(ref _custom, value);
            }
        }
    }
}
