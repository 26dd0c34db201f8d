/*
 * Checks an exported BRAREZA v8 file with the EvteVikV8 validator and records the outcome in the
 * export config taken from the context. If the file is invalid, each validation error is written
 * to the context log. When project-data validation is on, the export's directory is then removed
 * and an error message is set. Otherwise the config is only flagged with warnings.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export
{
    using Base.Infrastructure;
    using Common.Export;
    using EvteVik;
    using System.IO;
    using Validation;

    /// <summary>
    /// Class for generating validated BRAREZA v8 files
    /// </summary>
    public class BrarezaV8ValidationExportHandler : BrarezaValidationExportBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="successor">Successor.</param>
        public BrarezaV8ValidationExportHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <inheritdoc cref="DataExchangeHandler"/>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();

            string exportFileName = m_config.ExportFileName;
            // A missing file records a message and stops here; validation is not run.
            if (!File.Exists(exportFileName))
            {
                m_config.ConfigInfo.ErrorMessage = $"File {exportFileName} not found";
                return;
            }

            var validator = new EvteVikV8();
            // The validator works out the validation file name from the export file name, and the
            // config flag is passed on as the third argument.
            var result = validator.Validate(exportFileName, validator.GetValidationFileName(exportFileName),
                                            m_config.ConfigInfo.ValidationProduceOutputExport);

            if (!result.Valid)
            {
                // Each error becomes one log line holding its entity, field, value, code and
                // message.
                result.ValidationErrors.ForEach(error => context.LogError($"Entity: {error.Entity}. Field: {error.Field}. Value: {error.Value}. Code: {error.Code}. Message: {error.Message}"));
                if (m_config.ValidateProjectData)
                {
                    try
                    {
                        // Removes the whole directory that holds the export file, recursively,
                        // along with any other files in it.
                        Directory.Delete(Path.GetDirectoryName(exportFileName), true);
                        return;
                    }
                    catch (System.Exception ex)
                    {
                        context.LogError(ex.Message);
                        return;
                    }
                    finally
                    {
                        // The finally block runs on both returns, so the message is set whether
                        // the deletion succeeded or threw, and Warnings below is not reached.
                        m_config.ConfigInfo.ErrorMessage = "Project is not valid";
                    }
                }
                // With project-data validation off, an invalid result only raises the warnings
                // flag and the export file stays in place.
                m_config.ConfigInfo.Warnings = true;
            }
        }
    }
}
