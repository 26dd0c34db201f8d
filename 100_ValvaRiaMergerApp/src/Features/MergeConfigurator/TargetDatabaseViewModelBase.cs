/*
 * Base for target-database editors. It holds the chosen folder and the overwrite flag, and lets
 * the user pick the folder in a folder browser. Whenever ProjectPath actually changes, it calls
 * UpdateTargetPath so subclasses can rebuild derived paths and refresh ProjectTargetExists.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Ookii.Dialogs.Wpf;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public abstract class TargetDatabaseViewModelBase: ViewModelBase
    {
        private bool _canOverwriteProjectData;
        private string _projectPath;

        public TargetDatabaseViewModelBase()
        {
            SelectTargetPathCommand = new RelayCommand(SelectTargetPath);
        }

        public abstract IDatabaseAddress GetDatabaseAddress();

        public abstract DatabaseType DatabaseType { get; set; }
        /// <summary>
        /// Tells if selected project already exist
        /// </summary>
        public abstract bool ProjectTargetExists { get; }

        public abstract string ProjectName { get; set; }

        public ICommand SelectTargetPathCommand { get; }

        /// <summary>
        /// The base version only signals that ProjectTargetExists may have changed, so overrides
        /// should update their own state first and then call base.
        /// </summary>
        protected virtual void UpdateTargetPath()
        {
            RaisePropertyChanged(nameof(ProjectTargetExists));
        }

        private void SelectTargetPath()
        {
            var dialog = new VistaFolderBrowserDialog
            {
                Description = "Please select a folder.",
                UseDescriptionForTitle = true,
                SelectedPath = ProjectPath
            };

            // Closing the browser without confirming keeps the current path.
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            ProjectPath = dialog.SelectedPath;
        }

        public bool CanOverwriteProjectData
        {
            get => _canOverwriteProjectData;
            set => Set(ref _canOverwriteProjectData, value);
        }

        public virtual void UpdateProjectTargetExists()
        {
        }


        public string ProjectPath
        {
            get => _projectPath;
            set
            {
                // Set returns true only when the value differs, so assigning the same path does
                // not trigger an update.
                if (Set(ref _projectPath, value))
                {
                    UpdateTargetPath();
                }
            }
        }
    }
}
