/*
 * Copies the photo, video and scan files named in a parsed Gemini import into the project folder,
 * depending on the import config. HandleRequestInternal stores the context and config in fields,
 * then walks the section observations and the manhole observations of the standard model. Each
 * file name goes through CopyMediaFile, which builds the source and destination paths from those
 * stored fields. A file that is missing, or whose name resolves outside its folder, is logged as a
 * warning and skipped, and the import goes on.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers
{
    public class GeminiCopyMediaFilesHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers.GeminiCopyMediaFilesHandler";
        public GeminiCopyMediaFilesHandler(DataExchangeHandler successor) 
            : base(successor)
        { }

        /// <summary>
        /// Set at the start of each HandleRequestInternal call and read by CopyMediaFile, so the
        /// copy helpers only work after that call has stored them.
        /// </summary>
        private DataExchangeContext m_context;
        private DataExchangeImportConfig m_config;
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            EnsureStandardIsValid(context, new[] {"GEMINI", "GEMINI 235/2018", "GEMINI 252/2020"});
            m_config = context.GetConfig<DataExchangeImportConfig>();
            // Files are copied only when the import takes the media files (ExportAll); skipping or
            // excluding them leaves this handler doing nothing.
            if (m_config.ImportingMediaFilesType != ImportingMediaFilesType.ExportAll)
                return;
            var model = context.GetStandardModel<GeminiStandardModel>();
            CopySectionMedia(model);
            CopyNodeMedia(model);
        }

        private void CopySectionMedia(GeminiStandardModel model)
        {
            // Only observations whose "Photo" field exists and is non-empty give a name; the file
            // is looked for in the Photo folder beside the import file and lands in Picture\Sec.
            var filenames = model.SectionInspection.SelectMany(f => f.Observations).Where(obsData => obsData.ContainsField("Photo") && !String.IsNullOrEmpty(obsData["Photo"])).Select(obsData => obsData["Photo"]);
            foreach (var filename in filenames)
            {
                CopyMediaFile(filename, "Photo", @"Picture\Sec");
            }
        }

        private void CopyNodeMedia(GeminiStandardModel model)
        {
            // Node media keeps the same subfolder name on both sides; empty Photo1, Photo2, Video
            // or Scan values are dropped inside CopyMediaFile.
            var items = model.GeminiXmlModel.Manholes.SelectMany(n => n.Observations);
            foreach (var item in items)
            {
                CopyMediaFile(item.Photo1, @"Picture\Nod");
                CopyMediaFile(item.Photo2, @"Picture\Nod");
                CopyMediaFile(item.Video, @"Video\Nod");
                CopyMediaFile(item.Scan, @"Module\ScanEx");
            }
        }

        private void CopyMediaFile(string sourceFile, string sourceSubDir, string destinationSubDir = null)
        {
            if (string.IsNullOrEmpty(sourceFile))
                return;

            if (destinationSubDir == null)
            {
                destinationSubDir = sourceSubDir;
            }

            // Example: ImportFileName C:\in\survey.txt, sourceFile a.jpg and subfolder Photo give
            // C:\in\Photo\a.jpg, which is copied to ProjectPath\Picture\Sec\a.jpg.
            var sourcePath = Path.Combine(Path.GetDirectoryName(m_config.ImportFileName), sourceSubDir);
            var destinationPath = Path.Combine(m_config.ProjectPath, destinationSubDir);
            var sourceFileName = Path.Combine(sourcePath, sourceFile);
            var destinationFileName = Path.Combine(destinationPath, sourceFile);
            // A name such as ..\a.jpg, which resolves outside either folder, is refused with the
            // same warning as a missing file.
            if (!IsInsideFolder(sourcePath, sourceFileName) || !IsInsideFolder(destinationPath, destinationFileName))
            {
                m_context.LogWarning(Translation.Txt(CLASS_NAME, "ImportMediaFileNotExists", string.Format("Unable to copy file: '{0}'", sourceFileName)));
                return;
            }
            if (File.Exists(sourceFileName))
            {
                // Any file already at the destination is overwritten.
                File.Copy(sourceFileName, destinationFileName, true);
            }
            else
            {
                m_context.LogWarning(Translation.Txt(CLASS_NAME, "ImportMediaFileNotExists", string.Format("Unable to copy file: '{0}'", sourceFileName)));
            }
        }

        private static bool IsInsideFolder(string folder, string fileName)
        {
            // The trailing separator stops a sibling such as C:\in\Photo2 from passing as inside
            // C:\in\Photo; case is ignored in the comparison.
            var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(fileName).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
