/*
 * Works out where a scan's files live and keeps the node form in step after a scan is attached.
 * GetScanSourceDirectory maps a scan export file to its images folder using the fixed project
 * layout. CopyRelatedTxtFileIfExists carries a text sidecar along with a copied video.
 * GetDirectorySize totals bytes on disk. RefreshUiAfterAttachScan reacts to an AttachScanResult.
 */
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal static class AttachScanHelpers
    {
        /// <summary>
        /// Expects a layout like P\scans\S\...EXPORT.X3D and returns P\images\S if that folder
        /// exists; for example C:\p\scans\s1\EXPORT.X3D gives C:\p\images\s1. Any mismatch or
        /// missing level returns null. The "scans" name check is case-sensitive.
        /// </summary>
        public static string GetScanSourceDirectory(string x3dFilePath)
        {
            if (!CleverScanHelpers.IsCleverScanFile(x3dFilePath))
            {
                return null;
            }

            var exportDirectory = new DirectoryInfo(Path.GetDirectoryName(x3dFilePath));
            var scanDirName = exportDirectory.Name;
            var parentFolder = exportDirectory.Parent;
            if (parentFolder == null)
            {
                return null;
            }

            var isScansDirectory = string.Equals(exportDirectory.Parent.Name, "scans");
            if (!isScansDirectory)
            {
                // not a scan directory, so we can't figure out where the images are
                return null;
            }

            var projectFolder = parentFolder.Parent;
            if (projectFolder == null)
            {
                return null;
            }

            var scanDirectory = Path.Combine(projectFolder.FullName, "images", scanDirName);
            if (!Directory.Exists(scanDirectory))
            {
                return null;
            }

            return scanDirectory;
        }

        /// <summary>
        /// The sidecar keeps the video's base name with a .txt extension. File.Copy without an
        /// overwrite flag throws if the target text file already exists.
        /// </summary>
        public static void CopyRelatedTxtFileIfExists(string sourceVideoPath, string targetVideoPath)
        {
            var txtPath = Path.ChangeExtension(sourceVideoPath, "txt");
            var newTargetPath = Path.ChangeExtension(targetVideoPath, "txt");

            if (File.Exists(txtPath))
            {
                File.Copy(txtPath, newTargetPath);
            }
        }

        /// <summary>
        /// Sums file lengths in bytes across all subfolders. Returns 0 for a blank path or a folder
        /// that does not exist.
        /// </summary>
        public static long GetDirectorySize(string directory)
        {
            if (string.IsNullOrWhiteSpace(directory))
            {
                return 0;
            }

            var di = new DirectoryInfo(directory);

            return di.Exists ? di.EnumerateFiles("*.*", SearchOption.AllDirectories).Sum(file => file.Length) : 0;
        }

        /// <summary>
        /// Failed results change nothing. An added node is selected, and that ends the refresh. An
        /// added inspection without a new node also leaves the form untouched.
        /// </summary>
        public static void RefreshUiAfterAttachScan(AttachScanResult result)
        {
            if (!result.IsSuccess())
                return;

            var nodeForm = TORLATIX.ValvaRia.WCProject.CurrentProject.NodeForm as NodeForm;
            if (nodeForm == null)
                return;

            if (result.WasNodeAdded)
            {
                // a node was just added, so we need to fetch it and its scan here
                var node = result.Context.Node;
                nodeForm.TrySelectNode(node);
                return;
            }

            if (!result.WasInspectionAdded)
            {
                // no new inspection or node was added, only the observations need reloading
                nodeForm.Model.GetObservations();
                nodeForm.Model.ObservationId = result.Context.Observation.OBS_PK;
            }
        }
    }
}
