/*
 * Resolves the on-disk path of a media file attached to an observation record.
 * GetMediaFile(record, type) maps the media type code to a subfolder, picks the first non-deleted
 * media row of that type, wraps it in ObservationMedia and hands it to the private overload.
 * Outside viewer license mode, the path comes straight from GetMediaFilePath. In viewer mode,
 * GetMediaFileForViewer first compares the row's target disk with the DISK marker file above the
 * project and shows a message instead when they differ. GetMediaDiskNumber separately looks up a
 * file's disk in an index file.
 */
using System;
using System.Linq;
using System.IO;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Net.Enums;

namespace TORLATIX.ValvaRia.LOGIC
{
    public static class MediaHelper
    {
        #region Constants

        /// <summary>
        /// Scope passed to Core.Translation.Msg so the wrong-disk text is looked up under this
        /// class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.MediaHelper";

        /// <summary>
        /// Semicolon-separated wildcard patterns for video extensions; AllPhotoFileTypes uses the
        /// same format for images.
        /// </summary>
        public const string AllVideoFileTypes = "*.mpg;*.mpeg;*.avi;*.mp2;*.mp4;*.wmv;*.asf";
        public const string AllPhotoFileTypes = "*.bmp;*.gif;*.jpg;*.jpeg;*.png";

        #endregion Constants

        #region Methods

        /// <summary>
        /// Determines the media file from the entity object and the observation media type
        /// </summary>
        /// <param name="record">SECOBS, NODOBS or JOBPOS entity object</param>
        /// <param name="observationMediaType">media filter type, e.g. Photo or Video</param>
        /// <returns>media file or empty string</returns>
        public static string GetMediaFile(EntityObject record, string observationMediaType)
        {
            // Every type code other than "CLI", "CL2", "CL3" and "SCA" resolves to the Picture
            // folder.
            string subFolder = "Picture";

            if (observationMediaType == "CLI" ||
                observationMediaType == "CL2" ||
                observationMediaType == "CL3")
            {
                subFolder = "Video";
            }
            else if (observationMediaType == "SCA")
            {
                subFolder = "Module\\ScanEx";
            }

            // This is an exact type comparison, so a subclass of these entity types matches no
            // branch and yields "".
            if (record.GetType().Equals(typeof(SECOBS)))
            {
                SECOBSMM obsmm = ((SECOBS)record).SECOBSMM.Where(item => ((!item.OMM_Deleted.HasValue) &&
                                                                          (item.OMM_Type == observationMediaType))).FirstOrDefault();
                // Only the first matching row is examined; if its file name is null, the result is
                // "" even when a later row has a name.
                if (obsmm != null && obsmm.OMM_FileName != null)
                {
                    return GetMediaFile(new ObservationMedia(obsmm), subFolder);
                }
            }
            else if (record.GetType().Equals(typeof (JOBPOS)))
            {
                JOBPOSMM obsmm = ((JOBPOS)record).JOBPOSMM.Where(item => ((!item.OMM_Deleted.HasValue) &&
                                                                          (item.OMM_Type == observationMediaType))).FirstOrDefault();
                if (obsmm != null && obsmm.OMM_FileName != null)
                {
                    return GetMediaFile(new ObservationMedia(obsmm), subFolder);
                }
            }
            else if (record.GetType().Equals(typeof (NODOBS)))
            {
                NODOBSMM nodObsMM = ((NODOBS)record).NODOBSMM.Where(item => ((!item.OMM_Deleted.HasValue) &&
                                                                          (item.OMM_Type == observationMediaType))).FirstOrDefault();
                if (nodObsMM != null && nodObsMM.OMM_FileName != null)
                {
                    return GetMediaFile(new ObservationMedia(nodObsMM), subFolder);
                }
            }

            // Also reached for any other entity type and when no matching row exists.
            return "";
        }

