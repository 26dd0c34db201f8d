using System;
using System.ComponentModel;
using System.Linq;
using Infragistics.Win;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes
{
    /// <summary>
    /// State of the shape import step: where the source files (or the geodatabase) are, which of
    /// them are imported with which mapping, the new project's name and the import options.
    /// A change of the source directory or of the subfolder option raises SourceDirectoryHasChanged,
    /// since the list of files depends on both.
    /// </summary>
    public class StepImportShapeViewModel : INotifyPropertyChanged
    {
        private string _sourceDirectory;
        private bool _includeSubfolders;
        private string _projectName;
        private bool _validationEnabled;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SourceDirectoryHasChanged;

        public bool LoadShapesFromDb { get; set; }

        public string SourceDirectory
        {
            get { return _sourceDirectory; }
            set
            {
                if (_sourceDirectory == value)
                    return;
                _sourceDirectory = value;
                OnPropertyChanged(nameof(SourceDirectory));
                SourceDirectoryHasChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IncludeSubfolders
        {
            get { return _includeSubfolders; }
            set
            {
                if (_includeSubfolders == value)
                    return;
                _includeSubfolders = value;
                OnPropertyChanged(nameof(IncludeSubfolders));
                if (!string.IsNullOrEmpty(_sourceDirectory))
                    SourceDirectoryHasChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                if (_projectName == value)
                    return;
                _projectName = value;
                OnPropertyChanged(nameof(ProjectName));
            }
        }

        public bool CanChangeProjectName { get; set; } = true;

        public bool ConvertDataValues { get; set; } = true;

        public bool ValidateDataBeforeImport { get; set; }

        /// <summary>
        /// Whether the layer validation is offered at all (its rules are installed).
        /// </summary>
        public bool ValidationEnabled
        {
            get { return _validationEnabled; }
            set
            {
                if (_validationEnabled == value)
                    return;
                _validationEnabled = value;
                OnPropertyChanged(nameof(ValidationEnabled));
            }
        }

        /// <summary>
        /// The validation can run once something is chosen for import.
        /// </summary>
        public bool ValidationPreconditionsMeet => LoadShapesFromDb
            ? GeoTableMappingRelations.Any(f => f.IsSelectedToImport)
            : MappingRelations.Any(f => f.IsSelectedToImport);

        public BindingList<FileMappingRelation> MappingRelations { get; set; } = new BindingList<FileMappingRelation>();

        public BindingList<GeoTableMappingRelation> GeoTableMappingRelations { get; set; } = new BindingList<GeoTableMappingRelation>();

        /// <summary>
        /// The saved mappings offered in the grid's mapping column (file names without ".xml").
        /// </summary>
        public ValueListItem[] AvailableMappings { get; set; } = new ValueListItem[0];

        /// <summary>
        /// Sets the name of the project imported into (an existing project's name).
        /// </summary>
        public void SetProjectName(string projectName)
        {
            ProjectName = projectName;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
