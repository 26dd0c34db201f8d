using Valvaria.Merger;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Project.Connection;

namespace Merger.Tests;

/// <summary>
/// The merge target of a new project: the database type the user chooses in the type box makes
/// the preset's target a local file or a server database of that type.
/// </summary>
public class TargetProjectSelectionTests
{
    [Fact]
    public void ChoosingADatabaseTypeGivesTheTargetThatType()
    {
        TargetLocalDatabaseViewModel.Factory local = type => new TargetLocalDatabaseViewModel(type);
        TargetRemoteDatabaseViewModel.Factory remote = type => new TargetRemoteDatabaseViewModel(type, new ProjectMerger());
        // (the view model and its settings service are internal to the app)
        var app = typeof(TargetLocalDatabaseViewModel).Assembly;
        var settings = Activator.CreateInstance(app.GetType("Valvaria.Merger.Settings.SettingsService", true));
        var viewModelType = app.GetType("Valvaria.Merger.App.Features.MergeConfigurator.TargetProjectSelectionViewModel", true);
        var selection = Activator.CreateInstance(viewModelType, local, remote, settings);
        var preset = (PresetViewModel)viewModelType.GetProperty("SelectedPreset").GetValue(selection);
        var selectedType = viewModelType.GetProperty("SelectedDatabaseType");

        // as the view does when the user changes the type box
        ((GalaSoft.MvvmLight.Command.RelayCommand<bool>)viewModelType.GetProperty("DatabaseChangedCommand").GetValue(selection)).Execute(true);
        selectedType.SetValue(selection, DatabaseType.SqlServer);
        Assert.Equal(DatabaseType.SqlServer, Assert.IsType<TargetRemoteDatabaseViewModel>(preset.TargetDatabaseViewModel).DatabaseType);

        selectedType.SetValue(selection, DatabaseType.SqLite);
        Assert.Equal(DatabaseType.SqLite, Assert.IsType<TargetLocalDatabaseViewModel>(preset.TargetDatabaseViewModel).DatabaseType);
    }
}
