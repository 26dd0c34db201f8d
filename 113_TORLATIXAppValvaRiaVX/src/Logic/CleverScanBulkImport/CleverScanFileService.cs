/*
 * Finds scans, each marked by an "export.x3d" file, either inside a zip archive or anywhere under
 * a directory tree, and turns each one into a CleverScanScanInfo. GetScans checks whether the path
 * is a file or a directory to pick the source, and returns an empty set when it is neither. The
 * scan's parent folder name becomes both scan and manhole name. The size text adds that folder to
 * a matching "images/<name>" folder. Both readers are lazy iterators, so the zip archive is open
 * only while the results are being enumerated, and sizes are computed during enumeration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport
{
    class CleverScanFileService
    {
        internal IEnumerable<CleverScanScanInfo> GetScans(string path)
        {
            IEnumerable<CleverScanScanInfo> scans;
            if (File.Exists(path))
            {
                scans = GetScansFromZip(path);
            }
            else if (Directory.Exists(path))
            {
                scans = GetScansFromDirectory(path);
            }
            else
            {
                scans = new CleverScanScanInfo[0];
            }
            // Keeps only the first scan for each manhole name, in file system or archive entry
            // order, so a second folder with the same name is dropped; like the readers, this is
            // deferred until enumerated.
            return scans.GroupBy(x => x.ManholeName).Select(group => group.First());
        }


        private IEnumerable<CleverScanScanInfo> GetScansFromDirectory(string path)
        {
            var directory = new DirectoryInfo(path);
            // The search is recursive, so any directory at any depth that holds export.x3d counts
            // as one scan.
            var files = directory.GetFiles("export.x3d", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                var imageDir = file.Directory;
                var csfile = new CleverScanScanInfo()
                {
                    ScanDate = file.LastWriteTime,
                    ManholeName = imageDir.Name,
                    ScanSize = GetSizeText(imageDir),
                    ScanName = imageDir.Name,
                    ScanPath = file.FullName,
                };
                yield return csfile;
            }
        }

        private IEnumerable<CleverScanScanInfo> GetScansFromZip(string zipFilePath)
        {
            // A file that does not end in ".zip" (compared in lower case) yields nothing, so
            // GetScans returns an empty set for other existing files.
            if (System.IO.File.Exists(zipFilePath) && zipFilePath.ToLower().EndsWith(".zip"))
            {
                // Because this is an iterator, the stream and archive stay open until enumeration
                // finishes or the enumerator is disposed.
                using (FileStream zipToOpen = new FileStream(path: zipFilePath, mode: FileMode.Open, access: FileAccess.Read))
                {
                    using (var archive = new ZipArchive(zipToOpen, ZipArchiveMode.Read))
                    {
                        foreach (var ent in archive.Entries)
                        {
                            if (ent.FullName.EndsWith("export.x3d"))
                            {
                                var parts = ent.FullName.Split('/');
                                // Zip entry names use "/" separators, and an entry at the archive
                                // root has no parent folder, so it is skipped. Example:
                                // "scans/MH1/export.x3d" gives startPath "scans/MH1", mhName "MH1"
                                // and imagesPath "images/MH1", taken from the archive root.
                                if (parts.Length > 1)
                                {
                                    var startPath = string.Join("/", parts.Take(parts.Length - 1));
                                    var mhName = parts[parts.Length - 2];
                                    var imagesPath = "images/" + mhName;
                                    var csfile = new CleverScanScanInfo()
                                    {
                                        IsZipFile = true,
                                        ScanDate = ent.LastWriteTime.DateTime,
                                        ManholeName = mhName,
                                        ScanSize = GetZipSize(archive, startPath, imagesPath),
                                        ScanName = mhName,
                                        ZipFilePath = zipFilePath,
                                        ScanPath = ent.FullName,
                                    };
                                    yield return csfile;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums uncompressed entry lengths under the scan folder and the matching images folder.
        /// Matching is by whole folder, so "MH1" does not count entries under "MH10".
        /// </summary>
        public string GetZipSize(ZipArchive archive, string startPath, string imagesPath)
        {
            long size = 0L;
            // Every entry is checked for each scan, so the work grows with entries times scans.
            foreach (var ent in archive.Entries)
            {
                if (ent.FullName.StartsWith(startPath + "/") || ent.FullName.StartsWith(imagesPath + "/"))
                {
                    size += ent.Length;
                }
            }
            return size.ToSizeString();
        }

        /// <summary>
        /// The images folder is looked up beside the scan folder, under the same parent. Example:
        /// C:\data\MH1 also counts C:\data\images\MH1 when it exists.
        /// </summary>
        public static string GetSizeText(DirectoryInfo directory)
        {
            var size = GetSize(directory);
            var imagesDir = new DirectoryInfo(Path.Combine(directory.Parent.FullName, "images", directory.Name));
            if (imagesDir.Exists)
            {
                size += GetSize(imagesDir);
            }
            return size.ToSizeString();
        }

        /// <summary>
        /// Adds file lengths depth-first through all subdirectories.
        /// </summary>
        public static long GetSize(DirectoryInfo directory)
        {
            long size = 0;
            var files = directory.GetFiles();
            foreach (var file in files)
            {
                size += file.Length;
            }
            foreach (var dir in directory.GetDirectories())
            {
                size += GetSize(dir);
            }
            return size;
        }
    }
}
