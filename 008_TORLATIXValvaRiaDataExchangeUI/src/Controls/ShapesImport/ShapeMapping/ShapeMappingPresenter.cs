/*
 * Builds a column mapping between a source and target tables. The source is either the .shp, .dbf,
 * .tab or .csv files under an input directory, or the tables of a geodatabase. Mappings are kept
 * as XML files in a ShapeMappings folder under the data exchange path. The constructor picks a
 * reader by ImportFromGeoDB, fills the view model's lists, loads a mapping and shows the view. The
 * view then calls FillVxFields or SwitchVxFields when the target table changes, Add and Remove to
 * edit pairs, and SaveMapping to write them. HasChange tracks unsaved edits between these calls.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.GeoDb;
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping
{
    public class ShapeMappingPresenter
    {

        /// <summary>
        /// Used as the translation context for the messages shown by Add.
        /// </summary>
        public const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping";

        private readonly IShapeMappingView _view;
        private readonly ShapeMappingViewModel _viewModel;
        private readonly ShapeImportTemplateHelper _processModel;
        private readonly SourceFileReaderService _shapeFileservice;
        private readonly GeoDbService _geoDBservice;
        /// <summary>
        /// Computed on every access, so it follows the current data exchange path and is never
        /// cached.
        /// </summary>
        private string mappingConfigPath => Path.Combine(TORLATIXCommon.Application.Environment.DataExchangePath, "ShapeMappings");

        /// <summary>
        /// Set to true by Add, Remove and ClearMapping. Reset by the constructor, by LoadMapping
        /// after a file is read, and by SaveMapping whether or not anything was written.
        /// </summary>
        public bool HasChange;

        public ShapeMappingPresenter(IShapeMappingView view, ShapeImportTemplateHelper model)
        {
            _view = view;
            _viewModel = new ShapeMappingViewModel();

            // Only one of the two services is created and the other stays null, so every later use
            // branches on the same ImportFromGeoDB flag.
            if (!model.ImportFromGeoDB)
                _shapeFileservice = new SourceFileReaderService();
            else
            {
                _geoDBservice = new GeoDbService();
                // The geodatabase service receives the input directory before
                // FillAvailableSupportedFiles asks it for table names.
                _geoDBservice.CheckDbPathAndStore(model.InputSourceDirectory);
            }

            _processModel = model;

            // The lists are filled before LoadMapping, which reads whatever SelectedMappingFile
            // the fresh view model holds and falls back to an empty model. HasChange is cleared
            // afterwards so that loading never counts as an edit.
            FillMappingTablesList();
            FillAvailableSupportedFiles(_processModel.InputSourceDirectory);
            FillMappingFiles();
            FillMappingContext();
            LoadMapping();
            HasChange = false;
            
            _view.Show(_viewModel);
        }

        /// <summary>
        /// Applies a preset only when one exists. Each selection is looked up in lists that the
        /// constructor has already filled.
        /// </summary>
        public void SetDefaultValues()
        {
            if (_processModel.PresetMappingRelation == null)
                return;

            // The key is the bare file name and the value is the full path, or the table name for
            // a geodatabase. With no match, the default pair's null Value clears the selection.
            _viewModel.SelectedShapeFile                = _viewModel.ShapeFiles.FirstOrDefault(f => f.Key == _processModel.PresetMappingRelation.FileName).Value;
            // An empty preset name takes the first listed file. Otherwise ".xml" is appended
            // inside the mapping folder, so "Roads" becomes ShapeMappings\Roads.xml, whether or
            // not that file exists.
            _viewModel.SelectedMappingFile              = string.IsNullOrEmpty(_processModel.PresetMappingRelation.SelectedMapping)
                                                            ? _viewModel.MappingFiles.Select(f => f.Value).FirstOrDefault()
                                                            : Path.Combine(mappingConfigPath, _processModel.PresetMappingRelation.SelectedMapping + ".xml");
            // Picks the table with the most mapped fields from the model currently held. On a tie,
            // the stable ordering keeps the earlier table.
            MappedTable selectedMappedTable = _viewModel.MappingModel.MappedTableItems.OrderByDescending(f => f.MappedFieldItems.Count).FirstOrDefault();
            if (selectedMappedTable != null)
                _viewModel.SelectedMappingType = _viewModel.MappingTablesList.FirstOrDefault(f => f.Item.Key == selectedMappedTable.TableName)?.Item;
        }

        private void FillMappingContext()
        {
            // One entry per GISMappingContext value, keyed by the value's name.
            _viewModel.MappingContext = ((GISMappingContext[])Enum.GetValues(typeof(GISMappingContext))).Select(f => new KeyValuePair<string,GISMappingContext>(f.ToString(), f)).ToList();
        }

        private void FillMappingTablesList()
        {
            List<MappingTypeItem> itemList = _processModel.GetVxTableItems();

            _viewModel.MappingTablesList = new List<MappingTypeItem>(itemList);
        }

        private void FillAvailableSupportedFiles(string inputSourceDirectory)
        {

            if (!_processModel.ImportFromGeoDB)
            {
                // Searches subfolders too and matches extensions case-insensitively, so
                // "ROADS.SHP" is included. Files with the same name in different folders give
                // duplicate keys.
                var shapeList = Directory.EnumerateFiles(inputSourceDirectory, "*.*", SearchOption.AllDirectories)
                                        .Where(s => s.EndsWith(".shp", StringComparison.InvariantCultureIgnoreCase) ||
                                                    s.EndsWith(".dbf", StringComparison.InvariantCultureIgnoreCase) ||
                                                    s.EndsWith(".tab", StringComparison.InvariantCultureIgnoreCase) ||
                                                    s.EndsWith(".csv", StringComparison.InvariantCultureIgnoreCase)).Select(f => new KeyValuePair<string, string>(Path.GetFileName(f), f))
                                        .ToArray();
                _viewModel.ShapeFiles = new List<KeyValuePair<string, string>>(shapeList);
            }
            else
            {
                // Table names serve as both key and value, so SelectedShapeFile holds a table name
                // in this mode.
                var shapeList = _geoDBservice.GetTablesNames().Select(t => new KeyValuePair<string, string>(t, t));

                _viewModel.ShapeFiles = new List<KeyValuePair<string, string>>(shapeList);
            }

            // Refreshes the field list for the shape file already selected. This does nothing if
            // none is selected.
            FillShapeFields();

        }

        private void FillMappingFiles()
        {
            // Only the top level of the mapping folder is listed. Directory.GetFiles throws if the
            // folder does not exist.
            var mappingFilesList = Directory.GetFiles(mappingConfigPath, "*.xml").Select(f => new KeyValuePair<string, string>(Path.GetFileName(f), f)).ToList();
            _viewModel.MappingFiles = new List<KeyValuePair<string, string>>(mappingFilesList);       
        }

        public void FillShapeFields()
        {
            // When a list is built, an empty entry comes first, followed by the uppercased
            // columns. For example, columns id and Name give "", "ID", "NAME". Early returns leave
            // the previous ShapeFields in place.
            if (string.IsNullOrEmpty(_viewModel.SelectedShapeFile))
                return;

            List<string> shapeFields = new List<string>();
            if (!_processModel.ImportFromGeoDB)
            {
                // A selected path that no longer exists leaves the field list unchanged.
                if (!File.Exists(_viewModel.SelectedShapeFile))
                    return;

                var shapeColumns = _shapeFileservice.ReadSourceField(_viewModel.SelectedShapeFile);

                foreach (string column in shapeColumns)
                {
                    shapeFields.Add(column.ToUpper());
                }
            }
            else
            {
                var shapeColumns = _geoDBservice.LoadColumnNames(_viewModel.SelectedShapeFile);

                foreach (string column in shapeColumns)
                {
                    shapeFields.Add(column.ToUpper());
                }
            }
            shapeFields.Insert(0,String.Empty);


            _viewModel.ShapeFields = shapeFields;
        }

        private void LoadMapping()
        {
            // With no usable file, the model is replaced by an empty one. SelectedMappingContext
            // and HasChange are left untouched in that case.
            if (string.IsNullOrWhiteSpace(_viewModel.SelectedMappingFile) || !File.Exists(_viewModel.SelectedMappingFile))
            {
                _viewModel.MappingModel = new MappingFileModel();
                return;
            }

            _viewModel.MappingModel = MappingFileModel.LoadMappingFile(_viewModel.SelectedMappingFile) ?? new MappingFileModel();
            _viewModel.SelectedMappingContext = _viewModel.MappingModel.FileMappingContext;
            HasChange = false;
        }

        /// <summary>
        /// Returns the model's own BindingList, so edits made through ActiveMappedFieldSource
        /// change the loaded model directly. A table with no entry gets a detached new list, which
        /// SaveMapping attaches later.
        /// </summary>
        private BindingList<MappedField> GetMappingModel()
        {
            if (_viewModel.SelectedMappingType == null || _viewModel.MappingModel == null)
                return new BindingList<MappedField>();

            var selectedTable = _viewModel.MappingModel.MappedTableItems.FirstOrDefault(f => f.TableName == _viewModel.SelectedMappingType.Key);

            return selectedTable != null
                ? selectedTable.MappedFieldItems
                : new BindingList<MappedField>();
        }

        public void FillVxFields()
        {
            // Rereads the mapping file and discards unsaved edits. SwitchVxFields alone keeps the
            // in-memory model.
            LoadMapping();
            SwitchVxFields();
        }

        public void SwitchVxFields()
        {
            List<KeyValuePair<string, string>> vxFields   = _processModel.GetVxFields(_viewModel.SelectedMappingType);
            var                                mappedItems = GetMappingModel();

            foreach (MappedField col in mappedItems)
            {
                // Rows are matched by column key. An unmatched row gets a default pair whose Key
                // is null, so it keeps its previous VxColumn.
                KeyValuePair<string, string> vxCol = vxFields.FirstOrDefault(x => x.Key == col.VxColumnName);
                if (vxCol.Key != null)
                {
                    col.VxColumn = vxCol;
                }
            }

            _viewModel.ActiveMappedFieldSource = mappedItems;
            _viewModel.VxFields                = vxFields;
        }

        public void Add()
        {
            if (string.IsNullOrWhiteSpace(_viewModel.SelectedMappingFile))
            {
                _view.DisplayMessage(TORLATIX.Core.Translation.Txt(CLASS_NAME, "NotSelectedMappingFileTitle", "Mapping file not selected"),
                    TORLATIX.Core.Translation.Txt(CLASS_NAME, "NotSelectedMappingFileText", "Please select mapping file before edit"));
                return;
            }
            
            // The shape field may be the leading empty entry, which creates a mapping with no
            // source column.
            MappedField newMapping = new MappedField()
            {
                MapColumnName = _viewModel.SelectedShapeField,
                VxColumn = _viewModel.SelectedVxField
            };

            _viewModel.ActiveMappedFieldSource.Add(newMapping);

            // When mapped fields are hidden, the pick lists offer only unmapped fields, so the
            // chosen ones leave them. The blank shape entry is never removed.
            if (!_viewModel.ShowMappedFields)
            {
                if (!string.IsNullOrWhiteSpace(newMapping.MapColumnName))
                    _viewModel.ShapeFieldsToSelect.Remove(newMapping.MapColumnName);

                _viewModel.VxFieldsToSelect.Remove(newMapping.VxColumn);
            }

            HasChange = true;
        }


        public void Remove(IEnumerable<MappedField> selectedItems)
        {
            // Rows are found by VxColumnName, and the first match is removed. If nothing matches,
            // item is null and the list is unchanged.
            foreach (var row in selectedItems as IList<MappedField> ?? selectedItems.ToList())
            {
                var item = _viewModel.ActiveMappedFieldSource.FirstOrDefault(x => x.VxColumnName == row.VxColumnName);
                _viewModel.ActiveMappedFieldSource.Remove(item);

                // After the loop, the target of the last removed row remains selected.
                _viewModel.SelectedVxField = row.VxColumn;

                if (!_viewModel.ShowMappedFields)
                {
                    // The insert index is the number of entries that sort ordinally before the
                    // name, which keeps an ordinally sorted list sorted. Re-adding "LENGTH" to
                    // ["AREA","NAME"] counts 1 and yields ["AREA","LENGTH","NAME"].
                    if (!string.IsNullOrWhiteSpace(row.MapColumnName))
                        _viewModel.ShapeFieldsToSelect.Insert(_viewModel.ShapeFieldsToSelect.Count(x => string.CompareOrdinal(x, row.MapColumnName) < 0), row.MapColumnName);

                    _viewModel.VxFieldsToSelect.Insert(_viewModel.VxFieldsToSelect.Count(x => string.CompareOrdinal(x.Key, row.VxColumn.Key) < 0), row.VxColumn);
                }
            }

            HasChange = true;
        }

        /// <summary>
        /// Writes only when there are changes and the confirmation passes; a null callback counts
        /// as confirmed. The grid layout bytes are stored with the selected table.
        /// </summary>
        public void SaveMapping(Func<bool> confirmAction = null, byte[] settings = null)
        {
            if (HasChange)
            {
                if (confirmAction == null || confirmAction())
                {
                    if (_viewModel.SelectedMappingType != null)
                    {
                        // Tables are matched here by Pk, whereas GetMappingModel matches them by
                        // TableName.
                        var mappingToSave = _viewModel.MappingModel.MappedTableItems.FirstOrDefault(f => f.TablePk == _viewModel.SelectedMappingType.Pk);

                        if (mappingToSave == null)
                        {
                            mappingToSave = new MappedTable() { TableName = _viewModel.SelectedMappingType.Key, TablePk = _viewModel.SelectedMappingType.Pk };
                            _viewModel.MappingModel.MappedTableItems.Add(mappingToSave);
                        }

                        // The table takes the edited list itself, so later edits still reach it
                        // until the model is reloaded.
                        mappingToSave.MappedFieldItems = _viewModel.ActiveMappedFieldSource;
                        mappingToSave.GridLayoutSettings = settings;
                    }

                    _viewModel.MappingModel.FileMappingContext = _viewModel.SelectedMappingContext;

                    MappingFileModel.SaveMappingFile(_viewModel.SelectedMappingFile, _viewModel.MappingModel);
                }
            }

            // Cleared even when the user declines, so declined edits are no longer tracked as
            // pending.
            HasChange = false;
        }
        internal byte[] GetGridLayoutSettings()
        {
            if (_viewModel.SelectedMappingType == null)
                return null;

            // Uses the same Pk lookup as SaveMapping, so the layout returned is the one last saved
            // for this table.
            var mappingToSave = _viewModel.MappingModel.MappedTableItems.FirstOrDefault(f => f.TablePk == _viewModel.SelectedMappingType.Pk);

            return mappingToSave == null ? null : mappingToSave.GridLayoutSettings;
        }

        public void ClearMapping()
        {
            // Empties every table in the model, not only the selected one. Nothing is written
            // until SaveMapping.
            _viewModel.MappingModel.MappedTableItems.Clear();
            HasChange = true;
        }

        public void CreateNew(string input, Func<string,bool> overrideIfExist)
        {
            if (string.IsNullOrWhiteSpace(input))
                return;

            // Only the bare name is kept, so "C:\x\Roads.txt" becomes "Roads.xml" inside the
            // mapping folder.
            string filename = Path.GetFileNameWithoutExtension(input) + ".xml";
            var    path     = Path.Combine(mappingConfigPath, filename);

            if (File.Exists(path))
            {
                // The callback receives the file name. A true answer deletes the old file before
                // an empty model is written in its place.
                if (overrideIfExist(filename))
                    File.Delete(path);
                else
                    return;
            }

            MappingFileModel.SaveMappingFile(path, new MappingFileModel());
            FillMappingFiles();
        }

        public void CloneSelected(string sourceFile, string destinationFile, Func<string, bool> overrideIfExist)
        {
            if (string.IsNullOrWhiteSpace(destinationFile))
                return;

            // The destination name is used as given, with no ".xml" added.
            var destPath   = Path.Combine(mappingConfigPath, destinationFile);
            var sourcePath = Path.Combine(mappingConfigPath, sourceFile);

            if (File.Exists(destPath) && !overrideIfExist(destinationFile))
                return;

            // Overwrite is allowed because an existing target was either confirmed or already
            // caused a return.
            File.Copy(sourcePath, destPath, true);
            FillMappingFiles();
        }

        public ValueListItem[] GetPossibleEntityTypes(string key)
        {
            // Keeps the types whose TYP_UsedAt contains the uppercased key. The switch then
            // compares the key case-sensitively, so "nodinsp" passes this filter but falls to the
            // default and yields no items.
            var possibleTypes = ValvaRiaData.TYPES.TYPEList.Where(f => f.TYP_UsedAt.Contains(key.ToUpper()));
            switch (key)
            {
                case "NODENTRY":
                    // Entry types are only offered under the Node context, whose node entries are grouped by their type.
                    if (_viewModel.SelectedMappingContext != GISMappingContext.Node)
                        return new ValueListItem[0];
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "ENTRYTYPE");
                    break;
                case "NODINSP":
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "INSPTYPE");
                    break;
                case "NODOBSMM":
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "MMTYPE");
                    break;
                case "NODPART":
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "NPTYPE");
                    break;
                case "SECOBSMM":
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "MMTYPE");
                    break;
                case "SECSTAT":
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "RATTYPE");
                    break;
                case "EQUIPMENT":
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "EQUIPTYPE");
                    break;
                case "OPERATOR":
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "OPERATORTYPE");
                    break;
                case "NODSTAT":
                    possibleTypes = possibleTypes.Where(f => f.TYP_Name == "RATTYPE");
                    break;
                default: return new ValueListItem[0];
            }

            // Each type becomes a list item that stores TYP_Code and displays TYP_Description.
            return possibleTypes.Select(f => new ValueListItem() { DataValue = f.TYP_Code, DisplayText = f.TYP_Description }).ToArray();
        }
    }
}
