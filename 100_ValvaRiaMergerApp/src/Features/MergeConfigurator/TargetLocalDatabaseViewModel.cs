/*
 * Describes a local-file target: it derives the database file path from the folder, the project
 * name and the extension for DatabaseType, and reports whether that file already exists.
 */
using System.IO;

using Valvaria.Project.Connection;
using Valvaria.Project.Helpers;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public class TargetLocalDatabaseViewModel: TargetDatabaseViewModelBase
    {
        private string _targetPath;

        private DatabaseType _databaseType;

        public delegate TargetLocalDatabaseViewModel Factory(DatabaseType databaseType);
        private string _projectName = string.Empty;

        public TargetLocalDatabaseViewModel(DatabaseType databaseType) : base()
        {
            // DatabaseType is set first because every UpdateTargetPath call, triggered by the
            // ProjectPath and ProjectName setters, looks up its extension.
            DatabaseType = databaseType;
            
            ProjectPath = @"C:\Valvaria_Projects";
            ProjectName = "MergedProject";
            UpdateTargetPath();
        }

        public override IDatabaseAddress GetDatabaseAddress()
        {
            return new LocalDatabaseAddress(DatabaseType, TargetPath);
        }

        protected override void UpdateTargetPath()
        {
            var dbExtension = ValvariaProjectHelpers.GetDatabaseFileExtension(DatabaseType);

            // For example, C:\Valvaria_Projects with MergedProject and a .db3 extension gives
            // C:\Valvaria_Projects\MergedProject\DB\MergedProject.db3.
            TargetPath = Path.Combine(ProjectPath, ProjectName, "DB", ProjectName) + dbExtension;
            base.UpdateTargetPath();
        }

        public override string ProjectName { 
            get => _projectName;
            set
            {
                // Only a real change of name recomputes TargetPath.
                if (Set(ref _projectName, value))
                {
                    UpdateTargetPath();
                }
            }
        }

        public string TargetPath { get => _targetPath; set => Set(ref _targetPath, value); }

        public override DatabaseType DatabaseType { get => _databaseType; set => Set(ref _databaseType, value); }

        /// <summary>
        /// Checks the disk each time it is read; the base class raises the change notification
        /// whenever the target path is recomputed.
        /// </summary>
        public override bool ProjectTargetExists => System.IO.File.Exists(TargetPath);
    }
}
