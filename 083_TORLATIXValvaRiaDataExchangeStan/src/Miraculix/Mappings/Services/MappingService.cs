/*
 * Saves and loads MiraculixEditorModel mappings as XML through XmlSerializer. After deserializing,
 * Load completes every field whose template field has no TDIR_Key. It first resolves the field's
 * bound column to a table id using the template's columns, then maps that id to a table key using
 * the table directory. Both lookups come from the TemplateService created in the constructor, and
 * a column or table that cannot be resolved aborts the load with IncorrectMappingException.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services
{
    public class MappingService : IMappingService
    {
        private readonly ITemplateService m_templateService;

        public MappingService()
        {
            m_templateService = new TemplateService();
        }

        public void Save(string path, MiraculixEditorModel model)
        {
            // Only null is rejected here; any other path goes straight to the file system calls
            // below.
            if (path == null)
            {
                throw new ArgumentException("Path cannot be null");
            }

            // A bare file name has an empty directory part, so no folder is created and the file
            // is written relative to the current working directory.
            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // Passing false overwrites an existing file instead of appending to it.
            using (var writer = new StreamWriter(path, false))
            {
                var serializer = new XmlSerializer(typeof(MiraculixEditorModel));
                serializer.Serialize(writer, model);
            }
        }

        public MiraculixEditorModel Load(string path)
        {
            // A missing file yields null rather than an exception, so callers must check the
            // result.
            if (!File.Exists(path))
            {
                return null;
            }

            var serializer = new XmlSerializer(typeof(MiraculixEditorModel));
            using (var reader = new StreamReader(path))
            {
                var model = (MiraculixEditorModel)serializer.Deserialize(reader);
                // Runs before returning, so callers receive fields whose TDIR_Key has already been
                // filled in.
                AddMissingTableInformation(model);

                return model;
            }
        }

        private void AddMissingTableInformation(MiraculixEditorModel model)
        {
            var fieldsWithoutTableInformation =
                model.Fields.Where(x => x.TemplateField != null && string.IsNullOrWhiteSpace(x.TemplateField.TDIR_Key))
                    .ToList();

            // When no field needs completing, both template service queries are skipped.
            if (!fieldsWithoutTableInformation.Any())
            {
                return;
            }

            // Maps each table's TDIR_PK to its TDIR_Key; ToDictionary throws if two tables share a
            // TDIR_PK.
            var tables = m_templateService.LoadTableNames().ToDictionary(x => x.TDIR_PK, x => x.TDIR_Key);
            // Keyed by each column's own PropertyName; the value is the table id of the column it
            // refers to (or of itself), and when that id is Guid.Empty it is derived from the
            // table's ObjectName through GetTableId.
            var columns =
                m_templateService.LoadColumns(model.TemplatePk)
                    .ToDictionary(x => ((global::ValvaRia.Core.Models.Conditions.BoundProperty)x.BoundProperty).PropertyName,
                        x =>
                        {
                            var column = ((global::ValvaRia.Core.Models.Conditions.BoundProperty)x.BoundProperty).RefersTo ??
                                         x.BoundProperty;
                            var table = column?.ObjectName;
                            var tableId = column?.CompatibleObjectId ?? Guid.Empty;
                            if (tableId == Guid.Empty)
                            {
                                tableId = TORLATIX.ValvaRia.Template.ReverseCompatibilityHelper.GetTableId(table);
                            }

                            return tableId.ToString();
                        });

            // First pass stores the resolved table id as text in COL_Bound_TableDir.
            foreach (var field in fieldsWithoutTableInformation)
            {
                if (!columns.ContainsKey(field.TemplateField.COL_Bound_Column))
                {
                    throw new IncorrectMappingException(
                        $"Mapping contains incorrect column information! template field {field.TemplateFieldDisplay} ");
                }

                field.TemplateField.COL_Bound_TableDir = columns[field.TemplateField.COL_Bound_Column].ToString();
            }

            // Second pass parses that text back into a Guid to find the table key, so it relies on
            // the first pass having finished for every field.
            foreach (var field in fieldsWithoutTableInformation)
            {
                if (!tables.ContainsKey(new Guid(field.TemplateField.COL_Bound_TableDir)))
                {
                    throw new IncorrectMappingException(
                        $"Mapping contains incorrect table information! template field {field.TemplateFieldDisplay} ");
                }

                field.TemplateField.TDIR_Key = tables[new Guid(field.TemplateField.COL_Bound_TableDir)];
            }
        }
    }
}
