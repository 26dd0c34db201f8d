/*
 * Manages the list of projects to merge, made of at most one target and any number of sources. It
 * keeps them in three observable collections: the combined list shared with the caller, plus
 * separate target and source lists split from it by IsTarget. Projects are added from a file
 * dialog, a remote-connection dialog or a drag-and-drop, and previously saved ones are restored at
 * construction. Every route goes through AddProject, which loads the project through the merger
 * and updates the collections; SaveProjects then writes the target and source addresses back to
 * settings. Errors from user actions appear in a dialog through WrapProjectErrors, while errors
 * while restoring are only logged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Navigation;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Settings;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.ErrorHandling;
using Valvaria.Project.Helpers;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxSqLite;
using Valvaria.Project.VxSqlServer;

namespace Valvaria.Merger.App.Features.MergeConfigurator;

internal class SourceProjectsSelectionViewModel : ViewModelBase
{

    /// <summary>
    /// Called once per remote add to create a fresh connection dialog model.
    /// </summary>
    private readonly Common.AddRemoteConnectionViewModel.Factory _addRemoteConnectionFactory;

    private readonly ProjectMerger _merger;

    private readonly MergerNavigationService _navigation;

    private readonly Common.ProjectPreviewViewModel.Factory _projectPreviewFactory;

    private readonly SettingsService _settingsService;

    private readonly Logging.ILogger _logger = Logger.Get<SourceProjectsSelectionViewModel>();

    /// <summary>
    /// The combined list is the caller's own collection and holds every target and source entry;
    /// the two lists below are partitions of it, so any add or remove must touch both the combined
    /// list and the matching partition.
    /// </summary>
    private ObservableCollection<Common.ProjectPreviewViewModel> _targetProjectsToMerge;

    private ObservableCollection<Common.ProjectPreviewViewModel> _sourcePojectsToMerge;

    private ObservableCollection<Common.ProjectPreviewViewModel> _projectsToMerge;

    public SourceProjectsSelectionViewModel(ObservableCollection<Common.ProjectPreviewViewModel> projectsToMerge, Common.ProjectPreviewViewModel.Factory projectPreviewFactory, Common.AddRemoteConnectionViewModel.Factory addRemoteConnectionFactory, MergerNavigationService navigation, ProjectMerger merger, SettingsService settingsService)
    {
        this._projectsToMerge = projectsToMerge;
        // These are new collections built from the incoming list, not views of it, so later
        // changes to projectsToMerge from outside are not reflected here.
        this._targetProjectsToMerge = new ObservableCollection<Common.ProjectPreviewViewModel>(projectsToMerge.Where(p => p.IsTarget));
        this._sourcePojectsToMerge = new ObservableCollection<Common.ProjectPreviewViewModel>(projectsToMerge.Where(p => !p.IsTarget));
        _projectPreviewFactory = projectPreviewFactory;
        _addRemoteConnectionFactory = addRemoteConnectionFactory;
        _navigation = navigation;
        _settingsService = settingsService;
        _merger = merger;

        // The add commands receive their isTarget flag as a string such as "True" or "False",
        // which is parsed with bool.Parse inside the error wrapper, so any other text ends up as
        // an error dialog.
        AddNewProjectCommand = new RelayCommand<string>(AddNewProject);
        RemoveProjectCommand = new RelayCommand<Common.ProjectPreviewViewModel>(RemoveProject);
        AddNewRemoteProjectCommand = new RelayCommand<string>(AddNewRemoteProject);
        // Drop is enabled only when CanDropProjects resolves a database for every dropped path.
        DropProjectCommand = new RelayCommand<string[]>(DropProject, CanDropProjects);

        // Providers are registered on the merger first, so it already has them when LoadProjects
        // loads the restored projects.
        ConfigureProviders();
        LoadProjects();
    }

    /// <summary>
    /// The comparison ignores case, so "Plant.DB3" matches; a name with no extension gives an empty
    /// string and does not match.
    /// </summary>
    private bool IsDbFile(string path)
    {
        return Path.GetExtension(path).Equals(".db3", StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Validates if path is a user database or if user database resides in provided path
    /// </summary>
    /// <param name="path">Path to file or to folder containing source projects</param>
    /// <returns>Path to userdatabase</returns>
    private string? GetUserDatabasePath(string path)
    {
        // A file path makes DirectoryInfo.Exists false and falls through to the extension check.
        // For a folder containing a "db" subfolder with "A.db3" and "A_Meta.db3", the result is
        // the full path of A.db3. The subfolder name is matched ignoring case, but "_Meta" is
        // matched with case, and with several candidates the first one GetFiles returns wins.
        var fileInfo = new DirectoryInfo(path);
        if (fileInfo.Exists)
        {
            var dbDir = fileInfo.GetDirectories().FirstOrDefault(di => string.Equals(di.Name, "DB", StringComparison.InvariantCultureIgnoreCase));
            if (dbDir == null)
            {
                return null;
            }
            var files = dbDir.GetFiles();
            var userDatabase = files.Where(f => IsDbFile(f.FullName) && !f.Name.Contains("_Meta")).FirstOrDefault();
            return userDatabase?.FullName;
        }    
        // A path that is neither an existing folder nor a .db3 name gives null; whether the file
        // exists is not checked here.
        return IsDbFile(path) ? path : null;
    }


    /// <summary>
    /// An empty drop gives true because All holds for no elements, and any exception while reading
    /// folders disables the drop instead of propagating.
    /// </summary>
    private bool CanDropProjects(string[] arg)
    {
        try
        {
            return arg.All((path) => GetUserDatabasePath(path) != null);
        }
        catch (Exception ex)
        {
            _logger.Exception("Drop Projects Validation", ex, nameof(CanDropProjects));
            return false;
        }
    }

    /// <summary>
    /// Paths are processed one after another; a failing project shows its own error dialog and the
    /// loop continues with the next, and settings are saved after each successful add.
    /// </summary>
    private async void DropProject(string[] arg)
    {
        try
        {
            foreach (var path in arg.Select(GetUserDatabasePath))
            {
                await WrapProjectErrors(() =>
                {
                    var localDatabaseType = ValvariaProjectHelpers.GetLocalProjectTypeFromFilename(path);

                    AddProject(new LocalDatabaseAddress(localDatabaseType, path), isTarget: false); ;
                    SaveProjects();
                });
            }
        }
        catch (Exception e)
        {
            this._logger.Exception("Drop Projects", e, nameof(DropProject));
        }
    }

    public ICommand AddNewProjectCommand { get; }

    public ICommand AddNewRemoteProjectCommand { get; }

    public ICommand DropProjectCommand { get; }


    public ObservableCollection<Common.ProjectPreviewViewModel> ProjectsToMerge
    {
        get => _projectsToMerge;
        set => Set(ref _projectsToMerge, value);
    }

    public ObservableCollection<Common.ProjectPreviewViewModel> TargetProjectsToMerge
    {
        get => _targetProjectsToMerge;
        set => Set(ref _targetProjectsToMerge, value);
    }

    public ObservableCollection<Common.ProjectPreviewViewModel> SourceProjectsToMerge
    {
        get => _sourcePojectsToMerge;
        set => Set(ref _sourcePojectsToMerge, value);
    }


    public ICommand RemoveProjectCommand { get; }

    private async void AddNewProject(string isTarget)
    {
        var openFileDialog = new OpenFileDialog { Filter = @"VX database files (.db3)|*.db3;" };
        const string defaultFolderPath = @"C:\Valvaria_Projects";
        if (System.IO.Directory.Exists(defaultFolderPath))
        {
            openFileDialog.InitialDirectory = defaultFolderPath;
        }
		
		// Cancelling leaves the lists and settings untouched.
		if (openFileDialog.ShowDialog() == false)
        {
            return;
        }

        await WrapProjectErrors(() =>
        {
            var path = openFileDialog.FileName;

            var localDatabaseType = ValvariaProjectHelpers.GetLocalProjectTypeFromFilename(path);
            AddProject(new LocalDatabaseAddress(localDatabaseType, path), isTarget: bool.Parse(isTarget));
            SaveProjects();
        });
    }


    private async void AddNewRemoteProject(string isTarget)
    {
        var viewModel = _addRemoteConnectionFactory();

        // The dialog's closing handler turns the close parameter into the result: a
        // RemoteDatabaseAddress means confirm, anything else means cancel (null). TrySetResult
        // keeps a second closing event from throwing.
        var tcs = new TaskCompletionSource<RemoteDatabaseAddress?>();

        var selectionViewModel = await DialogHost.Show(viewModel, @"MainDialogHost", (sender, args) =>
        {
            if (args.Parameter is RemoteDatabaseAddress address)
            {
                tcs.TrySetResult(address);
            }
            else
            {
                tcs.TrySetResult(null);
            }
        });

        var databaseAddress = await tcs.Task;
        if (databaseAddress == null)
            return;

        await WrapProjectErrors(() => { AddProject(databaseAddress, isTarget: bool.Parse(isTarget)); });

        // Runs after the wrapper whether or not the add succeeded; a failed add leaves the
        // collections unchanged, so the same lists are written again.
        SaveProjects();
    }


    /// <summary>
    /// The duplicate check compares the address against every entry, targets and sources alike, and
    /// throws MergerException on a match. The project is loaded before any list is touched, so a
    /// failed load leaves the current target in place.
    /// </summary>
    private void AddProject(IDatabaseAddress address,  bool checkForDuplicates = true, bool isTarget = false)
    {
        if (checkForDuplicates && ProjectsToMerge.Any(p => p.Project.UserDatabase.Address.Equals(address)))
        {
            throw new MergerException($"Project {address.FullName} is already on source project list");
        }

        // load project
        var project = _merger.LoadProject(address, address.GetMetaDatabasePath());
        var projectViewModel = _projectPreviewFactory(project, isTarget, false);
        projectViewModel.CloseVisible = true;
        if (isTarget)
        {
            // A copy is enumerated because removing items from the collection while iterating it
            // directly would throw. Clearing all existing targets keeps at most one target in the
            // lists.
            foreach (var existingProject in TargetProjectsToMerge.ToList())
            {
                TargetProjectsToMerge.Remove(existingProject);
                ProjectsToMerge.Remove(existingProject);
            }
            TargetProjectsToMerge.Add(projectViewModel);
        }
        else
        {
            SourceProjectsToMerge.Add(projectViewModel);
        }
        ProjectsToMerge.Add(projectViewModel);
    }

    /// <summary>
    /// Registers two providers on the merger: one backed by SQLite for local files and one by SQL
    /// Server for remote databases, each with its own creator.
    /// </summary>
    private void ConfigureProviders()
    {
        var localProvider = new VxProjectProvider(new VxSqliteProjectProvider(), new Valvaria.Project.VxProjectBase.ProjectProvider.VxProjectCreator());
        _merger.AddProvider(localProvider);
        var remoteProvider = new VxProjectProvider(new VxSqlServerProjectProvider(), new Valvaria.Project.VxProjectBase.ProjectProvider.VxProjectCreator());
        _merger.AddProvider(remoteProvider);
    }


    /// <summary>
    /// Nothing is restored unless RememberPreviousMerge is set. Targets come first, then sources,
    /// each tagged with its isTarget flag. Duplicates are not checked, and if several targets are
    /// stored each replaces the previous one, leaving the last. This does not save settings itself.
    /// </summary>
    private void LoadProjects()
    {
        var settingsModel = _settingsService.Get();
        if (!settingsModel.RememberPreviousMerge)
        {
            return;
        }

        var allProjects = settingsModel.TargetProjects
            .Select((p) => Tuple.Create(true, p))
            .Concat(settingsModel.SourceProjects.Select((p) => Tuple.Create(false, p)))
            .Select((p) => Tuple.Create(p.Item1, ProjectAddressConverter.ToModel(p.Item2)));

        foreach (var projectAddress in allProjects)
        {
            try
            {
                // A project that fails to load is logged and skipped, so the remaining ones are
                // still restored.
                AddProject(projectAddress.Item2, checkForDuplicates: false, isTarget: projectAddress.Item1);
            }
            catch (Exception e)
            {
                this._logger.Exception("Load previous project", e, nameof(LoadProjects));
            }
        }
    }

    private void RemoveProject(Common.ProjectPreviewViewModel projectViewModel)
    {
        // The entry's own IsTarget decides which partition it is removed from, and settings are
        // saved so the removal persists.
        ProjectsToMerge.Remove(projectViewModel);
        if (projectViewModel.IsTarget)
        {
            TargetProjectsToMerge.Remove(projectViewModel);
        }
        else
        {
            SourceProjectsToMerge.Remove(projectViewModel);
        }

        SaveProjects();
    }

    /// <summary>
    /// Only the two address lists are replaced on the current settings object, so other settings
    /// survive; the stored order follows the collection order.
    /// </summary>
    private void SaveProjects()
    {
        var settingsModel = _settingsService.Get();
        settingsModel.TargetProjects = TargetProjectsToMerge.Select((p) => ProjectAddressConverter.ToSettings(p.Project.UserDatabase.Address)).ToList();
        settingsModel.SourceProjects = SourceProjectsToMerge.Select((p) => ProjectAddressConverter.ToSettings(p.Project.UserDatabase.Address)).ToList();
        _settingsService.Set(settingsModel);
    }

    private async Task ShowError(string message)
    {
        var dialog = new ErrorViewModel(message);
        await DialogHost.Show(dialog, @"MainDialogHost");
    }

    /// <summary>
    /// The action runs synchronously, and nothing is rethrown, so callers simply carry on. A
    /// project exception with message "Locked" and ErrorType X is shown as "Locked (ErrorType: X)";
    /// any other exception shows only its message.
    /// </summary>
    private async Task WrapProjectErrors(Action action)
    {
        try
        {
            action.Invoke();
        }
        catch (ValvariaProjectException e)
        {
            await ShowError($"{e.Message} (ErrorType: {e.ErrorType})");
        }
        catch (Exception e)
        {
            await ShowError(e.Message);
        }
    }

    /// <summary>
    /// Builds the view model from just the shared project list.
    /// </summary>
    public delegate SourceProjectsSelectionViewModel Factory(ObservableCollection<Common.ProjectPreviewViewModel> projectsToMerge);
}
