/*
 * Drives a dialog that picks or creates a named connection preset for a source database, tests the
 * connection, and closes the dialog with the chosen database address. On construction, presets are
 * loaded from the settings service, kept only if they are source-database presets, and sorted by
 * name. If none exist, a Default SQL Server preset is created, so SelectedPreset starts as a real
 * preset. AddPreset and Ok share the _newPreset field: AddPreset opens the name prompt. Ok either
 * finishes that prompt and saves the preset, or, when the prompt is closed, tests the selected
 * preset and closes the dialog on success. Save and delete each rewrite the stored preset list on
 * a background task.
 */
namespace Valvaria.Merger.App.Features.Common
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Valvaria.Project;
    using Valvaria.Project.Connection;
    using Valvaria.Merger.App.Features.MergeConfigurator;
    using Valvaria.Merger.App.Settings;

    using DatabaseType = Valvaria.Project.Connection.DatabaseType;
    using Valvaria.Merger.Settings;
    using Valvaria.Merger.App.Settings.Model;
    using System.Collections.Generic;
    using MaterialDesignThemes.Wpf;

    internal class AddRemoteConnectionViewModel : ViewModelBase
    {
        /// <summary>
        /// The only type put into DatabaseTypes; AddDefaultPreset passes DatabaseType.SqlServer
        /// directly rather than this constant.
        /// </summary>
        private const DatabaseType _defaultServerType = DatabaseType.SqlServer;

        private readonly ProjectMerger _merger;
        private readonly SettingsService _settingsService;
        /// <summary>
        /// Builds the connection-editing view model for a database type; AddDefaultPreset calls it
        /// once for every preset it creates.
        /// </summary>
        private readonly TargetRemoteDatabaseViewModel.Factory _targetRemoteDatabaseFactory;

        public ObservableCollection<DatabaseType> DatabaseTypes { get; }

        public AddRemoteConnectionViewModel(ProjectMerger merger,
                                            SettingsService settingsService,
                                            TargetRemoteDatabaseViewModel.Factory targetRemoteDatabaseViewModelFactory)
        {
            TestConnectionCommand = new RelayCommand(TestConnection);
            _settingsService = settingsService;
            _targetRemoteDatabaseFactory = targetRemoteDatabaseViewModelFactory;
            // Holds a single entry, so the type list offers only SQL Server.
            DatabaseTypes = new ObservableCollection<DatabaseType>
            {
                _defaultServerType
            };
            OkCommand = new RelayCommand(Ok);
            HideErrorCommand = new RelayCommand(() => IsErrorVisible = false);
            CloseConnectionFailedPopupCommand = new RelayCommand(CloseConnectionFailedPopup);
            CloseCommand = new RelayCommand(Close);
            SavePresetCommand = new RelayCommand(SavePreset);
            DeletePresetCommand = new RelayCommand(DeletePreset);
            AddPresetCommand = new RelayCommand(AddPreset);

            IsEnabled = true;
            IsPresetSelectorVisible = true;

            // Presets not flagged as source-database presets are left out here but stay in
            // settings, because SavePreset and DeletePreset filter the stored list by Id only.
            Presets = new ObservableCollection<PresetViewModel>(
                PresetViewModelConverter.ToViewModel(settingsService.Get().Presets
                                                       .Where(x => x.IsSourceDatabasePreset)
                                                       .OrderBy(x => x.Name)));
            // The Default preset added here lives in memory only; nothing writes it to settings
            // until SavePreset runs.
            if (Presets.Count < 1)
            {
                Presets.Add(AddDefaultPreset(name: true));
            }
            // Presets has at least one item at this point, so index 0 is valid.
            SelectedPreset = Presets[0];
            _merger = merger;
        }

        public ICommand CloseConnectionFailedPopupCommand { get; }
        public ICommand TestConnectionCommand { get; }
        public ICommand OkCommand { get; }
        public ICommand CloseCommand { get; }
        public ICommand SavePresetCommand { get; }
        public ICommand DeletePresetCommand { get; }
        public ICommand AddPresetCommand { get; }

        public ICommand HideErrorCommand { get; }

        /// <summary>
        /// True while the new-preset name prompt is open; Ok reads it to choose between naming a
        /// preset and connecting.
        /// </summary>
        private bool _showPresetNameDialog;
        public bool ShowPresetNameDialog
        {
            get => _showPresetNameDialog;
            set => Set(ref _showPresetNameDialog, value);
        }

        private bool _isErrorVisible;
        public bool IsErrorVisible
        {
            get => _isErrorVisible;
            set => Set(ref _isErrorVisible, value);
        }

        private bool _isEnabled;
        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value);
        }

        /// <summary>
        /// Set only around the connection test in Ok.
        /// </summary>
        private bool _isAddingInProgress;
        public bool IsAddingInProgress
        {
            get => _isAddingInProgress;
            set => Set(ref _isAddingInProgress, value);
        }

        private string _presetNameError;
        public string PresetNameError
        {
            get => _presetNameError;
            set => Set(ref _presetNameError, value);
        }

        /// <summary>
        /// Preset made by AddPreset that is waiting for a name; Ok reads it while
        /// ShowPresetNameDialog is true, and it is not cleared afterwards.
        /// </summary>
        private PresetViewModel _newPreset;

        private PresetViewModel _selectedPreset;
        public PresetViewModel SelectedPreset
        {
            get => _selectedPreset;
            set => Set(ref _selectedPreset, value);
        }

        private bool _isTestConnectionFailed;
        public bool IsTestConnectionFailed
        {
            get => _isTestConnectionFailed;
            set => Set(ref _isTestConnectionFailed, value);
        }

        private bool _isTestConnectionSuccess;
        public bool IsTestConnectionSuccess
        {
            get => _isTestConnectionSuccess;
            set => Set(ref _isTestConnectionSuccess, value);
        }

        private bool _isTestConnectionProgress;
        public bool IsTestConnectionProgress
        {
            get => _isTestConnectionProgress;
            set => Set(ref _isTestConnectionProgress, value);
        }

        private bool _isConnectionFailedPopupVisible;
        public bool IsConnectionFailedPopupVisible
        {
            get => _isConnectionFailedPopupVisible;
            set => Set(ref _isConnectionFailedPopupVisible, value);
        }

        private string _connectionError;
        public string ConnectionError
        {
            get => _connectionError;
            set => Set(ref _connectionError, value);
        }

        private bool _isPresetSelectorVisible;
        public bool IsPresetSelectorVisible
        {
            get => _isPresetSelectorVisible;
            set => Set(ref _isPresetSelectorVisible, value);
        }

        /// <summary>
        /// Settable because Ok replaces the whole collection with a name-sorted copy, and Set
        /// raises the change so bindings pick up the new instance.
        /// </summary>
        private ObservableCollection<PresetViewModel> _presets;
        public ObservableCollection<PresetViewModel> Presets
        {
            get => _presets;
            set => Set(ref _presets, value);
        }

        /// <summary>
        /// Re-enables the dialog that Ok disabled before a test that then failed.
        /// </summary>
        private void CloseConnectionFailedPopup()
        {
            IsConnectionFailedPopupVisible = false;
            IsEnabled = true;
        }

        /// <summary>
        /// The new preset has an empty name, so Ok refuses it until one is typed. It becomes
        /// SelectedPreset so the editor binds to it, but it joins Presets only when Ok accepts it.
        /// </summary>
        private void AddPreset()
        {
            _newPreset = AddDefaultPreset(name: false);

            IsPresetSelectorVisible = false;
            ShowPresetNameDialog = true;
            SelectedPreset = _newPreset;
        }

        /// <summary>
        /// Upserts the selected preset by Id on a thread-pool task. SelectedPreset is read inside
        /// the task, when it runs. Being async void, callers such as Ok do not wait for the write.
        /// </summary>
        private async void SavePreset()
        {
            await Task.Factory.StartNew(() =>
                                            {
                                                SettingsModel settings = _settingsService.Get();

                                                // Example: with stored presets A and B and B
                                                // selected, the result is A followed by the freshly
                                                // converted B. The list is not sorted here; the
                                                // constructor sorts it on load.
                                                settings.Presets = new List<PresetModel>(
                                                    settings.Presets
                                                            .Where(x => x.Id != SelectedPreset.Id)) { PresetViewModelConverter.ToModel(SelectedPreset) };

                                                _settingsService.Set(settings);
                                            });
        }

        /// <summary>
        /// Refuses to delete the last preset, so Presets[0] is still valid after the removal below.
        /// </summary>
        private async void DeletePreset()
        {
            if (Presets.Count < 2)
            {
                return;
            }

            await Task.Factory.StartNew(() =>
                                            {
                                                SettingsModel settings = _settingsService.Get();

                                                // Stores the list without the selected Id, sorted by
                                                // name; a preset that was never saved simply has
                                                // nothing to remove.
                                                settings.Presets = new List<PresetModel>(settings.Presets
                                                                                                 .Where(x => x.Id != SelectedPreset.Id)
                                                                                                 .OrderBy(x => x.Name));

                                                _settingsService.Set(settings);
                                            });

            // The in-memory list changes only after the settings write has finished, and the first
            // remaining preset becomes selected.
            Presets.Remove(SelectedPreset);
            SelectedPreset = Presets[0];
        }

        /// <summary>
        /// The name flag chooses between the literal Default name and an empty one that Ok will
        /// reject. Each call makes a new Guid, the key SavePreset and DeletePreset match on.
        /// </summary>
        private PresetViewModel AddDefaultPreset(bool name)
        {
            return new PresetViewModel
            {
                Name = name ? "Default" : "",
                Id = Guid.NewGuid(),
                IsSourceDatabasePreset = true,
                TargetDatabaseViewModel = _targetRemoteDatabaseFactory.Invoke(DatabaseType.SqlServer)
            };
        }

        /// <summary>
        /// Clears old results and shows progress, then waits 400 ms, so the progress state lasts at
        /// least that long. It then tests the selected preset's address, shows success or failure
        /// for 3 seconds, and clears both flags.
        /// </summary>
        private async void TestConnection()
        {
            IsTestConnectionFailed = false;
            IsTestConnectionSuccess = false;
            IsTestConnectionProgress = true;

            await Task.Delay(400);
            TargetDatabaseViewModelBase target = SelectedPreset.TargetDatabaseViewModel;
            // GetDatabaseAddress is called twice: once to pick the provider from the merger, and
            // once for the test itself.
            ConnectionTestResult result =
                await _merger.FindProvider(target.GetDatabaseAddress()).TestConnectionAsync(target.GetDatabaseAddress());

            IsTestConnectionProgress = false;

            if (result.IsSuccess)
            {
                IsTestConnectionSuccess = true;
                IsTestConnectionFailed = false;
            }
            else
            {
                IsTestConnectionSuccess = false;
                IsTestConnectionFailed = true;
            }

            // Flags are cleared by whichever call's delay ends, so a second test started within
            // these 3 seconds can see its result cleared by the first call.
            await Task.Delay(3000);
            IsTestConnectionFailed = false;
            IsTestConnectionSuccess = false;

        }

        /// <summary>
        /// Has two modes, chosen by ShowPresetNameDialog: accepting a new preset's name, or
        /// connecting with the selected preset.
        /// </summary>
        private async void Ok()
        {
            if (ShowPresetNameDialog)
            {
                // Whitespace-only names count as missing; the prompt stays open and the error is
                // shown.
                if (string.IsNullOrWhiteSpace(_newPreset.Name))
                {
                    IsErrorVisible = true;
                    PresetNameError = "Please provide preset name";

                    return;
                }

                ShowPresetNameDialog = false;
                IsPresetSelectorVisible = true;
                Presets.Add(_newPreset);
                // Rebuilds the collection in name order, the same order the constructor loads
                // presets in.
                Presets = new ObservableCollection<PresetViewModel>(Presets.OrderBy(x => x.Name));
                SelectedPreset = _newPreset;

                // Not awaited, so the prompt closes while the preset is still being written.
                SavePreset();
            }
            else
            {
                // The dialog stays disabled after a failed test until CloseConnectionFailedPopup
                // runs.
                IsAddingInProgress = true;
                IsEnabled = false;

                IDatabaseAddress databaseAddress = SelectedPreset.TargetDatabaseViewModel.GetDatabaseAddress();
                IProjectProvider provider = _merger.FindProvider(databaseAddress);
                // Times the test so the delay below tops the total up to one second: a 300 ms test
                // is followed by a 700 ms wait, while a 1.5 s test gets no wait.
                var timer = Stopwatch.StartNew();
                ConnectionTestResult testResult = await provider.TestConnectionAsync(databaseAddress);
                timer.Stop();

                // Make progress pop-up appear for at least 1 second.
                await Task.Delay(
                    TimeSpan.FromSeconds(1) > timer.Elapsed ? TimeSpan.FromSeconds(1) - timer.Elapsed : TimeSpan.Zero);

                if (testResult.IsSuccess)
                {
                    // Closes the dialog with the tested database address as its result.
                    DialogHost.CloseDialogCommand.Execute(databaseAddress, null);
                }
                else
                {
                    ConnectionError = testResult.Error;

                    IsConnectionFailedPopupVisible = true;
                }

                IsAddingInProgress = false;
            }
        }

        /// <summary>
        /// Closes the dialog with a null result instead of an address.
        /// </summary>
        private void Close()
        {
            DialogHost.CloseDialogCommand.Execute(null, null);
        }

        /// <summary>
        /// Parameterless factory delegate for creating this view model.
        /// </summary>
        public delegate AddRemoteConnectionViewModel Factory();
    }
}
