/*
 * Static helpers shared across the application: file and folder operations that report success as
 * a Boolean instead of throwing, converters that turn loosely typed values (often database fields,
 * null or DBNull) into typed values with defaults, SQL literal builders switched on an integer
 * targetDb, bit-mask arithmetic, and image, icon, text and version helpers. The copy helpers are
 * layered: CopyFileMask dispatches to CopyFile, CopyFileUI or CopyFileFast, MoveFileMask builds on
 * CopyFileFast, and these call CreateDirectory to create a missing destination folder before
 * retrying. Two static caches are filled on first use and kept for the process lifetime: the
 * running application name and a per-path write-access result. The path properties join the
 * company constant with Windows folder locations obtained through the nested Win32Com class.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using TORLATIX.Core.LOGIC;
using Microsoft.VisualBasic.FileIO;



namespace TORLATIX.Core
{
    public partial class CoreLib
    {
        #region private constants

        /// <summary>
        /// Passed to ExceptionHandling.CreateException in CopyFile so the reported exception names
        /// the class it came from.
        /// </summary>
        private const String CLASS_NAME = "CoreLib";
        private const String COMPANY_NAME = "TORLATIX";
        private const String VALVARIA8 = "ValvaRia8";
        private const string SETTINGS_SUB_FOLDER = "ini";
        private const string MISC_SUB_FOLDER = "Misc";

        /// <summary>
        /// Binary size units, each 1024 times the previous one; for example 3 * PER_MB is 3145728
        /// bytes.
        /// </summary>
        public const Int64 PER_KB = 1024L; //2^10
        public const Int64 PER_MB = 1048576L; //2^20
        public const Int64 PER_GB = 1073741824L; //2^30
        public const Int64 PER_TB = 1099511627776L; //2^40

        /// <summary>
        /// Win32 CopyFile, reached as CoreLib.CopyFile with three arguments; with failIfExists true
        /// the call returns false instead of replacing an existing destination, and it reports
        /// failure by its return value rather than by throwing.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern Boolean CopyFile(String src, String dst, Boolean failIfExists);

        /// <summary>
        /// Shell call that returns an icon handle for a file or for the program associated with it;
        /// used by GetIcon.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern IntPtr ExtractAssociatedIcon(IntPtr hInst, StringBuilder lpIconPath, out UInt16 lpiIcon);


        #endregion

        public enum SpecialNamingType
        {
            Default = 0,
            Germany = 1,
            DanDas = 2,
        }

        /// <summary>
        /// Values 0 to 16 are contiguous; Unknown sits far outside that range so it cannot be
        /// mistaken for one of them.
        /// </summary>
        public enum enmClassTypes : uint  //Enumeration for V9LibTorlaTix_Specific_Class_Types
        {
            VideoLive = 0,
            VideoPlayback = 1, //wird nicht verwendet,
            System = 2,
            DatabaseCommon = 3,
            Panel = 4,
            VCR = 5, //wird nicht verwendet,
            Templates = 6,
            OSD = 7,  //only for compatibility with V9 (not in V6) User Interface Specific
            Observations = 8,
            Sections = 9,
            Undefined = 10,
            Languages = 11,
            VideoGrabber = 12, //only for compatibility with V9 (not in V6) Device Specific
            Multimedia = 13,
            Configuration = 14,
            CommSerial = 15,
            CommNetwork = 16,
            Unknown = 999999,  //just for fault tolerance if mTORLATIX_Specific_Class = ""
        }


        /// <summary>
        /// The aliases share values, so BackgroundImage equals Background and both
        /// VideoControlImage and VideoImageControl equal VideoControl; a switch over this enum can
        /// hold only one case label per value, and ToString on value 2 yields only one of the three
        /// names.
        /// </summary>
        public enum ThemeImageType
        {
            Background = 1,
            VideoControl = 2,
            BackgroundImage = Background,
            VideoControlImage = VideoControl,
            VideoImageControl = VideoControl
        }






        #region private fields
        /// <summary>
        /// Cache for RunningAppName; an empty string means not resolved yet, and either the setter
        /// or the first successful get fills it.
        /// </summary>
        private static string m_RunningAppName = String.Empty;
        private static string m_RunningAppPath = String.Empty;
        #endregion



        #region public properties

        public static String CompanyName
        {
            get { return COMPANY_NAME; }
        }

        /// <summary>
        /// These paths are relative (no drive or root), built as company constant, backslash, sub
        /// folder; callers must combine them with a base folder such as AbsCommonDataPath.
        /// </summary>
        public static String AppDataPathW8
        {
            get { return COMPANY_NAME + @"\" + VALVARIA8; }
        }
        public static String AppDataPathW8Settings
        {
            get { return COMPANY_NAME + @"\" + VALVARIA8 + @"\" + SETTINGS_SUB_FOLDER; }
        }
        /// <summary>
        /// Same shape as AppDataPathW8Settings with only the middle segment replaced by the Misc
        /// folder.
        /// </summary>
        public static String AppDataPathMiscSettings
        {
            get { return COMPANY_NAME + @"\" + MISC_SUB_FOLDER + @"\" + SETTINGS_SUB_FOLDER; }
        }
        public static String SettingsSubFolder
        {
            get { return CoreLib.SETTINGS_SUB_FOLDER; }
        }

        /// <summary>
        /// Returns an empty string, not null, when the shell lookup fails.
        /// </summary>
        public static String AbsCommonDataPath => Win32Com.GetCommonDocumentsFolder(out string path) ? path : "";
        /// <summary>
        /// If the lookup fails, Path.Combine("", COMPANY_NAME) yields just the company name, a
        /// relative path that resolves against the current directory.
        /// </summary>
        public static String AbsCommonCompanyDataPath => Path.Combine(Win32Com.GetCommonDocumentsFolder( out string path) ? path : "", COMPANY_NAME);
        public static String AbsUserDataPath => Win32Com.GetPrivateDocumentsFolder(out string path) ? path : "";
        public static String AbsUserCompanyDataPath => Path.Combine(Win32Com.GetPrivateDocumentsFolder(out string path) ? path : "", COMPANY_NAME);
        #endregion

        /// <summary>
        /// Resolved lazily and cached; assigning a value overrides whatever the getter would have
        /// found.
        /// </summary>
        public static string RunningAppName
        {
            get
            {
                // An empty cached value counts as unset, so assigning "" makes the next read
                // resolve the name again.
                if (m_RunningAppName.Length > 0)
                {
                    return m_RunningAppName;
                }
                try
                {
                    // Prefers the domain setup's ApplicationName; null means the property is
                    // absent or unreadable, and the domain FriendlyName (the hosting executable
                    // name) is used instead.
                    string ssAppFullname = GetDomainApplicationName();
                    if (ssAppFullname == null)
                    {
                        ssAppFullname = AppDomain.CurrentDomain.FriendlyName;
                    }
                    // Strips one extension, so "Viewer.exe" becomes "Viewer".
                    string ssAppFilename = Path.GetFileNameWithoutExtension(ssAppFullname);
                    // A name like "Viewer.vshost.exe" loses ".exe" above and ".vshost" here,
                    // giving "Viewer".
                    if (ssAppFilename.EndsWith(".vshost", StringComparison.OrdinalIgnoreCase))
                    {
                        ssAppFilename = Path.GetFileNameWithoutExtension(ssAppFilename);
                    }
                    // When the hosting process is vb6 the warning is shown through MBLib.InfoMsg,
                    // yet "vb6" is still cached and returned below.
                    if (ssAppFilename.ToLowerInvariant() == "vb6")
                    {
                        MBLib.InfoMsg("TORLATIX.Core:" + "\n" +
                            "CoreLib.RunningAppName is not set." + "\n" +
                            "This is necessary for VB6 applictions running in the IDE.");
                    }
                    // Caching here means later reads skip the reflection lookup and the vb6
                    // warning.
                    m_RunningAppName = ssAppFilename;
                    return ssAppFilename;
                }
                catch (Exception ex)
                {
                    MBLib.ErrMsg("Exception in CoreLib.RunningAppName:" + ex.Message);
                    // The fallback is returned but not cached, so the next read tries the lookup
                    // again.
                    return "unknownApp";
                }
            }
            set
            {
                m_RunningAppName = value;
            }
        }


        /// <summary>
        /// Reads ApplicationName by reflection: if the property does not exist the ?. yields null,
        /// and if it exists but holds null the ToString call throws, which the catch also turns
        /// into null.
        /// </summary>
        private static string GetDomainApplicationName()
        {
            try
            {
                return AppDomain.CurrentDomain.SetupInformation.GetType().GetProperty("ApplicationName")?.GetValue(AppDomain.CurrentDomain.SetupInformation).ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Image GetVideoControlImage()
        {
            // Picks the first file in the Config folder under V9DataStructure.RootFolder whose
            // name starts with the prefix, whatever its extension; FirstOrDefault gives null when
            // none matches, and Directory.GetFiles throws if the folder itself is missing.
            string VideoControlImgUrl = Directory.GetFiles(Path.Combine(V9DataStructure.RootFolder, "ValvaRiaVX", "Config"), "vx-video-control-image*").FirstOrDefault();
            return PrepareImage(VideoControlImgUrl);
        }

        public static Image GetBackgroundImage()
        {
            string BackgroundImgUrl = Directory.GetFiles(Path.Combine(V9DataStructure.RootFolder, "ValvaRiaVX", "Config"), "vx-background-image*").FirstOrDefault();
            return PrepareImage(BackgroundImgUrl);
        }

        /// <summary>
        /// Clears only the ReadOnly flag and keeps every other attribute; a missing file is ignored
        /// without error.
        /// </summary>
        public static void RemoveReadOnlyAttribute(string filePath)
        {
            if (File.Exists(filePath))
            {
                FileAttributes attributes = File.GetAttributes(filePath);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
                }
            }
        }

        private static Image PrepareImage(string imgUrl)
        {
            // The double negation means: continue only when the path is not blank and the file
            // exists; otherwise the caller gets null.
            if (!(string.IsNullOrWhiteSpace(imgUrl) || !File.Exists(imgUrl)))
            {
                using (FileStream fs = new FileStream(imgUrl, FileMode.Open))
                {
                    Bitmap tempimage = new Bitmap(fs);
                    return (Bitmap)tempimage.Clone();
                }
            }
            else
            {
                return null;
            }
        }

        #region file io operations
        //*************************************************
        //*************************************************
        //****** file io operations ***********************

        #region Delete

        /// <summary>
        ///   Deletes files in all subdirectories.
        /// </summary>
        /// <param name="directory">Root of directory.</param>
        /// <param name="pattern">Searchpattern (wildcard *,?)</param>
        public static bool DeleteDirectoryFiles(string directory, string pattern)
        {
            // Returns true when the directory is missing or every matching file in it and its
            // subfolders was deleted; an enumeration failure (access denied, invalid pattern)
            // returns false.
            Boolean bOk = true;

            if (Directory.Exists(directory))
            {
                try
                {
                    string[] fileEntries = Directory.GetFiles(directory, pattern, System.IO.SearchOption.AllDirectories);
                    foreach (string fileName in fileEntries)
                    {
                        // After the first failed deletion the loop keeps iterating but skips the
                        // remaining files, so false means some matching files may still be there.
                        if (bOk)
                        {
                            bOk = DeleteFile(fileName);
                        }
                    }
                }
                catch
                {
                    bOk = false;
                }
            }
            return bOk;
        }

        public static bool DeleteFile(String filePath)
        {
            // A missing file counts as success, so callers can use this to make sure a path is
            // free.
            Boolean bOk = true;

            if (File.Exists(filePath))
            {
                try
                {
                    FileAttributes att = File.GetAttributes(filePath);
                    // Attributes are reset to Normal only when neither Normal nor Archive is set;
                    // for example ReadOnly|Hidden becomes Normal before the delete, while
                    // ReadOnly|Archive is left as is.
                    if (!(att.HasFlag(FileAttributes.Normal) || att.HasFlag(FileAttributes.Archive)))
                    {
                        File.SetAttributes(filePath, FileAttributes.Normal);
                    }
                    File.Delete(filePath);
                }
                catch
                {
                    bOk = false;
                }
            }
            return bOk;
        }

        #endregion




        #region Copy

        public static Boolean CopyFile(String srcFilePath, String dstFilePath)
        {
            // Always overwrites the destination; a missing source returns false without any
            // notification, while a failed copy is reported through ProgressNotification and also
            // returns false.
            Boolean bOk = false;
            if (File.Exists(srcFilePath))
            {
                //here we check if the directory exist
                DirectoryInfo dirInfo = new FileInfo(dstFilePath).Directory;
                if (!dirInfo.Exists)
                {
                    // The result of CreateDirectory is not checked; if the folder still cannot be
                    // created, File.Copy throws and the catch below reports it.
                    CreateDirectory(dirInfo.FullName);
                }

                try
                {
                    File.Copy(srcFilePath, dstFilePath, true);
                    bOk = true;
                }
                catch (System.Exception ex)
                {
                    String ssDetails = String.Format("Copying of file \"{0}\" to \"{1}\" failed. See inner exception for details", srcFilePath, dstFilePath);
                    // The original exception travels as the inner exception, with class and method
                    // name attached for the report.
                    TORLATIXGeneralException eEx = ExceptionHandling.CreateException(CLASS_NAME, "CopyFile", 0, ssDetails, ex);
                    ProgressNotification.ProgressException(null, eEx);
                }
            }
            return bOk;
        }

        /// <summary>
        /// Copy a file using the VB.NET file system methods
        /// depending on uiOption the user sees the progress of copy process and overwrites are given confirmation
        /// </summary>
        /// <param name="srcFilePath">Source file</param>
        /// <param name="dstFilePath">Destination file</param>
        /// <param name="overwrite">overwrite target</param>
        /// <returns>true if success</returns>
        public static Boolean CopyFileUI(String srcFilePath, String dstFilePath, Boolean overwrite = false, FileAttributes attribute = FileAttributes.Normal)
        {
            // Uses the Visual Basic FileSystem copy: with overwrite true only error dialogs
            // appear, otherwise AllDialogs lets the shell show progress and ask before replacing;
            // a user cancel raises an exception that ends the loop with false.
            Boolean bOk = false;
            if (File.Exists(srcFilePath))
            {
                // The loop runs once, plus one extra pass per successful folder creation after a
                // DirectoryNotFoundException; every other path ends in break.
                while (true)
                {
                    try
                    {
                        if (overwrite)
                        {
                            FileSystem.CopyFile(srcFilePath, dstFilePath, UIOption.OnlyErrorDialogs);
                        }
                        else
                        {
                            FileSystem.CopyFile(srcFilePath, dstFilePath, UIOption.AllDialogs); //preset ValvaRia dialogs for file overwrite
                        }
                        // The destination attributes are replaced entirely by the given value
                        // (Normal by default), so flags from the source are not carried over.
                        File.SetAttributes(dstFilePath, attribute);
                        bOk = true;
                    }
                    catch (DirectoryNotFoundException)
                    {
                        if (CreateDirectory(Path.GetDirectoryName(dstFilePath)))
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    break;
                }
            }

            return bOk;
        }

        /// <summary>
        /// Copies through the Win32 CopyFile and returns its result; the destination folder is
        /// created first when missing.
        /// </summary>
        public static Boolean CopyFileFast(String srcFilePath, String dstFilePath, Boolean overwrite = false, FileAttributes attribute = FileAttributes.Normal)
        {
            //https://docs.microsoft.com/en-us/windows/desktop/FileIO/naming-a-file
            //https://docs.microsoft.com/en-us/dotnet/api/system.io.directory.setcurrentdirectory#
            //https://docs.microsoft.com/en-us/dotnet/api/system.io.directory.setcurrentdirectory#System_IO_Directory_SetCurrentDirectory_System_String_

            Boolean bOk = false;
            // Rejects null, empty and over-long destinations before any disk access; for example a
            // 260-character path returns false at once.
            if (string.IsNullOrEmpty(dstFilePath) || dstFilePath.Length > 255)
            {
                return false; // https://docs.microsoft.com/en-us/windows/desktop/FileIO/naming-a-file
            }

            Int32 iLoopCounter = 0;

            if (File.Exists(srcFilePath))
            {
                while (true)
                {
                    try
                    {
                        // Uses CoreLib.GetDirectoryName, which cuts at the last backslash only, so
                        // the destination should be a backslash-separated path.
                        if (!Directory.Exists(GetDirectoryName(dstFilePath)))
                        {
                            CreateDirectory(GetDirectoryName(dstFilePath));
                        }

                        // This resolves to the three-parameter Win32 import; failIfExists is
                        // !overwrite, so with overwrite false an existing destination makes the
                        // call return false.
                        bOk = CoreLib.CopyFile(srcFilePath, dstFilePath, !overwrite);
                        // Runs whatever bOk is; when the destination does not exist this throws,
                        // and the generic catch ends the loop with bOk still false.
                        File.SetAttributes(dstFilePath, attribute);
                    }
                    catch (DirectoryNotFoundException)
                    {
                        if (CreateDirectory(GetDirectoryName(dstFilePath)))
                        {
                            // After a successful folder creation the copy is retried while the
                            // counter is below 500 (values 0 to 499 continue), so at most 500
                            // retries happen.
                            if (iLoopCounter++ < 500)
                            {
                                continue;
                            }
                        }
                        break;
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    break;
                }
            }
            return bOk;
        }

        public static Boolean CopyFileMask(string srcFileMask, string dstFilePath, bool overwrite = false, FileAttributes attribute = FileAttributes.Normal, int uiMode = 0)
        {
            // srcFileMask is a folder plus a wildcard, such as "C:\In\*.jpg", split below into
            // folder and mask; dstFilePath names the destination folder, and each file keeps its
            // own name there.
            Boolean bOk = false;

            if (!string.IsNullOrEmpty(srcFileMask))
            {
                string dirPath = Path.GetDirectoryName(srcFileMask);
                string fileMask = Path.GetFileName(srcFileMask);
                if (Directory.Exists(dirPath))
                {
                    string[] sFileList = Directory.GetFiles(dirPath, fileMask, System.IO.SearchOption.TopDirectoryOnly);

                    // The returned value reflects only the last file processed; earlier failures
                    // are overwritten, and no matching files at all returns false.
                    if (sFileList != null && sFileList.Length > 0)
                    {
                        foreach (string sFile in sFileList)
                        {
                            string dstPath = Path.Combine(dstFilePath, Path.GetFileName(sFile));
                            // uiMode 2 uses CopyFileUI and 3 uses CopyFileFast; 1 and any other
                            // value use the two-argument CopyFile, which always overwrites and
                            // ignores the overwrite and attribute arguments.
                            switch (uiMode)
                            {
                                case 2:
                                    bOk = CopyFileUI(sFile, dstPath, overwrite, attribute);
                                    break;
                                case 3:
                                    bOk = CopyFileFast(sFile, dstPath, overwrite, attribute);
                                    break;
                                case 1:
                                default:
                                    bOk = CoreLib.CopyFile(sFile, dstPath);
                                    break;
                            }
                        }
                    }
                }
            }
            return bOk;
        }

        #endregion

        #region Move/Rename

        public static Boolean MoveFile(String srcFilePath, String dstFilePath)
        {
            // Retries the move after repairing two conditions: a missing destination folder is
            // created, and on an IOException (for example an existing destination) the destination
            // is deleted first.
            Boolean bOk = false;
            if (File.Exists(srcFilePath))
            {
                while (true)
                {
                    try
                    {
                        File.Move(srcFilePath, dstFilePath);
                        bOk = true;
                    }
                    catch (DirectoryNotFoundException)
                    {
                        if (CreateDirectory(Path.GetDirectoryName(dstFilePath)))
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (IOException)
                    {
                        // When DeleteFile returns false this catch block ends without continue, so
                        // control reaches the final break and the method returns false.
                        if (DeleteFile(dstFilePath))
                        {
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    break;
                }
            }

            return bOk;
        }

        public static void MoveFileMask(string srcFileMask, string dstFilePath, bool overwrite = false)
        {
            // Moves by copying each matching file with CopyFileFast and deleting the source only
            // when that copy returned true; a file whose copy fails stays in place.
            if (string.IsNullOrEmpty(srcFileMask))
            {
                return;
            }

            string dirPath = Path.GetDirectoryName(srcFileMask);
            string fileMask = Path.GetFileName(srcFileMask);
            if (!Directory.Exists(dirPath))
            {
                return;
            }

            string[] sFileList = Directory.GetFiles(dirPath, fileMask, System.IO.SearchOption.TopDirectoryOnly);

            if (sFileList == null)
            {
                return;
            }


            foreach (string sFile in sFileList)
            {
                string dstPath = Path.Combine(dstFilePath, Path.GetFileName(sFile));
                if (CoreLib.CopyFileFast(sFile, dstPath, overwrite, FileAttributes.Normal))
                {
                    // File.Delete is not wrapped, so a source that cannot be deleted throws out of
                    // this method after its copy already exists at the destination.
                    File.Delete(sFile);
                }
            }
        }

        public static Boolean RenameDirectory(String oldPath, String newPath)
        {
            // Any failure (target exists, other volume, access denied) is swallowed and reported
            // only as false.
            Boolean bOk = false;
            if (Directory.Exists(oldPath))
            {
                try
                {
                    Directory.Move(oldPath, newPath);
                    bOk = true;
                }
                catch
                {
                }
            }
            return bOk;
        }

        public static Boolean DeleteDirectory(String path)
        {
            // Deletes recursively, contents included; false when the folder is missing or any part
            // cannot be removed.
            Boolean bOk = false;
            if (Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                    bOk = true;
                }
                catch
                {
                }
            }
            return bOk;
        }

        public static Boolean RenameFile(String oldFilePath, String newFilePath)
        {
            // The target is deleted before the move so File.Move does not fail on an existing
            // file; if the move then fails, the old target stays deleted.
            Boolean bOk = false;
            if (File.Exists(oldFilePath))
            {
                try
                {
                    DeleteFile(newFilePath);
                    File.Move(oldFilePath, newFilePath);
                    bOk = true;
                }
                catch
                {
                }
            }
            return bOk;
        }

        #endregion


        #region check and create directories

        public static bool CreateDirectory(string directory, bool recursive = false)
        {
            // Returns true when the folder already exists or was created without an exception;
            // blank input and any exception return false.
            if (string.IsNullOrWhiteSpace(directory))
            {
                return false;
            }
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(directory);
                if (!dirInfo.Exists)
                {
                    if (recursive)
                    {
                        // In recursive mode true only means nothing threw: a level that
                        // CreateDirectoryRecursive skips leaves the path missing.
                        CreateDirectoryRecursive(dirInfo);
                    }
                    else
                    {
                        Directory.CreateDirectory(directory);
                    }
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        private static void CreateDirectoryRecursive(DirectoryInfo dirInfo)
        {
            // Recurses up to the root first, so folders are created top-down, each one after its
            // parent.
            if (dirInfo.Parent != null)
            {
                CreateDirectoryRecursive(dirInfo.Parent);
            }

            if (!dirInfo.Exists)
            {
                // Each access to Parent builds a fresh DirectoryInfo, so this check sees a level
                // created by the recursive call just made; a level is skipped when its parent is
                // missing or flagged ReadOnly.
                if (dirInfo.Parent != null && dirInfo.Parent.Exists && !dirInfo.Parent.Attributes.HasFlag(FileAttributes.ReadOnly))
                {
                    dirInfo.Create();
                }
            }
        }

        /// <summary>
        /// Write-access results keyed by upper-cased path; an entry never expires, so a permission
        /// change later in the process is not noticed.
        /// </summary>
        private static Dictionary<string, bool> _pathsWriteAccess = new Dictionary<string, bool>();

        public static bool CheckWriteAccess(string path)
        {
            if (String.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return false;
            }

            // "C:\Data" and "c:\data" share one entry, but a trailing backslash makes a different
            // key.
            string key = path.ToUpper();
            if (_pathsWriteAccess.TryGetValue(key, out bool bWriteAccess))
            {
                return bWriteAccess;
            }

            try
            {
                // Writes and deletes a probe file; an existing file of that name in the folder is
                // overwritten by CreateText.
                var sTestFileName = Path.Combine(path, "check.~tmp");
                using (var fs = File.CreateText(sTestFileName))
                {
                    fs.Close();
                }

                DeleteFile(sTestFileName);
                _pathsWriteAccess.Add(key, true);
                return true;
            }
            catch
            {
                _pathsWriteAccess.Add(key, false);
                return false;
            }
        }

        public static bool CheckDirectory(string path)
        {
            // Checks only that the path is rooted and can be normalized by Path.GetFullPath; it
            // does not check that it exists, so "C:\Missing" gives true and "sub\dir" gives false.
            if (!string.IsNullOrEmpty(path) && Path.IsPathRooted(path))
            {
                try
                {
                    Path.GetFullPath(path);
                    return true;
                }
                catch
                {
                }
            }
            return false;
        }

        public static string[] GetFiles(string directory, string pattern, bool recursive = false)
        {
            // Thin wrapper; exceptions from Directory.GetFiles (missing folder, bad pattern) reach
            // the caller.
            System.IO.SearchOption option = recursive ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;
            return Directory.GetFiles(directory, pattern, option);
        }

        public static string DefaultFilePath(string filePath, string _default)
        {
            // Path.GetDirectoryName almost never returns its own argument ("C:\Data" gives "C:\",
            // "C:\" gives null), so the default name is usually appended, e.g. "C:\Data" with
            // "a.ini" gives "C:\Data\a.ini"; a null filePath makes both sides null and null is
            // returned.
            if (Path.GetDirectoryName(filePath) != filePath)
            {
                return Path.Combine(filePath, _default);
            }
            return filePath;
        }

        public static Int64 FileSize(String path)
        {
            // Returns 0 for a missing file, which cannot be told apart from an empty one.
            Int64 iSize = 0L;

            if (File.Exists(path))
            {
                FileInfo fi = new FileInfo(path);
                iSize = fi.Length;
            }
            return iSize;
        }

        public static Int64 FreeDriveSpace(String driveName)
        {
            // Compares with DriveInfo.Name, which has the form "C:\", exactly; "C:" or "c:\" never
            // match and give -1, as does a drive that is not ready.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                if (drive.IsReady)
                {
                    if (drive.Name == driveName)
                    {
                        return drive.TotalFreeSpace;
                    }
                }
            }
            return -1L;
        }

        public static Int64 DirectorySize(String path, String pattern = "*", Boolean allDirectories = true)
        {
            // Sums the lengths of matching files, subfolders included by default; a missing folder
            // gives 0, and enumeration errors propagate.
            Int64 iSize = 0L;
            if (Directory.Exists(path))
            {
                string[] sFiles = Directory.GetFiles(path, pattern, allDirectories ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);
                foreach (var sFile in sFiles)
                {
                    FileInfo fi = new FileInfo(sFile);
                    iSize = iSize + fi.Length;
                }
            }
            return iSize;
        }

        public static String GetDirectoryName(String path)
        {
            // Cuts at the last backslash only: "C:\a\b.txt" gives "C:\a", "C:\a\" gives "C:\a",
            // and a string without a backslash (or with forward slashes only) comes back
            // unchanged.
            if (!string.IsNullOrEmpty(path))
            {
                if (path.Contains("\\"))
                {
                    return path.Substring(0, path.LastIndexOf("\\"));
                }
            }
            return path;
        }

        public static String GetDirectoryName(String path, Int32 deep)
        {
            if (!string.IsNullOrEmpty(path))
            {
                // Applies the single-level cut deep times: "C:\a\b\c.txt" with deep 2 gives
                // "C:\a"; once no backslash is left, further rounds change nothing, and deep 0 or
                // less returns the path as is.
                for (int dep = 0; dep < deep; dep++)
                {
                    path = GetDirectoryName(path);
                }
            }
            return path;
        }

        public static Int64 CopyDirectory(String srcDirectory, String dstDirectory, Boolean includeSubDirs = true, Boolean overwrite = false)
        {
            // The returned count covers only files copied directly into dstDirectory; counts from
            // the recursive calls for subfolders are not added.
            Int64 iRet = 0;

            if (Directory.Exists(srcDirectory))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(srcDirectory);

                // Created in recursive mode so a nested destination is built level by level.
                CreateDirectory(dstDirectory, true);

                FileInfo[] fileInfos = dirInfo.GetFiles();

                foreach (FileInfo info in fileInfos)
                {
                    try
                    {
                        // A file that fails to copy, for example an existing target with overwrite
                        // false, is skipped silently and not counted.
                        string entry = Path.Combine(dstDirectory, info.Name);
                        info.CopyTo(entry, overwrite);
                        iRet++;
                    }
                    catch
                    {
                    }
                }

                if (includeSubDirs)
                {
                    foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
                    {
                        string dstDir = Path.Combine(dstDirectory, subDirInfo.Name);
                        CopyDirectory(subDirInfo.FullName, dstDir, includeSubDirs, overwrite);
                    }
                }
            }

            return iRet;
        }

        public static Int32 IsPathOrFile(String pathOrFile)
        {
            try
            {
                // Returns 1 for a directory, 2 for a file and 0 when the attributes cannot be read
                // (missing path, invalid path, no access).
                var attr = File.GetAttributes(pathOrFile);
                // detect whether its a directory or file
                if (attr.HasFlag(FileAttributes.Directory))
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            catch
            {
            }
            return 0;
        }

        #region set file time stamp

        public static bool SetFileTime(string filePath, DateTime dateTime)
        {
            try
            {
                // Changes only the last write time; any failure returns false.
                File.SetLastWriteTime(filePath, dateTime);
                return true;
            }
            catch
            {
            }
            return false;
        }

        #endregion


        #endregion


        //*************************************************
        //*************************************************
        //*************************************************
        #endregion


        #region wrapper functions

        // wrapper functions

        public static String ToSqlSql(String sql, int targetDb)
        {
            // For targetDb 3 or 10 every square bracket becomes a double quote, e.g. [Name]
            // becomes "Name", including brackets inside string literals.
            if (!string.IsNullOrEmpty(sql))
            {
                if (targetDb == 3 || targetDb == 10)
                {
                    return sql.Replace('[', '\"').Replace(']', '\"');
                }
            }
            return sql;
        }

        public static String ToSqlDateTime(object value, int targetDb)
        {
            // Anything that is not a boxed DateTime, including a date held as a string, yields the
            // unquoted word Null; the result carries no quotes, which callers such as SqlToday add
            // themselves.
            if (value == null || !value.GetType().Equals(typeof(DateTime)))
            {
                return "Null";
            }

            // Indexed by date.Month - 1, so month 1 maps to JAN and 12 to DEC; only case 3 uses
            // it.
            string[] sMonth = { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };

            DateTime date = (DateTime)value;

            // Seconds precision only; milliseconds are dropped. Layouts: 1, 2, 6, 7, 8 and 10 give
            // yyyy-MM-dd HH:mm:ss, 3 gives dd-MON-yyyy HH:mm:ss, 4 and 5 give yyyyMMdd HH:mm:ss,
            // and any other value gives MM/dd/yyyy HH:mm:ss, always with 24-hour hours.
            switch (targetDb)
            {
                case 1:
                case 2:
                case 6:
                case 7:
                case 8:
                case 10:
                    return string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}",
                        date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);

                case 3:
                    // The {2:00} format still prints the full four-digit year, since 00 only sets
                    // a minimum width.
                    return string.Format("{0:00}-{1}-{2:00} {3:00}:{4:00}:{5:00}",
                        date.Day, sMonth[date.Month - 1], date.Year, date.Hour, date.Minute, date.Second);

                case 4:
                    return string.Format("{0:0000}{1:00}{2:00} {3:00}:{4:00}:{5:00}",
                        date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);

                case 5:
                    return string.Format("{0:0000}{1:00}{2:00} {3:00}:{4:00}:{5:00}",
                        date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);

                default:
                    return string.Format("{0:00}/{1:00}/{2:0000} {3:00}:{4:00}:{5:00}",
                        date.Month, date.Day, date.Year, date.Hour, date.Minute, date.Second);
            }
        }

        public static String ToSqlDate(object value, int targetDb)
        {
            // Date-only counterpart of ToSqlDateTime with the same targetDb groups and the same
            // unquoted Null for non-DateTime input.
            if (value == null || !value.GetType().Equals(typeof(DateTime)))
            {
                return "Null";
            }

            string[] sMonth = { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };

            DateTime date = (DateTime)value;

            switch (targetDb)
            {
                case 1:
                case 2:
                case 6:
                case 7:
                case 8:
                case 10:
                    return string.Format("{0:0000}-{1:00}-{2:00}",
                        date.Year, date.Month, date.Day);

                case 3:
                    return string.Format("{0:00}-{1}-{2:00}",
                        date.Day, sMonth[date.Month - 1], date.Year);

                case 4:
                    return string.Format("{0:0000}{1:00}{2:00}",
                        date.Year, date.Month, date.Day);

                case 5:
                    return string.Format("{0:0000}{1:00}{2:00}",
                        date.Year, date.Month, date.Day);

                default:
                    return string.Format("{0:00}/{1:00}/{2:0000}",
                        date.Month, date.Day, date.Year);
            }
        }

        public static String ToSqlTime(object value, int targetDb)
        {
            // Time part only, 24-hour; 4 and 5 give HHmmss without separators, every other
            // targetDb gives HH:mm:ss.
            if (value == null || !value.GetType().Equals(typeof(DateTime)))
            {
                return "Null";
            }

            DateTime date = (DateTime)value;

            switch (targetDb)
            {
                case 1:
                case 2:
                case 6:
                case 7:
                case 8:
                case 10:
                    return string.Format("{0:00}:{1:00}:{2:00}",
                        date.Hour, date.Minute, date.Second);

                case 3:
                    return string.Format("{0:00}:{1:00}:{2:00}",
                        date.Hour, date.Minute, date.Second);

                case 4:
                    return string.Format("{0:00}{1:00}{2:00}",
                        date.Hour, date.Minute, date.Second);

                case 5:
                    return string.Format("{0:00}{1:00}{2:00}",
                        date.Hour, date.Minute, date.Second);

                default:
                    return string.Format("{0:00}:{1:00}:{2:00}", date.Hour, date.Minute, date.Second);
            }
        }

        public static String ToSqlBool(object value, int targetDb)
        {
            // Accepts only boxed Boolean or Int32; an Int32 counts as true when non-zero, and any
            // other type (long, string) yields Null.
            if (value == null || (!value.GetType().Equals(typeof(Boolean)) && !value.GetType().Equals(typeof(Int32))))
            {
                return "Null";
            }

            Boolean bValue = value.GetType().Equals(typeof(Boolean)) ? (Boolean)value : ((Int32)value != 0);

            // targetDb 2, 6, 7 and 8 get the words False/True; all others get 0 and -1, so true is
            // written as -1.
            switch (targetDb)
            {
                case 2:
                case 6:
                case 7:
                case 8:
                    return (bValue == false ? "False" : "True");

                default:
                    return (bValue == false ? "0" : "-1");
            }
        }

        public static String ToSqlGuid(object value, int targetDb)
        {
            // Only a boxed Guid is accepted, and Guid.Empty is also written as Null.
            if (value == null || !value.GetType().Equals(typeof(Guid)))
            {
                return "Null";
            }

            Guid guid = new Guid((value ?? (object)"").ToString());
            if (guid == Guid.Empty)
            {
                return "Null";
            }

            // targetDb 6 and 7 get the {guid {...}} escape form; others get the hyphenated form in
            // single quotes.
            if (targetDb == 6 || targetDb == 7)
            {
                return "{guid {" + guid.ToString() + "}}";
            }

            return "'" + guid.ToString() + "'";
        }

        public static String ToSqlNull(object value, int targetDb)
        {
            // Works on any type via ToString; null or an empty string yields Null, otherwise
            // single quotes inside the value become underscores, so O'Neil becomes 'O_Neil'.
            String ssValue = (value ?? (object)"").ToString();
            if (ssValue == "")
            {
                return "Null";
            }

            return "'" + ssValue.Replace('\'', '_') + "'";
        }

        // Datetime Filter

        public static String SqlToday(string dateField, int targetDb)
        {
            // Builds a range from today 00:00:00 to 23:59:59 on dateField, which is inserted
            // verbatim; the .999 milliseconds are dropped by ToSqlDateTime.
            return "(" + dateField + " >= '" + CoreLib.ToSqlDateTime(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0, 0), targetDb) + "')" +
                " AND (" + dateField + " <= '" + CoreLib.ToSqlDateTime(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 23, 59, 59, 999), targetDb) + "')";
        }

        public static String SqlYesterday(string dateField, int targetDb)
        {
            DateTime dtYesterday = DateTime.Today.AddDays(-1);
            return "(" + dateField + " >= '" + CoreLib.ToSqlDateTime(new DateTime(dtYesterday.Year, dtYesterday.Month, dtYesterday.Day, 0, 0, 0, 0), targetDb) + "')" +
                " AND (" + dateField + " <= '" + CoreLib.ToSqlDateTime(new DateTime(dtYesterday.Year, dtYesterday.Month, dtYesterday.Day, 23, 59, 59, 999), targetDb) + "')";
        }

        public static String Sql1WeekBack(string dateField, int targetDb)
        {
            // With today as day N, the filter builders split time into contiguous buckets:
            // SqlToday covers N, SqlYesterday N-1, this one N-9 through N-2 (eight days),
            // Sql1MonthBack N-40 through N-10, and SqlOther everything up to N-41 or from N+1 on.
            DateTime dtStart = DateTime.Today.AddDays(-9);
            DateTime dtEnd = DateTime.Today.AddDays(-2);
            return "(" + dateField + " >= '" + CoreLib.ToSqlDateTime(new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, 0, 0, 0, 0), targetDb) + "')" +
                " AND (" + dateField + " <= '" + CoreLib.ToSqlDateTime(new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, 23, 59, 59, 999), targetDb) + "')";
        }

        public static String Sql1MonthBack(string dateField, int targetDb)
        {
            // Covers N-40 through N-10, 31 days, ending right before the first day of
            // Sql1WeekBack.
            DateTime dtStart = DateTime.Today.AddDays(-40);
            DateTime dtEnd = DateTime.Today.AddDays(-10);
            return "(" + dateField + " >= '" + CoreLib.ToSqlDateTime(new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, 0, 0, 0, 0), targetDb) + "')" +
                " AND (" + dateField + " <= '" + CoreLib.ToSqlDateTime(new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, 23, 59, 59, 999), targetDb) + "')";
        }

        public static String SqlOther(string dateField, int targetDb)
        {
            // The two conditions are joined by OR without outer parentheses, so a caller adding
            // further AND conditions must wrap this result itself.
            DateTime dtEnd = DateTime.Today.AddDays(-41);
            DateTime dtStart = DateTime.Today.AddDays(1);
            return "(" + dateField + " <= '" + CoreLib.ToSqlDateTime(new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, 23, 59, 59, 999), targetDb) + "')" +
                " OR (" + dateField + " >= '" + CoreLib.ToSqlDateTime(new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, 0, 0, 0, 0), targetDb) + "')";
        }

        public static Color ToColor(String color)
        {
            // Accepts "#RRGGBB" or "#AARRGGBB", a list separated by ';' or ',', a known color
            // name, or any other name via Color.FromName; every failure, null input included, ends
            // in the catch and returns Color.Empty.
            Color col = Color.Empty;
            String[] sArgb = null;

            try
            {
                if (color.StartsWith("#"))
                {
                    ColorConverter cc = new ColorConverter();
                    col = (Color)cc.ConvertFromString(color);
                }
                else if (color.Contains(";"))
                {
                    sArgb = color.Split(';');
                }
                else if (color.Contains(","))
                {
                    sArgb = color.Split(',');
                }
                else if (Enum.IsDefined(typeof(System.Drawing.KnownColor), color))
                {
                    // Enum.IsDefined is case-sensitive, so only an exact-case name reaches this
                    // branch even though Parse is told to ignore case; other spellings go to
                    // Color.FromName.
                    KnownColor knownColor = (KnownColor)Enum.Parse(typeof(KnownColor), color, true);
                    col = Color.FromKnownColor(knownColor);
                }
                else
                {
                    col = Color.FromName(color);
                }

                if (sArgb != null)
                {
                    // Four parts are A, R, G, B, e.g. "128;255;0;0" is half-transparent with full
                    // red; three parts give an opaque RGB color; fewer parts leave Color.Empty,
                    // and a part over 255 makes FromArgb throw, also giving Empty.
                    if (sArgb.Length > 3)
                    {
                        col = Color.FromArgb(Convert.ToInt32(sArgb[0]), Convert.ToInt32(sArgb[1]), Convert.ToInt32(sArgb[2]), Convert.ToInt32(sArgb[3]));
                    }
                    else if (sArgb.Length == 3)
                    {
                        col = Color.FromArgb(Convert.ToInt32(sArgb[0]), Convert.ToInt32(sArgb[1]), Convert.ToInt32(sArgb[2]));
                    }
                }
            }
            catch
            {
            }
            return col;
        }

        public static int? FromColor(Object color, Object _default = null)
        {
            if (color != null && color is Color)
            {
                // ToArgb packs alpha, red, green and blue into one int, so opaque white becomes
                // -1.
                return ((Color)color).ToArgb();
            }
            // The default must be null or a boxed int, because the cast to int? unboxes it.
            return (int?)_default;
        }

        public static Boolean IsNumeric(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }

            // Any built-in numeric type counts as numeric without parsing.
            if (value is Single ||
                value is Double ||
                value is Decimal ||
                value is Int16 ||
                value is Int32 ||
                value is Int64 ||
                value is UInt16 ||
                value is UInt32 ||
                value is UInt64 ||
                value is Byte ||
                value is SByte)
            {
                return true;
            }

            // Other values are tested by parsing their text with the current culture, so "1,5" may
            // or may not count depending on the culture's decimal separator.
            Double result;
            return Double.TryParse(value.ToString(), out result);
        }

        public static Boolean IsDigit(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }

            String ssDigit = value.ToString();
            // Every character must be a digit; an empty string passes because the loop never runs,
            // and Char.IsDigit also accepts Unicode decimal digits outside 0-9.
            for (int i = 0; i < ssDigit.Length; i++)
            {
                if (!Char.IsDigit(ssDigit[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static Single ToFloat(object value, int roundTo = 4, Single defaultValue = 0)
        {
            // Null and DBNull return the default unrounded; results are rounded with Math.Round's
            // default to-even rule, e.g. 0.12345 with roundTo 4 may give 0.1234.
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }

            Single ssRet;
            if (value is Single)
            {
                ssRet = (Single)value;
                return (Single)Math.Round(ssRet, roundTo);
            }
            else if (value is Int32 || value is Double || value is Decimal || value is byte || value is short)
            {
                // Types not listed here, such as long, fall through to the string parse below.
                return (Single)Math.Round(Convert.ToDouble(value), roundTo);
            }
            else
            {
                if (Single.TryParse(value.ToString(), out ssRet))
                {
                    return (Single)Math.Round(ssRet, roundTo);
                }
            }

            return defaultValue;
        }

        public static double ToDouble(object value, int roundTo = 4, double defaultValue = 0)
        {
            // roundTo must be 0 to 15 for Math.Round on double, otherwise it throws; AddDouble
            // passes 10.
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }

            double ssRet;
            if (value is Double)
            {
                ssRet = (double)value;
                return Math.Round(ssRet, roundTo);
            }
            else if (value is Int32 || value is Single || value is Decimal || value is byte || value is short)
            {
                return Math.Round(Convert.ToDouble(value), roundTo);
            }
            else
            {
                if (Double.TryParse(value.ToString(), out ssRet))
                {
                    return Math.Round(ssRet, roundTo);
                }
            }

            return defaultValue;
        }

        public static Decimal ToDecimal(object value, int roundTo = 4, Decimal defaultValue = 0)
        {
            // roundTo must be 0 to 28 for Math.Round on decimal; unparsable text returns the
            // default unrounded.
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }

            Decimal ssRet;
            if (value is Decimal)
            {
                ssRet = (Decimal)value;
                return Math.Round(ssRet, roundTo);
            }
            else if (value is Int32 || value is Single || value is Double || value is byte || value is short)
            {
                return Math.Round(Convert.ToDecimal(value), roundTo);
            }
            else
            {
                if (Decimal.TryParse(value.ToString(), out ssRet))
                {
                    return Math.Round(ssRet, roundTo);
                }
            }

            return defaultValue;
        }

        public static int ToInt(object value, int defaultValue = 0)
        {
            // Null and DBNull return defaultValue; a boxed int is returned as is.
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }

            int ssRet;
            if (value is int i)
            {
                return i;
            }

            if (value is decimal || value is float || value is double || value is byte || value is short)
            {
                // Convert.ToInt32 rounds to the nearest even integer, so 2.5 gives 2 and 3.5 gives
                // 4, and an out-of-range value throws OverflowException.
                return Convert.ToInt32(value);
            }

            if (int.TryParse(value.ToString(), out ssRet))
            {
                return ssRet;
            }

            decimal decimalValue;
            // Text that is not a whole number, such as "12.7" in a dot-decimal culture, is parsed
            // as a decimal and rounded, giving 13.
            if (decimal.TryParse(value.ToString(), out decimalValue))
            {
                return Convert.ToInt32(decimalValue);
            }

            return defaultValue;
        }

        public static long ToLong(object value, long defaultValue = 0)
        {
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }

            Int64 iRet;

            // A boxed int is widened; a boxed long is not matched by the type tests and is handled
            // by the Int64 parse of its text.
            if (value is Int32)
            {
                return (int)value;
            }

            if (value is Decimal || value is float || value is double || value is byte || value is short)
            {
                return Convert.ToInt64(value);
            }

            if (Int64.TryParse(value.ToString(), out iRet))
            {
                return iRet;
            }

            decimal decimalValue;
            if (decimal.TryParse(value.ToString(), out decimalValue))
            {
                return Convert.ToInt32(decimalValue);
            }

            return defaultValue;
        }

        public static Boolean ToBool(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }

            if (value is Boolean)
            {
                return (Boolean)value;
            }

            // Non-Boolean values are judged by their text, so the number 1 or -1 is true and 2 is
            // false.
            return IsBool(Convert.ToString(value));
        }

        public static Boolean IsBool(string value)
        {
            if (value == null)
            {
                return false;
            }

            // Case-insensitive through ToUpperInvariant, with no trimming, so " yes" is false; the
            // accepted set includes the German ja and j.
            String ssBool = value.ToUpperInvariant();
            if (ssBool == "1" ||
                ssBool == "-1" ||
                ssBool == "TRUE" ||
                ssBool == "OK" ||
                ssBool == "YES" ||
                ssBool == "Y" ||
                ssBool == "JA" ||
                ssBool == "J")
            {
                return true;
            }
            return false;
        }

        public static DateTime? ToDateTime(object value, DateTime? defaultValue = null)
        {
            // Null and DBNull return null rather than defaultValue; defaultValue is used only when
            // no pattern below parses.
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            DateTime dtValue;
            if (value is DateTime)
            {
                dtValue = (DateTime)value;
                return (DateTime?)dtValue;
            }

            DateTime ssDateTime;
            // The current culture's format info is read-only, so a clone is made that the pattern
            // changes below may modify.
            DateTimeFormatInfo dtFormat = DateTimeFormatInfo.CurrentInfo.Clone() as DateTimeFormatInfo;
            if (DateTime.TryParse(((value ?? (object)"").ToString()), dtFormat, DateTimeStyles.None, out ssDateTime))
            {
                return (DateTime?)ssDateTime;
            }

            // Each later attempt changes the preferred field order; for example a string whose
            // first field is 13 fails the month-first pattern and parses with the day-first one.
            dtFormat.ShortDatePattern = @"MM/dd/yyyy";
            dtFormat.LongDatePattern = @"MM/dd/yyyy hh:mm:ss";
            if (DateTime.TryParse(((value ?? (object)"").ToString()), dtFormat, DateTimeStyles.None, out ssDateTime))
            {
                return (DateTime?)ssDateTime;
            }

            dtFormat.ShortDatePattern = @"dd/MM/yyyy";
            dtFormat.LongDatePattern = @"dd/MM/yyyy hh:mm:ss";
            if (DateTime.TryParse(((value ?? (object)"").ToString()), dtFormat, DateTimeStyles.None, out ssDateTime))
            {
                return (DateTime?)ssDateTime;
            }

            dtFormat.ShortDatePattern = @"dd.MM.yyyy";
            dtFormat.LongDatePattern = @"dd.MM.yyyy hh:mm:ss";
            if (DateTime.TryParse(((value ?? (object)"").ToString()), dtFormat, DateTimeStyles.None, out ssDateTime))
            {
                return (DateTime?)ssDateTime;
            }

            dtFormat.ShortDatePattern = @"yyyy-MM-dd";
            dtFormat.LongDatePattern = @"yyyy-MM-dd hh:mm:ss";
            if (DateTime.TryParse(((value ?? (object)"").ToString()), dtFormat, DateTimeStyles.None, out ssDateTime))
            {
                return (DateTime?)ssDateTime;
            }

            return defaultValue;
        }

        public static decimal? TimeToNumber(object value, decimal? defaultValue)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            decimal dcValue;
            if (value is Decimal)
            {
                // A decimal is taken as already encoded and returned unchanged.
                dcValue = (decimal)value;
                return (decimal?)dcValue;
            }

            DateTime dtValue;
            if (value is DateTime)
            {
                dtValue = (DateTime)value;
                // Encodes a time as hours plus minutes/100 plus seconds/10000, so 14:30:15 becomes
                // 14.3015.
                return dtValue.Hour + (decimal)dtValue.Minute / 100 + (decimal)dtValue.Second / 10000;
            }

            // Dots and the culture's decimal separator are turned into colons, so "14.30" or (in a
            // comma culture) "14,30" both become "14:30".
            string ssTime = value.ToString().Replace(".", ":").Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ":").Trim();

            int pointCount = ssTime.Count((t) => t == ':');
            // The time parse is tried only when the text consists solely of digits and colons.
            if ((pointCount + ssTime.Count((t) => char.IsDigit(t))) == ssTime.Length)
            {
                // A bare hour such as "14" becomes "14:00" so it can be parsed as a time.
                if (pointCount == 0)
                    ssTime = ssTime + ":00";
                // Parsing with the invariant culture; a value like "25:00" is rejected here and
                // falls through to the numeric fallback.
                if (DateTime.TryParse(ssTime, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out DateTime sstdate))
                    return sstdate.Hour + (decimal)sstdate.Minute / 100 + (decimal)sstdate.Second / 10000;
            }

            //Wenn nicht gelingt ,rest vom alte Code

            string pattern = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // The first colon becomes the culture's decimal separator and the rest are removed, so
            // "25:00" becomes 25.00 and "1:2:3" becomes 1.23 in a dot-decimal culture.
            Regex regex = new Regex(@":");
            ssTime = regex.Replace(ssTime, pattern, 1);
            ssTime = regex.Replace(ssTime, "");

            // Parsed with the current culture; text that still isn't numeric returns defaultValue.
            if (decimal.TryParse(ssTime, out decimal ssRet))
            {
                return ssRet;
            }
            else
            {
                return defaultValue;
            }
        }

        public static String ToShortDate(DateTime? date)
        {
            // Null gives an empty string; otherwise the current culture's short date pattern is
            // used.
            if (date == null)
            {
                return String.Empty;
            }
            return ((DateTime)date).ToShortDateString();
        }

        public static String ToNull(object value)
        {
            // Null, DBNull and the empty string all become null.
            String ssRet = ToString(value);
            return string.IsNullOrEmpty(ssRet) ? null : ssRet;
        }

        public static String ToString(object value, int max = -1)
        {
            // Null and DBNull give null; a positive max truncates, e.g. ("abcdef", 3) gives "abc",
            // while max 0 or less means no limit.
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            String ssRet = value as string;
            if (ssRet == null)
            {
                ssRet = (value ?? (object)"").ToString();
            }

            if (max > 0 && ssRet.Length > max)
            {
                return ssRet.Substring(0, max);
            }
            return ssRet;
        }

        public static Boolean IsGuid(object value)
        {
            // Accepts a Guid, any 16-byte array regardless of its content, or text that
            // Guid.TryParse accepts.
            if (value == null || value == DBNull.Value)
            {
                return false;
            }

            if (value is Guid)
            {
                return true;
            }

            byte[] rawGuid = value as byte[];
            if (rawGuid != null)
            {
                return (rawGuid.Length == 16);
            }

            if (Guid.TryParse(ToString(value), out _))
            {
                return true;
            }
            return false;
        }

        public static Guid? ToGuid(object value, Guid? defaultValue = null)
        {
            // Null and DBNull give null, not defaultValue; a byte array must be exactly 16 bytes.
            if (value == null || value == DBNull.Value)
            {
                return null;
            }

            if (value is Guid)
            {
                return (Guid?)value;
            }

            byte[] rawGuid = value as byte[];
            if (rawGuid != null)
            {
                if (rawGuid.Length != 16)
                {
                    return defaultValue;
                }
                // The Guid(byte[]) constructor reads the first three fields in little-endian
                // order, the layout ToRAWString and IntToGuid also rely on.
                return (Guid?)new Guid(rawGuid);
            }

            Guid ssGuid;
            if (Guid.TryParse(ToString(value), out ssGuid))
            {
                return (Guid?)ssGuid;
            }
            return defaultValue;
        }

        public static Guid ToGuid_or_Empty(object value)
        {
            // Null, DBNull and unconvertible values all become Guid.Empty.
            Guid? ssRet = ToGuid(value);
            return ssRet == null ? Guid.Empty : (Guid)ssRet;
        }

        public static Guid IntToGuid(int value)
        {
            // The int's bytes fill the first four of sixteen and the rest stay zero; on a
            // little-endian machine 1 becomes 00000001-0000-0000-0000-000000000000 and 0 becomes
            // Guid.Empty.
            byte[] bytes = new byte[16];
            BitConverter.GetBytes(value).CopyTo(bytes, 0);
            return new Guid(bytes);
        }

        public static int GuidToInt(Guid value)
        {
            // Reverses IntToGuid by reading the first four bytes; the remaining twelve bytes are
            // ignored.
            return BitConverter.ToInt32(value.ToByteArray(), 0);
        }

        public static byte[] ImageToByteArray(Image image, int maxSize = 8000)
        {
            if (image != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Encodes as PNG whatever the source format was.
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    byte[] bImage = ms.ToArray();
                    // Results of maxSize bytes or more are discarded: with the default 8000, a
                    // 7999-byte PNG is returned and an 8000-byte one gives null.
                    if (bImage.Length < maxSize)
                    {
                        return bImage;
                    }
                }
            }
            return null;
        }

        public static Image ByteArrayToImage(byte[] imageArray)
        {
            Image image;
            // Null input gives null; bytes that are not an image make Image.FromStream throw to
            // the caller.
            if (imageArray != null)
            {
                using (MemoryStream ms = new MemoryStream(imageArray))
                {
                    image = Image.FromStream(ms);
                }
            }
            else
            {
                return null;
            }

            return image;
        }

        public static String ToRichText(String plainText)
        {
            // A RichTextBox converts the plain text into RTF markup; null or empty input and any
            // failure give null.
            if (!string.IsNullOrEmpty(plainText))
            {
                try
                {
                    RichTextBox rtb = new RichTextBox() { Text = plainText };
                    return rtb.Rtf;
                }
                catch
                {
                }
            }
            return null;
        }

        public static String ToPlainText(String text)
        {
            try
            {
                // When the string's GetDataFormat result equals DataFormats.Rtf, it is loaded as
                // RTF and the plain Text is returned; other text comes back unchanged, and an
                // exception gives null.
                if (text.GetDataFormat() == DataFormats.Rtf)
                {
                    using (var rtb = new RichTextBox())
                    {
                        rtb.Rtf = text;
                        return rtb.Text;
                    }
                }
                return text;
            }
            catch
            {
                return null;
            }
        }

        public static Icon ToIcon(Image image)
        {
            // The image must be a Bitmap, otherwise the cast throws InvalidCastException.
            return Icon.FromHandle(((Bitmap)image).GetHicon());
        }

        public static string ToRAWString(object value)
        {
            if (value != null && value != DBNull.Value)
            {
                if (value.GetType().Equals(typeof(Guid)))
                {
                    // Hex digits in ToByteArray order without dashes; the first three Guid fields
                    // appear byte-reversed, so IntToGuid(1) gives "01000000" followed by zeros;
                    // any type other than Guid or byte[] gives null.
                    return BitConverter.ToString(((Guid)value).ToByteArray()).Replace("-", "");
                }
                if (value.GetType().Equals(typeof(byte[])))
                {
                    return BitConverter.ToString((byte[])value).Replace("-", "");
                }
            }
            return null;
        }

        public static String GenTimeStamp(Boolean bShort)
        {
            // Short form is yyyyMMdd.
            DateTime ssNow = DateTime.Now;
            if (bShort)
            {
                return string.Format("{0:0000}{1:00}{2:00}",
                    ssNow.Year, ssNow.Month, ssNow.Day);
            }
            else
            {
                // The long form strings the date and time digits together, divides by 1000 so the
                // milliseconds become three decimals, and prints the number with the current
                // culture's formatting.
                return Math.Round(double.Parse(string.Format("{0:0000}{1:00}{2:00}{3:00}{4:0}{5:00}{6:000}",
                    ssNow.Year, ssNow.Month, ssNow.Day, ssNow.Hour, ssNow.Minute, ssNow.Second, ssNow.Millisecond)) / 1000, 3).ToString();
            }
        }

        public static String GenKey(String key, Boolean toUpper = false)
        {
            if (!string.IsNullOrEmpty(key))
            {
                // Trims, then removes every character that isn't a letter, digit or underscore, so
                // "Cam 1-A" becomes "Cam1A"; a key of symbols only becomes "", while null or empty
                // gives null.
                if (toUpper)
                    return Regex.Replace(key.Trim(), @"[^\w]", "").ToUpperInvariant();
                else
                    return Regex.Replace(key.Trim(), @"[^\w]", "");
            }
            return null;
        }

        public static String GenFileName(String name, Boolean toUpper = false)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // Removes only , ; . : / ' and double quote; spaces and backslashes stay, and the
                // dot before an extension goes too, so "a.txt" becomes "atxt".
                if (toUpper)
                    return Regex.Replace(name.Trim(), @"[,;.:/\'\""]", "").ToUpperInvariant();
                else
                    return Regex.Replace(name.Trim(), @"[,;.:/\'\""]", "");
            }
            return null;
        }

        public static String GenProjectName(String name, Boolean toUpper = false)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // Same character rule as GenKey.
                if (toUpper)
                    return Regex.Replace(name.Trim(), @"[^\w]", "").ToUpperInvariant();
                else
                    return Regex.Replace(name.Trim(), @"[^\w]", "");
            }
            return null;
        }

        public static Boolean DataField(Boolean? value)
        {
            // These overloads map null to a neutral value of the type: false, 0, "" or Guid.Empty.
            return value == null ? false : ((Boolean)value ? true : false);
        }

        public static Int32 DataField(Int32? value)
        {
            return value == null ? 0 : (Int32)value;
        }

        public static Int64 DataField(Int64? value)
        {
            return value == null ? 0L : (Int64)value;
        }

        public static Decimal DataField(Decimal? value)
        {
            // The 0L literal converts implicitly to decimal zero.
            return value == null ? 0L : (Decimal)value;
        }

        public static String DataField(String value)
        {
            return value == null ? "" : (String)value;
        }

        public static Guid DataField(Guid? value)
        {
            return value == null ? Guid.Empty : (Guid)value;
        }

        public static DateTime DataField(DateTime? value)
        {
            // Null maps to today's date at midnight, not to DateTime.MinValue.
            return value == null ? DateTime.Today : (DateTime)value;
        }

        public static String DataFieldToString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static T DataField<T>(object value)
        {
            // The cast unboxes, so the boxed type must match T exactly; a boxed int read as long
            // throws InvalidCastException.
            return value == null || value == DBNull.Value ? default(T) : (T)value;
        }

        public static int BitMask_int(int bit)
        {
            // Bits are numbered from 1: bit 1 gives 1 and bit 3 gives 4, and 0 or less gives 0; C#
            // masks int shift counts to five bits, so bit 32 gives int.MinValue and bit 33 gives 1
            // again.
            return bit <= 0 ? 0 : (1 << (bit - 1));
        }

        public static long BitMask_long(int bit)
        {
            // Long shifts are masked to six bits, so bit 64 gives long.MinValue and bit 65 gives
            // 1.
            return bit <= 0 ? 0 : (1L << (bit - 1));
        }

        public static long BitMaskSet(object value, long mask)
        {
            if (value == null || value == DBNull.Value)
            {
                // Null and DBNull are treated as 0, so the result is the mask itself; this differs
                // from BitMaskClear, which returns 0 for them.
                value = "0";
            }
            Int64 ssValue;
            // Text that is not a whole number returns 0 without applying the mask.
            if (!Int64.TryParse(value.ToString(), out ssValue))
            {
                return 0L;
            }
            return BitMaskSet(ssValue, mask);
        }


        public static long BitSet(object value, int bit)
        {
            // For example value "5" with bit 2 gives 5 | 2 = 7.
            return BitMaskSet(value, BitMask_long(bit));
        }

        public static int BitMaskSet(int value, int mask)
        {
            return value | mask;
        }

        public static long BitMaskSet(long value, long mask)
        {
            return value | mask;
        }

        public static int BitSet(int value, int bit)
        {
            return BitMaskSet(value, BitMask_int(bit));
        }

        public static int BitSet(int? value, int bit)
        {
            return BitSet(value == null ? 0 : (int)value, bit);
        }

        public static long BitSet(long value, int bit)
        {
            return BitMaskSet(value, BitMask_long(bit));
        }

        public static long BitSet(long? value, int bit)
        {
            return BitSet(value == null ? 0L : (long)value, bit);
        }

        public static long BitMaskClear(object value, long mask)
        {
            if (value == null || value == DBNull.Value)
            {
                // Null, DBNull and unparsable text give 0; otherwise the mask's bits are removed,
                // e.g. 7 with mask 2 gives 5.
                return 0L;
            }
            Int64 ssValue;
            if (!Int64.TryParse(value.ToString(), out ssValue))
            {
                return 0L;
            }
            return BitMaskClear(ssValue, mask);
        }

        public static long BitClear(object value, int bit)
        {
            return BitMaskClear(value, BitMask_long(bit));
        }

        public static int BitMaskClear(int value, int mask)
        {
            return value & (~mask);
        }

        public static long BitMaskClear(long value, long mask)
        {
            return value & (~mask);
        }

        public static int BitClear(int value, int bit)
        {
            return BitMaskClear(value, BitMask_int(bit));
        }

        public static int BitClear(int? value, int bit)
        {
            return value == null ? 0 : BitClear((int)value, bit);
        }

        public static long BitClear(long value, int bit)
        {
            return BitMaskClear(value, BitMask_long(bit));
        }

        public static long BitClear(long? value, int bit)
        {
            return value == null ? 0L : BitClear((long)value, bit);
        }

        public static bool BitMaskTest(object value, long mask)
        {
            // Null, DBNull and unparsable text count as not set.
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            Int64 ssValue;
            if (!Int64.TryParse(value.ToString(), out ssValue))
            {
                return false;
            }
            return BitMaskTest(ssValue, mask);
        }

        public static bool BitTest(object value, int bit)
        {
            return BitMaskTest(value, BitMask_long(bit));
        }

        public static bool BitMaskTest(int value, int mask)
        {
            // True only when every bit of the mask is set, e.g. 5 with mask 4 is true and with
            // mask 6 false; a zero mask, which BitTest gets for bit 0 or less, is always true.
            return (value & mask) == mask;
        }

        public static bool BitMaskTest(long value, long mask)
        {
            return (value & mask) == mask;
        }

        public static bool BitMaskTest(long? value, long mask)
        {
            return value != null && (((Int64)value & mask) == mask);
        }

        public static bool BitMaskTestAny(int value, int mask)
        {
            // True when at least one bit of the mask is set; a zero mask is always false.
            return (value & mask) != 0;
        }

        public static bool BitMaskTestAny(long value, long mask)
        {
            return (value & mask) != 0;
        }

        public static bool BitMaskTestAny(long? value, long mask)
        {
            return value != null && (((Int64)value & mask) != 0);
        }

        public static bool BitTest(int value, int bit)
        {
            return BitMaskTest(value, BitMask_int(bit));
        }

        public static bool BitTest(int? value, int bit)
        {
            return value != null && BitTest((int)value, bit);
        }

        public static bool BitTest(long value, int bit)
        {
            return BitMaskTest(value, BitMask_long(bit));
        }

        public static bool BitTest(long? value, int bit)
        {
            return value != null && BitTest((long)value, bit);
        }

        public static int BitCopy(int value, int bit, bool bitVal)
        {
            // Writes bitVal into one bit: (5, 2, true) gives 7 and (7, 2, false) gives 5.
            return bitVal == false ? BitClear(value, bit) : BitSet(value, bit);
        }

        public static int BitCopy(int? value, int bit, bool bitVal)
        {
            // A null value is cleared to 0, or set to just the bit's mask.
            return bitVal == false ? BitClear(value, bit) : BitSet(value, bit);
        }

        public static int BitCopy(int? value, int bit, bool? bitVal)
        {
            // A null bitVal counts as false, so the bit is cleared.
            return BitCopy(value, bit, bitVal != null && (bool)bitVal);
        }

        public static long BitCopy(long value, int bit, bool bitVal)
        {
            return bitVal == false ? BitClear(value, bit) : BitSet(value, bit);
        }

        public static long BitCopy(long? value, int bit, bool bitVal)
        {
            return bitVal == false ? BitClear(value, bit) : BitSet(value, bit);
        }

        public static long BitCopy(long? value, int bit, bool? bitVal)
        {
            return BitCopy(value, bit, bitVal != null && (bool)bitVal);
        }


        public static Image ImageFromFileNonIndexed(String file)
        {
            // The file is decoded once by IsValidImageFile and again below.
            if (!IsValidImageFile(file))
            {
                return null;
            }
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        // The bitmap is built from an in-memory copy of the file's bytes rather
                        // than from the file itself, so GDI+ does not keep the file locked after
                        // this returns.
                        byte[] bytes = new byte[fs.Length];
                        fs.Read(bytes, 0, (int)fs.Length);
                        ms.Write(bytes, 0, (int)fs.Length);
                        return new Bitmap(ms);
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        public static Boolean IsValidImageFile(String file)
        {
            if (string.IsNullOrEmpty(file))
            {
                return false;
            }
            if (!File.Exists(file))
            {
                return false;
            }
            FileInfo fi = new FileInfo(file);
            // Files under 5 bytes are rejected before decoding is attempted.
            if (fi.Length < 5)
            {
                return false;
            }
            try
            {
                // The test bitmap is disposed at once; any decoding exception means the file is
                // not a usable image.
                using (Bitmap bitmap = new Bitmap(file))
                {
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static String ExpandToLine(String[] array)
        {
            // Joins with single spaces; null elements become empty, and a null array throws
            // ArgumentNullException.
            return String.Join(" ", array);
        }

        public static Icon GetIcon(string fullPath)
        {
            Icon ssIcon;
            try
            {
                UInt16 uStupidOutput;
                StringBuilder sb = new StringBuilder(fullPath);
                // A zero handle from the shell call makes Icon.FromHandle throw, so a missing file
                // also ends in the fallback icon.
                ssIcon = Icon.FromHandle(ExtractAssociatedIcon(IntPtr.Zero, sb, out uStupidOutput));
            }
            catch
            {
                ssIcon = System.Drawing.SystemIcons.WinLogo;
            }
            return ssIcon;
        }

        public static void Wait(int seconds)
        {
            // Keeps pumping Core.DoEvents until clsPrecisionTimer.InterimTime reaches seconds *
            // 1000, e.g. 3 seconds compares against 3000.
            clsPrecisionTimer ssTimer = new clsPrecisionTimer();
            ssTimer.StartTimer();
            Core.DoEvents();
            while (ssTimer.InterimTime() < seconds * 1000)
            {
                Core.DoEvents();
            }
        }

        public static Int32 CompareVersion(String version1, String version2)
        {
            try
            {
                // Returns 1 when the first version is higher, 2 when the second is, and 0 when
                // equal or when either string cannot be parsed.
                Version ver1 = new Version(version1);
                Version ver2 = new Version(version2);
                // Components compare numerically, so "1.10" is higher than "1.9"; an unset
                // component counts as -1, so "1.2.0" is higher than "1.2".
                if (ver1 > ver2)
                {
                    return 1;
                }
                if (ver2 > ver1)
                {
                    return 2;
                }
                return 0;
            }
            catch
            {
            }
            return 0;
        }

        public static String IncVersion(String version, Int32 major, Int32 minor, Int32 build, Int32 revision)
        {
            try
            {
                Version ver = new Version(version);
                return new Version(ver.Major + major, ver.Minor + minor, ver.Build + build, ver.Revision + revision).ToString();
            }
            catch
            {
            }
            return version;
        }

        public static String Combine(String path, String file, String extension)
        {
            // Adds the extension only when the name does not already end with it,
            // case-insensitively: ("C:\Out", "report", "txt") gives "C:\Out\report.txt".
            String tempFile = string.IsNullOrEmpty(path) ? file : Path.Combine(path, file);
            if (!tempFile.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
            {
                tempFile = tempFile + "." + extension;
                // Collapses doubled dots, so an extension given with its own dot (".txt") still
                // yields a single separator dot.
                tempFile = tempFile.Replace("...", ".");
                tempFile = tempFile.Replace("..", ".");
            }
            return tempFile;
        }

        public static string PartOf(int part, string str, string delim, bool endPart)
        {
            // Returns the 1-based field of str split on any character of delim: PartOf(2, "a;b;c",
            // ";", false) gives "b", and with endPart true it gives "b;c".
            if (str != "" && delim != "" && part > 0)
            {
                char[] d = new char[delim.Length];
                for (int i = 0; i < delim.Length; i++)
                {
                    d[i] = delim[i];
                }

                int beg = 0;
                while (part > 0)
                {
                    // IndexOfAny returns -1 on the last field, and the r > 0 test then makes the
                    // Substring take the rest of the string, so PartOf(3, "a;b;c", ";", false)
                    // gives "c".
                    int r = str.IndexOfAny(d, beg);
                    part--;
                    if (part <= 0)
                    {
                        // An empty field, as with two adjacent delimiters, gives ""; PartOf(2,
                        // "a;;c", ";", false) gives "".
                        if (r == beg)
                            return "";

                        // suppress missleading partof extract when delimiter is first in string and after
                        if (!endPart && r > 0)
                        {
                            return str.Substring(beg, r - beg);
                        }
                        return str.Substring(beg, str.Length - beg);
                    }
                    beg = r + 1;
                }
            }
            return "";
        }

        public static String WordAt(int atPos, String str)
        {
            // Reads an identifier-like run of ASCII letters, digits and underscores starting at
            // atPos: WordAt(4, "int count = 1") gives "count".
            if (atPos < str.Length)
            {
                int bp = atPos;
                char c = str[atPos];
                while ((((c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c == '_')) && (atPos < str.Length)))
                {
                    c = ++atPos < str.Length ? str[atPos] : '\0';
                }
                // If the character at atPos is not a word character the result is ""; an atPos at
                // or beyond the end gives null.
                return str.Substring(bp, atPos - bp);
            }
            //else
            return null;
        }

        public static String LeftOf(String str, String delim)
        {
            int p;
            // Tries the delimiter characters in their given order and the first one present
            // decides: LeftOf("a.b,c", ",.") gives "a.b" because ',' is tried first.
            if (str != "" && delim != "")
            {
                for (int i = 0; i < delim.Length; i++)
                {
                    if ((p = str.IndexOf(delim[i])) > 0)
                    {
                        return str.Substring(0, p);
                    }
                    else if (p == 0)
                    {
                        // A delimiter in the first position gives ""; no delimiter found returns
                        // the whole string.
                        return "";
                    }
                }
            }
            return str;
        }

        public static String RightOf(String str, String delim)
        {
            int p;
            if (str != "" && delim != "")
            {
                for (int i = 0; i < delim.Length; i++)
                {
                    // Delimiter characters are tried in order, using the last occurrence of the
                    // first one found.
                    if ((p = str.LastIndexOf(delim[i])) == (str.Length))
                    {
                        return "";
                    }
                    else if (p >= 0)
                    {
                        // The returned part includes the delimiter itself: RightOf("C:\dir\f.txt",
                        // "\\") gives "\f.txt".
                        return str.Substring(p, str.Length - p);
                    }
                }
            }
            return str;
        }

        public static string FormatDecimal(object value)
        {
            // Null formats to "", which returns null below.
            string str = $"{value}";
            if (!string.IsNullOrEmpty(str))
            {
                string ssDecimalSeperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // The separator that the current culture does not use is swapped for the one it
                // does: in a comma culture "1.5" becomes "1,5", in a dot culture "1,5" becomes
                // "1.5".
                string sscWrongSeparator = ssDecimalSeperator == "," ? "." : ",";
                return str.Replace(sscWrongSeparator, ssDecimalSeperator);
            }
            return null;
        }

        public static string MaxStringL(string value, int length)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // Pads on the right or cuts to exactly length characters: ("ab", 4) gives "ab  "
                // and ("abcdef", 4) gives "abcd"; null or empty gives null.
                if (value.Length < length)
                {
                    return value + new string(' ', length - value.Length);
                }
                else if (value.Length > length)
                {
                    return value.Substring(0, length);
                }
                else
                {
                    return value;
                }
            }
            return null;
        }

        public static string MaxStringR(string value, int length)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (value.Length < length)
                {
                    // Pads on the left and, when too long, keeps the rightmost characters:
                    // ("abcdef", 4) gives "cdef".
                    return new string(' ', length - value.Length) + value;
                }
                else if (value.Length > length)
                {
                    return value.Substring(value.Length - length);
                }
                else
                {
                    return value;
                }
            }
            return null;
        }

        public static Icon ToIcon(Image img, int size, bool keepAspectRatio)
        {
            Bitmap square = new Bitmap(size, size); // create new bitmap
            Graphics g = Graphics.FromImage(square); // allow drawing into the bitmap

            int x, y, w, h; // dimensions for new image

            // Square images, or keepAspectRatio false, stretch over the whole square.
            if (!keepAspectRatio || img.Height == img.Width)
            {
                // just fill the square
                x = y = 0; // set x and y to 0
                w = h = size; // set width and height to size
            }
            else
            {
                // work out the aspect ratio
                float r = (float)img.Width / (float)img.Height;

                // set dimensions accordingly to fit inside size^2 square
                if (r > 1)
                { // w is bigger, so divide h by r
                    // Wide image: for 200x100 drawn into 32, r is 2, so w is 32, h is 16 and y is
                    // 8, centering it vertically.
                    w = size;
                    h = (int)((float)size / r);
                    x = 0; y = (size - h) / 2; // center the image
                }
                else
                { // h is bigger, so multiply w by r
                    // Tall image: for 100x200 drawn into 32, r is 0.5, so w is 16, h is 32 and x
                    // is 8.
                    w = (int)((float)size * r);
                    h = size;
                    y = 0; x = (size - w) / 2; // center the image
                }
            }

            // make the image shrink nicely by using HighQualityBicubic mode
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(img, x, y, w, h); // draw image with specified dimensions
            g.Flush(); // make sure all drawing operations are complete

            return Icon.FromHandle(square.GetHicon());
        }

        public static double AddDouble(object value1, object value2)
        {
            // Each operand is converted and rounded to 10 decimals first; null or unparsable
            // operands count as 0.
            return ToDouble(value1, 10) + ToDouble(value2, 10);
        }

        public static decimal AddDecimal(object value1, object value2)
        {
            return ToDecimal(value1, 10) + ToDecimal(value2, 10);
        }

        public static Boolean EvaluateDecimal(object value1, object value2, string _operator)
        {
            //Just For Prevent errors if value is like 20.00 there are 2 decimal(part) seperator
            string arg1 = value1?.ToString() ?? "";
            string arg2 = value2?.ToString() ?? "";

            decimal number1;
            // Operands containing '.' or ',' are first rewritten to the current culture's decimal
            // separator by FormatDecimal, so "20.00" parses in a comma culture too; unparsable
            // operands count as 0.
            if (arg1.Contains(".") || arg1.Contains(","))
            {
                number1 = ToDecimal(FormatDecimal(arg1), 10, 0);
            }
            else
            {
                number1 = ToDecimal(value1, 10, 0);
            }
            decimal number2;
            if (arg2.Contains(".") || arg2.Contains(","))
            {
                number2 = ToDecimal(FormatDecimal(arg2), 10, 0);
            }
            else
            {
                number2 = ToDecimal(value2, 10, 0);
            }
            // Supports only <, <=, =, > and >=; any other operator returns false.
            switch (_operator)
            {
                case "<": if (number1 < number2) return true; break;
                case "<=": if (number1 <= number2) return true; break;
                case "=": if (number1 == number2) return true; break;
                case ">": if (number1 > number2) return true; break;
                case ">=": if (number1 >= number2) return true; break;
                default: break;
            }
            return false;
        }

        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : System.Attribute
        {
            if (assembly != null)
            {
                try
                {
                    // Returns the first matching attribute, inherited ones included; when there is
                    // none the index throws and the catch turns it into null.
                    return (T)assembly.GetCustomAttributes(typeof(T), true)[0];
                }
                catch
                {
                }
            }
            return null;
        }

        public static String ComputerName()
        {
            try
            {
                // Three sources are tried in turn; "<unknown>" comes back only when all of them
                // throw.
                return System.Environment.MachineName.ToString();
            }
            catch
            {
            }
            try
            {
                return SystemInformation.ComputerName;
            }
            catch
            {
            }
            try
            {
                return Dns.GetHostName();
            }
            catch
            {
            }
            return "<unknown>";
        }

        //***************************************

        public static String GetLocalIPAddress()
        {
            IPHostEntry host;
            // DNS failures propagate to the caller; the first IPv4 address in the host entry wins,
            // and a host with only IPv6 addresses gives null.
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return null;
        }

        //***************************************


        public static String ObjectToXml(object obj)
        {
            // Serializes by the object's runtime type; null input or a serialization failure (for
            // example a type without a parameterless constructor) gives null.
            String ssXml = null;
            if (obj != null)
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(obj.GetType());
                    using (StringWriter textWriter = new StringWriter())
                    {
                        serializer.Serialize(textWriter, obj);
                        // A StringWriter reports UTF-16 as its encoding, so the XML declaration
                        // names utf-16.
                        ssXml = textWriter.ToString();
                    }
                }
                catch
                {
                }
            }
            return ssXml;
        }

        public static object XmlToObject(Type T, String xml)
        {
            object obj = null;
            try
            {
                // Any failure, including null or malformed XML or a type mismatch, gives null.
                XmlSerializer serializer = new XmlSerializer(T);
                using (StringReader textReader = new StringReader(xml))
                {
                    obj = serializer.Deserialize(textReader);
                }
            }
            catch
            {
            }
            return obj;
        }

        public static string Right(string str, int len, string app)
        {
            // Keeps the last len characters and appends app only when text was cut:
            // Right("abcdef", 3, "~") gives "def~", while shorter strings come back without app.
            if (str.Length > len)
            {
                return str.Substring((str.Length - len), len) + app;
            }
            return str;
        }

        public static string UCase(object str)
        {
            // Null becomes ""; other values are upper-cased from their ToString text with
            // invariant rules.
            string s = str != null ? str.ToString() : "";
            return s.ToUpperInvariant();
        }

        //Prepare table name and other string for oracle sql string
        public static string FormatOracleSQL(string sql)
        {
            if (!string.IsNullOrEmpty(sql))
            {
                // Only brackets next to a single quote are replaced, so '[T1]' becomes '{T1}'
                // while a bare [T1] stays; null or empty input gives null.
                return sql.Replace("'[", "'{").Replace("]'", "}'");
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Wraps SHGetFolderPath for the two document folders that the CoreLib path properties use.
        /// </summary>
        private class Win32Com
        {
            /// <summary>
            /// SHGetFolderPath needs an output buffer of at least MAX_PATH characters, which is the
            /// StringBuilder capacity used below.
            /// </summary>
            private const int MAX_PATH = 260;
            private const uint CSIDL_COMMON_APPDATA = 35u;
            private const uint CSIDL_COMMON_DOCUMENTS = 46u;
            private const uint CSIDL_PERSONAL = 5u;
            private const uint SHGFP_TYPE_CURRENT = 0u;
            private const uint SHGFP_TYPE_DEFAULT = 1u;

            public const uint S_OK = 0u;
            public const uint S_FALSE = 1u;
            public const uint E_FAIL = 0x80004005u;
            public const uint E_INVALIDARG = 0x80070057u;

            [DllImport("shell32.dll")]
            private static extern int SHGetFolderPath(IntPtr hwndOwner, uint nFolder, IntPtr hToken, uint dwFlags, [Out] StringBuilder pszPath);

            /// <summary>
            /// SHGFP_TYPE_CURRENT asks for the folder's current location rather than its default
            /// one.
            /// </summary>
            public static bool GetCommonDocumentsFolder(out string path)
            {
                StringBuilder sb = new StringBuilder(MAX_PATH);
                try
                {
                    // A zero HRESULT means success; any other result, or an exception from the
                    // call, yields an empty path and false.
                    if (SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_DOCUMENTS, IntPtr.Zero, SHGFP_TYPE_CURRENT, sb) == S_OK)
                    {
                        path = sb.ToString();
                        return true;
                    }
                }
                catch
                {
                }
                path = "";
                return false;
            }

            /// <summary>
            /// Same as GetCommonDocumentsFolder but for the current user's personal documents
            /// folder.
            /// </summary>
            public static bool GetPrivateDocumentsFolder(out string path)
            {
                StringBuilder sb = new StringBuilder(MAX_PATH);
                try
                {
                    if (SHGetFolderPath(IntPtr.Zero, CSIDL_PERSONAL, IntPtr.Zero, SHGFP_TYPE_CURRENT, sb) == S_OK)
                    {
                        path = sb.ToString();
                        return true;
                    }
                }
                catch
                {
                }
                path = "";
                return false;
            }
        }
    }


}
