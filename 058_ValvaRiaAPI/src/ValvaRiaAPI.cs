/*
 * Entry points for the library. Each Get...API method checks a file path before it builds the
 * matching API object, and on failure it returns an unsuccessful APICallResult with a message. The
 * checks run in order: the path must be non-empty, must exist on the local file system, and must
 * have a detected type among those accepted. The catalog entry accepts two catalog types and
 * passes the detected type to the catalog API. ValvaRiaFilesAPI.GetFileInfo parses the string as
 * an absolute URI and then chooses local or remote detection.
 */
using ValvaRia.API.Catalogs;
using ValvaRia.API.OSD;
using ValvaRia.API.Shared;
using ValvaRia.API.Shared.Enums;
using ValvaRia.API.Templates;

namespace ValvaRia.API
{
    /// <summary>
    /// API facade class to ValvaRia.API functionality
    /// </summary>
    public class ValvaRiaAPI
    {
        public static APICallResult<ValvaRiaOsdAPI> GetOsdAPI(string osdSettingsFileUri)
        {
            string errorMessage;
            ValvaRiaFileInfo fileInfo;
            if (IsValidFile(ValvaRiaFileTypes.OSDConfigXml, osdSettingsFileUri, out errorMessage, out fileInfo))
            {
                return new APICallResult<ValvaRiaOsdAPI>(true, new ValvaRiaOsdAPI(osdSettingsFileUri));
            }

            return new APICallResult<ValvaRiaOsdAPI>(false, errorMessage);
        }
        public static APICallResult<ValvaRiaTemplateAPI> GetTemplateAPI(string templateFileUri)
        {
            string errorMessage;
            ValvaRiaFileInfo fileInfo;
            if (IsValidFile(ValvaRiaFileTypes.TemplateXml, templateFileUri, out errorMessage, out fileInfo))
            {
                return new APICallResult<ValvaRiaTemplateAPI>(true, new ValvaRiaTemplateAPI(templateFileUri));
            }

            return new APICallResult<ValvaRiaTemplateAPI>(false, errorMessage);
        }
        public static APICallResult<ValvaRiaCatalogAPI> GetCatalogAPI(string catalogFileUri)
        {
            string errorMessage;
            ValvaRiaFileInfo fileInfo;
            // Both catalog formats are accepted here, and fileInfo.FileType tells the catalog API
            // which of them was found.
            if (IsValidFile(GetListOfFileTypes(ValvaRiaFileTypes.CatalogXml, ValvaRiaFileTypes.SekCatalogXml), catalogFileUri, out errorMessage, out fileInfo))
            {
                return new APICallResult<ValvaRiaCatalogAPI>(true, new ValvaRiaCatalogAPI(catalogFileUri, fileInfo.FileType));
            }

            return new APICallResult<ValvaRiaCatalogAPI>(false, errorMessage);
        }

        private static List<ValvaRiaFileTypes> GetListOfFileTypes(params ValvaRiaFileTypes[] valvaRiaFileTypes)
        {
            return valvaRiaFileTypes.ToList();
        }

        private static bool IsValidFile(ValvaRiaFileTypes valvariaFileType, string file, out string invalidMessage, out ValvaRiaFileInfo valvariaFileInfo)
        {
            // Wraps the single expected type in a one-element list so that one validation routine
            // serves both cases.
            return IsValidFile(new List<ValvaRiaFileTypes>(new[] { valvariaFileType }), file, out invalidMessage, out valvariaFileInfo);
        }

        private static bool IsValidFile(List<ValvaRiaFileTypes> valvariaFileTypes, string file, out string invalidMessage, out ValvaRiaFileInfo valvariaFileInfo)
        {
            valvariaFileInfo = default;
            // Because existence is checked first, only paths present on the local file system
            // reach type detection.
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                invalidMessage = $"Requested file \"{Path.GetFileName(file)}\" in path \"{Path.GetDirectoryName(file)}\" not found";
                return false;
            }

            // When type detection fails, valvariaFileInfo is the default value, so the message
            // then shows the default file type.
            if (!ValvaRiaFilesAPI.GetFileInfo(file).IsSuccess(out valvariaFileInfo) || !valvariaFileTypes.Contains(valvariaFileInfo.FileType))
            {
                // For example, a catalog request for an OSD file reads "Expected a file of type
                // [CatalogXml, SekCatalogXml] but specified file "x.xml" is of type
                // [OSDConfigXml]".
                invalidMessage = $"Expected a file of type [{string.Join(", ", valvariaFileTypes)}] but specified file \"{Path.GetFileName(file)}\" is of type [{valvariaFileInfo.FileType}]";
                return false;
            }

            invalidMessage = null;
            return true;
        }
    }

    public sealed class ValvaRiaFilesAPI
    {
        public static APICallResult<ValvaRiaFileInfo> GetFileInfo(string fileUri)
        {
            // A relative path such as "data\t.xml" is not an absolute URI and gets the failure
            // result. An absolute local path becomes a file URI, and the original string is then
            // opened directly.
            if (Uri.TryCreate(fileUri, UriKind.Absolute, out var uri))
            {
                ValvaRiaFileTypes valvariaFileType = uri.IsFile ? FilesHelper.GetFileType(fileUri) : FilesHelper.GetFileType(uri);
                ValvaRiaFileInfo valvariaFileInfo = new ValvaRiaFileInfo() { Source = fileUri, FileType = valvariaFileType };
                return new APICallResult<ValvaRiaFileInfo>(true, valvariaFileInfo);
            }
            return new APICallResult<ValvaRiaFileInfo>(false, "Couldn't detect file type for \"" + fileUri + "\"");
        }
    }
}
