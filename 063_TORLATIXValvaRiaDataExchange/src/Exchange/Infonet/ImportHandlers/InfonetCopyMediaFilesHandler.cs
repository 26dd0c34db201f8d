/*
 * Copies the photo files named by parsed Infonet observations from the folder that holds the
 * import file into the project's Picture\Sec folder. It reads the InfonetStandardModel that an
 * earlier handler in the chain has put on the context, such as the one set by
 * InfonetModelParsingHandler. Each photo name is resolved against both folders, and it is skipped
 * if either resolved path leaves its folder. A source file that is missing is ignored, and an
 * existing target file is overwritten.
 */
using System;
using System.IO;

using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ImportHandlers
{
    internal class InfonetCopyMediaFilesHandler : DataExchangeHandler
    {
        /// <summary>
        /// Both fields are reassigned on every request, so they only hold that request's context
        /// and config.
        /// </summary>
        private DataExchangeContext m_context;
        private DataExchangeImportConfigInfonet m_config;

        public InfonetCopyMediaFilesHandler(DataExchangeHandler successor)
            : base(successor)
        {

        }



        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            this.EnsureStandardIsValid(context, "INFONET");

            m_context = context;
            m_config = m_context.GetConfig<DataExchangeImportConfigInfonet>();

            string mediaFolderPath = Path.Combine(m_config.ProjectPath, @"Picture\Sec");

            var infonetModel = context.GetStandardModel<InfonetStandardModel>();

            // The destination folder is never created here; if it is missing, nothing is copied.
            if (infonetModel.Observations == null || infonetModel.Observations.Count == 0 || !Directory.Exists(mediaFolderPath))
            {
                //noting to copy or exportFolder doesn't exist
                return;
            }

            FileInfo fileInfo = new FileInfo(m_config.ImportFileName);

            foreach (var observation in infonetModel.Observations)
            {
                // DirectoryName is null when the import file sits at a filesystem root, and then
                // every photo is skipped.
                if (!string.IsNullOrEmpty(observation.PhotoFileName) && fileInfo.DirectoryName != null)
                {
                    string exportedFile = Path.Combine(mediaFolderPath, observation.PhotoFileName);
                    string importFile = Path.Combine(fileInfo.DirectoryName, observation.PhotoFileName);

                    // For example, a PhotoFileName of "..\a.jpg" resolves outside the folder and
                    // the observation is skipped.
                    if (!IsInsideFolder(mediaFolderPath, exportedFile) || !IsInsideFolder(fileInfo.DirectoryName, importFile))
                    {
                        continue;
                    }

                    if (File.Exists(importFile))
                    {
                        File.Copy(importFile, exportedFile, true);
                    }
                }
            }
        }

        /// <summary>
        /// A separator is appended before the prefix test so that a folder "C:\Pic" does not match
        /// "C:\Pictures\a.jpg". The comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
