/*
 * Turns the media references in a DWA M-150 standard model into a list of files to copy, or
 * rewrites or clears them, as one step of a handler chain. HandleRequestInternal checks the
 * configuration and optionally loads generated media names as renamings. It then walks the HG and
 * KG records of the first input file according to ExportingMediaFilesType. When copying, each
 * reference is replaced by its target file name, and its source is looked up on disk or under the
 * project path. PrepareOutFilePath then places it in a category folder and a picture or video
 * subfolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    /// <summary>
    /// Derived handlers override FOTO, VIDEO and PrepareOutFilePath to change the folder layout.
    /// </summary>
    public class DwaM150MediaModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set in HandleRequestInternal; every other method reads it, so they depend on that call
        /// having run first.
        /// </summary>
        protected DataExchangeExportConfig m_config;

        private const string MP2_FILE_EXTENSION = ".MP2";
        private const string SECTIONS = "SECTIONS";
        private const string LATERALS = "LATERALS";
        private const string NODES = "NODES";

        /// <summary>
        /// Maps original media names to generated ones; it stays empty unless media renaming runs,
        /// and GetMediaFileName reads it when building output paths.
        /// </summary>
        private IDictionary<string, string> m_mediaNames = new Dictionary<string, string>();

        protected virtual string FOTO => "FOTO";

        protected virtual string VIDEO => "VIDEO";

        public DwaM150MediaModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }
        
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "DWA M-150");
            m_config = context.GetConfig<DataExchangeExportConfig>();
            var valvariaModel = context.GetValvariaModel<ValvariaModelExport>();
            var standardModel = context.GetStandardModel<DwaM150StandardModel>();

            // Output folders are derived from this path's directory, so an empty value stops the
            // handler before any media is touched.
            if (string.IsNullOrEmpty(m_config.ExportFileName))
            {
                throw new InvalidOperationException("Export file path must be provided");
            }
            
            var mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            if (m_config.ExecuteMediaRenaming)
            {
                var mediaNameCreator = new MediaNameGenerator(m_config.FileName, m_config.ConfigInfo, m_config.DatabaseConnection, valvariaModel);
                m_mediaNames = mediaNameCreator.GenerateMediaNames(m_config.RenamingPatternName);

                // Entries whose generated name is null or empty are not added, so those media keep
                // their own file name in GetTargetFileName.
                mediaModel.MediaRenamings.AddRange(
                        m_mediaNames
                        .Where(item => !string.IsNullOrEmpty(item.Value))
                        .Select(
                            item =>
                            new MediaRenamingModel
                            {
                                SourceName = item.Key,
                                TargetName = item.Value,
                            }));
            }

            // Only InputFiles[0] is processed, and only the All case stores the media model back
            // in the context; any value not listed here leaves the references unchanged.
            switch (m_config.ExportingMediaFilesType)
            {
                case ExportingMediaFilesType.All:
                    {
                        CreateMediaFileModels(standardModel.InputFiles[0].ItemsHg, mediaModel);
                        CreateMediaFileModels(standardModel.InputFiles[0].ItemsKg, mediaModel);
                        context.SetMediaModel(mediaModel);

                        break;
                    }
                // References are emptied, so the exported data points to no media file.
                case ExportingMediaFilesType.SkipMedia:
                    {
                        RemovePaths(standardModel.InputFiles[0].ItemsHg);
                        RemovePaths(standardModel.InputFiles[0].ItemsKg);
                        break;
                    }
                // References are reduced to bare, possibly renamed, file names, and no copy is
                // queued.
                case ExportingMediaFilesType.ChangeFilenames:
                    {
                        ChangeSourceFilePath(standardModel.InputFiles[0].ItemsHg, mediaModel);
                        ChangeSourceFilePath(standardModel.InputFiles[0].ItemsKg, mediaModel);

                        break;
                    }
            }
        }

        private void CreateMediaFileModels(List<DATAHG> itemsHg, MediaModel mediaModel)
        {
            var targetDirectory = Path.GetDirectoryName(m_config.ExportFileName);
            foreach (var item in itemsHg.Where(hg => hg.HI != null))
            {
                // An HG record without HG011 counts as a section and one with it as a lateral; HG
                // records are never treated as nodes.
                var isSection = string.IsNullOrEmpty(item.HG011);

                foreach (var hgHiItem in item.HI)
                {
                    // The field is overwritten with the target file name, or emptied when no name
                    // can be derived.
                    hgHiItem.HI116 = ValidateAndAddToMediaModel(hgHiItem.HI116, mediaModel, targetDirectory, isSection, false);
                    if (hgHiItem.HZ == null)
                    {
                        continue;
                    }

                    foreach (var hzItem in hgHiItem.HZ)
                    {
                        hzItem.HZ009 = ValidateAndAddToMediaModel(hzItem.HZ009, mediaModel, targetDirectory, isSection, false);
                    }
                }
            }
        }

        private void CreateMediaFileModels(List<DATAKG> itemsKg, MediaModel mediaModel)
        {   
            var targetDirectory = Path.GetDirectoryName(m_config.ExportFileName);
            foreach (var item in itemsKg.Where(kg => kg.KI != null))
            {
                foreach (var kgKiItem in item.KI)
                {
                    // KG records are always treated as nodes and never as sections.
                    kgKiItem.KI116 = ValidateAndAddToMediaModel(kgKiItem.KI116, mediaModel, targetDirectory, false, true);
                    if (kgKiItem.KZ == null)
                    {
                        continue;
                    }

                    foreach (var kzItem in kgKiItem.KZ)
                    {
                        kzItem.KZ009 = ValidateAndAddToMediaModel(kzItem.KZ009, mediaModel, targetDirectory, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the target name first and drops the reference if it is empty. Otherwise, a copy
        /// is queued only when both the source path and the output path are non-empty, yet the
        /// target name is returned either way, so a reference can hold a name whose file is not
        /// copied.
        /// </summary>
        private string ValidateAndAddToMediaModel(string item, MediaModel mediaModel, string targetDirectory, bool isSection, bool isNode)
        {
            var targetFileName = GetTargetFileName(item, mediaModel.MediaRenamings);

            if (string.IsNullOrEmpty(targetFileName))
            {
                return string.Empty;
            }

            var sourceFilePath = GetSourceFilePath(item, isNode);
            var outFilePath = PrepareOutFilePath(targetDirectory, isSection, targetFileName, isNode);

            if (!string.IsNullOrEmpty(sourceFilePath) && !string.IsNullOrEmpty(outFilePath))
            {
                mediaModel.Files.Add(new MediaFileModel { InputFile = sourceFilePath, OutputFile = outFilePath });
            }

            return targetFileName;
        }

        /// <summary>
        /// Chooses the category folder from LimitExportedData and the item kind; an empty result
        /// means that kind is excluded and no file is copied. For example, under
        /// ExportLateralsAndNodes a section item gets an empty path, a KG item goes to NODES and a
        /// lateral HG item goes to LATERALS. Enum values not listed also give an empty path.
        /// </summary>
        protected virtual string PrepareOutFilePath(string targetDirectory, bool isSection, string filename, bool isNode)
        {
            var outFile = string.Empty;
            switch (m_config.ConfigInfo.LimitExportedData)
            {
                case LimitExportedData.ExportSectionsAndNodes:
                    {
                        if (isSection)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename, SECTIONS);
                        }
                        else if (isNode)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename, NODES);
                        }

                        break;
                    }
                case LimitExportedData.ExportLateralsAndNodes:
                    {
                        if (isNode)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename, NODES);
                        }
                        else if (!isSection)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename, LATERALS);
                        }

                        break;
                    }
                case LimitExportedData.ExportSectionsAndLaterals:
                    {
                        // Node items are not sections, so in this mode they are placed under
                        // LATERALS.
                        outFile = GetMediaFilePath(targetDirectory, filename, isSection ? SECTIONS : LATERALS);
                        break;
                    }
                case LimitExportedData.ExportNodes:
                    {
                        if (isNode)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename, NODES);
                        }

                        break;
                    }
                case LimitExportedData.ExportAll:
                    {
                        if (isNode)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename, NODES);
                        }
                        else if (isSection)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename, SECTIONS);
                        }
                        else
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename, LATERALS);
                        }

                        break;
                    }
                // Every branch produces the same path, so all media go directly under the picture
                // or video folder without a category folder.
                case LimitExportedData.ExportSections:
                    {
                        if (isNode)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename);
                        }
                        else if (isSection)
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename);
                        }
                        else
                        {
                            outFile = GetMediaFilePath(targetDirectory, filename);
                        }

                        break;
                    }
            }

            return outFile;
        }

        /// <summary>
        /// Applies m_mediaNames first, then picks FOTO for files MediaHelper recognizes as pictures
        /// and VIDEO for all others, giving for example exportDir\SECTIONS\FOTO\name.jpg with the
        /// base folder names.
        /// </summary>
        private string GetMediaFilePath(string targetDirectory, string filename, string parentFolderName)
        {
            filename = GetMediaFileName(filename);

            if (!MediaHelper.IsPictureFile(filename))
            {
                return Path.Combine(targetDirectory, parentFolderName, VIDEO, filename);
            }

            return Path.Combine(targetDirectory, parentFolderName, FOTO, filename);
        }

        /// <summary>
        /// Same as the three-argument overload but without a category folder; it is protected so
        /// derived handlers can place media directly under FOTO or VIDEO.
        /// </summary>
        protected string GetMediaFilePath(string targetDirectory, string filename)
        {
            filename = GetMediaFileName(filename);

            if (!MediaHelper.IsPictureFile(filename))
            {
                return Path.Combine(targetDirectory, VIDEO, filename);
            }

            return Path.Combine(targetDirectory, FOTO, filename);
        }

        /// <summary>
        /// When the name is a key of m_mediaNames, it is replaced by the mapped name and the
        /// original extension is appended if missing: a key a.jpg mapped to X1 gives X1.jpg. Names
        /// that are not found are returned unchanged.
        /// </summary>
        private string GetMediaFileName(string filename)
        {
            if (m_mediaNames.TryGetValue(filename, out var newName))
            {
                var extension = Path.GetExtension(filename);
                filename = newName;
                if (!filename.EndsWith(extension))
                {
                    filename += extension;
                }
            }

            return filename;
        }

        private void RemovePaths(List<DATAHG> itemsHg)
        {
            foreach (var item in itemsHg)
            {
                if (item.HI != null)
                {
                    foreach (var hi in item.HI)
                    {
                        hi.HI116 = string.Empty;
                        if (hi.HZ != null)
                        {
                            foreach (var hz in hi.HZ)
                            {
                                hz.HZ009 = string.Empty;
                            }
                        }
                    }
                }
            }
        }

        private void RemovePaths(List<DATAKG> itemsKg)
        {
            foreach (var item in itemsKg)
            {
                if (item.KI != null)
                {
                    foreach (var ki in item.KI)
                    {
                        ki.KI116 = string.Empty;
                        if (ki.KZ != null)
                        {
                            foreach (var kz in ki.KZ)
                            {
                                kz.KZ009 = string.Empty;
                            }
                        }
                    }
                }
            }
        }

        private void ChangeSourceFilePath(List<DATAHG> itemsHg, MediaModel mediaModel)
        {
            foreach (var item in itemsHg)
            {
                if (item.HI != null)
                {
                    foreach (var hiItem in item.HI)
                    {
                        hiItem.HI116 = GetTargetFileName(hiItem.HI116, mediaModel.MediaRenamings);
                        if (hiItem.HZ != null)
                        {
                            foreach (var hz in hiItem.HZ)
                            {
                                hz.HZ009 = GetTargetFileName(hz.HZ009, mediaModel.MediaRenamings);
                            }
                        }
                    }
                }
            }
        }

        private void ChangeSourceFilePath(List<DATAKG> itemsKg, MediaModel mediaModel)
        {
            foreach (var item in itemsKg)
            {
                if (item.KI != null)
                {
                    foreach (var kiItem in item.KI)
                    {
                        kiItem.KI116 = GetTargetFileName(kiItem.KI116, mediaModel.MediaRenamings);
                        if (kiItem.KZ != null)
                        {
                            foreach (var kz in kiItem.KZ)
                            {
                                kz.KZ009 = GetTargetFileName(kz.KZ009, mediaModel.MediaRenamings);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An existing path is used as given. Otherwise, only the file name is kept and looked up
        /// under the project path, in Video or Picture by extension and in Nod or Sec by isNode, so
        /// laterals use Sec. For example, a missing C:\old\clip.MPG for a section becomes
        /// ProjectPath\Video\Sec\clip.MPG.
        /// </summary>
        private string GetSourceFilePath(string photoFileName, bool isNode)
        {
            if (File.Exists(photoFileName))
            {
                return photoFileName;
            }

            var pathPart = string.Empty;
            // Anything not classified as a clip, unknown types included, is looked for in the
            // Picture folders.
            if (GetSecObsMmType(photoFileName) == "CLI")
            {
                pathPart = isNode ? @"Video\Nod" : @"Video\Sec";
            }
            else
            {
                pathPart = isNode ? @"Picture\Nod" : @"Picture\Sec";
            }
            
            return Path.Combine(m_config.ProjectPath, pathPart, Path.GetFileName(photoFileName));
        }

        /// <summary>
        /// Matches the reference string exactly against SourceName and takes the first match. The
        /// renamed name is used only when renaming is enabled and a match exists; otherwise the
        /// reference's own file name is used. Path.GetFileName strips any directory from the
        /// result.
        /// </summary>
        private string GetTargetFileName(string photoFileName, IEnumerable<MediaRenamingModel> mediaModel)
        {
            var rename = mediaModel.FirstOrDefault(f => f.SourceName == photoFileName);
            return Path.GetFileName(m_config.ExecuteMediaRenaming && rename != null ? rename.TargetName : Path.GetFileName(photoFileName));
        }

        /// <summary>
        /// Classifies a file name by its extension, ignoring case: PI1 for the listed picture
        /// formats, CLI for the listed video formats and UKN otherwise. Names that are blank,
        /// contain no dot or are shorter than four characters give UKN before the extension is
        /// read, so a.mp4 yields CLI while x.j yields UKN.
        /// </summary>
        private string GetSecObsMmType(string mediaType)
        {
            if (string.IsNullOrWhiteSpace(mediaType) || mediaType.Length < MP2_FILE_EXTENSION.Length || !mediaType.Contains("."))
            {
                return "UKN";
            }

            // The extension is the text after the last dot, so clip.old.avi is read as AVI.
            switch (mediaType.Substring(mediaType.LastIndexOf(".", StringComparison.InvariantCulture) + 1).ToUpperInvariant())
            {
                case "JPG":
                case "JPEG":
                case "BMP":
                case "GIF":
                    return "PI1";
                case "MPG":
                case "AVI":
                case "MP4":
                case "MP2":
                case "WMF":
                case "WMV":
                    return "CLI";
                default:
                    return "UKN";
            }
        }
    }
}
