/*
 * Backs the screen where the user picks the merge target: update an existing project, or create a
 * new one described by a saved preset. Presets come from the settings service, and each owns a
 * target-database view model that is rebuilt through the local or remote factory when the user
 * switches the database type. Adding a preset opens a dialog whose closing command decides whether
 * the unsaved preset joins the list. Save and delete write the settings on a worker thread. The
 * address, project name and path getters answer only in create-new mode and throw otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Settings;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    class TargetProjectSelectionViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        public delegate TargetProjectSelectionViewModel Factory();

        readonly TargetLocalDatabaseViewModel.Factory _targetLocalDatabaseViewModelFactory;
        readonly TargetRemoteDatabaseViewModel.Factory _targetRemoteDatabaseViewModelFactory;
        readonly SettingsService _settingsService;
        /// <summary>
        /// Set only through DatabaseChangedCommand. While it is false,
        /// OnSelectedDatabaseTypeChanged keeps the preset's current target view model, and this
        /// also protects the target during construction.
        /// </summary>
        bool _databaseTypeChangedByUser;

        public TargetProjectSelectionViewModel(
            TargetLocalDatabaseViewModel.Factory targetLocalDatabaseViewModelFactory,
            TargetRemoteDatabaseViewModel.Factory targetRemoteDatabaseViewModelFactory,
            SettingsService settingsService)
        {
            _settingsService = settingsService;
            // Update-existing is the initial mode. The two flags are separate properties, so the
            // view may leave both false, and then GetMergerTargetType throws.
            CreateNewSelected = false;
            UpdateExistingSelected = true;
            _targetLocalDatabaseViewModelFactory = targetLocalDatabaseViewModelFactory;
            _targetRemoteDatabaseViewModelFactory = targetRemoteDatabaseViewModelFactory;

            // The false argument is MvvmLight's keepTargetAlive, so each command refers to its
            // handler without keeping this view model alive.
            SavePresetCommand = new GalaSoft.MvvmLight.Command.RelayCommand(SavePreset, false);
            DeletePresetCommand = new GalaSoft.MvvmLight.Command.RelayCommand(DeletePreset, false);
            AddPresetCommand = new GalaSoft.MvvmLight.Command.RelayCommand(AddPreset, false);
            SelectionChangedCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnSelectedDatabaseTypeChanged, false);
            DatabaseChangedCommand = new GalaSoft.MvvmLight.Command.RelayCommand<bool>(DatabaseTypeChangedByUser, false);
            DialogClosingCommand = new GalaSoft.MvvmLight.Command.RelayCommand<bool>(AcceptNewPreset, false);

            // Only target presets are shown, sorted by name. Source-database presets in the same
            // settings list are filtered out and left untouched.
            Presets = new ObservableCollection<PresetViewModel>((from x in settingsService.Get().Presets
                where !x.IsSourceDatabasePreset
                orderby x.Name
                select x).ToViewModel());

            // At least one preset must exist because several methods fall back to Presets[0]. An
            // empty list gets an in-memory Default preset, which is not written to settings until
            // it is saved.
            if (Presets.Count < 1)
            {
                Presets.Add(AddDefaultPreset());
            }

            SelectedPreset = Presets[0];
            DatabaseTypes = new ObservableCollection<DatabaseType>()
            {
                DatabaseType.SqLite,
                DatabaseType.SqlServer,
            };
            
            // Goes through the setter. _databaseTypeChangedByUser is still false here, so even if
            // the change handler runs, it replaces no target.
            this.SelectedDatabaseType = DatabaseTypes.First(t => t == DatabaseType.SqLite);
        }

        public IDatabaseAddress GetTargetDatabaseAddress()
        {
            if (CreateNewSelected)
            {
                return SelectedPreset.TargetDatabaseViewModel.GetDatabaseAddress();
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        public MergerTarget GetMergerTargetType()
        {
            // Create-new wins when both flags are true. With neither set there is no target, and
            // the call throws.
            if (CreateNewSelected)
            {
                return MergerTarget.NewProject;
            }
            else if (UpdateExistingSelected)
            {
                return MergerTarget.ExistingProject;
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        public System.Windows.Input.ICommand SavePresetCommand { get; }
        public System.Windows.Input.ICommand DeletePresetCommand { get; }
        public System.Windows.Input.ICommand AddPresetCommand { get; }
        public System.Windows.Input.ICommand SelectionChangedCommand { get; }
        public GalaSoft.MvvmLight.Command.RelayCommand<bool> DatabaseChangedCommand { get; }
        public GalaSoft.MvvmLight.Command.RelayCommand<bool> DialogClosingCommand { get; }

        public ObservableCollection<DatabaseType> DatabaseTypes { get; }

        public string ProjectName
        {
            get
            {
                if (CreateNewSelected)
                {
                    return SelectedPreset.TargetDatabaseViewModel.ProjectName;
                }

                throw new InvalidOperationException();
            }
        }

        public string Path
        {
            get
            {
                if (CreateNewSelected)
                {
                    // Example: a ProjectPath of C:\Valvaria_Projects and a ProjectName of Plant1
                    // give C:\Valvaria_Projects\Plant1. The ProjectName getter repeats the mode
                    // check.
                    return System.IO.Path.Combine(SelectedPreset.TargetDatabaseViewModel.ProjectPath, ProjectName);
                }

                throw new InvalidOperationException();
            }
        }

        private DatabaseType _selectedDatabaseType;
        public DatabaseType SelectedDatabaseType
        {
            get
            {
                return _selectedDatabaseType;
            }
            set
            {
                // Set returns true only when the value actually differs, so picking the type
                // already selected rebuilds nothing. SelectionChangedCommand calls the same
                // handler directly, without that check.
                if (this.Set(ref _selectedDatabaseType, value))
                {
                    OnSelectedDatabaseTypeChanged();
                }
            }
        }

        private ObservableCollection<PresetViewModel> _presets;
        public ObservableCollection<PresetViewModel> Presets
        {
            get
            {
                return this._presets;
            }
            set
            {
                this.Set(ref _presets, value);
            }
        }

        private PresetViewModel _selectedPreset;

        public PresetViewModel SelectedPreset
        {
            get
            {
                return _selectedPreset;
            }
            set
            {
                this.Set(ref _selectedPreset, value);
            }
        }
        
        private bool _updateExistingSelected;
        public bool UpdateExistingSelected
        {
            get
            {
                return _updateExistingSelected;
            }
            set
            {
                Set(() => this.UpdateExistingSelected, ref _updateExistingSelected, value);
            }
        }

        private bool _createNewSelected;
        public bool CreateNewSelected
        {
            get
            {
                return _createNewSelected;
            }
            set
            {
                Set(() => this.CreateNewSelected, ref _createNewSelected, value);
            }
        }

        /// <summary>
        /// With name false the preset starts with an empty name, which AcceptNewPreset refuses
        /// until one is typed. Every call gets a fresh Guid, and save and delete match presets on
        /// that Guid.
        /// </summary>
        private PresetViewModel AddDefaultPreset(bool name = true)
        {
            return new PresetViewModel()
            {
                Name = name ? "Default" : "",
                Id = Guid.NewGuid(),
                IsSourceDatabasePreset = false,
                TargetDatabaseViewModel = _targetLocalDatabaseViewModelFactory(SelectedDatabaseType),
            };
        }

        private void AddPreset()
        {
            // The new preset becomes SelectedPreset before it is in Presets, and it is added to
            // Presets only when the dialog is accepted.
            this.SelectedPreset = AddDefaultPreset(false);
            MaterialDesignThemes.Wpf.DialogHost.OpenDialogCommand.Execute(null, null);
        }

        private async void SavePreset()
        {
            // Writes as insert-or-replace by Id: any stored preset with the selected Id is dropped
            // and the current one is appended, so a saved preset moves to the end of the stored
            // list. The method is async void, so the command returns before the write ends.
            await Task.Factory.StartNew(() =>
            {
                SettingsModel model = _settingsService.Get();
                model.Presets = new List<Merger.App.Settings.Model.PresetModel>((from x in model.Presets
                    where x.Id != SelectedPreset.Id
                    select x)) {this.SelectedPreset.ToModel()};
                _settingsService.Set(model);
            });
        }

        private void AcceptNewPreset(bool accept)
        {
            if (accept)
            {
                // Accepting with a blank or whitespace name does nothing, so the dialog stays
                // open. An accepted preset exists only in memory until SavePresetCommand runs.
                if (!string.IsNullOrWhiteSpace(SelectedPreset.Name))
                {
                    Presets.Add(SelectedPreset);
                    MaterialDesignThemes.Wpf.DialogHost.CloseDialogCommand.Execute(null, null);
                }
            }
            else
            {
                // Cancelling drops the unsaved preset by selecting the first preset again.
                this.SelectedPreset = Presets[0];
                MaterialDesignThemes.Wpf.DialogHost.CloseDialogCommand.Execute(null, null);
            }
        }

        private async void DeletePreset()
        {
            // Keeps at least one preset, so Presets[0] stays valid here and in AcceptNewPreset.
            if (Presets.Count < 2)
            {
                return;
            }

            await Task.Factory.StartNew(() =>
            {
                SettingsModel model = _settingsService.Get();
                // Removing by Id also works for a preset that was never saved, because the filter
                // simply matches nothing.
                model.Presets = new List<Merger.App.Settings.Model.PresetModel>((from x in model.Presets where x.Id != SelectedPreset.Id orderby x.Name select x));
                _settingsService.Set(model);
            });

            // Runs after the await, so the in-memory list changes only once the settings write has
            // finished.
            Presets.Remove(SelectedPreset);
            SelectedPreset = Presets[0];
        }

        private void DatabaseTypeChangedByUser(bool isChanged)
        {
            _databaseTypeChangedByUser = isChanged;
        }

        private void OnSelectedDatabaseTypeChanged()
        {
            if (!(SelectedPreset is null) && _databaseTypeChangedByUser)
            {
                // The new view model is built for the newly selected type. Types without a
                // matching case leave the target unchanged.
                var dbType = this.SelectedDatabaseType;
                switch (dbType)
                {
                    case DatabaseType.SqLite:
                    case DatabaseType.SqlCe:
                        // The factory receives only the type, so values typed into the previous
                        // target view model are not handed to the new one.
                        this.SelectedPreset.TargetDatabaseViewModel = _targetLocalDatabaseViewModelFactory(dbType);
                        break;
                    case DatabaseType.SqlServer:
                        this.SelectedPreset.TargetDatabaseViewModel = _targetRemoteDatabaseViewModelFactory(dbType);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
