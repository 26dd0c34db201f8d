/*
 * Reads and writes settings in Windows INI files through the kernel32 private-profile functions. A
 * constructor or OpenDocument call first turns an application path, a sub path and a document name
 * into one full file path. It then records whether that path is usable and resets the cached
 * writeability check. Typed getters read a value as text into a shared buffer and parse it,
 * returning the caller's default when the path is invalid, the value is missing or it does not
 * parse. Set and SetHexInt turn values into text, create the folder and the file if needed, then
 * write. Static AppName, AppPath, AppSubPath and DocumentsInApplicationDir are shared by every
 * instance and steer path building in documents opened after they are set.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Net;
using System.Collections;

namespace TORLATIX.Core
{
    /// <summary>
    /// Exposed to COM only through IclsConfiguration, because ClassInterfaceType.None generates no
    /// class interface. Each instance points at one INI document at a time; opening another
    /// document replaces the path and resets the cached state.
    /// </summary>
    [ComVisible(true)]
    [Guid("250255BD-153B-4f37-9958-B943B133A9EC")]
    [ClassInterface(ClassInterfaceType.None)]
    public class clsConfiguration : IclsConfiguration
    {


        /// <summary>
        /// Picks the base folder for OpenDocument(enmLocations, ...). Values start at 1, so 0 or
        /// any unlisted value matches no case and leaves the path empty.
        /// </summary>
        [Guid("990CE537-AE70-49bd-826B-B641F7B1F911")]
        [ComVisible(true)]
        public enum enmLocations
        {
            DefaultW8 = 1,
            DefaultMisc,
            AllUsersW8,
            AllUsersMisc,
            CurrUserW8,
            CurrUserMisc,
            AppDir,
            AppDirSettings,
            AppCommonSettings,
            AppUserSettings
        }

        private const string CLASS_NAME = "clsConfiguration";
        /// <summary>
        /// Starting capacity of m_ReadBuf. The first read therefore holds at most 255 characters
        /// before the getters retry with a larger buffer.
        /// </summary>
        private const int DEF_BUFSIZE = 256;

        static private bool m_settingsConfigRead = false;
        /// <summary>
        /// Fallback directory used by BuildDocumentPath when the given application path is empty.
        /// </summary>
        static private string m_configPath = "";
        /// <summary>
        /// These statics are shared by all instances, so setting one affects every document opened
        /// after that, in any instance.
        /// </summary>
        static private string m_appName = "";
        static private string m_appPath = "";
        static private string m_appSubPath = "";
        /// <summary>
        /// When true, relative paths are resolved against the application's base directory instead
        /// of the common data path, for every instance.
        /// </summary>
        static private bool m_documentsInApplicationDir = false;

        /// <summary>
        /// When false, Set writes strings inside double quotes, which GetString and Get later trim
        /// off.
        /// </summary>
        private bool m_DontEmbedStringsInQuotationMarks = false;
        private bool m_CreateANSIFile = false;

        /// <summary>
        /// Per-instance form of the application-directory switch. It is set by the AppDir locations
        /// and cleared again once BuildDocumentPath has used it.
        /// </summary>
        private bool m_instDocumentsInApplicationDir = false;
        private string m_documentPath = "";
        private bool m_documentPathVerified = false;
        private bool m_DocumentPathInvalid = false;
        /// <summary>
        /// Null means the writeability probe has not run for the current path; BuildDocumentPath
        /// resets it to null.
        /// </summary>
        private bool? m_DocumentIsWriteable = null;
        /// <summary>
        /// 0 after a path was built successfully, 1 after any path, folder or file creation error.
        /// </summary>
        private int m_LocalError = 0;

        /// <summary>
        /// Reused by every read on this instance, so text returned through ReadSettingValues is
        /// overwritten by the next read that fits in it.
        /// </summary>
        private StringBuilder m_ReadBuf = new StringBuilder(DEF_BUFSIZE);

        /// <summary>
        /// When true, Get and Set throw ArgumentException for value types they have no branch for,
        /// instead of logging or falling back to ToString.
        /// </summary>
        private bool m_ExceptionForUnsupportedTypes = false;

        /// <summary>
        /// Fills list from sections named Group1..GroupN, each holding keys Item1..ItemM, with N
        /// and M capped by maxGroups and maxItems. Returns false only for bad arguments or a
        /// missing file. Gaps are tolerated: with Group1 and Group3 present and maxGroups 30, both
        /// groups are read and Group2 is skipped.
        /// </summary>
        public static bool LoadListFile(IList list, string cfgFileName, bool append, bool separateGoups, int maxGroups = 30, int maxItems = 30)
        {
            if (cfgFileName == null || cfgFileName.Length == 0 || list == null) { return false; }
            clsConfiguration cfgManager = new clsConfiguration(cfgFileName);
            if (!cfgManager.DocumentExists) { return false; }
            if (!append) { list.Clear(); }
            string key;
            string txt;
            // Null when the file has no sections; the method then still returns true, with the
            // list cleared unless append is set.
            string[] groups = cfgManager.GetSectionNames(true);
            if (groups != null)
            {
                // Groups are probed by number, so their order in the file does not matter;
                // sections with other names are ignored.
                for (int groupCounter = 1; groupCounter <= maxGroups; groupCounter++)
                {
                    key = "Group" + groupCounter.ToString();
                    if (Array.IndexOf(groups, key) >= 0)
                    {
                        // An empty string separates groups. It is not added before the first group
                        // of an empty list, but is added when appending to a list that already has
                        // items.
                        if (separateGoups && list.Count > 0) { list.Add(""); }
                        for (int i = 1; i <= maxItems; i++)
                        {
                            // Missing or empty items read as "" and are skipped, so Item1 and
                            // Item3 without Item2 give two entries.
                            txt = cfgManager.GetString(key, "Item" + i.ToString(), "");
                            if (txt.Length > 0) { list.Add(txt); }
                        }
                    }
                }
            }
            // Reached even when no group matched.
            return true;
        }

        /// <summary>
        /// Opens the document in the default location for the running application and, if a write
        /// probe fails there, reopens the same document name under the common company data path
        /// instead.
        /// </summary>
        public static clsConfiguration GetWritableConfiguration(string document)
        {
            clsConfiguration c = new clsConfiguration(document);
            if(!c.IsDocumentWriteable)
            {
                // The combined folder goes in as the application path and the sub path is empty.
                // This yields an absolute path when DefaultAbsCommonCompanyDataPath is rooted.
                c = new clsConfiguration(Path.Combine(clsCore.DefaultAbsCommonCompanyDataPath, clsCore.RunningAppName, clsCore.SettingsSubFolder), "", document);
            }
            return c;
        }

        /// <summary>
        /// Same fallback as above, but the first attempt uses the appName-based location and the
        /// fallback folder is named after appName rather than the running application.
        /// </summary>
        public static clsConfiguration GetWritableConfiguration(string appName, string document)
        {
            clsConfiguration c = new clsConfiguration(appName, document);
            if (!c.IsDocumentWriteable)
            {
                c = new clsConfiguration(Path.Combine(clsCore.DefaultAbsCommonCompanyDataPath, appName, clsCore.SettingsSubFolder), "", document);
            }
            return c;
        }

        #region Constructors

        /// <summary>
        /// Without a document, the instance reports an invalid path, so every typed getter returns
        /// its default and Set returns false.
        /// </summary>
        public clsConfiguration()
        {
            m_DocumentPathInvalid = true;
        }

        public clsConfiguration(string document)
        {
            OpenDocument(document);
        }

        /// <summary>
        /// If no static AppPath is set, the folder is the common company data path plus the
        /// application name, using AppName when set and the running application's name otherwise,
        /// with the settings sub folder. Otherwise the static AppPath and AppSubPath are used as
        /// given.
        /// </summary>
        public void OpenDocument(string document)
        {
            string localPath = m_appPath;
            string localSubPath = m_appSubPath;
            string localDoc = document;
            // A static AppSubPath is only honoured together with a static AppPath; here it is
            // replaced by the settings sub folder.
            if (localPath.Length == 0)
            {
                if (m_appName.Length == 0) { localPath = Path.Combine(clsCore.AbsCommonCompanyDataPath, clsCore.RunningAppName); }
                else { localPath = Path.Combine(clsCore.AbsCommonCompanyDataPath, m_appName); }
                localSubPath = clsCore.SettingsSubFolder;
            }
            BuildDocumentPath(localPath, localSubPath, localDoc);
        }

        public clsConfiguration(string appName, string document)
        {
            OpenDocument(appName, document);
        }

        /// <summary>
        /// An empty appName selects the miscellaneous settings folder. Any other name gives the
        /// relative path CompanyName\appName\SettingsSubFolder, which BuildDocumentPath resolves
        /// under the common data path or the application directory.
        /// </summary>
        public void OpenDocument(string appName, string document)
        {
            if (appName.Length == 0)
            {
                BuildDocumentPath(clsCore.AppDataPathMiscSettings, "", document);
            }
            else
            {
                // appName must not be null, since its Length is read above.
                BuildDocumentPath(clsCore.CompanyName + "\\" + appName + "\\" + clsCore.SettingsSubFolder, "", document);
            }
        }

        public clsConfiguration(enmLocations location, string document)
        {
            OpenDocument(location, document);
        }

        /// <summary>
        /// Maps a location to an application path and a sub path, then builds the document path.
        /// The Default and AllUsers variants give the same paths.
        /// </summary>
        public void OpenDocument(enmLocations location, string document)
        {
            string localPath = "";
            string localSubPath = "";
            string localDoc = document;
            switch (location)
            {
                case enmLocations.DefaultW8:
                case enmLocations.AllUsersW8:
                    localPath = clsCore.AppDataPathW8Settings; break;
                case enmLocations.DefaultMisc:
                case enmLocations.AllUsersMisc:
                    localPath = clsCore.AppDataPathMiscSettings; break;
                case enmLocations.CurrUserW8:
                    // The W8 or misc settings path becomes a sub path under the user data path.
                    localPath = clsCore.AbsUserDataPath; localSubPath = clsCore.AppDataPathW8Settings; break;
                case enmLocations.CurrUserMisc:
                    localPath = clsCore.AbsUserDataPath; localSubPath = clsCore.AppDataPathMiscSettings; break;
                // The application path stays empty and only the per-instance flag is set, so
                // BuildDocumentPath resolves the document in the application's base directory.
                case enmLocations.AppDir:
                    m_instDocumentsInApplicationDir = true;
                    break;
                case enmLocations.AppDirSettings:
                    m_instDocumentsInApplicationDir = true;
                    localSubPath = clsCore.SettingsSubFolder;
                    break;
                // Like the one-argument OpenDocument, this uses AppName when set and the running
                // application's name otherwise.
                case enmLocations.AppCommonSettings:
                    if (m_appName.Length == 0) { localPath = Path.Combine(clsCore.AbsCommonCompanyDataPath, clsCore.RunningAppName); }
                    else { localPath = Path.Combine(clsCore.AbsCommonCompanyDataPath, m_appName); }
                    localSubPath = clsCore.SettingsSubFolder;
                    break;
                case enmLocations.AppUserSettings:
                    if (m_appName.Length == 0) { localPath = Path.Combine(clsCore.AbsUserCompanyDataPath, clsCore.RunningAppName); }
                    else { localPath = Path.Combine(clsCore.AbsUserCompanyDataPath, m_appName); }
                    localSubPath = clsCore.SettingsSubFolder;
                    break;
            }
            
            // An unmatched location reaches here with an empty path. The document is then invalid
            // unless m_configPath or the application-directory switches supply a base.
            BuildDocumentPath(localPath, localSubPath, localDoc);
        }

        public clsConfiguration(string appPath, string appSubPath, string document)
        {
            OpenDocument(appPath, appSubPath, document);
        }

        /// <summary>
        /// Passes the three parts straight through; a rooted appPath is used as is, a relative one
        /// is resolved as described in BuildDocumentPath.
        /// </summary>
        public void OpenDocument(string appPath, string appSubPath, string document)
        {
            string localPath = appPath;
            string localSubPath = appSubPath;
            string localDoc = document;
            BuildDocumentPath(localPath, localSubPath, localDoc);
        }
        #endregion

        #region shared parameters
        
        /// <summary>
        /// Static name used by OpenDocument(string) and by the AppCommonSettings and
        /// AppUserSettings locations; an empty value means the running application's name.
        /// </summary>
        static public string AppName
        {
            set { m_appName = value; }
            get { return m_appName; }
        }
        /// <summary>
        /// Instance access to the same static field, so setting it through one instance changes it
        /// for all.
        /// </summary>
        public string AppNameGlobal
        {
            set { m_appName = value; }
            get { return m_appName; }
        }
        /// <summary>
        /// When non-empty, OpenDocument(string) uses this path and AppSubPath instead of the
        /// company data path.
        /// </summary>
        static public string AppPath
        {
            set { m_appPath = value; }
            get { return m_appPath; }
        }

        static public string AppSubPath
        {
            set { m_appSubPath = value; }
            get { return m_appSubPath; }
        }

        /// <summary>
        /// Must be set before opening a document to take effect, since it is only read while the
        /// path is built.
        /// </summary>
        static public bool DocumentsInApplicationDir
        {
            set { m_documentsInApplicationDir = value; }
            get { return m_documentsInApplicationDir; }
        }

        /// <summary>
        /// Sets the three static path parameters together; it affects only documents opened
        /// afterwards.
        /// </summary>
        static public void SetGlobalParameters(string appPath, string appSubPath, bool documentsInApplicationDir)
        {
            m_appPath = appPath;
            m_appSubPath = appSubPath;
            m_documentsInApplicationDir = documentsInApplicationDir;
        }

        /// <summary>
        /// Applies to writes only; reads trim quotes whatever this is set to.
        /// </summary>
        public bool DontEmbedStringsInQuotationMarks
        {
            set { m_DontEmbedStringsInQuotationMarks = value; }
            get { return m_DontEmbedStringsInQuotationMarks; }
        }

        /// <summary>
        /// Read by CreateDocument when it makes a new file. It decides between a UTF-16 file with
        /// byte order mark and a plain ASCII file.
        /// </summary>
        public bool CreateANSIFile
        {
            set { m_CreateANSIFile = value; }
            get { return m_CreateANSIFile; }
        }

        public bool ExceptionForUnsupportedTypes
        {
            set { m_ExceptionForUnsupportedTypes = value; }
            get { return m_ExceptionForUnsupportedTypes; }
        }
        #endregion

        #region Properties

        /// <summary>
        /// False after a constructor without a document, a failed path build, a failed folder
        /// creation or a failed file creation.
        /// </summary>
        public bool IsDocumentPathValid
        {
            get { return !m_DocumentPathInvalid; }
        }

        /// <summary>
        /// Probes by really opening the file for writing. For a file that does not yet exist, it
        /// creates a temporary one that is deleted on close, so the probe leaves nothing behind.
        /// </summary>
        public bool IsDocumentWriteable
        {
            get
            {
                // The check result is cached until a document is opened again. Later changes to
                // file permissions are not seen until then.
                if (!m_DocumentIsWriteable.HasValue)
                {
                    try
                    {
                        // Assumed writable until one of the open attempts below throws.
                        m_DocumentIsWriteable = true;
                        if (File.Exists(DocumentFullName))
                        {
                            try
                            {
                                // Opening and closing at once changes no content; only an
                                // exception matters.
                                using (File.OpenWrite(DocumentFullName)) { }
                            }catch { m_DocumentIsWriteable = false; }
                        } 
                        else
                        {
                            try
                            {
                                // DeleteOnClose removes the probe file as soon as the using block
                                // ends.
                                using (File.Create(DocumentFullName, 1, FileOptions.DeleteOnClose)) { }
                            }catch { m_DocumentIsWriteable = false; }
                        }
                    }
                    catch { m_DocumentIsWriteable = false; }
                }
                return m_DocumentIsWriteable.Value;
            }
        }

        /// <summary>
        /// Checked on each call rather than cached, so it sees files created or deleted by others.
        /// </summary>
        public bool DocumentExists
        {
            get { return File.Exists(m_documentPath); }
        }

        /// <summary>
        /// True when the target folder existed at path build time or after VerifyDocumentPath ran.
        /// Set consults it to decide whether to create the folder first.
        /// </summary>
        public bool DocumentPathVerified
        {
            get { return m_documentPathVerified; }
        }

        public string DocumentFullName
        {
            get { return m_documentPath; }
        }

        /// <summary>
        /// Folder part of the full document name.
        /// </summary>
        public string DocumentPath
        {
            get { return Path.GetDirectoryName(m_documentPath); }
        }

        public System.IO.FileInfo Document
        {
            get { return new System.IO.FileInfo(m_documentPath); }
        }

        public int LocalError
        {
            get { return m_LocalError; }
        }
        #endregion

        #region Windows API declarations

        //signatures for unicode
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileStringW(string lpApplicationName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// Writing a null value removes the key and a null key removes the whole section, as
        /// documented for this Win32 function.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileStringW(string lpApplicationName, string lpKeyName,string lpString,string lpFileName);

        /// <summary>
        /// Fills the buffer with null-separated section names ending in a double null; nSize is
        /// counted in characters.
        /// </summary>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileSectionNamesW(byte[] lpszReturnBuffer, int nSize, string lpFileName);

        /// <summary>
        /// Same entry point as GetPrivateProfileStringW, declared with a byte buffer so that a null
        /// key can return the whole null-separated key list.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileStringByteArrayW(string lpApplicationName, string lpKeyName, string lpDefault, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileSectionW(string lpApplicationName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        /// <summary>
        /// Used only by DeleteSection, with null key and null data.
        /// </summary>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileStructW(string lpApplicationName, string lpKeyName, string lpStruct, int uSizeStruct, string lpFileName);

        #endregion

        #region Member functions

        /// <summary>
        /// Resolves the full document name. A rooted appPath is used as is; a relative one goes
        /// under the application base directory when either directory switch is on, and under the
        /// common data path otherwise. The sub path and document follow. With relative appPath
        /// "Co\App", sub path "Settings" and document "Main", the result is &lt;common
        /// data&gt;\Co\App\Settings\Main.ini.
        /// </summary>
        private void BuildDocumentPath(string appPath, string appSubPath, string document)
        {
            if (!m_settingsConfigRead)//must only be done once
            {
                m_settingsConfigRead = true;
            }

            // A new path needs a new writeability probe.
            m_DocumentIsWriteable = null;

            // appPath must not be null; an empty one falls back to the static m_configPath.
            if (appPath.Length == 0) { appPath = m_configPath; }

            // An empty document name is always an error. An empty path is accepted only when the
            // application directory will serve as the base.
            if ((appPath.Length == 0 && !m_instDocumentsInApplicationDir && !m_documentsInApplicationDir) || document.Length == 0)
            {
                m_LocalError = 1;
                m_DocumentPathInvalid = true;
                return;
            }

            try
            {
                // The empty start makes the Path.Combine below yield appPath unchanged.
                if (Path.IsPathRooted(appPath))
                {
                    m_documentPath = "";
                }
                else
                {
                    if (m_instDocumentsInApplicationDir || m_documentsInApplicationDir)
                    {
                        m_documentPath = AppDomain.CurrentDomain.BaseDirectory;
                        // The per-instance switch lasts for one path build only, so a later
                        // OpenDocument on this instance needs the location again.
                        m_instDocumentsInApplicationDir = false;
                    }
                    else
                    {
                        m_documentPath = clsCore.AbsCommonDataPath;
                    }
                }
                // When appPath is empty in the application-directory case, combining with ""
                // leaves the base directory unchanged.
                m_documentPath = Path.Combine(m_documentPath, appPath);

                if (appSubPath.Length != 0)
                {
                    m_documentPath = Path.Combine(m_documentPath, appSubPath);
                }

                // A missing folder is not an error here; Set and CreateDocument create it later
                // through VerifyDocumentPath.
                if (!Directory.Exists(m_documentPath))
                {
                    m_documentPathVerified = false;
                }
                else
                {
                    m_documentPathVerified = true;
                }

                //test if a file extension had intentionally been specified or forgotten
                if (Path.HasExtension(document))
                {
                    // A name with a dot counts as having an extension. So a document equal to the
                    // running application's name still gets ".ini" appended, while "list.txt" is
                    // used unchanged and "Main" becomes "Main.ini".
                    if (document == clsCore.RunningAppName)
                    {
                        m_documentPath = Path.Combine(m_documentPath, document + ".ini");
                    }
                    else
                    {
                        m_documentPath = Path.Combine(m_documentPath, document);
                    }
                }
                else
                {
                    m_documentPath = Path.Combine(m_documentPath, document + ".ini");
                }

                // Only a fully built path clears the error state left by an earlier failed build.
                m_LocalError = 0;
                m_DocumentPathInvalid = false;
            }
            catch
            {
                m_LocalError = 1;
                m_DocumentPathInvalid = true;
            }
        }

        /// <summary>
        /// Marks the path verified and creates the parent folder of the document if it is missing.
        /// On failure it marks the document invalid and not writable, so later reads return
        /// defaults and Set returns false.
        /// </summary>
        private void VerifyDocumentPath()
        {
            try
            {
                m_documentPathVerified = true;
                if (!Directory.Exists(Directory.GetParent(m_documentPath).FullName))
                {
                    Directory.CreateDirectory(Directory.GetParent(m_documentPath).FullName);
                }
            }
            catch
            {
                m_LocalError = 1;
                m_DocumentPathInvalid = true;
                m_DocumentIsWriteable = false;
            }
        }

        /// <summary>
        /// Ensures the folder exists and creates the file if it is missing, writing a header
        /// comment. An existing file is left untouched. Returns false if the path was already
        /// invalid or creation failed, and in that failure case also marks the path invalid.
        /// </summary>
        public bool CreateDocument()
        {
            if (m_DocumentPathInvalid) { return false; }
            try
            {
                VerifyDocumentPath();
                if (!File.Exists(m_documentPath)) //create empty file if it does not exist
                {
                    System.IO.FileStream f = null;
                    using (f = File.Create(m_documentPath))
                    {
                        // Bytes 255 and 254 are the UTF-16 little-endian byte order mark. With it
                        // in place, the Unicode profile functions keep writing the file as UTF-16
                        // instead of ANSI.
                        if (!m_CreateANSIFile) // write unicode signature
                        {
                            f.WriteByte(255);
                            f.WriteByte(254);
                            byte[] info = Encoding.Unicode.GetBytes("; This file is stored in UTF-16 encoding\r\n\r\n");
                            f.Write(info, 0, info.Length);
                        }
                        else
                        {
                            // The ANSI form writes no byte order mark, so the profile functions
                            // treat the file as ANSI.
                            byte[] info = new ASCIIEncoding().GetBytes("; This file is stored in ANSI encoding\r\n\r\n");
                            f.Write(info, 0, info.Length);
                        }
                        f.Close();
                    }
                }
                return true;
            }
            catch //create file error
            {
                m_LocalError = 1;
                m_DocumentPathInvalid = true;
                return false;
            }
        }

        /// <summary>
        /// The default also goes to the API, so a missing key returns defValue with quotes trimmed.
        /// A key present with an empty value gives a count of 0, which also returns defValue.
        /// </summary>
        public string GetString(string section, string key, string defValue)
        {
            if (m_DocumentPathInvalid) { return defValue; }
            int nRead;

            //get value as text
            StringBuilder txtBuf = m_ReadBuf;
            // The API returns Capacity - 1 when the value was cut off, so that count triggers
            // retries with 2048 and then 65500 characters.
            nRead = GetPrivateProfileStringW(section, key, defValue, txtBuf, txtBuf.Capacity, m_documentPath);
            if (nRead == (txtBuf.Capacity - 1))
            {
                txtBuf = new StringBuilder(2048);
                nRead = GetPrivateProfileStringW(section, key, defValue, txtBuf, txtBuf.Capacity, m_documentPath);
                if (nRead == (txtBuf.Capacity - 1))
                {
                    txtBuf = new StringBuilder(65500);
                    nRead = GetPrivateProfileStringW(section, key, defValue, txtBuf, txtBuf.Capacity, m_documentPath);
                }
            }
            if (nRead > 0)
            {
                // Trim removes every leading and trailing double quote, not just one pair, so
                // ""x"" becomes x.
                return txtBuf.ToString(0, nRead).Trim('"');
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Returns the value split at the delimiter, or the split default. With value "a,b,c" and
        /// ',' the result is three strings; an empty value gives the split default.
        /// </summary>
        public string[] GetStrings(string section, string key, string defValue, char delimeter)
        {
            // defValue must not be null in any path, since it is split directly.
            if (m_DocumentPathInvalid) { return defValue.Split(delimeter); }
            int nRead;

            //get value as text
            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, defValue, txtBuf, txtBuf.Capacity, m_documentPath);
            if (nRead == (txtBuf.Capacity - 1))
            {
                txtBuf = new StringBuilder(2048);
                nRead = GetPrivateProfileStringW(section, key, defValue, txtBuf, txtBuf.Capacity, m_documentPath);
                if (nRead == (txtBuf.Capacity - 1))
                {
                    txtBuf = new StringBuilder(65500);
                    nRead = GetPrivateProfileStringW(section, key, defValue, txtBuf, txtBuf.Capacity, m_documentPath);
                }
            }
            if (nRead > 0)
            {
                return txtBuf.ToString(0, nRead).Trim('"').Split(delimeter);
            }
            else
            {
                return defValue.Split(delimeter); 
            }
        }

        /// <summary>
        /// Reads a whole number. Unlike GetString, it does not retry with larger buffers, so text
        /// beyond 255 characters is cut off before parsing.
        /// </summary>
        public int GetInt(string section, string key, int defValue)
        {
            if (m_DocumentPathInvalid) { return defValue; }
            int nRead;
            int result;

            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, "", txtBuf, txtBuf.Capacity, m_documentPath);
            if (nRead > 0)
            {
                // Decimal is tried first, so "10" reads as 10 and never as hexadecimal 16.
                if (int.TryParse(txtBuf.ToString(0, nRead), out result))
                {
                    return result;
                }
                else
                {
                    result = defValue;
                    try
                    {
                        // Hexadecimal fallback, with or without a 0x prefix: "0x1F" and "1F" both
                        // give 31, and anything else keeps defValue.
                        result = Convert.ToInt32(txtBuf.ToString(0, nRead), 16);
                    }
                    catch { }
                    return result;
                }
            }
            return defValue;
        }

        /// <summary>
        /// Float value. The text goes through clsGbz.ReplaceDecSep and is then parsed with the
        /// current culture; on a parse failure the default comes back.
        /// </summary>
        public float GetFloat(string section, string key, float defValue)
        {
            if (m_DocumentPathInvalid) { return defValue; }
            int nRead;
            float result;

            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, "", txtBuf, txtBuf.Capacity, m_documentPath);
            if (nRead > 0)
            {
                // Values too large for float fail TryParse and fall back to defValue.
                if (float.TryParse(clsGbz.ReplaceDecSep(txtBuf.ToString(0, nRead)), out result))
                {
                    return result;
                }
                else
                {
                    return defValue;
                }
            }
            return defValue;
        }

        public decimal GetDecimal(string section, string key, decimal defValue)
        {
            if (m_DocumentPathInvalid) { return defValue; }
            int nRead;
            decimal result;

            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, "", txtBuf, txtBuf.Capacity, m_documentPath);
            if (nRead > 0)
            {
                if (decimal.TryParse(clsGbz.ReplaceDecSep(txtBuf.ToString(0, nRead)), out result))
                {
                    return result;
                }
                else
                {
                    return defValue;
                }
            }
            return defValue;
        }

        public double GetDouble(string section, string key, double defValue)
        {
            if (m_DocumentPathInvalid) { return defValue; }
            int nRead;
            double result;

            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, "", txtBuf, txtBuf.Capacity, m_documentPath);
            if (nRead > 0)
            {
                if (double.TryParse(clsGbz.ReplaceDecSep(txtBuf.ToString(0, nRead)), out result))
                {
                    return result;
                }
                else
                {
                    return defValue;
                }
            }
            return defValue;
        }

        /// <summary>
        /// Only integer text is understood: "0" is false, any other integer such as "2" or "-1" is
        /// true, and words such as "true" give defValue.
        /// </summary>
        public bool GetBool(string section, string key, bool defValue)
        {
            if (m_DocumentPathInvalid) { return defValue; }
            int nRead;
            int read;

            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, "", txtBuf, txtBuf.Capacity, m_documentPath);
            if (nRead > 0)
            {
                // This matches the "0"/"1" text that Set writes for booleans.
                if (int.TryParse(txtBuf.ToString(0, nRead), out read))
                {
                    return (0 != read);
                }
                else
                {
                    return defValue;
                }
            }
            return defValue;
        }

        /// <summary>
        /// Delegates to Get, which picks the Rectangle branch from the default's type.
        /// </summary>
        public Rectangle GetRectangle(string section, string key, Rectangle defValue)
        {
            return (Rectangle)Get(section, key, (object)defValue);
        }

        public Size GetSize(string section, string key, Size defValue)
        {
            return (Size)Get(section, key, (object)defValue);
        }

        public System.Version GetVersion(string section, string key, System.Version defValue)
        {
            return (System.Version)Get(section, key, defValue);
        }

        /// <summary>
        /// Reads a value of the same type as defValue. defValue must not be null, because its
        /// runtime type chooses the parsing branch. Any failure to read or parse returns defValue
        /// unchanged.
        /// </summary>
        public object Get(string section, string key, object defValue)
        {
            int nRead;
            int read;
            uint uread;
            long lread;
            ulong ulread;
            double dread;
            float fread;
            decimal deczread;
            short sread;
            object vread;
            StringBuilder txtBuf;

            // Fails only when the document path is invalid; a missing key yields a count of 0 and
            // the default below.
            if (!ReadSettingValues(section, key, out nRead, out txtBuf)) { return defValue; }

            if (nRead > 0)
            {
                // Exact type comparison: a derived type or a boxed enum matches no branch and is
                // treated as unsupported.
                Type t = defValue.GetType();
                if (t == typeof(bool))
                {
                    if (int.TryParse(txtBuf.ToString(0, nRead), out read))
                    {
                        return (0 != read);
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(string))
                {
                    // Quotes added by Set are trimmed here, matching GetString.
                    return txtBuf.ToString(0, nRead).Trim('"');
                }
                else if (t == typeof(int))
                {
                    if (int.TryParse(txtBuf.ToString(0, nRead), out read))
                    {
                        return read;
                    }
                    else
                    {
                        // Same decimal-then-hexadecimal order as GetInt, so the text that
                        // SetHexInt writes reads back correctly.
                        read = (int)defValue;
                        try
                        {
                            read = Convert.ToInt32(txtBuf.ToString(0, nRead), 16);
                        }
                        catch { }
                        return read;
                    }
                }
                else if (t == typeof(uint))
                {
                    if (uint.TryParse(txtBuf.ToString(0, nRead), out uread))
                    {
                        return uread;
                    }
                    else
                    {
                        uread = (uint)defValue;
                        try
                        {
                            uread = Convert.ToUInt32(txtBuf.ToString(0, nRead), 16);
                        }
                        catch { }
                        return uread;
                    }
                }
                else if (t == typeof(short))
                {
                    if (short.TryParse(txtBuf.ToString(0, nRead), out sread))
                    {
                        return sread;
                    }
                    else
                    {
                        sread = (short)defValue;
                        try
                        {
                            sread = Convert.ToInt16(txtBuf.ToString(0, nRead), 16);
                        }
                        catch { }
                        return sread;
                    }
                }
                else if (t == typeof(long))
                {
                    // long, ulong and the floating types have no hexadecimal fallback.
                    if (long.TryParse(txtBuf.ToString(0, nRead), out lread))
                    {
                        return lread;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(ulong))
                {
                    if (ulong.TryParse(txtBuf.ToString(0, nRead), out ulread))
                    {
                        return ulread;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(float))
                {
                    if (float.TryParse(clsGbz.ReplaceDecSep(txtBuf.ToString(0, nRead)), out fread))
                    {
                        return fread;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(double))
                {
                    if (double.TryParse(clsGbz.ReplaceDecSep(txtBuf.ToString(0, nRead)), out dread))
                    {
                        return dread;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(decimal))
                {
                    if (decimal.TryParse(clsGbz.ReplaceDecSep(txtBuf.ToString(0, nRead)), out deczread))
                    {
                        return deczread;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(DateTime))
                {
                    // Set stores DateTime through ToBinary, which keeps the Kind, so FromBinary
                    // restores the same instant and Kind.
                    if (long.TryParse(txtBuf.ToString(0, nRead), out lread))
                    {
                        return DateTime.FromBinary(lread);
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(TimeSpan))
                {
                    if (long.TryParse(txtBuf.ToString(0, nRead), out lread))
                    {
                        return TimeSpan.FromTicks(lread);
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(System.Version))
                {
                    try
                    {
                        vread = new System.Version(txtBuf.ToString(0, nRead));
                    }
                    catch
                    {
                        vread = defValue;
                    }
                    return vread;
                }
                else if (t == typeof(Color))
                {
                    // If the text is not hexadecimal, the default colour's ARGB value is kept.
                    Color c = (Color)defValue;
                    read = c.ToArgb();
                    try
                    {
                        // Base 16 reads the text as two's complement, so "0xFFFF0000" written by
                        // Set for opaque red gives -65536 and the same colour.
                        read = Convert.ToInt32(txtBuf.ToString(0, nRead), 16);
                    }
                    catch { }
                    return Color.FromArgb(read);
                }
                else if (t == typeof(Pen))
                {
                    Pen p = String2Pen(txtBuf.ToString(0, nRead));
                    if (p != null)
                    {
                        return p;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(Font))
                {
                    Font f = String2Font(txtBuf.ToString(0, nRead));
                    if (f != null)
                    {
                        return f;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(Rectangle))
                {
                    // An empty rectangle, including a stored "0;0;0;0", is indistinguishable from
                    // a parse failure and returns defValue.
                    Rectangle r = String2Rect(txtBuf.ToString(0, nRead));
                    if (!r.IsEmpty)
                    {
                        return r;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(Size))
                {
                    // A stored size of 0;0 likewise returns defValue.
                    Size sz = String2Size(txtBuf.ToString(0, nRead));
                    if (!sz.IsEmpty)
                    {
                        return sz;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (t == typeof(IPAddress))
                {
                    IPAddress addr;
                    if (System.Net.IPAddress.TryParse(txtBuf.ToString(), out addr))
                    {
                        return addr;
                    }
                    else
                    {
                        return defValue;
                    }
                }

                string name = t.FullName;
                if (name == "System.Drawing.Pen" || name == "System.Drawing.Font")
                {
                    clsMB.ErrMsg("clsConfiguration.Get(): " + name + " is not supported anymore");
                    throw new Exception("clsConfiguration.Get(): System.Drawing.Pen and System.Drawing.Font are not supported anymore");
                }
                else
                {
                    // Reached by any type without a branch above; it throws when the flag is set,
                    // otherwise it logs the type and returns defValue.
                    if (m_ExceptionForUnsupportedTypes) { throw new ArgumentException("Invalid parameter type", "defValue"); }
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.System, CLASS_NAME, "Get", " unsupported type: " + t.ToString());
                    return defValue;
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Reads the raw text of a key with an empty default, growing the buffer from 256 to 2048
        /// to 65500 characters while the API reports truncation. In the first case objResult is the
        /// shared m_ReadBuf, so callers must copy the text before the next read on this instance.
        /// Returns false with count -1 only for an invalid path.
        /// </summary>
        public bool ReadSettingValues(string section, string key, out int charCount, out StringBuilder objResult)
        {
            if (m_DocumentPathInvalid)
            {
                objResult = new StringBuilder();
                charCount = -1;
                return false; ;
            }
            // A missing key and an empty value both give charCount 0 and a true return.
            objResult = m_ReadBuf;
            charCount = GetPrivateProfileStringW(section, key, "", objResult, objResult.Capacity, m_documentPath);
            if (charCount == (objResult.Capacity - 1))
            {
                objResult = new StringBuilder(2048);
                charCount = GetPrivateProfileStringW(section, key, "", objResult, objResult.Capacity, m_documentPath);
                if (charCount == (objResult.Capacity - 1))
                {
                    objResult = new StringBuilder(65500);
                    charCount = GetPrivateProfileStringW(section, key, "", objResult, objResult.Capacity, m_documentPath);
                }
            }
            return true;
        }

        /// <summary>
        /// Converts the value to text and writes it, creating the folder and file first if needed.
        /// Returns false for an invalid path or when the write API fails. value must not be null,
        /// since its type picks the format.
        /// </summary>
        public bool Set(string section, string key, object value)
        {
            if (m_DocumentPathInvalid)
            {
                return false;
            }

            // Creates the folder before the first write; a failure there marks the path invalid,
            // though this call still goes on.
            if (!m_documentPathVerified) VerifyDocumentPath();
            string txtValue;
            Type t = value.GetType();

            if (t == typeof(bool))
            {
                txtValue = ((bool)value == false) ? "0" : "1";
            }
            else if (t == typeof(string))
            {
                if (m_DontEmbedStringsInQuotationMarks)
                {
                    txtValue = (string)(value);
                }
                else
                {
                    // With the default setting, abc is stored as "abc", so leading or trailing
                    // spaces survive the round trip through GetString.
                    txtValue = "\"" + value + "\"";
                }
            }
            else if (t == typeof(DateTime))
            {
                // ToBinary packs ticks and Kind into one long written as decimal text, which Get
                // reads back through FromBinary.
                txtValue = ((DateTime)value).ToBinary().ToString();
            }
            else if (t == typeof(TimeSpan))
            {
                txtValue = ((TimeSpan)value).Ticks.ToString();
            }
            else if (t == typeof(Color))
            {
                // Written as hexadecimal ARGB, such as 0xFFFF0000 for opaque red, which Get parses
                // in base 16.
                txtValue = string.Format("0x{0:X}", ((Color)value).ToArgb());
            }
            else if (t == typeof(Rectangle))
            {
                txtValue = Rect2String((Rectangle)value);
            }
            else if (t == typeof(Size))
            {
                txtValue = Size2String((Size)value);
            }
            else
            {
                if (m_ExceptionForUnsupportedTypes) { throw new ArgumentException("Invalid parameter type", "defValue"); }
                // Every type without a branch, including int and double, is written with ToString,
                // so numbers use the current culture's format; this branch throws instead when
                // ExceptionForUnsupportedTypes is set.
                txtValue = value.ToString();
            }
            // Creating the file first writes the byte order mark unless ANSI is chosen, so the
            // following write stays in UTF-16.
            if (!DocumentExists) CreateDocument();

            // The API reports failure as 0.
            return (WritePrivateProfileStringW(section, key, txtValue, m_documentPath) != 0);
        }

        /// <summary>
        /// Writes an integer as hexadecimal with a 0x prefix, such as 255 as 0xFF, which GetInt and
        /// Get parse back through their base-16 fallback. It returns quietly for an invalid path.
        /// </summary>
        public void SetHexInt(string section, string key, int value)
        {
            StringBuilder txtBuf = new StringBuilder(DEF_BUFSIZE);

            if (m_DocumentPathInvalid)
            {
                return;
            }

            if (!m_documentPathVerified) VerifyDocumentPath();
            if (!DocumentExists) CreateDocument();
            WritePrivateProfileStringW(section, key, string.Format("0x{0:X}", value), m_documentPath);
        }

        /// <summary>
        /// removeFromDocument chooses between removing the key line and keeping it with an empty
        /// value. Both read back as the default in the typed getters.
        /// </summary>
        public void DeleteKey(string section, string key, bool removeFromDocument)
        {
            WritePrivateProfileStringW(section, key, removeFromDocument ? null : "", m_documentPath);
        }

        /// <summary>
        /// Passes a null key and null data for the whole section.
        /// </summary>
        public void DeleteSection(string section)
        {
            WritePrivateProfileStructW(section, null, null, 0, m_documentPath);
        }

        /// <summary>
        /// Lists the section names, or returns null when the call returns 0 (no sections or no
        /// file). With split false, it returns one string like ";Group1;Group2;" so callers can
        /// search for ";name;".
        /// </summary>
        public string[] GetSectionNames(bool split)
        {
            byte[] buf = new byte[10000];
            // 5000 characters fill the 10000-byte buffer exactly, since UTF-16 uses two bytes per
            // character.
            if (GetPrivateProfileSectionNamesW(buf, 5000, m_documentPath) != 0)
            {
                string[] SectionNames;
                if (split)
                {
                    SectionNames = System.Text.Encoding.Unicode.GetString(buf).Trim('\0').Split('\0');
                }
                else
                {
                    SectionNames = new string[1];
                    // Trim drops the trailing nulls after the last name, then each separator null
                    // becomes ';'.
                    SectionNames[0] = ";" + System.Text.Encoding.Unicode.GetString(buf).Trim('\0').Replace('\0', ';') + ";";
                }
                return SectionNames;
            }
            else { return null; }
        }

        /// <summary>
        /// Same as GetSectionNames but for the keys of one section, using a null key. The buffer
        /// holds up to 20000 characters.
        /// </summary>
        public string[] GetKeyNames(string section, bool split)
        {
            byte[] buf = new byte[40000];
            // A null key makes GetPrivateProfileString return all key names of the section,
            // null-separated.
            if (GetPrivateProfileStringByteArrayW(section, null, "", buf, 20000, m_documentPath) != 0)
            {
                string[] IniKeys;
                if (split)
                {
                    IniKeys = System.Text.Encoding.Unicode.GetString(buf).Trim('\0').Split('\0');
                }
                else
                {
                    IniKeys = new string[1];
                    IniKeys[0] = ";" + System.Text.Encoding.Unicode.GetString(buf).Trim('\0').Replace('\0', ';') + ";";
                }
                return IniKeys;
            }
            else { return null; }
        }

        /// <summary>
        /// Returns an n-by-2 array of key and value for every line of the section, or null when the
        /// section is empty or missing. Values that start with a quote have their surrounding
        /// quotes trimmed.
        /// </summary>
        public string[,] GetKeysAndValues(string section)
        {
            byte[] buf = new byte[5];
            int sz;
            // Buffer sizes are 32000, 160000, 800000, 4000000, 20000000 and 100000000 bytes; the
            // next step would exceed the limit and ends the loop, keeping the last buffer even if
            // it was cut off.
            for (sz = 32 * 1000; sz < 100000000 + 1; sz *= 5)
            {
                buf = new byte[sz];
                int res = GetPrivateProfileSectionW(section, buf, sz / 2, m_documentPath);
                if (res == 0) { return null; }
                // The API returns nSize - 2 when the section did not fit, so a 32000-byte buffer
                // (16000 characters) that returns 15998 is retried with the next size.
                if (res < sz / 2 - 2) { break; }
            }
            // Each entry is one key=value line, separated by nulls.
            string[] split = System.Text.Encoding.Unicode.GetString(buf).Trim('\0').Split('\0');
            string[,] keysVals = new string[split.Length, 2];
            string[] toks;
            char[] chArr = "=".ToCharArray();
            int cnt = split.Length;
            for (int i = 0; i < cnt; i++)
            {
                // Splitting at the first '=' only keeps any further '=' inside the value, so
                // "a=b=c" gives key a and value b=c.
                toks = split[i].Split(chArr, 2);
                keysVals[i, 0] = toks[0];
                if (toks.Length > 1)
                {
                    // Only quoted values are trimmed, so a value without a leading quote keeps its
                    // quotes elsewhere.
                    if (toks[1].Length > 0 && toks[1][0] == '"')
                    {
                        keysVals[i, 1] = toks[1].Trim('"');
                    }
                    else
                    {
                        keysVals[i, 1] = toks[1];
                    }
                }
                else
                {
                    keysVals[i, 1] = "";
                }
            }
            return keysVals;
        }

        /// <summary>
        /// True only when the key exists with an empty value. A missing key returns the
        /// one-character default "5", giving a count of 1 and false.
        /// </summary>
        public bool IsEmpty(string section, string key)
        {
            int nRead;

            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, "5", txtBuf, txtBuf.Capacity, m_documentPath);
            return nRead == 0;
        }

        /// <summary>
        /// True when the buffer equals the sentinel default, meaning the key was not found. A
        /// stored value equal to the sentinel would read as missing too.
        /// </summary>
        public bool IsMissing(string section, string key)
        {
            int nRead;

            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, "jkdsfu82e983240ß_ö_ä_Ü", txtBuf, txtBuf.Capacity, m_documentPath);
            return txtBuf.ToString() == "jkdsfu82e983240ß_ö_ä_Ü";
        }

        /// <summary>
        /// With an empty default, a missing key and an empty value both give 0 characters, so true
        /// covers both.
        /// </summary>
        public bool IsMissingOrEmpty(string section, string key)
        {
            int nRead;

            StringBuilder txtBuf = m_ReadBuf;
            nRead = GetPrivateProfileStringW(section, key, "", txtBuf, txtBuf.Capacity, m_documentPath);
            return nRead == 0;
        }

        #endregion

        #region Private static functions

        /// <summary>
        /// Parses ten semicolon-separated fields in the order Pen2String writes them: width, ARGB
        /// colour, dash style, dash cap, dash offset, start cap, end cap, line join, alignment and
        /// miter limit. Fewer than ten fields give null, and Get then returns the default.
        /// </summary>
        private System.Drawing.Pen String2Pen(string str)
        {
            string[] token = str.Split(';');

            // The enum fields are cast from integers without range checks.
            if (token.Length >= 10)
            {
                Pen ResultPen = new Pen(Color.FromArgb(clsNum.ToInt(token[1])), clsNum.ToSng(token[0]));
                ResultPen.DashStyle = (DashStyle)clsNum.ToInt(token[2]);
                ResultPen.DashCap = (System.Drawing.Drawing2D.DashCap)clsNum.ToInt(token[3]);
                ResultPen.DashOffset = Convert.ToSingle(token[4]);
                ResultPen.StartCap = (System.Drawing.Drawing2D.LineCap)clsNum.ToInt(token[5]);
                ResultPen.EndCap = (System.Drawing.Drawing2D.LineCap)clsNum.ToInt(token[6]);
                ResultPen.LineJoin = (System.Drawing.Drawing2D.LineJoin)clsNum.ToInt(token[7]);
                ResultPen.Alignment = (System.Drawing.Drawing2D.PenAlignment)clsNum.ToInt(token[8]);
                ResultPen.MiterLimit = clsNum.ToSng(token[9]);
                return ResultPen;
            }
            return null;
        }

        /// <summary>
        /// Writes the field order that String2Pen reads, with each enum as its integer value and
        /// numbers in the current culture's format.
        /// </summary>
        private string Pen2String(System.Drawing.Pen p)
        {
            return p.Width.ToString() + ";" +
               p.Color.ToArgb().ToString() + ";" +
               ((int)p.DashStyle).ToString() + ";" +
               ((int)p.DashCap).ToString() + ";" +
               p.DashOffset.ToString() + ";" +
               ((int)p.StartCap).ToString() + ";" +
               ((int)p.EndCap).ToString() + ";" +
               ((int)p.LineJoin).ToString() + ";" +
               ((int)p.Alignment).ToString() + ";" +
               p.MiterLimit.ToString();
        }

        /// <summary>
        /// Parses name;size;style;unit, with style and unit as integers. A FormatException gives
        /// null and Get returns the default; other exceptions are not caught here.
        /// </summary>
        private Font String2Font(string str)
        {
            string[] token = str.Split(';');
            if (token.Length >= 4)
            {
                try
                {
                    return new Font(token[0], clsNum.ToSng(token[1]), (FontStyle)Convert.ToInt32(token[2]), (GraphicsUnit)Convert.ToInt32(token[3]));
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Mirror of String2Font; the font name must not contain ';' or the fields would shift.
        /// </summary>
        private string Font2String(Font f)
        {
            return f.Name + ";" +
                   f.Size.ToString() + ";" +
                   ((int)f.Style).ToString() + ";" +
                   ((int)f.Unit).ToString();
        }

        private Rectangle String2Rect(string str)
        {
            string[] token = str.Split(';');
            // The fields are X, Y, width and height, so "10;20;300;200" gives a 300 by 200
            // rectangle at 10,20. Text that is not a number gives an empty rectangle, so Get
            // returns the default.
            if (token.Length >= 4)
            {
                try
                {
                    return new Rectangle(Convert.ToInt32(token[0]), Convert.ToInt32(token[1]), Convert.ToInt32(token[2]), Convert.ToInt32(token[3]));
                }
                catch (FormatException)
                {
                    return new Rectangle();
                }
            }
            return new Rectangle();
        }

        /// <summary>
        /// Written as X;Y;width;height, the order String2Rect reads.
        /// </summary>
        private string Rect2String(Rectangle r)
        {
            return r.X.ToString() + ";" + r.Y.ToString() + ";" + r.Width.ToString() + ";" + r.Height.ToString();
        }

        /// <summary>
        /// Parses width;height, so "800;600" gives an 800 by 600 size. Fewer than two fields give
        /// an empty size, which Get treats as missing.
        /// </summary>
        private Size String2Size(string str)
        {
            string[] token = str.Split(';');
            if (token.Length >= 2)
            {
                // No exception is caught here, so a non-numeric field such as "800;abc" raises a
                // FormatException that leaves Get.
                return new Size(Convert.ToInt32(token[0]), Convert.ToInt32(token[1]));
            }
            return new Size();
        }

        /// <summary>
        /// Written as width;height, the order String2Size reads.
        /// </summary>
        private string Size2String(Size sz)
        {
            return sz.Width.ToString() + ";" + sz.Height.ToString();
        }

        #endregion
    }
}