        /// <summary>
        /// Determines the disk number by the root directory in read mode
        /// </summary>
        /// <returns>the disk number (DISK1, DISK2 and so on)</returns>
        public static string GetViewerDiskNumber()
        {
            string diskNumber = "DISK1";
            // The root is two directory levels above the project path, where the DISK marker file
            // and the index file are looked for.
            string root = Path.GetFullPath(Path.Combine(WCProject.CurrentProject.ProjectPath, @"..\..\"));

            string filterDiskFile = @"DISK*";
            var diskDirectory = Directory.GetFiles(root, filterDiskFile);
            if (diskDirectory.Length > 0)
            {
                // The marker's own file name is the disk number, e.g. a file named DISK2 gives
                // "DISK2"; the first name Directory.GetFiles returns wins, and with no match the
                // result stays "DISK1".
                diskNumber = new FileInfo(diskDirectory[0]).Name;
            }

            return diskNumber;
        }

        public static string GetMediaDiskNumber(string mediaFileName, string subFolder, string folderType)
        {
            string mediaDiskNumber = "DISK1";
            string root = Path.GetFullPath(Path.Combine(WCProject.CurrentProject.ProjectPath, @"..\..\"));
            string filterIndexFile = @"*.Index.txt";

            var indexFiles = Directory.GetFiles(root, filterIndexFile);
            if (indexFiles.Length > 0)
            {
                using (StreamReader streamReader = new StreamReader(indexFiles[0]))
                {
                    string line;
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        // A line matches when it contains subFolder\Sec\name or subFolder\Nod\name
                        // anywhere, ignoring case.
                        if (line.IndexOf(subFolder + "\\Sec\\" + mediaFileName, StringComparison.CurrentCultureIgnoreCase) >= 0
                            || line.IndexOf(subFolder + "\\Nod\\" + mediaFileName, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        {
                            int idx = line.IndexOf("=");
                            // The disk is the text before the first "=", e.g. the line
                            // "DISK2=Picture\Sec\a.jpg" gives "DISK2"; with no index file or no
                            // matching line the result stays "DISK1".
                            mediaDiskNumber = line.Substring(0,idx);
                            break;
                        }
                    }
                }
            }

            return mediaDiskNumber;
        }

        #endregion Methods

        #region Helper
        //---------------------------------------------------------------------
        // HELPER
        //---------------------------------------------------------------------
        // ReSharper disable InconsistentNaming

        private static string GetMediaFile(ObservationMedia observationMedia, string subFolder)
        {
            // Any mode other than Viewer resolves the path without disk checks.
            if (TORLATIX.Net.Net.VXKeyMode != LicMode.Viewer)
            {
                return GetMediaFilePath(observationMedia, subFolder);
            }

            return GetMediaFileForViewer(observationMedia, subFolder);
        }

        private static string GetMediaFilePath(ObservationMedia observationMedia, string subFolder)
        {
            // A rooted stored path is used only if the file actually exists there.
            if (Path.IsPathRooted(observationMedia.OMM_FilePath))
            {
                string rootedPath = Path.Combine(observationMedia.OMM_FilePath, observationMedia.OMM_FileName);
                if (File.Exists(rootedPath))
                {
                    return rootedPath;
                }
            }
            // Otherwise the path is rebuilt under the project, e.g. ProjectPath\Picture\Sec\a.jpg;
            // this fallback is returned without checking that the file exists.
            return Path.Combine(WCProject.CurrentProject.ProjectPath, subFolder, observationMedia.ObsType, observationMedia.OMM_FileName);
        }

        private static string GetMediaFileForViewer(ObservationMedia observationMedia, string subFolder)
        {
            string viewerDiskNumber = GetViewerDiskNumber();

            bool noFileDisks = string.IsNullOrEmpty(observationMedia.OMM_TargetDisk);
            bool allDisks = false;
            // string.Equals compares ordinally and case-sensitively with the viewer disk name.
            bool fileOnCurrentDisk = viewerDiskNumber.Equals(observationMedia.OMM_TargetDisk);
            if (!noFileDisks)
            {
                allDisks = observationMedia.OMM_TargetDisk.Trim() == "*";
            }

            // The file counts as reachable if the row names no disk, names "*" (ignoring
            // surrounding spaces) or names the disk currently present.
            if (noFileDisks || allDisks || fileOnCurrentDisk)
            {
                return GetMediaFilePath(observationMedia, subFolder);
            }

            ShowWrongDiskMessage(observationMedia.OMM_TargetDisk);
            // Callers get "" after the user has been told which disk holds the file.
            return "";
        }

        /// <summary>
        /// Shows the pop (wrong disk mesage).
        /// Special case for singleton class.
        /// </summary>
        public static void ShowWrongDiskMessage(string targetDiskNumber)
        {
            // The target disk fills the {0} placeholder of the translated text.
            VXMessageBox.Show(Core.Translation.Msg(CLASS_NAME, "GetMediaFile_ViewerRequireDisk"
                    , "The required media file is on {0}.\nPlease insert the correct DISK and try again."
                   , targetDiskNumber)
                , TORLATIXCommon.Application.Title
                , System.Windows.Forms.MessageBoxButtons.OK
                , System.Windows.Forms.MessageBoxIcon.Asterisk
                , null);
        }

        // ReSharper restore InconsistentNaming
        #endregion helper
    }
}
