/*
 * Checks the shape-file attribute tables (.dbf) for records of the same shape type that share a
 * SUPP_REF value and, once the user agrees, renames the extra ones. HandleRequestInternal runs the
 * steps in a fixed order: ReadAllFiles fills _dbfFileModels, FindDuplicates fills _duplicateData
 * from those rows, and Validate shows the duplicates to the UI. If the user confirms,
 * HandleDuplicates edits the loaded rows in place, carries each new reference into related tables
 * of the same catchment and writes every changed record back to its file. When importing from
 * GeoDB nothing is loaded, so nothing is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class HaddmsShapeFilesGisDataValidationHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers.HaddmsShapeFilesGisDataValidationHandler";
        private const string DBF_EXTENSION = ".dbf";
        private DataExchangeImportShapeFilesConfig _config;
        /// <summary>
        /// Loaded tables whose row objects are edited in place; the same records are found again by
        /// containment when writing back.
        /// </summary>
        private List<DbfFileModel> _dbfFileModels;
        /// <summary>
        /// Filled by FindDuplicates and not cleared here, so each call adds to what is already in
        /// it.
        /// </summary>
        protected List<DuplicateData> _duplicateData = new List<DuplicateData>();

        public HaddmsShapeFilesGisDataValidationHandler(DataExchangeHandler successor) : base(successor)
        {
            _dbfFileModels = new List<DbfFileModel>();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            // The config must be read before ReadAllFiles, which needs its mapping relations and
            // source directory.
            _config = context.GetConfig<DataExchangeImportShapeFilesConfig>();

            ReadAllFiles();
            FindDuplicates();
            Validate(GetDuplicateEntryModel().ToList());
        }

        private void ReadAllFiles()
        {
            if (!_config.ImportFromGeoDB)
            {
                // Each distinct directory part of a mapping key is treated as a catchment, so
                // several mappings in one folder read that folder once.
                foreach (var path in _config.MappingRelations
                    .GroupBy(m => Path.GetDirectoryName(m.Key))
                    .Select(g => g.Key)
                    .ToList()
                    .SelectMany(s => GetShapeFilesInCatchment(s)))
                {
                    var path_to_check = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + DBF_EXTENSION);
                    // Skips a table that is already loaded, so a file never contributes its rows
                    // twice.
                    if (!_dbfFileModels.Any(d => d.FullPath == path_to_check))
                    {
                        string fullPath = Path.Combine(_config.ImportSourceDirectory, path_to_check);
                        if (File.Exists(fullPath))
                        {
                            var dbfModel = DbfFileModel.GetDbfFileModel(fullPath);
                            // A table that yields no model is left out and takes no part in
                            // duplicate checks.
                            if (dbfModel != null)
                            {
                                _dbfFileModels.Add(dbfModel);
                            }
                        }
                    }
                }
            }
        }

        private IEnumerable<string> GetShapeFilesInCatchment(string catchment)
        {
            string searchPattern = "*.*";
            // An empty catchment searches the source root itself; otherwise the catchment is put
            // in front of the pattern, and only that one level is searched.
            searchPattern = string.IsNullOrEmpty(catchment) ? searchPattern : catchment + "/" + searchPattern;
            return Directory
                .EnumerateFiles(_config.ImportSourceDirectory, searchPattern, SearchOption.TopDirectoryOnly)
                .Where(s => s.EndsWith(DBF_EXTENSION, StringComparison.InvariantCultureIgnoreCase)).ToList();
        }

        /// <summary>
        /// Point, line and area tables are checked separately, so one reference used in two types
        /// is not reported. The list filled here is reused by HandleDuplicates.
        /// </summary>
        private void FindDuplicates()
        {
            foreach (var type in new[] { ShapeFileType.Point, ShapeFileType.Continuous, ShapeFileType.Region })
            {
                _duplicateData.AddRange(GetDuplicateData(_dbfFileModels.Where(d => d.Type == type).SelectMany(f => f.Rows).ToList(), type));
            }
        }

        /// <summary>The duplicates as the user is shown them: type, reference and the schemes of the records sharing it.</summary>
        protected virtual IEnumerable<object> GetDuplicateEntryModel() =>
            _duplicateData.Select(d => new DuplicatedShapeEntryModel()
            {
                Type = d.ShapeType.ToString(),
                SUPP_REF = d.Key.Trim(),
                SUPP_SCH = string.Join(", ", d.Records.Select(x => x[ShapeFileCommon.SUPP_SCH].Trim()))
            }).ToList();

        /// <summary>
        /// Grouping uses the raw, untrimmed value, so "AB1" and "AB1 " land in different groups.
        /// Rows from all catchments of one type are pooled, so a clash between two files counts.
        /// </summary>
        protected virtual List<DuplicateData> GetDuplicateData(List<DbfRecord> records, ShapeFileType shapeFileType) =>
            records
                .GroupBy(r => r[ShapeFileCommon.SUPP_REF])
                .Where(g => g.Count() > 1)
                .Select(g => new DuplicateData() { Key = g.Key, Records = g.ToList(), ShapeType = shapeFileType })
                .ToList();

        private void Validate(List<object> duplicatedItems)
        {
            if (duplicatedItems.Count == 0)
            {
                return;
            }

            // The user's answer decides the outcome: true renames the duplicates, false stops the
            // import with the translated error.
            bool confirmation = _context.OnRaiseMessageToUI(duplicatedItems);
            if (confirmation)
            {
                HandleDuplicates();
            }
            else
            {
                throw new ArgumentException(Translation.Txt(CLASS_NAME, "gisShapesValidatorMessage", "Shape files cannot contain duplicates"));
            }
        }

        private void HandleDuplicates()
        {
            string column = ShapeFileCommon.SUPP_REF;
            foreach (var duplicateGroup in _duplicateData)
            {
                var type = duplicateGroup.ShapeType;
                // The first record of each group keeps its value, and related rows still hold this
                // value until UpdateRelations changes them.
                string originalValue = duplicateGroup.Records.First()[column];

                // ToList runs the lazy renaming over the whole group before any file is written.
                foreach (DbfRecord record in HandleDuplicateGroup(duplicateGroup, type, column).ToList())
                {
                    DbfFileModel parentFileModel = GetParentFileFromRecord(record, type);
                    foreach (var model in parentFileModel.RelationsModels)
                    {
                        UpdateRelations(parentFileModel, model, originalValue, record[column]);
                    }

                    Update(parentFileModel.FullPath, record);
                }
            }
        }

        private void UpdateRelations(DbfFileModel updatedFile, DbfFileRelationModel relation, string oldValue, string newValue, Func<DbfRecord, bool> predicate = null)
        {
            // Only the first loaded table of the relation's type in the same catchment is updated.
            // If there is none, the relation is skipped.
            var relatedModel = _dbfFileModels.FirstOrDefault(c => c.Type == relation.Type && c.Catchment == updatedFile.Catchment);
            if (relatedModel == null)
            {
                return;
            }

            // Both sides are compared trimmed, so padding differences do not stop a match. Without
            // a predicate every matching row is changed.
            foreach (var record in relatedModel.Rows.Where(r => r[relation.ForeignColumn]?.Trim() == oldValue?.Trim() && (predicate?.Invoke(r) ?? true)))
            {
                record[relation.ForeignColumn] = newValue;
                Update(relatedModel.FullPath, record);
            }
        }

        private DbfFileModel GetParentFileFromRecord(DbfRecord record, ShapeFileType type)
        {
            return _dbfFileModels.FirstOrDefault(f => f.Type == type && f.Rows.Contains(record));
        }

        private void Update(string path, DbfRecord record)
        {
            if (!File.Exists(path))
            {
                return;
            }

            // The file is opened with code page 1252 for each record written, and closed again
            // after that single update.
            DbfFile dbfFile = new DbfFile(Encoding.GetEncoding(1252));
            dbfFile.Open(path, FileMode.OpenOrCreate);
            dbfFile.Update(record);
            dbfFile.Close();
        }

        private IEnumerable<DbfRecord> HandleDuplicateGroup(DuplicateData recordGroups, ShapeFileType type, string columnName)
        {
            var originalValue = recordGroups.Records.FirstOrDefault()[columnName];
            // This query is lazy and is evaluated again on each Contains call. Values given to
            // earlier records in the group therefore count as taken.
            var columnValues = _dbfFileModels.Where(m => m.Type == type).SelectMany(f => f.Rows).Select(r => r[columnName].Trim());

            string valueToModify = originalValue;
            foreach (var record in recordGroups.Records.Skip(1))
            {
                valueToModify = GetValidValue(columnValues, originalValue.Trim());
                // Padding keeps the original field width. PadRight never shortens, so a suffix
                // longer than the padding gives a longer value. With "AB1  ", three records: the
                // second becomes "AB1_1" and the third "AB1_2".
                record[columnName] = valueToModify.PadRight(originalValue.Length);

                yield return record;
            }
        }

        private string GetValidValue(IEnumerable<string> columnValues, string value)
        {
            // The pattern is built once from the starting value, so suffixes never stack: "A"
            // gives "A_1", then "A_2", not "A_1_2".
            string newPattern = value + "_{0}";
            var counter = 1;

            // This loops until a value not yet used among rows of that type is found, counting up
            // from 1.
            while (columnValues.Contains(value))
            {
                value = string.Format(newPattern, counter);
                counter++;
            }

            return value;
        }
    }
}
