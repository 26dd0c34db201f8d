/*
 * Recursively collects files with a given extension under a folder, keeping those whose XML root
 * element's local name is in an allowed set. Files that cannot be read as XML are logged and left
 * out. File-system errors during enumeration end the scan early and are reported through
 * ErrorMessage instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    public class FolderImportScanResult
    {
        public List<string> Files { get; set; } = new List<string>();
        public string ErrorMessage { get; set; }
    }

    public class FolderImportFileScanner
    {
        private static readonly Logger _logger = Logger.Get<FolderImportFileScanner>(VXComponent.DataExchange);

        public FolderImportScanResult ScanFolder(string folderPath, string fileExtension, IReadOnlyCollection<string> rootElementNames)
        {
            var result = new FolderImportScanResult();

            try
            {
                // EnumerateFiles is lazy, so an access or path error raised midway stops the loop,
                // while files already matched stay in Files.
                foreach (var file in Directory.EnumerateFiles(folderPath, "*" + fileExtension, SearchOption.AllDirectories))
                {
                    string rootElementName = GetXmlRootElementName(file);
                    if (rootElementName != null && rootElementNames.Contains(rootElementName))
                    {
                        result.Files.Add(file);
                    }
                }
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is PathTooLongException || ex is IOException)
            {
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns null after logging when the file is not readable XML or has no root element.
        /// DTDs are ignored rather than rejected. MoveToContent skips the declaration, comments and
        /// whitespace, so the first element reached is the root, and LocalName drops any namespace
        /// prefix.
        /// </summary>
        private static string GetXmlRootElementName(string filePath)
        {
            try
            {
                var url = filePath;
                var xrs = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore };
                using (var xmlReader = XmlReader.Create(url, xrs))
                {
                    if (xmlReader.MoveToContent() == XmlNodeType.Element)
                    {
                        return xmlReader.LocalName;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Failed to read XML root element from: " + filePath);
            }
            return null;
        }
    }
}
