/*
 * Exports a standard model into a database file as one step in a chain of data exchange handlers.
 * The request handler reads the export configuration from the context and picks a target file. For
 * the "Hansen" schema type the model is written straight into that file. For any other type a
 * pattern database is first copied there, found by the configured standard and the schema type
 * given to the constructor, and then a converter writes the model into the copy.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common
{
    public class BrarezaDatabaseExportHandler<T> : DataExchangeHandler where T : class, new()
    {
        private const string PatternColumnName = "Pattern";
        private readonly string m_schemaType;
        private BrarezaStandardModelToSqlConverter<T> m_converter;

        /// <summary>
        /// Assigned at the start of each request, and CopyDatabasePattern reads from it, so it must
        /// be set before that method runs.
        /// </summary>
        public DataExchangeExportConfig m_config { get; set; }

        public BrarezaDatabaseExportHandler(DataExchangeHandler successor, string schemaType) 
            : base(successor)
        {
            m_schemaType = schemaType;
        }

        /// <summary>
        /// Handles the request internal.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();

            if (string.IsNullOrEmpty(m_config.ExportFileName))
            {
                context.LogError(
                    "Export file name is empty. Please provide where project should be exported");
                return;
            }

            T standardModel = context.GetStandardModel<T>();

            if (standardModel == null)
            {
                // A missing model is replaced by an empty instance, which the new() constraint
                // allows, so the converter never receives null.
                standardModel = new T();
            }

            string exportFileName = m_config.ExportFileName;
            Type pacpNameAttribute = typeof(PacpNameAttribute);
            bool removeDestination = true;
            // For Hansen no pattern is copied and an existing target is not renamed. The file is
            // also kept even if writing fails.
            if (m_config.FileName.SchemaType == "Hansen")
            {
                pacpNameAttribute = typeof(DataExchangeName);
                m_converter = new BrarezaStandardModelToSqlConverter<T>(standardModel, pacpNameAttribute, false);
                removeDestination = false;
            }
            else
            {
                // An existing target is left alone, and the export goes to a sibling file with
                // "_1" added to its name.
                if (File.Exists(m_config.ExportFileName))
                {
                    exportFileName = CreateExportFileNameForNextStandardType(exportFileName);
                }

                if (!CopyDatabasePattern(exportFileName))
                {
                    context.LogError("Could not find database pattern");
                    return;
                }

                m_converter = new BrarezaStandardModelToSqlConverter<T>(standardModel, pacpNameAttribute, true);
            }

            // When the write fails, the freshly copied pattern file is deleted so no half-filled
            // database remains. Hansen targets are never deleted here.
            if (!m_converter.WriteCollectedDataInDatabase(exportFileName) && removeDestination)
            {
                File.Delete(exportFileName);
            }
        }

        /// <summary>
        /// Returns false without copying if no type-table row matches, if its Pattern value is
        /// empty, or if the pattern file is missing under ConfigPath\mdb.
        /// </summary>
        private bool CopyDatabasePattern(string exportFileName)
        {
            var patterns =
                m_config.ConfigInfo.TypeTable.Select($"Standard='{m_config.FileName.SchemaType}' and Index='{m_schemaType}'");
            var patternTable = patterns.FirstOrDefault();

            if (patternTable == null)
            {
                return false;
            }

            string pattern = (string)patternTable[PatternColumnName];
            if (string.IsNullOrEmpty(pattern))
            {
                return false;
            }

            string patternFileName = Path.Combine(m_config.ConfigInfo.ConfigPath,"mdb",pattern);
            if (!File.Exists(patternFileName))
            {
                return false;
            }

            File.Copy(patternFileName, exportFileName);
            FileAttributes attr = File.GetAttributes(exportFileName);

            // A read-only pattern would pass that attribute on to the copy, so it is cleared to
            // let the converter write into the file.
            if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                attr &= ~FileAttributes.ReadOnly;
                File.SetAttributes(exportFileName, attr);
            }

            return true;
        }

        private string CreateExportFileNameForNextStandardType(string exportFileName)
        {
            // Example: C:\out\proj.mdb becomes C:\out\proj_1.mdb. Only this one suffix is tried.
            string newFileName = $"{Path.GetFileNameWithoutExtension(exportFileName)}_1{Path.GetExtension(exportFileName)}";
            return Path.Combine(Path.GetDirectoryName(exportFileName), newFileName);
        }
    }
}
