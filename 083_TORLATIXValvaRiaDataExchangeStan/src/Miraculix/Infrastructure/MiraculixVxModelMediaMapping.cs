/*
 * Creates media records for observation pictures and movies, and hands project documents to a
 * callback from the caller. Every referenced path is resolved against the directory of the import
 * file. Observation media go through MapFile, which builds a SECOBSMM, checks that the resolved
 * directory stays under the import directory, then calls the callback and adds the record to the
 * model. The caller's HashSet holds the file strings already handled for an inspection across
 * observations, so each string is mapped at most once per set.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    internal class MiraculixVxModelMediaMapping
    {
        private const string PODMOVIE = "podmovie";
        private const string PODPHOTO1 = "podphoto1";
        private const string PODPICTURE1 = "podpicture1";
        private const string PODPHOTO2 = "podphoto2";
        private const string PODPICTURE2 = "podpicture2";
        private const string DOCUMENT = "document";
        private const string FILENAME = "filename";

        public void MapMedia(MiraculixObjectData miraculixObservation, SECOBS observation, ValvariaModelImport vxModel, DataExchangeContext context, HashSet<string> mediaFileNamesForInspection, Action<DataExchangeContext, string, SECOBSMM> addMediaModel, string importFileName)
        {
            // Photo fields take precedence; the picture fields are read only when the photo field
            // is absent.
            var pictureFile1 = miraculixObservation.GetValue(PODPHOTO1) ?? miraculixObservation.GetValue(PODPICTURE1);
            var pictureFile2 = miraculixObservation.GetValue(PODPHOTO2) ?? miraculixObservation.GetValue(PODPICTURE2);
            var movieFile = miraculixObservation.GetValue(PODMOVIE);

            // The string is added to the set even when MapFile rejects its path, so a rejected
            // file is not tried again for the same set.
            if (pictureFile1 != null && !mediaFileNamesForInspection.Contains(pictureFile1.ToString()))
            {
                MapFile(observation, "PI1", pictureFile1.ToString(), vxModel, context, addMediaModel, importFileName);
                mediaFileNamesForInspection.Add(pictureFile1.ToString());
            }
            if (pictureFile2 != null && !mediaFileNamesForInspection.Contains(pictureFile2.ToString()))
            {
                MapFile(observation, "PI2", pictureFile2.ToString(), vxModel, context, addMediaModel, importFileName);
                mediaFileNamesForInspection.Add(pictureFile2.ToString());
            }
            if (movieFile != null && !mediaFileNamesForInspection.Contains(movieFile.ToString()))
            {
                MapFile(observation, "CLI", movieFile.ToString(), vxModel, context, addMediaModel, importFileName);
                mediaFileNamesForInspection.Add(movieFile.ToString());
            }
        }

        private void MapFile(SECOBS observation, string ommType, string filePath, ValvariaModelImport vxModel, DataExchangeContext context, Action<DataExchangeContext, string, SECOBSMM> addMediaModel, string importFileName)
        {
            //get filePath with OS conform path separator
            var osFilePath = filePath.Replace('\\', Path.DirectorySeparatorChar);

            // Only the last path segment is stored as the file name; the directory part is
            // resolved separately below.
            var fileName = Path.GetFileName(osFilePath);
            var omm = new SECOBSMM
            {
                OMM_PK = Guid.NewGuid(),
                OMM_FileName = fileName,
                OMM_Observation_FK = observation.OBS_PK,
                OMM_Type = ommType
            };
            var importBasePath = Path.GetDirectoryName(importFileName); // Miraculix XMLs exchange root directory is always the folder where importFile resides
            // On a system that uses / as separator, import file /data/x.xml with "media\a.jpg"
            // resolves to /data/media. "..\a.jpg" resolves to /data/.., which lies outside /data
            // and is skipped. A value with no directory part yields the import directory itself.
            var decodedFilePath = Path.Combine(importBasePath, Path.GetDirectoryName(osFilePath));
            if (!IsWithinBasePath(importBasePath, decodedFilePath))
            {
                return;
            }
            // The callback runs before the record is added, and neither happens when the path
            // check fails.
            addMediaModel(context, decodedFilePath, omm);

            vxModel.SectionMedias.Add(omm);
        }
        public void MapProjectDocuments(MiraculixObjectData miraculixData, MediaImportModel mediaModel, Action<MediaImportModel, string, string> addMediaModel, string importFileName)
        {
            if (miraculixData?.Children == null)
            {
                return;
            }

            //Get all documents
            foreach (var document in miraculixData.Children.Where(x => x.Name.Equals(DOCUMENT)))
            {
                // A document without a filename field is skipped.
                var filePath = document.GetValue(FILENAME)?.ToString();
                if (filePath == null)
                {
                    continue;
                }
                var importBasePath = Path.GetDirectoryName(importFileName); // Miraculix XMLs exchange root directory is always the folder where importFile resides
                // The raw filename value, not converted to the OS separator, is what the callback
                // receives as its third argument.
                var decodedFilePath = Path.Combine(importBasePath, Path.GetDirectoryName(filePath));
                if (!IsWithinBasePath(importBasePath, decodedFilePath))
                {
                    continue;
                }
                addMediaModel(mediaModel, decodedFilePath, filePath);
            }
        }

        /// <summary>
        /// Both paths are made absolute and given exactly one trailing separator before the prefix
        /// test, so /data2 does not count as inside /data. The comparison ignores case, and an
        /// empty path stands for the current directory.
        /// </summary>
        private static bool IsWithinBasePath(string basePath, string path)
        {
            var fullBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
