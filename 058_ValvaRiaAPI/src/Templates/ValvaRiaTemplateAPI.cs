/*
 * Wraps one template file. Constructing it reads the file's header information at once, and the
 * optional TemplateId selects which template identifier the captions and value-list texts follow.
 * GetAPIForId returns a new instance for another id on the same file. The column queries fall back
 * to the first declared identifier when TemplateId is empty, and they report failure when no
 * columns are found.
 */
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Enums;
using ValvaRia.API.Templates.Models;

namespace ValvaRia.API.Templates
{
    public class ValvaRiaTemplateAPI
    {
        private ValvaRiaTemplateAPI() { }
        /// <summary>
        /// GetTemplateInfo throws on a missing file or a malformed header, so construction fails
        /// with an exception rather than with a result object.
        /// </summary>
        internal ValvaRiaTemplateAPI(string templateUri)
        {
            TemplateUri = templateUri;
            TemplateInformation = TemplatesHelper.GetTemplateInfo(templateUri);
        }

        internal ValvaRiaTemplateAPI(string templateUri, Guid templateId) : this(templateUri)
        {
            TemplateId = templateId;
        }

        public string TemplateUri { get; }
        public TemplateFileInfo TemplateInformation { get; }
        
        public Guid TemplateId { get; }

        /// <summary>
        /// Returns a new instance rather than changing this one, which keeps TemplateId read-only.
        /// The header is parsed again for the new instance.
        /// </summary>
        public ValvaRiaTemplateAPI GetAPIForId(Guid templateId)
        {
            return new ValvaRiaTemplateAPI(TemplateUri, templateId);
        }

        public APICallResult<ColumnReference[]> GetSchemaPropertiesUsed()
        {
            string errorMessage;
            ValvaRiaFileInfo fileInfo;
            // Only local paths pass here, because File.Exists is false for any string that does
            // not name an existing file.
            if (string.IsNullOrEmpty(TemplateUri) || !File.Exists(TemplateUri))
            {
                errorMessage = $"Requested file \"{Path.GetFileName(TemplateUri)}\" in path \"{Path.GetDirectoryName(TemplateUri)}\" not found";
                return new APICallResult<ColumnReference[]>(false, errorMessage);
            }

            if (!ValvaRiaFilesAPI.GetFileInfo(TemplateUri).IsSuccess(out fileInfo) || fileInfo.FileType != ValvaRiaFileTypes.TemplateXml)
            {
                errorMessage = $"Requested file \"{Path.GetFileName(TemplateUri)}\" in path \"{Path.GetDirectoryName(TemplateUri)}\" is not a valid ValvaRia Template file";
                return new APICallResult<ColumnReference[]>(false, errorMessage);
            }

            var list = TemplatesHelper.GetSchemaPropertiesUsed(TemplateUri);
            return new APICallResult<ColumnReference[]>(true, list);
        }

        public APICallResult<TemplateColumnSetting[]> GetColumnSettings(params string[] viewNames)
        {
            // Guid.Empty is the value left by the one-argument constructor. If the template
            // declares no identifiers, the array is empty and indexing it throws.
            var templateId = TemplateId == Guid.Empty ? TemplateInformation.Identifiers[0].Id : TemplateId;
            // An explicit null argument becomes an empty array, which selects every view.
            var viewFilters = viewNames?.ToArray() ?? Array.Empty<string>();
            var columns = TemplatesHelper.GetColumnSettings(TemplateUri, templateId, viewFilters, false);
            if (columns is null || columns.Length == 0)
            {
                return new APICallResult<TemplateColumnSetting[]>(false, "No columns found");
            }
            return new APICallResult<TemplateColumnSetting[]>(true, columns);
        }

        public APICallResult<TemplateColumnSetting[]> GetColumnSettingsWithValueProviders(params string[] viewNames)
        {
            var templateId = TemplateId == Guid.Empty ? TemplateInformation.Identifiers[0].Id : TemplateId;
            var viewFilters = viewNames?.ToArray() ?? Array.Empty<string>();
            // Same flow as GetColumnSettings, except that the helper also attaches value-list
            // providers to the columns.
            var columns = TemplatesHelper.GetColumnSettings(TemplateUri, templateId, viewFilters, true);
            if (columns is null || columns.Length == 0)
            {
                return new APICallResult<TemplateColumnSetting[]>(false, "No columns found");
            }
            return new APICallResult<TemplateColumnSetting[]>(true, columns);
        }
    }
}
