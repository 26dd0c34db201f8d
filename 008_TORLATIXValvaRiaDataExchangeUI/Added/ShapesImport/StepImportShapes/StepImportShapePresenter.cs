/*
 * Drives the shape import step between its view and the wizard's shared ImportFromShapeViewModel.
 * The constructor builds the step's StepImportShapeViewModel, stores it on the process model,
 * loads the mapping names and then shows the view. The source is either a folder whose files are
 * filtered by extension or, when LoadShapesFromDb is set, a file geodatabase whose table names
 * come from GeoDbService. Each listing rebuilds the relation lists but reuses any relation object
 * already held for the same name, so chosen mappings and import flags survive a refresh.
 * Validation compares the columns a mapping's XML reads with the source's columns, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infragistics.Win;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.GeoDb;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes
{
    /// <summary>
    /// Presenter of the shape import step: lists the source files (or the geodatabase's feature
    /// classes) and the saved mappings, checks a chosen mapping against the source's columns, and
    /// hands the step's choices to the wizard's model.
    /// </summary>
    public class StepImportShapePresenter
    {
        /// <summary>
        /// This is the first argument of every Translation.Txt call here, so all the presenter's
        /// messages share one key prefix.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes.StepImportShapePresenter";

        /// <summary>The file kinds the source dialog offers.</summary>
        private static readonly string[] SupportedExtensions = { ".shp", ".dbf", ".tab", ".csv", ".json" };

        private readonly IStepImportShapeView _view;
        /// <summary>
        /// Shared with the rest of the wizard. This presenter reads the geodatabase flag, the
        /// project model and the template ids from it, and writes the project name back.
        /// </summary>
        private readonly ImportFromShapeViewModel _processModel;
        private readonly StepImportShapeViewModel _viewModel;

        /// <summary>Files the user picked in the dialog; they start selected for import.</summary>
        private HashSet<string> _pickedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The order matters: the view model is attached to the process model and given its mapping
        /// names before the view receives it in Show.
        /// </summary>
        public StepImportShapePresenter(IStepImportShapeView view, ImportFromShapeViewModel processModel)
        {
            _view = view;
            _processModel = processModel;
            _viewModel = new StepImportShapeViewModel
            {
                LoadShapesFromDb = processModel.ImportFromGeoDb,
                ProjectName = processModel.ProjectModel.ProjectName
            };
            // Code holding the process model reads this same instance, so later changes on the
            // view model are visible through ImportShapeModel.
            processModel.ImportShapeModel = _viewModel;
            UpdateAvailableMappings();
            _view.Show(_viewModel);
        }

        /// <summary>
        /// Recomputed on each access. Layer validation is offered only while this folder exists
        /// under the documents root.
        /// </summary>
        private static string DdmsRulesPath => Path.Combine(VXRootPathsProvider.DocumentsRootPath, "PeldeVex", "LayerValidation", "DDMS");

        /// <summary>
        /// Refreshes state that may have changed since the step was built. When the name may not be
        /// edited or is blank, it is reset from the project model, so a fixed project's name cannot
        /// be replaced here.
        /// </summary>
        public void OnControlShown()
        {
            _viewModel.LoadShapesFromDb = _processModel.ImportFromGeoDb;
            _viewModel.ValidationEnabled = Directory.Exists(DdmsRulesPath);
            if (!_viewModel.CanChangeProjectName || string.IsNullOrWhiteSpace(_viewModel.ProjectName))
            {
                _viewModel.ProjectName = _processModel.ProjectModel.ProjectName;
            }
        }

        public void ChooseSourceDirectory()
        {
            // The dialog starts at the last source directory, or at the documents root when none
            // is set yet.
            var startPath = string.IsNullOrEmpty(_viewModel.SourceDirectory) ? VXRootPathsProvider.DocumentsRootPath : _viewModel.SourceDirectory;
            var selected = _view.SelectFileDialog(startPath, Translation.Txt(CLASS_NAME, "SelectSource", "Select the files to import"));
            // In geodatabase mode the dialog sets the source itself and returns nothing.
            if (selected == null || selected.Length == 0)
                return;

            // With subfolders the dialog returns a folder, so its first entry becomes the
            // directory and no single file is preselected.
            if (_viewModel.IncludeSubfolders)
            {
                _pickedFiles.Clear();
                _viewModel.SourceDirectory = selected[0];
                return;
            }

            // Only names are kept, compared without case, because UpdateImportSourceFiles matches
            // relations by name.
            _pickedFiles = new HashSet<string>(selected.Select(Path.GetFileName), StringComparer.OrdinalIgnoreCase);
            var directory = Path.GetDirectoryName(selected[0]);
            // With an unchanged folder, the SourceDirectory setter returns early and raises no
            // SourceDirectoryHasChanged, so the list is refreshed here directly to apply the new
            // picks. A different folder goes through the setter, which raises the event.
            if (string.Equals(directory, _viewModel.SourceDirectory, StringComparison.OrdinalIgnoreCase))
                UpdateImportSourceFiles();
            else
                _viewModel.SourceDirectory = directory;
        }

        public bool ValidateSourceDirectory()
        {
            if (!string.IsNullOrWhiteSpace(_viewModel.SourceDirectory) && Directory.Exists(_viewModel.SourceDirectory))
                return true;

            _view.DisplayErrorMessage(Translation.Txt(CLASS_NAME, "SourceDirectoryMissing", "Please select an existing source directory."));
            return false;
        }

        /// <summary>
        /// Lists the source again; mappings already chosen for a listed name are kept.
        /// </summary>
        public void UpdateImportSourceFiles()
        {
            // A blank or missing source empties both lists rather than leaving stale rows.
            if (string.IsNullOrWhiteSpace(_viewModel.SourceDirectory) || !Directory.Exists(_viewModel.SourceDirectory))
            {
                _viewModel.MappingRelations.Clear();
                _viewModel.GeoTableMappingRelations.Clear();
                return;
            }

            if (_viewModel.LoadShapesFromDb)
            {
                // Keyed by exact table name. ToDictionary throws if the current list holds one
                // name twice.
                var previous = _viewModel.GeoTableMappingRelations.ToDictionary(f => f.Name, f => f);
                var geoDb = new GeoDbService();
                // Stays empty when the path is not a geodatabase or opening it fails, so the list
                // then has no rows.
                IReadOnlyList<string> tables = new List<string>();
                try
                {
                    if (geoDb.CheckDbPathAndStore(_viewModel.SourceDirectory))
                        tables = geoDb.GetTablesNames();
                }
                catch (Esri.FileGDB.FileGDBException ex)
                {
                    // the geodatabase cannot be opened: VX says so (as the geodatabase mapping window does) and lists no table
                    TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Txt(CLASS_NAME, "GeoDbNotOpened", "The geodatabase cannot be opened:") + Environment.NewLine + ex.Message,
                        Translation.Txt(CLASS_NAME, "GeoDbException", "Warning"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                // The list is replaced by a new BindingList. With tables A and B where A was
                // mapped before, A keeps its old relation and B gets a fresh, unselected one.
                _viewModel.GeoTableMappingRelations = new System.ComponentModel.BindingList<GeoTableMappingRelation>(tables
                    .Select(t => previous.ContainsKey(t) ? previous[t] : new GeoTableMappingRelation { Name = t })
                    .ToList());
                return;
            }

            // Files are matched by a case-insensitive extension suffix and then reduced to bare
            // names. So a.shp found in two subfolders gives one row, and the rows are sorted with
            // the default string comparer.
            var option = _viewModel.IncludeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // Grouping before ToDictionary tolerates repeated names, keeping the first relation of
            // each.
            var previousFiles = _viewModel.MappingRelations.GroupBy(f => f.FileName, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
            var files = Directory.EnumerateFiles(_viewModel.SourceDirectory, "*.*", option)
                .Where(f => SupportedExtensions.Any(e => f.EndsWith(e, StringComparison.InvariantCultureIgnoreCase)))
                .Select(Path.GetFileName)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(f => f);
            // Only names not listed before take their import flag from the dialog picks. A name
            // already listed keeps its old flag and mapping even when it was picked again.
            _viewModel.MappingRelations = new System.ComponentModel.BindingList<FileMappingRelation>(files
                .Select(f => previousFiles.ContainsKey(f)
                    ? previousFiles[f]
                    : new FileMappingRelation { FileName = f, IsSelectedToImport = _pickedFiles.Contains(f) })
                .ToList());
        }

        public void UpdateAvailableMappings()
        {
            // The folder is created when absent so GetFiles does not throw. Each .xml file becomes
            // one offered mapping, named without its extension.
            var path = ImportFromShapeViewModel.MappingConfigPath;
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            _viewModel.AvailableMappings = Directory.GetFiles(path, "*.xml")
                .Select(f => new ValueListItem(Path.GetFileNameWithoutExtension(f)))
                .ToArray();
        }

        /// <summary>
        /// The mapping editor's model: the source and the project's templates, for the captions.
        /// </summary>
        public ShapeImportTemplateHelper CreateMappingModel()
        {
            // The model reads the current source directory and the template ids held on the
            // process model.
            var model = new ShapeImportTemplateHelper(_viewModel.SourceDirectory);
            model.LoadTemplateColumns(_processModel.SectionTemplateId, _processModel.NodeTemplateId);
            return model;
        }

        /// <summary>
        /// Names a new project after the first file given a mapping, while no name is set.
        /// </summary>
        public string ChooseProjectNameIfRequired(FileMappingRelation relation)
        {
            return ChooseProjectNameIfRequired(Path.GetFileNameWithoutExtension(relation.FileName));
        }

        public string ChooseProjectNameIfRequired(GeoTableMappingRelation relation)
        {
            return ChooseProjectNameIfRequired(relation.Name);
        }

        private string ChooseProjectNameIfRequired(string name)
        {
            // The name is set only while it is editable and still blank and the candidate is not
            // blank. For example, with no name set, mapping roads.shp names the project roads, and
            // a later file leaves it unchanged. The result is null on every path.
            if (!_viewModel.CanChangeProjectName || !string.IsNullOrWhiteSpace(_viewModel.ProjectName) || string.IsNullOrWhiteSpace(name))
                return null;

            _viewModel.ProjectName = name;
            return null;
        }

        /// <summary>
        /// Null when every source column the mapping reads exists in the file; else the message.
        /// </summary>
        public string ValidateRelation(FileMappingRelation relation)
        {
            var option = _viewModel.IncludeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // The file name serves as the search pattern at the listing's depth. When the name
            // occurs in several subfolders, the first match found is read.
            var file = Directory.EnumerateFiles(_viewModel.SourceDirectory, relation.FileName, option).FirstOrDefault();
            if (file == null)
                return Translation.Txt(CLASS_NAME, "SourceFileMissing", "The file {0} was not found.", relation.FileName);

            // The source columns are the fields the reader service returns for that file.
            return ValidateMapping(relation.FileName, relation.SelectedMapping, new SourceFileReaderService().ReadSourceField(file));
        }

        public string ValidateRelation(GeoTableMappingRelation relation)
        {
            var geoDb = new GeoDbService();
            // The path is checked again on each validation, since the source directory may have
            // changed after the tables were listed.
            if (!geoDb.CheckDbPathAndStore(_viewModel.SourceDirectory))
                return Translation.Txt(CLASS_NAME, "GeoDbMissing", "{0} is no file geodatabase.", _viewModel.SourceDirectory);

            return ValidateMapping(relation.Name, relation.SelectedMapping, geoDb.LoadColumnNames(relation.Name));
        }

        private string ValidateMapping(string sourceName, string mappingName, IEnumerable<string> sourceColumns)
        {
            // The mapping is located by name in the shared mapping folder, and a null result is
            // reported as a missing mapping.
            var mapping = MappingFileModel.LoadMappingFile(Path.Combine(ImportFromShapeViewModel.MappingConfigPath, mappingName + ".xml"));
            if (mapping == null)
                return Translation.Txt(CLASS_NAME, "MappingMissing", "The mapping {0} was not found.", mappingName);

            // Both sides are upper-cased with the invariant culture, so SHAPE_ID in the mapping
            // matches Shape_Id in the source. Blank mapped columns are skipped and repeats are
            // listed once: if the mapping reads ID, NAME, ID and the source has only id, the
            // message lists NAME.
            var columns = new HashSet<string>(sourceColumns.Select(c => c.ToUpperInvariant()));
            var missing = mapping.MappedTableItems
                .SelectMany(t => t.MappedFieldItems)
                .Select(f => f.MapColumnName)
                .Where(c => !string.IsNullOrWhiteSpace(c) && !columns.Contains(c.ToUpperInvariant()))
                .Distinct()
                .ToList();
            if (missing.Count == 0)
                return null;

            return Translation.Txt(CLASS_NAME, "MappingColumnsMissing", "The mapping {0} reads columns that {1} does not have: {2}", mappingName, sourceName, string.Join(", ", missing));
        }

        public bool IsOracleProject()
        {
            // True only when the project model's database type is Oracle.
            return _processModel.ProjectModel.DatabaseType == DatabaseType.Oracle;
        }

        public void ApplyChangesOnProcessModel()
        {
            // Only the project name is copied back. The other choices stay on the view model,
            // which the process model already references as ImportShapeModel.
            _processModel.ProjectModel.ProjectName = _viewModel.ProjectName;
        }
    }
}
