/*
 * Reads and writes an XML mapping document with root element "Mapping" through XmlSerializer,
 * pairing source columns with target columns per table. LoadMappingFile is the single reader: it
 * deserializes, records the path and upper-cases every MapColumnName. The import and export
 * loaders build on it and return copies whose tables keep only the fields allowed for that
 * direction by MapRestrictions. The table-by-name indexer and the field-by-type indexer on
 * MappedTable never return null; they return empty results instead. MappedField then reads a row's
 * value through its mapped column name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles
{
    [Serializable()]
    [XmlRoot(ElementName = "Mapping")]
    public class MappingFileModel
    {
        /// <summary>
        /// Path the model was loaded from, set only by the loaders; being private, XmlSerializer
        /// neither reads nor writes it.
        /// </summary>
        [NonSerialized()]
        string _mappingFile;

        [XmlElement("MappingContext")]
        public GISMappingContext FileMappingContext;

        [XmlElement("Table")]
        public List<MappedTable> MappedTableItems = new List<MappedTable>();

        /// <summary>
        /// Getter-only, so XmlSerializer skips it; it returns the same field as GetMappingFilePath.
        /// </summary>
        public string MappingFile
        {
            get { return _mappingFile; }
        }

        public static MappingFileModel LoadMappingFile(string filePath)
        {
            // A missing file gives null, while a file that fails to parse gives an empty model, so
            // callers must handle both cases.
            if (!File.Exists(filePath))
            {
                return null;
            }
            MappingFileModel model;
            try
            {
                var serializer = new XmlSerializer(typeof(MappingFileModel));
                using (StreamReader reader = new StreamReader(filePath))
                {
                    model = (MappingFileModel)serializer.Deserialize(reader);
                    reader.Close();
                }
            }
            catch
            {
                // Any exception while reading or deserializing ends here, leaving a model with no
                // MappingContext and no tables.
                model = new MappingFileModel();
            }
            // Set after the try, so even the empty fallback model remembers which path it came
            // from.
            model._mappingFile = filePath;
            SetMappedFieldsToUpper(model);
            return model;
        }

        /// <summary>
        /// Builds a new model rather than filtering in place. It drops ExportOnly fields, but the
        /// MappedField objects and the MappingContext are shared with the loaded model, and
        /// GridLayoutSettings is not copied.
        /// </summary>
        public static MappingFileModel LoadMappingFileForImport(string filePath) 
        {
            MappingFileModel baseModel = LoadMappingFile(filePath);
            if (baseModel == null) {
                return null;
            }
            MappingFileModel importModel = new MappingFileModel() {
                FileMappingContext = baseModel.FileMappingContext,
                _mappingFile = baseModel.MappingFile
            };

            foreach (MappedTable tableItem in baseModel.MappedTableItems) {
                MappedTable table = new MappedTable() {
                    TableName = tableItem.TableName,
                    TablePk = tableItem.TablePk,
                    MappedFieldItems = new BindingList<MappedField>(tableItem.MappedFieldItems.Where(x => x.MapRestrictions != MapRestrictions.ExportOnly).ToList())
                };

                importModel.MappedTableItems.Add(table);
            }

            return importModel;
        }

        /// <summary>
        /// Mirrors the import loader, but drops ImportOnly fields; fields with any other
        /// restriction appear in both variants.
        /// </summary>
        public static MappingFileModel LoadMappingFileForExport(string filePath) 
        {
            MappingFileModel baseModel = LoadMappingFile(filePath);
            if (baseModel == null) {
                return null;
            }
            MappingFileModel importModel = new MappingFileModel() {
                FileMappingContext = baseModel.FileMappingContext,
                _mappingFile = baseModel.MappingFile
            };

            foreach (MappedTable tableItem in baseModel.MappedTableItems) {
                MappedTable table = new MappedTable() {
                    TableName = tableItem.TableName,
                    TablePk = tableItem.TablePk,
                    MappedFieldItems = new BindingList<MappedField>(tableItem.MappedFieldItems.Where(x => x.MapRestrictions != MapRestrictions.ImportOnly).ToList())
                };

                importModel.MappedTableItems.Add(table);
            }

            return importModel;
        }

        private static void SetMappedFieldsToUpper(MappingFileModel mapping)
        {
            foreach (var table in mapping.MappedTableItems)
            {
                foreach (var mappedField in table.MappedFieldItems)
                {
                    // Null column names stay null; every other name becomes upper case, so lookups
                    // by MapColumnName must use upper-case keys.
                    mappedField.MapColumnName = mappedField.MapColumnName?.ToUpper();
                }
            }
        }

        /// <summary>
        /// Creates or overwrites the file. Unlike loading, errors are not caught here, and the
        /// stored path is not written.
        /// </summary>
        public static void SaveMappingFile(string filePath, MappingFileModel model)
        {
            var serializer = new XmlSerializer(typeof(MappingFileModel));
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                serializer.Serialize(writer, model);
            }
        }

        public string GetMappingFilePath()
        {
            return _mappingFile;
        }

        public IList<MappedField> SelectMappedFieldsForTable(string tablePk)
        {
            // new Guid throws for a null or non-Guid string; a well-formed key that matches no
            // table returns null.
            MappedTable mappedTableItem = MappedTableItems.FirstOrDefault(f => f.TablePk == new Guid(tablePk));
            return mappedTableItem?.MappedFieldItems;
        }

        public MappedTable this[string tableName]
        {
            get
            {
                // Matching is exact and case-sensitive. A miss returns a detached empty table with
                // no name and an empty TablePk, and that table is not added to MappedTableItems.
                MappedTable table = MappedTableItems.FirstOrDefault(f => f.TableName == tableName);
                if (table == null)
                {
                    table = new MappedTable {MappedFieldItems = new BindingList<MappedField>()};
                }
                return table;
            }
        }

        /// <summary>
        /// True only when a table with exactly this name exists and has at least one field.
        /// </summary>
        public bool HasMapping(string tableName)
        {
            return this[tableName].MappedFieldItems.Count > 0;
        }
    }

    public class MappedTable
    {
        [XmlAttribute()]
        public Guid TablePk { get; set; }

        [XmlAttribute()]
        public string TableName { get; set; }

        [XmlElement("MappedField")]
        public BindingList<MappedField> MappedFieldItems = new BindingList<MappedField>();

        /// <summary>
        /// A public byte array field, so XmlSerializer writes it as base64 text.
        /// </summary>
        public byte[] GridLayoutSettings;

        /// <summary>
        /// Access MappedFieldItems by dataType
        /// </summary>
        /// <param name="mappedType">The dataType to be filtered for</param>
        /// <param name="withoutTypeIfEmpty">If the type is not used, should the items without type be used instead?</param>
        /// <returns></returns>
        public ICollection<MappedField> this[string mappedType, bool withoutTypeIfEmpty = false]
        {
            get
            {
                // Exact match on SelectedType; for example, asking for "T" with the flag set and
                // no "T" fields returns the fields whose SelectedType is null, empty or
                // whitespace.
                var items = MappedFieldItems.Where(f => f.SelectedType == mappedType).ToList();
                if (withoutTypeIfEmpty && items.Count == 0)
                {
                    items = MappedFieldItems.Where(f => string.IsNullOrWhiteSpace(f.SelectedType)).ToList();
                }
                return items;
            }
        }
    }

    public class MappedField
    {
        public const string NodeFromKey = "SPEC_FROM_NODE";
        public const string NodeToKey = "SPEC_TO_NODE";
        public const string ContinouseDefectEnd = "SPEC_CD_END";        
        public const string SpecialFieldPrefix = "SPEC_";
        
        /// <summary>
        /// The setter stores the value as both key and caption, and only this name reaches the XML,
        /// so after loading VxColumnCaption equals VxColumnName until VxColumn is set directly.
        /// </summary>
        public string VxColumnName
        {
            get => VxColumn.Key;
            set => VxColumn = new KeyValuePair<string, string>(value, value);
        }

        [XmlIgnore()]
        public string VxColumnCaption
        {
            get => VxColumn.Value;
        }

        [XmlIgnore()]
        public KeyValuePair<string, string> VxColumn { get; set; }
        
        public string MapColumnName { get; set; }
        public string DefaultValue { get; set; }
        public MapRestrictions MapRestrictions { get; set; }
        public List<Convert> ImportConvert { get; set; }

        public string GetMapColumnValueFromRow(Dictionary<string, object> currentRow)
        {
            // An absent column yields an empty string, not null; keys must match the upper-cased
            // MapColumnName unless the dictionary compares case-insensitively.
            if (!currentRow.ContainsKey(MapColumnName))
            {
                return string.Empty;
            }
            return currentRow[MapColumnName].ToString();
        }

        /// <summary>
        /// IsNullable makes a null type serialize as an xsi:nil element instead of being omitted.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string SelectedType { get; set; }

        /// <summary>
        /// For example, map "A", target "B", type "T" and ImportOnly give "A|B [T] ImportOnly".
        /// </summary>
        public override string ToString()
        {
            return $"{this.MapColumnName}|{this.VxColumnName} [{this.SelectedType}] {this.MapRestrictions}";
        }
    }

    /// <summary>
    /// Within this namespace, the unqualified name Convert refers to this class rather than
    /// System.Convert; From and To are written as XML attributes.
    /// </summary>
    public class Convert
    {
        [XmlAttribute()]
        public string From { get; set; }
        [XmlAttribute()]
        public string To { get; set; }
    }

    public class ObservationMappings
    {
        public MappedField IdMapping { get; set; }
        public MappedField NumberMapping { get; set; }
        public MappedField KeyMapping { get; set; }
    }
}
