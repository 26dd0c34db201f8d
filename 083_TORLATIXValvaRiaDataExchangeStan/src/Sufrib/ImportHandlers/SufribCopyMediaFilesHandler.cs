/*
 * When the import config asks for ExportAll media, this handler collects photo file names and
 * media numbers from every section observation in the Sufrib model. It copies those files from the
 * import file's folder into the project's Picture\Sec and Video\Sec folders. A name that resolves
 * outside either folder, or whose source file is missing, is logged as a warning and skipped.
 * HandleRequestInternal stores the context and config in fields, and CopyFiles reads them, so
 * CopyFiles depends on that method having run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers
{
    internal class SufribCopyMediaFilesHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers.GeminiCopyMediaFilesHandler";

        private DataExchangeContext m_context;
        private DataExchangeImportConfig m_config;

        public SufribCopyMediaFilesHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "SUFRIB_21");
            m_context = context;
            m_config = m_context.GetConfig<DataExchangeImportConfig>();
            // Any other setting returns before the model is read, so nothing is copied.
            if (m_config.ImportingMediaFilesType != ImportingMediaFilesType.ExportAll)
            {
                return;
            }

            var model = m_context.GetStandardModel<SufribStandardModel>();

            var pictureFilenames = new List<string>();
            var videosFilenames = new List<string>();

            // Flattens groups, then sections, then observations, so every observation is visited
            // in file order.
            var waars = model.Groups.SelectMany(f => f.Sections).SelectMany(f => f.SectionObservations);

            foreach (var warSufrib in waars)
            {
                // The null-conditional trim makes a null name behave like an empty one, so both
                // are skipped.
                var photoFileName = warSufrib.PhotoFileName?.Trim();
                if (!string.IsNullOrEmpty(photoFileName))
                {
                    pictureFilenames.Add(photoFileName);
                }

                // The trimmed media number is used directly as a file name under the video folder.
                var mediaNumber = warSufrib.MediaNumber?.Trim();
                if (!string.IsNullOrEmpty(mediaNumber))
                {
                    videosFilenames.Add(mediaNumber);
                }
            }

            CopyFiles(pictureFilenames, @"Picture\Sec");
            CopyFiles(videosFilenames, @"Video\Sec");
        }

        private void CopyFiles(IEnumerable<string> items, string subDirectory)
        {
            // Source files are looked up next to ImportFileName, so all listed media must sit in
            // that one folder.
            var importDirPath = Path.Combine(Path.GetDirectoryName(m_config.ImportFileName));
            var projectDirPath = Path.Combine(m_config.ProjectPath, subDirectory);

            // Checked once per call, before any file in the list is processed.
            Ensure.Required(
                Directory.Exists(importDirPath),
                Translation.Txt(CLASS_NAME, "SourceDirectoryExists", "Source directory not exist"));

            foreach (var fileName in items)
            {
                var sourceFilePath = Path.Combine(importDirPath, fileName);
                var destinationFilePath = Path.Combine(projectDirPath, fileName);

                // A name like "..\x.jpg", or a rooted path that Path.Combine returns unchanged,
                // resolves outside the base folder and is skipped with the raw name in the
                // warning.
                if (!IsInsideDirectory(importDirPath, sourceFilePath) || !IsInsideDirectory(projectDirPath, destinationFilePath))
                {
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "ImportMediaFileNotExists", $"Unable to copy file: '{fileName}'"));
                    continue;
                }

                if (File.Exists(sourceFilePath))
                {
                    // Overwrite is on, so importing again replaces earlier copies, and a name
                    // listed twice is simply copied twice.
                    File.Copy(sourceFilePath, destinationFilePath, true);
                }
                else
                {
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "ImportMediaFileNotExists", $"Unable to copy file: '{sourceFilePath}'"));
                }
            }
        }

        /// <summary>
        /// Both paths go through GetFullPath, and the base gets exactly one trailing separator.
        /// Without that separator, "C:\imp" would wrongly match "C:\import\a.jpg". The comparison
        /// ignores case, and an empty directory is treated as the current folder.
        /// </summary>
        private static bool IsInsideDirectory(string directory, string path)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
