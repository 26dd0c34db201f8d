/*
 * Writes a standard model of type T into a SQLite database file as one step of a handler chain,
 * with the next step passed to the constructor. HandleRequestInternal stores the export config in
 * m_config and creates a missing target file from a pattern database. It then has
 * BrarezaStandardModelToSqliteConverter write the model, mapped through PacpNameAttribute, into
 * that file. CopyDatabasePattern reads m_config, so it relies on HandleRequestInternal having set
 * it for the current request.
 */
using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common
{
    public class BrarezaSqliteDatabaseExportHandler<T> : DataExchangeHandler where T : class, new()
    {
        private const string PatternColumnName = "Pattern";

        private readonly string m_schemaType;
        
        private BrarezaStandardModelToSqliteConverter<T> m_converter;
        
        public DataExchangeExportConfig m_config { get; set; }

        public BrarezaSqliteDatabaseExportHandler(DataExchangeHandler successor, string schemaType) : base(successor)
        {
            m_schemaType = schemaType;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();

            if (string.IsNullOrEmpty(m_config.ExportFileName))
            {
                context.LogError("Export file name is empty. Please provide where project should be exported");
                return;
            }
            
            var incomingModel = context.GetStandardModel<T>();
            // A missing model is replaced by a new T, so an empty model is still exported; this is
            // why T needs a parameterless constructor.
            if (incomingModel == null)
            {
                incomingModel = new T();
            }

            var standardModel = incomingModel;
            var exportFileName = m_config.ExportFileName;
            var attributeType = typeof(PacpNameAttribute);

            // An existing file is written into as it is, and only a missing file is created from
            // the pattern, so File.Copy below never has to overwrite.
            if (!File.Exists(m_config.ExportFileName))
            {
                if (!CopyDatabasePattern(exportFileName))
                {
                    context.LogError("Could not find database pattern");
                    return;
                }
            }
            else
            {
                exportFileName = m_config.ExportFileName;
            }
            
            m_converter = new BrarezaStandardModelToSqliteConverter<T>(standardModel, attributeType, true);

            m_converter.WriteCollectedDataInDatabase(exportFileName);
        }

        private bool CopyDatabasePattern(string exportFileName)
        {
            // Takes the first type-table row whose Standard equals the schema type of the config
            // file name and whose Index equals the schema type given to the constructor.
            var dataRow = m_config.ConfigInfo.TypeTable
                .Select($"Standard='{EscapeFilterValue(m_config.FileName.SchemaType)}' and Index='{EscapeFilterValue(m_schemaType)}'").FirstOrDefault();
            if (dataRow == null)
            {
                return false;
            }
            
            var pattern = (string) dataRow[PatternColumnName];
            if (string.IsNullOrEmpty(pattern))
            {
                return false;
            }

            // The pattern column names a file in the db3 folder under the config path.
            var pathToDbPattern = Path.Combine(m_config.ConfigInfo.ConfigPath, @"db3", pattern);
            if (!File.Exists(pathToDbPattern))
            {
                return false;
            }
            
            File.Copy(pathToDbPattern, exportFileName);

            // A copied file keeps the source's attributes, so a read-only pattern would yield a
            // read-only target; the flag is cleared so the converter can write to it.
            var attributes = File.GetAttributes(exportFileName);
            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                attributes = attributes & ~FileAttributes.ReadOnly;
                File.SetAttributes(exportFileName, attributes);
            }

            return true;
        }

        /// <summary>
        /// DataTable.Select filters enclose values in single quotes, so each quote is doubled to
        /// stay literal, e.g. a'b becomes a''b; null stays null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
