/*
 * Handles the media files referenced by an imported model according to the configured mode. Skip
 * leaves the files in place and only warns about missing ones, clear empties the media lists, and
 * any other value copies section media, node media and documents into the project folder.
 * HandleRequestInternal stores the context and the import config in fields before dispatching, and
 * the helper methods read those fields, so they only work after that call. Source paths are
 * resolved against the folder of the import file. Each copy gets a unique name in a type-specific
 * subfolder, and the model item is updated to that name before the copy.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ImportHandlers
{
    public class InterlisMediaImportingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set by HandleRequestInternal on each request; the helper methods read ImportFileName and
        /// ProjectPath from it.
        /// </summary>
        private DataExchangeImportConfig m_config;
        private DataExchangeContext m_context;

        public InterlisMediaImportingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            m_config = context.GetConfig<DataExchangeImportConfig>();
            var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();
            switch (m_config.ImportingMediaFilesType)
            {
                case ImportingMediaFilesType.skip:
                    SkipCopyMediaFiles(valvariaModel);
                    break;
                case ImportingMediaFilesType.clear:
                    this.ClearMediaItems(valvariaModel);
                    break;
                default:
                    CopyAllMediaToProjectCatalog(valvariaModel);
                    break;
            }
      
        }

        private void SkipCopyMediaFiles(ValvariaModelImport valvariaModel)
        {
            var importFileInfo = new FileInfo(m_config.ImportFileName);
            if (valvariaModel.SectionMedias != null)
            {
                foreach (SECOBSMM mm in valvariaModel.SectionMedias)
                {
                    // Leading slashes are trimmed from the stored relative path so that
                    // Path.Combine appends it to the import folder instead of treating it as
                    // rooted, and a null path adds nothing. For example, folder "C:\imp", path
                    // "\pics" and name "a.jpg" give "C:\imp\pics\a.jpg".
                    var filePath = Path.Combine(Path.Combine(importFileInfo.DirectoryName, mm.OMM_FilePath?.TrimStart('\\', '/') ?? string.Empty), mm.OMM_FileName);
                    // The path is cleared whether or not the file exists; a missing file only
                    // raises a warning.
                    mm.OMM_FilePath = null;
                    if (!File.Exists(filePath))
                    {
						m_context.LogWarning(String.Format("File '{0}' not exist", filePath));
                    }
                }
            }
            if (valvariaModel.NodeObservationMedias != null)
            {
                foreach (NODOBSMM mm in valvariaModel.NodeObservationMedias)
                {
                    var filePath = Path.Combine(Path.Combine(importFileInfo.DirectoryName, mm.OMM_FilePath?.TrimStart('\\', '/') ?? string.Empty), mm.OMM_FileName);
                    mm.OMM_FilePath = null;
                    if (!File.Exists(filePath))
                    {
                        m_context.LogWarning(String.Format("File '{0}' not exist", filePath));
                    }
                }
            }
        }

        private void ClearMediaItems(ValvariaModelImport valvariaModel)
        {
            // Both lists are replaced with new empty lists rather than set to null.
            valvariaModel.NodeObservationMedias = new System.Collections.Generic.List<NODOBSMM>();
            valvariaModel.SectionMedias = new System.Collections.Generic.List<SECOBSMM>();
        }

        private void CopyAllMediaToProjectCatalog(ValvariaModelImport valvariaModel)
        {
            var importFileInfo = new FileInfo(m_config.ImportFileName);
            if (valvariaModel.SectionMedias != null)
            {
                foreach (SECOBSMM mm in valvariaModel.SectionMedias)
                {
                    var sourceFilePath = Path.Combine(Path.Combine(importFileInfo.DirectoryName, mm.OMM_FilePath?.TrimStart('\\', '/') ?? string.Empty), mm.OMM_FileName);
                    // A path that resolves outside the import folder, for example through "..", is
                    // logged and skipped, and that item is left unchanged.
                    if (!IsInsideDirectory(importFileInfo.DirectoryName, sourceFilePath))
                    {
                        m_context.LogWarning(String.Format("File '{0}' is outside of the import folder", sourceFilePath));
                        continue;
                    }
                    if (File.Exists(sourceFilePath))
                    {
                        // Only items whose file exists are rewritten: the path is cleared and the
                        // name is replaced by the unique name chosen in the target folder.
                        mm.OMM_FilePath = null;
                        string fileName;
                        var destinationPath = GetDestinationPath(mm.OMM_Type, mm.OMM_FileName, true, out fileName);
                        mm.OMM_FileName = fileName;
                        File.Copy(sourceFilePath, destinationPath, overwrite: true);
                    }
                    else
                    {
                        m_context.LogWarning(String.Format("File '{0}' not exist", sourceFilePath));
                    }
                }
            }
            if (valvariaModel.NodeObservationMedias != null)
            {
                foreach (NODOBSMM mm in valvariaModel.NodeObservationMedias)
                {
                    var sourceFilePath = Path.Combine(Path.Combine(importFileInfo.DirectoryName, mm.OMM_FilePath?.TrimStart('\\', '/') ?? string.Empty), mm.OMM_FileName);
                    if (!IsInsideDirectory(importFileInfo.DirectoryName, sourceFilePath))
                    {
                        m_context.LogWarning(String.Format("File '{0}' is outside of the import folder", sourceFilePath));
                        continue;
                    }
                    if (File.Exists(sourceFilePath))
                    {
                        mm.OMM_FilePath = null;
                        string fileName;
                        // Node media pass false, so their pictures and videos go to the Nod
                        // subfolders.
                        var destinationPath = GetDestinationPath(mm.OMM_Type, mm.OMM_FileName, false, out fileName);
                        mm.OMM_FileName = fileName;
                        File.Copy(sourceFilePath, destinationPath, overwrite: true);
                    }
                    else
                    {
                       m_context.LogWarning(String.Format("File '{0}' not exist", sourceFilePath));
                    }
                }
            }
            if (valvariaModel.Documents != null)
            {
                foreach (DOCU docu in valvariaModel.Documents)
                {
                    var sourceFilePath = Path.Combine(Path.Combine(importFileInfo.DirectoryName, docu.DOC_FilePath?.TrimStart('\\', '/') ?? string.Empty), docu.DOC_FileName);
                    if (!IsInsideDirectory(importFileInfo.DirectoryName, sourceFilePath))
                    {
                        m_context.LogWarning(String.Format("File '{0}' is outside of the import folder", sourceFilePath));
                        continue;
                    }
                    if (File.Exists(sourceFilePath))
                    {
                        string fileName;
                        var destinationPath = GetDestinationPath(docu.DOC_Type, docu.DOC_FileName, true, out fileName);
                        // Unlike media items, documents keep a path: the full destination path,
                        // stored together with the file name, which may have been renamed.
                        docu.DOC_FilePath = destinationPath;
                        docu.DOC_FileName = fileName;
                        File.Copy(sourceFilePath, destinationPath, overwrite: true);
                    }
                    else
                    {
                        m_context.LogWarning(String.Format("File '{0}' not exist", sourceFilePath));
                    }
                }
            }
        }

        /// <summary>
        /// isSection selects the Sec or Nod folder for pictures and videos;
        /// unknown non-DOC types go to the project root.
        /// </summary>
        private string GetDestinationPath(string mediaType, string ommFileName, bool isSection, out string fileName)
        {
            var relativePath = string.Empty;

            switch (mediaType)
            {
                case InterlisConst.ValvariaMediaPictureType1:
                case InterlisConst.ValvariaMediaPictureType2:
                    // For example, type PI1 resolves to ProjectPath\Picture\Sec for a section and
                    // to ProjectPath\Picture\Nod for a node.
                    relativePath = isSection ? @"Picture\Sec" : @"Picture\Nod";
                    break;

                case InterlisConst.ValvariaMediaVideoType:
                    relativePath = isSection ? @"Video\Sec" : @"Video\Nod";
                    break;

                case InterlisConst.ValvariaMediaPanoramoType:
                    // Panorama media use one folder for both sections and nodes.
                    relativePath = @"Module\ScanEx";
                    break;

                default:
                    // Any type starting with "DOC" goes to Misc\Docu; the null check sends a null
                    // type to the project root instead of throwing.
                    if (mediaType?.StartsWith("DOC") == true)
                    {
                        relativePath = @"Misc\Docu";
                    }
                    break;
            }

            var destinationDirectory = Path.Combine(this.m_config.ProjectPath, relativePath);
            return GetNewDestinationPathIfFileExists(destinationDirectory, ommFileName, out fileName);
        }

        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            // The base is made absolute, its trailing separators are removed and exactly one is
            // added back, so "C:\imp" does not match a sibling such as "C:\import2\a.jpg". An
            // empty base stands for the current directory, and the comparison ignores case.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private string GetNewDestinationPathIfFileExists(string destinationDirectory, string fileName, out string newFileName)
        {
            // Any folder part of the stored name is dropped, so only the bare file name is placed
            // in the target folder.
            fileName = Path.GetFileName(fileName);
            newFileName = fileName;
            var originalName = Path.GetFileNameWithoutExtension(fileName);
            var extension = Path.GetExtension(fileName);

            var destinationPath = Path.Combine(destinationDirectory, fileName);

            int i = 1;
            // Adds a counter before the extension until the name is free: when "a.jpg" and
            // "a_1.jpg" are taken, the result is "a_2.jpg".
            while (File.Exists(destinationPath))
            {
                newFileName = string.Format("{0}_{1}{2}", originalName, i, extension);
                destinationPath = Path.Combine(destinationDirectory, newFileName);
                ++i;
            }
            return destinationPath;
        }
    }
}
