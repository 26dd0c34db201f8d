/*
 * Bindable preset entry holding a name, an id, a flag marking it as a source-database preset, and
 * the target database view model it carries. Every setter goes through Set, so bound views are
 * notified only when a value actually changes. ToString returns Name for display.
 */
using Valvaria.Merger.App.Features.MergeConfigurator;
using GalaSoft.MvvmLight;
using System;

namespace Valvaria.Merger.App.Features.Common
{
    public class PresetViewModel : ViewModelBase
    {
        private TargetDatabaseViewModelBase _targetDatabaseViewModel;
        private string _name;
        private Guid _id;
        private bool _isSourceDatabasePreset;

        public override string ToString()
        {
            return Name;
        }

        public TargetDatabaseViewModelBase TargetDatabaseViewModel
        {
            get => _targetDatabaseViewModel;
            set => Set(ref _targetDatabaseViewModel, value);
        }

        public string Name
        {
            get => _name;
            set => Set(ref _name, value);
        }

        public Guid Id
        {
            get => _id;
            set => Set(ref _id, value);
        }

        public bool IsSourceDatabasePreset
        {
            get => _isSourceDatabasePreset;
            set => Set(ref _isSourceDatabasePreset, value);
        }
    }
}
