/*
 * Resolves the import root directory, walks it into a DanDas252FileIndex and stores both on the
 * DanDas252 config, where the coordinates import reads FileIndex back. The walk is depth-first:
 * the files of each directory are classified before its subdirectories are entered. XML files are
 * sorted by the local name of their root element, and all other files go into the media lookup.
 * Finally the list of selected import file names is trimmed of Kædet variants.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDas252.ImportHandlers
{
    /// <summary>
    /// Recursively walks the import root and builds a DanDas252FileIndex grouping KnudeGroup and LedningGroup .xml files
    /// by their root element name, every non-XML file by lowercase filename, and every PDF.
    /// </summary>
    public class DanDas252FileIndexHandler : DataExchangeHandler
    {
        public DanDas252FileIndexHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfigDanDas252>();

            string rootDir = DetermineRootDirectory(config);
            // The resolved root is written back, so later steps see a directory even when only a
            // file name was given.
            config.ImportDirectory = rootDir;

            var fileIndex = new DanDas252FileIndex { RootDirectory = rootDir };
            IndexFiles(rootDir, fileIndex);
            config.FileIndex = fileIndex;

            RemoveDuplicateInspectionFiles(config);
        }

        /// <summary>
        /// When the selected files include Kædet (linked) variants alongside other files, keeps only the non-Kædet files.
        /// </summary>
        private void RemoveDuplicateInspectionFiles(DataExchangeImportConfig config)
        {
            // With zero or one selected file there is nothing to choose between.
            if (config.ImportFilesNames == null || config.ImportFilesNames.Count <= 1) return;

            // Contains compares ordinally and case-sensitively, so both spellings are tested
            // exactly as written.
            var kaedetFiles = config.ImportFilesNames
                .Where(f =>
                    Path.GetFileName(f).Contains("Kædet") || Path.GetFileName(f).Contains("Kaedet"))
                .ToList();
            if (kaedetFiles.Count == 0) return;

            var normalFiles = config.ImportFilesNames.Except(kaedetFiles).ToList();
            // If every selected file is a Kædet variant, the list is left as it was. Example:
            // A.xml and A Kædet.xml leave only A.xml.
            if (normalFiles.Count > 0) config.ImportFilesNames = normalFiles;
        }

        private string DetermineRootDirectory(DataExchangeImportConfig config)
        {
            if (!string.IsNullOrEmpty(config.ImportDirectory))
                return config.ImportDirectory;

            return Path.GetDirectoryName(config.ImportFileName);
        }

        private void IndexFiles(string rootDir, DanDas252FileIndex index)
        {
            // A missing root gives an empty index rather than an error.
            if (!Directory.Exists(rootDir)) return;

            // Media lookup is by lowercase filename, so on collisions across sub-directories the first file found wins.
            IndexFilesRecursive(rootDir, index);
        }

        private void IndexFilesRecursive(string directory, DanDas252FileIndex index)
        {
            // An access or IO exception ends the walk of this directory and its remaining
            // subdirectories only. The caller's loop continues with the next sibling directory.
            try
            {
                foreach (string file in Directory.EnumerateFiles(directory))
                {
                    string extension = Path.GetExtension(file);

                    if (extension.Equals(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        ClassifyXmlFile(file, index);
                    }
                    else
                    {
                        // PDFs are stored in this lookup as well as in PdfFiles.
                        string lowerFileName = Path.GetFileName(file).ToLowerInvariant();
                        if (!index.MediaFilesByName.ContainsKey(lowerFileName))
                            index.MediaFilesByName[lowerFileName] = file;

                        if (extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                            index.PdfFiles.Add(file);
                    }
                }

                foreach (string subDir in Directory.EnumerateDirectories(directory))
                    IndexFilesRecursive(subDir, index);
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
        }

        private void ClassifyXmlFile(string file, DanDas252FileIndex index)
        {
            try
            {
                using (var reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    // MoveToContent skips the declaration, comments and whitespace to reach the
                    // root element. A file with no root element is left out.
                    if (!reader.MoveToContent().Equals(XmlNodeType.Element))
                        return;

                    // LocalName ignores the namespace prefix. XML files with any other root are
                    // left out of the index entirely, including the media lookup.
                    switch (reader.LocalName)
                    {
                        case "LedningGroup":
                            index.LedningGroupXmlFiles.Add(file);
                            break;
                        case "KnudeGroup":
                            index.KnudeGroupXmlFiles.Add(file);
                            break;
                    }
                }
            }
            catch
            {
                // Skip unreadable XML files silently.
            }
        }
    }
}
