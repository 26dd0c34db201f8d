/*
 * Imports a scan file together with its video. The video name is read from the scan file, and the
 * video and its .txt metadata are copied into the project's Video subfolder under a new unique
 * name. The SIDESCAN image folder and the scan file itself are then copied to the target
 * directory, and the copied scan file is rewritten to point at the new video name. The video is
 * handled first, so a missing video, a missing metadata file or a cancelled dialog stops the
 * import before anything is written to the target directory.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;

using System.IO;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.SplashScreen;
using static TORLATIX.ValvaRia.WCProject;

#endregion

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ScanEx
{
    class ImportRppScan
    {
        #region Constants

        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.ScanEx.ImportRppScan";

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns Imported false when the video step yields an empty path. On success, VideoPath
        /// is the full path of the copied video and ScanFilePath is the target directory, not the
        /// scan file.
        /// </summary>
        public static ImportRppScanResult Import(Form parentForm, FileHandler fileFrom, string pathTo,
                                                 FileInfo file, ProgressNotification progress,
                                                 FileHandler.CopyProgressRoutine copyProgressHandler, string subFolder, string mainObjectKey)
        {
            var result = new ImportRppScanResult();
            var videoName = GetVideoName(fileFrom);
            var source = new FileInfo(file.FullName);

            progress.ProgressStart(0, Translation.Txt(
                                          CLASS_NAME,
                                          "SelectExternalMediaFile_CopyFileProgress",
                                          "Import file '{0}'",
                                          fileFrom.Filename));

            var copyResult = CopyVideoFile(parentForm, videoName, source.Directory, subFolder, mainObjectKey, copyProgressHandler);

            if (copyResult == string.Empty)
            {
                result.Imported = false;
                return result;
            }
            
            if (!Directory.Exists(pathTo))
            {
                Directory.CreateDirectory(pathTo);
            }

            CopyScans(source.DirectoryName, pathTo, progress);

            var destinationFilePath = Path.Combine(pathTo, file.Name);
            // The scan file is copied with overwrite on, so a file of the same name already in the
            // target directory is replaced.
            fileFrom.CopyTo(destinationFilePath, true, copyProgressHandler);

            // Only the file name of the copied video is written, not its full path.
            UpdateVideoPath(destinationFilePath, new FileInfo(copyResult).Name);

            result.Imported = true;
            result.VideoPath = copyResult;
            result.ScanFilePath = pathTo;
            // Every empty return in CopyVideoFile happens before the loading box is shown, so only
            // this successful path has to close it.
            LoadingBoxGateway.Close(false);

            return result;
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Copy video file that is mentioned in scan file, together with its txt metadata file
        /// </summary>
        private static string CopyVideoFile(Form parentForm, string videoName, DirectoryInfo scanDirectory, string subFolder, string mainObjectKey, FileHandler.CopyProgressRoutine copyProgressHandler)
        {
            // Looks first next to the scan file, then in a Video folder two levels above it, and
            // finally asks the user to pick a file.
            var sourcePath = Path.Combine(scanDirectory.FullName, videoName);

            if (!File.Exists(sourcePath))
            {
                sourcePath = Path.Combine(scanDirectory.FullName, @"..\..\Video", videoName);
            }

            if (!File.Exists(sourcePath))
            {
                VXMessageBox.Show(Translation.Txt(
                    CLASS_NAME,
                    "MissingVideoFile",
                    "Missing video file.\nPlease select video for scan."));

                sourcePath = string.Empty;

                var filterVideoFiles = Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllVideoFiles", "All video files");
                var filterAllFiles = Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_AllFiles", "All files");

                // The format puts the extension list at index 2, which gives "All video
                // files|*.mpg;...;*.asf|All files (*.*)|*.*" with the default texts.
                using (var fileDialog = new OpenFileDialog
                {
                    Title = Translation.Txt(CLASS_NAME, "SelectExternalMediaFile_SelectVideo", "Select video file"),
                    Filter = string.Format("{0}|{2}|{1} (*.*)|*.*", filterVideoFiles, filterAllFiles, "*.mpg;*.mpeg;*.avi;*.mp2;*.mp4;*.wmv;*.asf"),
                    InitialDirectory = scanDirectory.FullName
                })
                {
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        sourcePath = fileDialog.FileName;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            var source = new FileInfo(sourcePath);
            // Checks the path whichever way it was found; a missing file ends the import with an
            // empty result.
            if (!source.Exists)
            {
                return string.Empty;
            }

            // For "dive.avi" the name without extension is "dive", so the metadata file looked for
            // is "dive.txt" in the same folder.
            var filenameWithoutExtension = source.Name.Substring(0, source.Name.Length - source.Extension.Length);
            var sourceMetadataFile = new FileInfo(Path.Combine(source.Directory.FullName, $"{filenameWithoutExtension}.txt"));
            if (!sourceMetadataFile.Exists)
            {
                VXMessageBox.Show(Translation.Txt(
                    CLASS_NAME,
                    "MissingTxtFile",
                    "Missing file {0}.\nImport aborted.",
                    sourceMetadataFile.FullName
                    ));

                return string.Empty;
            }

            LoadingBoxGateway.Show(parentForm, Translation.Txt(CLASS_NAME, "CopyingScanData", "Copying scan data"), 0);

            var destPath = Path.Combine(CurrentProject.ProjectPath, "Video", subFolder);
            // The key and a new GUID form one base name shared by the video and its metadata. For
            // example, the key "K7" gives "K7<guid>.txt" and "K7<guid>.avi", and the GUID keeps
            // repeated imports from colliding.
            var newGuid = mainObjectKey + Guid.NewGuid().ToString();
            var destinationMetadataFile = Path.Combine(destPath, newGuid + sourceMetadataFile.Extension);

            // File.Copy is called without overwrite, so it throws if the destination file already
            // exists.
            File.Copy(sourceMetadataFile.FullName, destinationMetadataFile);

            var destVideo = Path.Combine(destPath, newGuid + source.Extension);
            File.Copy(source.FullName, destVideo);

            return destVideo;
        }

        /// <summary>
        /// Copies scan images from source RPP file to the project
        /// </summary>
        private static void CopyScans(string sourcePath, string pathTo, ProgressNotification progress)
        {
            var scanDir = new DirectoryInfo(Path.Combine(sourcePath, "SIDESCAN"));

            if (!scanDir.Exists)
            {
                return;
            }

            // Images go into a SIDESCAN subfolder of the target, which mirrors the source layout.
            pathTo = Path.Combine(pathTo, "SIDESCAN");

            // initialize counter
            var fileSizeCounter = scanDir.EnumerateFiles("*.*", SearchOption.AllDirectories)
                                         .Sum(fi => fi.Length);

            progress.ProgressStart(0, Translation.Alt(
                                          CLASS_NAME,
                                          "SelectExternalMediaFile_CopySourceDirectoryProgress",
                                          "Import source directory '{0}'",
                                          scanDir.Name));

            // The total byte size of every file under SIDESCAN, subfolders included, is handed to
            // DirectoryProgress as the total that copy progress is reported against.
            var directoryProgress = new DirectoryProgress(progress, fileSizeCounter);
            Super.DirectoryCopy(
                    scanDir.FullName,
                    pathTo,
                    true,
                    false,
                    directoryProgress.CopyProgressDirectory);
        }

        private static string GetVideoName(FileHandler fileForm)
        {
            string line;
            string result = string.Empty;
            // Reads the whole scan file; if several lines start with VIDEO_FILE, the last one
            // wins.
            var file = new StreamReader(fileForm.Filename);

            try
            {
                while ((line = file.ReadLine()) != null)
                {
                    // Length > 11 means Substring(12) cannot run past the end, and a 12-character
                    // line gives an empty name. Everything from index 12 onward is taken as the
                    // video file name.
                    if (line.StartsWith("VIDEO_FILE") && line.Length > 11)
                    {
                        result = line.Substring(12);
                    }
                }
            }
            finally { file.Dispose(); }

            return result;
        }

        /// <summary>
        /// Writes new video path to RPP file
        /// </summary>
        /// <param name="destinationFilePath">path to RPP file that will be updated</param>
        /// <param name="videoName">the video file name that needs to be updated</param>
        private static void UpdateVideoPath(string destinationFilePath, string videoName)
        {
            // Treats the copied scan file as an INI file and sets VIDEO_FILE in its HEADER
            // section.
            var ini = new IniFile(destinationFilePath);
            ini.IniWriteValue("HEADER", "VIDEO_FILE", videoName);
        }

        #endregion
    }

    /// <summary>
    /// Outcome of Import; ScanFilePath holds the target directory the scan was copied into.
    /// </summary>
    public class ImportRppScanResult
    {
        public bool Imported { get; set; }
        public string ScanFilePath { get; set; }
        public string VideoPath { get; set; }
    }

}
