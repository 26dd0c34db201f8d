/*
 * Turns the choices made on the merge screen into one merge run. The target and the sources live
 * in ProjectsToMerge, which is shared with the source selection view model. The target selection
 * decides where the result goes, and the options decide which validators and which pre-merge,
 * pre-validation and post-merge actions are added. On the merge command, MergeProjects builds
 * MergerOptions and a MergerConfiguration, gives them to a new progress view model, navigates to
 * it and starts the merge. A MergerException raised during that setup is shown in a dialog.
 */
using TORLATIX.Core;
using Valvaria.Merger.App.Features.MergeConfigurator.Options;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MaterialDesignThemes.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Features.MergeProgress;                                             
using Valvaria.Merger.App.Features.ValidationErrorsHandler;
using Valvaria.Merger.App.Navigation;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectPostMerge;
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Merger.ProjectPreValidate;
using Valvaria.Merger.ProjectValidationSolving;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Helpers;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    internal class MergeConfiguratorViewModel : ViewModelBase
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.MergeConfiguratorViewModel";

        private readonly ProjectPreviewViewModel.Factory _projectPreviewFactory;
        /// <summary>
        /// The progress factory is called once per merge command, so each run gets its own progress
        /// view model built from that run's configuration.
        /// </summary>
        private readonly MergeProgressViewModel.Factory _mergeProgressViewModelFactory;
        private readonly ProjectMerger _merger;
        private readonly MergerNavigationService _navigation;

        private readonly string TargetProjectExistsWarningText = Translation.Txt(CLASS_NAME, "TargetProjectExistsWarningText", "Target project exists! Do you want to overwrite it?");
        private readonly string TargetProjectExistsWarningCaption = Translation.Txt(CLASS_NAME, "TargetProjectExistsWarningCaption", "Warning");


        /// <summary>
        /// Holds both the target and the sources. The first entry whose IsTarget is true becomes
        /// the target project, and every entry not flagged becomes a source when MergeProjects
        /// reads it.
        /// </summary>
        public ObservableCollection<ProjectPreviewViewModel> ProjectsToMerge { get; } = new ObservableCollection<ProjectPreviewViewModel>();

        public MergeConfiguratorViewModel(
            ProjectPreviewViewModel.Factory projectPreviewFactory,
            SourceProjectsSelectionViewModel.Factory sourceProjectSelectionFactory,
            TargetProjectSelectionViewModel.Factory targetProjectSelectionFactory,
            OptionsViewModel.Factory optionsViewModelFactory,
            MergeProgressViewModel.Factory mergeProgressViewModelFactory,
            ProjectMerger merger,
            MergerNavigationService navigation)
        {
            _projectPreviewFactory = projectPreviewFactory;
            _mergeProgressViewModelFactory = mergeProgressViewModelFactory;
            _merger = merger;
            _navigation = navigation;
            MergeProjectsCommand = new RelayCommand(MergeProjects, false);
            // The same ProjectsToMerge instance is handed over, so the source selection works on
            // the collection this class reads when merging.
            SourceProjectSelection = sourceProjectSelectionFactory(ProjectsToMerge);
            TargetProjectSelection = targetProjectSelectionFactory();
            Options = optionsViewModelFactory();
        }

        public SourceProjectsSelectionViewModel SourceProjectSelection { get; }
        public TargetProjectSelectionViewModel TargetProjectSelection { get; }
        public OptionsViewModel Options { get; }

        public ICommand MergeProjectsCommand { get; }

        private void MergeProjects()
        {
            // Saving the options is started on the thread pool and not awaited, so the merge setup
            // below goes on without waiting for it to finish.
            Task.Run(delegate
                {
                    Options.SaveOptionsToSettings();
                });
            // The overwrite warning appears only when CheckMergingOverwriteTargetProject returns
            // true. Choosing Cancel ends the command before any merger object is built, while OK
            // carries on.
            if (CheckMergingOverwriteTargetProject()
                && MessageBox.Show(
                    TargetProjectExistsWarningText,
                    TargetProjectExistsWarningCaption,
                    MessageBoxButton.OKCancel,
                    MessageBoxImage.Warning) == MessageBoxResult.Cancel)
                return;

            try
            {
                // With no entry flagged as target, the command returns without any message.
                var targetProject = ProjectsToMerge.Where(p => p.IsTarget).Select(p => p.Project).FirstOrDefault();
                if (targetProject == null)
                    return;

                var targetType = TargetProjectSelection.GetMergerTargetType();
                // For a new project the address comes from the target selection; otherwise it is
                // the existing target project's own database address.
                var targetAddress = (targetType == MergerTarget.NewProject ? TargetProjectSelection.GetTargetDatabaseAddress() : targetProject.UserDatabase.Address);

                var sourceProjects = ProjectsToMerge.Where(p => !p.IsTarget).Select(p => p.Project).ToList();
                // The temporary SQLite database is always the same fixed file under the local
                // application data folder, so every run uses that one path.
                var tempDb = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ValvaRia.Merger", "tmp_project.db3");
                var tempDatabase = new LocalDatabaseAddress(DatabaseType.SqLite, tempDb);
                var mergerOptions = new MergerOptions()
                {
                    IgnoreDuplicatesInSingleProject = Options.IgnoreDuplicatesInSingleProject,
                    Efficiency = Options.CopyDuplicatedDataOnly ? MergerEfficiency.CopyDuplicatedDataOnly : MergerEfficiency.Default
                };
                // The integrity check is the first post-merge action added. It reports through
                // MergeProgressViewModel.OnIntegrityLost.
                mergerOptions.PostMergeActions.Add(new ProjectPostMerge.DatabaseIntegrityCheck(MergeProgressViewModel.OnIntegrityLost));

                if (Options.CopyMediaFiles)
                {
                    mergerOptions.PostMergeActions.Add(new MediaFileCopier());
                }

                mergerOptions.Validators.Add(new ProjectVersionValidator());
                mergerOptions.Validators.Add(new ProjectTemplateValidator()
                {
                    AllowResolve = false,
                    EquivalentTemplatesAndCatalogs = Options.EquivalentTemplatesAndCatalogs
                });
                mergerOptions.PostMergeActions.Add(new TemplateUpdater());
                if (targetType == MergerTarget.NewProject)
                {
                    // Only a merge into a new project gets the project id updater.
                    mergerOptions.PostMergeActions.Add(new ProjectIdUpdater());
                }
                mergerOptions.PostMergeActions.Add(new ProjectDocumentReferenceUpdater());

                if (Options.SystemCoordinateValidation)
                {
                    mergerOptions.Validators.Add(new ProjectSystemCoordinateValidator());
                }

                if (Options.SectionNodeKeyValidation)
                {
                    // Receives the target type and the Efficiency already set in the initializer
                    // above.
                    mergerOptions.Validators.Add(new SectionNodeKeyValidator(targetType, mergerOptions.Efficiency));
                }

                if (Options.SectionReferenceValidation)
                {
                    mergerOptions.Validators.Add(new SectionReferenceValidator());
                }

                if (Options.SectionNodeTypeValidation)
                {
                    mergerOptions.Validators.Add(new SectionNodeTypeValidator());
                }

                if (Options.InspectionReferenceValidation)
                {
                    mergerOptions.Validators.Add(new SectionNodeInspectionReferenceValidator());
                }

                // Validation problems go to UIValidationSolverManager. The backup is added as a
                // pre-merge action, and deleting broken foreign keys as a pre-validation action.
                mergerOptions.ValidationSolverManager = new UIValidationSolverManager();
                mergerOptions.PreMergeActions.Add(new Valvaria.Merger.App.Database.BackupDatabaseAction());
                mergerOptions.PreValidationActions.Add(new Valvaria.Merger.App.Database.DeleteBrokenForeignKeysDatabaseAction());
                // The custom strategies depend on the add-only-for-jobs and differential options
                // and on the target project's template id.
                mergerOptions.CustomMergeStrategies.AddRange(CustomMergeStrategyFactory.GetCustomStrategies(Options.UseAddOnlyMergingForJobs, Options.UseDifferentialMerging, targetProject.GetTemplateId()));
                mergerOptions.UseAddOnlyMerging = Options.UseAddOnlyMerging;

                // Name and path come from the target selection for a new project, and are derived
                // from the existing target project otherwise.
                var mergerConfiguration = new MergerConfiguration(
                    tempDatabase,
                    new NewProjectConfiguration(
                        targetType == MergerTarget.NewProject ? TargetProjectSelection.ProjectName : PathHelpers.GetProjectName(targetProject),
                        targetType == MergerTarget.NewProject ? TargetProjectSelection.Path : PathHelpers.GetProjectPath(targetProject),
                        targetAddress,
                        targetType,
                        true),
                    mergerOptions,
                    targetProject,
                    sourceProjects,
                    new Logging.LogContext("Merge-" + DateTime.Now.ToString()));

                var progressViewModel = _mergeProgressViewModelFactory(mergerConfiguration);
                // Navigation happens before MergeProjects is called, so the progress view is
                // current when the merge starts.
                _navigation.Navigate(progressViewModel);
                progressViewModel.MergeProjects();
            }
            catch (MergerException ex)
            {
                // Only MergerException is caught here, and its message is shown on MainDialogHost.
                // Any other exception leaves the method.
                DialogHost.Show(new ErrorViewModel(ex.Message), "MainDialogHost");
            }
        }

        /// <summary>
        /// Refreshes whether the target exists, then returns true only if it exists, creating a new
        /// project is selected and overwriting its data is not allowed. For example, an existing
        /// target with CreateNewSelected true and CanOverwriteProjectData false gives true; with
        /// CanOverwriteProjectData true it gives false.
        /// </summary>
        private bool CheckMergingOverwriteTargetProject()
        {
            TargetProjectSelection.SelectedPreset.TargetDatabaseViewModel.UpdateProjectTargetExists();
            if (TargetProjectSelection.SelectedPreset.TargetDatabaseViewModel.ProjectTargetExists
                && TargetProjectSelection.CreateNewSelected
                && !TargetProjectSelection.SelectedPreset.TargetDatabaseViewModel.CanOverwriteProjectData)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Caught in MergeProjects, where its message is shown in a dialog. The three constructors
    /// mirror the usual forms of Exception.
    /// </summary>
    internal class MergerException : Exception
    {
        public MergerException() { }

        public MergerException(string message) : base(message) { }

        public MergerException(string message, Exception innerException) : base(message, innerException) { }
    }
}
