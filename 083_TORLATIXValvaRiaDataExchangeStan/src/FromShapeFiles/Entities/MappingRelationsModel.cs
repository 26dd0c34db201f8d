/*
 * Pairs a mapping-file model with the field rows read from a file and that file's name; all three
 * are set once in the constructor and are read-only afterwards.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities
{
    public class MappingRelationsModel
    {
        public MappingRelationsModel(MappingFileModel mapping, List<Dictionary<string, object>> fields, string importedFile)
        {
            Mapping = mapping;
            Fields = fields;
            ImportedFile = importedFile;
        }

        public MappingFileModel Mapping { get; }

        public List<Dictionary<string, object>> Fields { get; }

        public string ImportedFile { get; }
    }
}
