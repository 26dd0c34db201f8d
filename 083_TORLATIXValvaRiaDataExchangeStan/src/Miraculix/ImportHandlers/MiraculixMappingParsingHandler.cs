/*
 * Resolves the mapping configuration for a Miraculix import and stores it on the import config as
 * config.Mapping, where later handlers read it. An explicit MappingFilePath wins. Otherwise the
 * mappings folder is searched with an optional catalog condition built from the VxTemplate GUID
 * and a condition built from the import XML. If no mapping is found, the import stops with
 * MissingMappingException. A failure to read the XML is only logged, and the search still runs
 * with a null XML condition.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixMappingParsingHandler : DataExchangeHandler
    {
        private SearchMappingFileService m_mappingFileSearch;

        public MiraculixMappingParsingHandler(DataExchangeHandler successor) : base(successor)
        {
            // Created once per handler and reused for every request this handler processes.
            m_mappingFileSearch = new SearchMappingFileService();
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfigMiraculix>();
            // Replaces any mapping already set on the config.
            config.Mapping = LoadConfigurationFile(config, context);
        }

        private MiraculixEditorModel LoadConfigurationFile(DataExchangeImportConfigMiraculix config, DataExchangeContext context)
        {
            if (!string.IsNullOrWhiteSpace(config.MappingFilePath))
            {
                // An explicit path skips the folder search entirely and is loaded as given.
                return new MappingService().Load(config.MappingFilePath);
            }
            else
            {
                var vxTemplate = config.VxTemplate;
                // Guid.Parse throws FormatException for a non-blank value that is not a GUID. A
                // blank value gives no catalog condition.
                var catalogCondition = !string.IsNullOrWhiteSpace(vxTemplate) ? new SearchMappingFileService.ConditionCatalog(Guid.Parse(vxTemplate)) : null;
                // Returns null when the import file cannot be read, and the search below is still
                // called with that null.
                var miraculixConfiguration = LoadCustomCatalogInformation(config.ImportFileName, context);

                // Either condition may be null here, and FindMappingFile decides how the two
                // conditions combine.
                var customMapping = m_mappingFileSearch.FindMappingFile(MiraculixEditorConstants.MappingsFolder, miraculixConfiguration, catalogCondition);
                if (customMapping != null)
                {
                    return new MappingService().Load(customMapping.FilePath);
                }

                // The message names the template when one was set, else the catalog fields read
                // from the file, else the import file name.
                if (!string.IsNullOrEmpty(vxTemplate))
                {
                    throw new Infrastructure.MissingMappingException($"Error when tried to load mapping configuration: Couldn't find mapping file for: {vxTemplate}");
                }
                if (miraculixConfiguration != null)
                {
                    throw new Infrastructure.MissingMappingException($"Error when tried to load mapping configuration: Couldn't find mapping file for: {miraculixConfiguration.CatalogBase} {miraculixConfiguration.CatalogCustom} {miraculixConfiguration.CnamePrefix}");
                }
                // No catalog data could be read, so the message names the import file.
                throw new Infrastructure.MissingMappingException($"Error when tried to load mapping configuration: Couldn't find mapping file for: {config.ImportFileName}");
            }
        }

        /// <summary>
        /// Czyta plik xml wymiany w poszukiwaniu niezbędnych informacji o katalogu do wyszukania mappingu
        /// </summary>
        /// <param name="importFileName"></param>
        private SearchMappingFileService.ConditionXml LoadCustomCatalogInformation(string importFileName, DataExchangeContext context)
        {
            try
            {
                // Read errors are logged and not rethrown, so a missing or broken import file does
                // not block a lookup by template.
                return SearchMappingFileService.ConditionXml.Load(importFileName);
            }
            catch (Exception ex)
            {
                context.LogError("Error when searching for mapping file: " + ex.Message);
            }
            // Reached only after the catch, signalling that no catalog information is available.
            return null;
        }
    }
}
