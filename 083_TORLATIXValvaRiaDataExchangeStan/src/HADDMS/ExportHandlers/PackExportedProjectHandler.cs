/*
 * Packs an export folder into a zip named after the job and then tidies the folder. Shape-related
 * files from the top level of the folder, and media files flagged as used during export, go into
 * the archive. Documents and validation logs are then copied from the project's Misc folders into
 * the export folder. A final pass over the folder deletes every file that none of the keep checks
 * match. The zip count from the first stage decides whether the new zip itself survives that pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public class PackExportedProjectHandler : DataExchangeHandler
    {
        private DataExchangeGisExportConfig _config;
        private ValvariaModelExport _model;
        private MediaModel _mediaModel;
        private const string DXF_EXTENSION = ".dxf";
        private const string DATABASE_DIRECTORY = "DB";
        private const string SHX_EXTENSION = ".shx";

        public PackExportedProjectHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<DataExchangeGisExportConfig>();
            _model = context.GetValvariaModel<ValvariaModelExport>();
            _mediaModel = context.GetMediaModel<MediaModel>();
            PackProject();
        }

        private void PackProject()
        {
            // Extensions are compared exactly, so ".SHP" is not archived.
            var shapeFilesExtensions = new[] { SHX_EXTENSION, ".shp", ".dbf", ".tab", ".csv" };
            // ExportFileName is used as a folder; GetFiles lists only its top level.
            var dir = new DirectoryInfo(_config.ExportFileName);
            var files = dir.GetFiles();
            var filesArchivedCount = 0;

            // Tracks entry names, so a second media file with an OutputFile already written is
            // skipped and the first one wins.
            var archivedItems = new HashSet<string>();
            // A zip of the same name already in the export folder is overwritten.
            using (var fileStream = new FileStream(GetZipName(), FileMode.Create))
            {
                // leaveOpen is true so the archive, disposed first, can write its directory to the
                // stream; the outer using then closes the file.
                using (var ziparchive = new ZipArchive(fileStream, ZipArchiveMode.Create, true))
                {
                    foreach (var item in files.Where(x => shapeFilesExtensions.Contains(x.Extension)))
                    {
                        ziparchive.CreateEntryFromFile(item.FullName, item.Name);
                        // Counts every entry written; a zip with no entries is removed by the
                        // cleanup below.
                        filesArchivedCount += 1;
                    }

                    foreach (var item in _mediaModel.Files.Where(x => x.UsedDuringExport))
                    {
                        if (archivedItems.Contains(item.OutputFile))
                        {
                            continue;
                        }

                        ziparchive.CreateEntryFromFile(item.InputFile, item.OutputFile);
                        archivedItems.Add(item.OutputFile);
                        filesArchivedCount += 1;
                    }
                }
            }

            // Documents already archived as media (matched by full input path) are not copied
            // again.
            var srcDoc = new HashSet<string>(_mediaModel.Files.Where(x => x.UsedDuringExport).Select(x => x.InputFile));
            var copiedFiles = new HashSet<string>();
            foreach (var file in GetDocumentFiles())
            {
                if (srcDoc.Contains(file.FullName))
                    continue;
                
                // A file of that name already in the export folder is overwritten.
                copiedFiles.Add(file.CopyTo(Path.Combine(dir.FullName, file.Name), true).FullName);
            }
            
            foreach (var file in GetLogFiles())
            {
                // Log names have spaces replaced, e.g. "Check run 1.txt" is copied as
                // "Check_run_1.txt".
                copiedFiles.Add(file.CopyTo(Path.Combine(dir.FullName, FileNameToDdmsFormat(file.Name)), true).FullName);
            }

            // Any file not matched by one of these checks is deleted, including the shape files
            // just zipped; the copied documents and logs are kept.
            foreach (var file in dir.GetFiles())
            {
                if (copiedFiles.Contains(file.FullName))
                {
                    continue;
                }
                if (ZipCreatedInPreviousExportCycle(file))
                {
                    continue;
                }

                if (CurrentZipContainesFiles(file, filesArchivedCount))
                {
                    continue;
                }

                if (IsDxfPlan(file))
                {
                    continue;
                }

                if (IsDBFile(file))
                {
                    continue;
                }

                File.Delete(file.FullName);
            }
        }

        /// <summary>
        /// With JobNumber "J100", "Old.zip" is kept here but "J100.zip" is not; when JobNumber is
        /// null every zip is kept, because no file name equals null.
        /// </summary>
        private bool ZipCreatedInPreviousExportCycle(FileInfo file)
        {
            return file.Extension.ToLower() == ".zip" && Path.GetFileNameWithoutExtension(file.FullName) != _config.JobNumber;
        }

        /// <summary>
        /// "J100.zip" is kept only when at least one entry was written into it.
        /// </summary>
        private bool CurrentZipContainesFiles(FileInfo file, int filesArchivedCount)
        {
            return file.Extension.ToLower() == ".zip" && filesArchivedCount > 0 && Path.GetFileNameWithoutExtension(file.FullName) == _config.JobNumber;
        }

        private bool IsDxfPlan(FileInfo file)
        {
            return file.Extension.ToLower() == DXF_EXTENSION;
        }

        private bool IsDBFile(FileInfo file)
        {
            return file.DirectoryName == DATABASE_DIRECTORY;
        }

        private IEnumerable<FileInfo> GetLogFiles()
        {
            // Validation logs are .txt files under ProjectPath\Misc\Validation, searched
            // recursively; a missing folder yields nothing.
            var logDir = new DirectoryInfo(Path.Combine(_config.ProjectPath, "Misc", "Validation"));
            if (!logDir.Exists)
            {
                return Array.Empty<FileInfo>();
            }

            return GetFilesByExtensions(logDir, ".txt");
        }

        private IEnumerable<FileInfo> GetDocumentFiles()
        {
            var docDir = new DirectoryInfo(Path.Combine(_config.ProjectPath, "Misc", "Docu"));
            if (!docDir.Exists)
            {
                return Array.Empty<FileInfo>();
            }

            // Subfolders are searched too; two files of the same name overwrite each other in the
            // export folder, so the last one copied wins.
            return GetFilesByExtensions(docDir, ".pdf", ".txt", ".doc", ".docx", ".xls", ".xlsx");
        }

        private string FileNameToDdmsFormat(string name)
        {
            return name.Replace(' ', '_');
        }

        private string GetZipName()
        {
            // Falls back in order to the configured JobNumber, the first job's JOB_Number, the
            // first project's PRJ_Key and the export folder's name. For example, with no
            // JobNumber, no jobs and project key "P7", the result is "<export folder>\P7.zip".
            var zipName = _config.JobNumber ??
                          _model.Jobs.FirstOrDefault()?.JOB_Number ??
                          _model.Projects.FirstOrDefault()?.PRJ_Key ??
                          new DirectoryInfo(_config.ExportFileName).Name;
            zipName += ".zip";
            return Path.Combine(_config.ExportFileName, zipName);
        }

        private IEnumerable<FileInfo> GetFilesByExtensions(DirectoryInfo dir, params string[] extensions)
        {
            // Extension matching is exact and case-sensitive, so "report.PDF" is not returned.
            return dir.EnumerateFiles("*", SearchOption.AllDirectories).Where(f => extensions.Contains(f.Extension));
        }

    }
}
