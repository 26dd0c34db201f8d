/*
 * Builds the main window's title and picks the project view model for the project type the service
 * reports. SQLite simple projects get a view model from the injected factory and a "[Simple
 * Project]" tag in the title; all other types get an empty NormalProjectViewModel. Disposal passes
 * on to the project view model when it is disposable.
 */
using System;
using System.Reflection;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.ViewModels;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.MainWindow.ViewModels;

/// <summary>
/// ViewModel for the MainWindow.
/// </summary>
public class MainWindowViewModel : ViewModelBase, IDisposable
{
    private const string LightViewerApplicationName = "VX.LightViewer";
    private bool _disposed = false;
    private ViewModelBase _projectViewModel;

    /// <summary>
    /// Gets or sets the ProjectName.
    /// </summary>
    public string ProjectName { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="MainWindowViewModel"/> class.
    /// </summary>
    /// <param name="projectService">The project service.</param>
    /// <param name="simpleProjectViewModelFactory">The simple project view model factory.</param>
    public MainWindowViewModel(
        IProjectService projectService,
        SimpleProjectViewModel.Factory simpleProjectViewModelFactory)
    {
        string name;
        var projectType = projectService.GetProjectType();
        if (projectType == ProjectType.SqliteSimpleProject)
        {
            name = "[Simple Project]";
        }
        else
        {
            name = string.Empty;
        }

        string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        ProjectName = LightViewerApplicationName + " - " + projectService.GetProjectName() + " " + name + " - v" + version;

        if (projectType == ProjectType.SqliteSimpleProject)
        {
            // The project type is checked again here, so the title tag and the view model choice
            // must stay in agreement.
            ProjectViewModel = simpleProjectViewModelFactory();
        }
        else
        {
            ProjectViewModel = new NormalProjectViewModel();
        }
    }

    /// <summary>
    /// Gets or sets the ProjectViewModel.
    /// </summary>
    public ViewModelBase ProjectViewModel
    {
        get
        {
            return _projectViewModel;
        }

        set
        {
            // No equality check, so every assignment raises the notification. The previous view
            // model is not disposed.
            _projectViewModel = value;
            RaisePropertyChanged(nameof(ProjectViewModel));
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The _disposed flag makes repeated calls do nothing. The project view model is disposed only
    /// on the explicit path, not from a finalizer.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (_disposed)
        {
            return;
        }

        if (disposing)
        {
            (_projectViewModel as IDisposable)?.Dispose();
        }

        _disposed = true;
    }

}
