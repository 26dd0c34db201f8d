/*
 * Copies the media files named in EN13508 import data into project folders. HandleRequestInternal
 * stores the context and import config in fields; ExecuteFileCopy and CopyFiles then read those
 * fields, so the fields must be set before either runs. The copy runs only for a validated EN13508
 * standard whose media are not imported into the database. File names are read from the parsed
 * standard model and resolved against the import file's folder. Each name is copied only when both
 * its source and target paths stay inside their folders; other names, and names whose source is
 * missing, are logged as warnings.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ensure = TORLATIX.ValvaRia.DataExchange.Base.Common.Ensure;
using En13508StandardModel = TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Models.En13508StandardModel;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Import
{
    /// <summary>
    /// Copies the pictures named in observation "M" fields and the videos named in inspection "ABS"
    /// fields. They are copied from the folder of the import file into Picture\Sec and Video\Sec
    /// under the project path, a manhole's pictures into Picture\Nod. Nothing is copied when media
    /// goes to the database.
    /// </summary>
    public class En13508CopyMediaFilesHandler : DataExchangeHandler
    {
        /// <summary>
        /// Scope key that every Translation.Txt lookup in this class uses for its messages.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Import.En13508CopyMediaFilesHandler";
        private const string FileNameTag = "M";
        private const string VideoFileNameTag = "ABS";
        /// <summary>
        /// Set on every request and shared with ExecuteFileCopy and CopyFiles, so each request
        /// overwrites the previous one's values.
        /// </summary>
        DataExchangeContext m_context;
        DataExchangeImportConfig m_config;

        public En13508CopyMediaFilesHandler(DataExchangeHandler successor) : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "EN13508_STANDARD");
            m_context = context;

            m_config = m_context.GetConfig<DataExchangeImportConfig>();

            // Database mode keeps the media out of the file system, so the import file name is not
            // checked and nothing is copied.
            if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.Database)
            {
                return;
            }

            Ensure.StringIsNotNullOrEmpty(m_config.ImportFileName, Translation.Txt(CLASS_NAME, "ImportFileNameIsNotNullOrEmpty", "Import file name is not provided"));
            ExecuteFileCopy();
        }

        private void ExecuteFileCopy()
        {
            // Media names are relative to the import file, so its directory is the root for every
            // source path.
            string sourcePath = Path.GetDirectoryName(m_config.ImportFileName);

            Ensure.Required(Directory.Exists(sourcePath), Translation.Txt(CLASS_NAME, "SourceDirectoryExists", "Source directory not exist"));

            En13508StandardModel standardModel = m_context.GetStandardModel<En13508StandardModel>();

            // Surrounding text-delimiter characters are trimmed off file names before the paths
            // are combined.
            // Records are told apart as the import maps them: any "C" key makes a manhole, any other
            // key a section.
            IEnumerable<string> PictureFiles(Func<string, bool> keyFilter) =>
                standardModel.Inspections.Where(t => t.Any(x => keyFilter(x.Key))).SelectMany(f => f.ObservationData.Where(g => g.ContainsKey(FileNameTag) && !string.IsNullOrEmpty(g[FileNameTag])).Select(g => g[FileNameTag].Trim(standardModel.TextSeroundCharacter)));
            // The query is deferred: inspections are filtered and names trimmed only while
            // CopyFiles enumerates it.
            var textModeFiles = PictureFiles(key => !key.StartsWith("C"));
            CopyFiles(textModeFiles, sourcePath, Path.Combine(m_config.ProjectPath, "Picture\\Sec"));
            var nodeFiles = PictureFiles(key => key.StartsWith("C"));
            CopyFiles(nodeFiles, sourcePath, Path.Combine(m_config.ProjectPath, "Picture\\Nod"));

            // Copy video files
            var videoFiles = standardModel.Inspections.Where(g => g.ContainsKey(VideoFileNameTag) && !string.IsNullOrEmpty(g[VideoFileNameTag])).Select(g=> g[VideoFileNameTag].Trim(standardModel.TextSeroundCharacter));
            CopyFiles(videoFiles, sourcePath, Path.Combine(m_config.ProjectPath, "Video\\Sec"));
        }

        /// <summary>
        /// Each destination file is overwritten if it exists; skipped files produce a warning and
        /// the loop goes on.
        /// </summary>
        private void CopyFiles(IEnumerable<string> items, string sourcePath, string destPath) 
        {
            foreach (var file in items)
            {
                // If a name is an absolute path, Path.Combine returns the name unchanged, and
                // IsInsideFolder then rejects it unless it lies under the folder.
                var sourceFile = Path.Combine(sourcePath, file);
                var destFile = Path.Combine(destPath, file);

                // A name such as "..\a.jpg" resolves to the parent of the source folder, fails
                // this test, and is logged instead of copied.
                if (!IsInsideFolder(sourcePath, sourceFile) || !IsInsideFolder(destPath, destFile))
                {
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "ImportMediaFileNotExistsWarning", "Unable to copy file: ") + sourceFile);
                    continue;
                }

                if (File.Exists(sourceFile))
                {
                    File.Copy(sourceFile, destFile, true);
                }
                else
                {
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "ImportMediaFileNotExistsWarning", "Unable to copy file: ") + sourceFile);
                }
            }
        }

        /// <summary>
        /// Adding a trailing separator stops a sibling folder from matching: base "D:\p\Pic"
        /// becomes "D:\p\Pic\", so "D:\p\Picture\a.jpg" fails. An empty folder means the current
        /// directory, and the comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

    }

}
