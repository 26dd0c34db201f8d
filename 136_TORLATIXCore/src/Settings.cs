/*
 * Reads and writes values in an INI-style settings document through the Windows private-profile
 * functions, converting between stored text and .NET types. Each instance first resolves one
 * document path: the constructors and OpenDocument overloads pick a folder from static application
 * settings, a location choice or explicit arguments, and all of them end in BuildDocumentPath.
 * BuildDocumentPath joins that folder under VXRootPathsProvider.ApplicationRootPath, appends
 * ".ini" when the name has no extension, and sets the validity, verification and writeability
 * flags. The typed getters, Get, Set, SetHexInt and CreateDocument check the validity flag first,
 * so a failed path makes reads return the caller's default and writes return false without
 * touching disk. The static AppName, AppPath, AppSubPath and DocumentsInApplicationDir values are
 * shared by all instances and are read when a document is opened, so they must be set before that.
 */
namespace TORLATIX.Core
{
    using Microsoft.Win32;
    using System;
    using System.Diagnostics.Eventing;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Text;

    /// <summary>
    /// Holds one resolved document path per instance plus a shared read buffer, so an instance
    /// works on one file until another OpenDocument call replaces the path.
    /// </summary>
    internal class Settings
    {
        private const string CLASS_NAME = "Settings";
        /// <summary>
        /// Initial capacity of the shared read buffer; GetString, GetStrings and Get treat a read
        /// that fills 255 characters of it as truncated.
        /// </summary>
        private const int DEF_BUFSIZE = 256;
        /// <summary>
        /// Per-instance counterpart of m_documentsInApplicationDir; only the AppDir and
        /// AppDirSettings locations set it and nothing clears it, so it stays in force for later
        /// OpenDocument calls on this instance.
        /// </summary>
        private bool m_instDocumentsInApplicationDir;

        private static bool m_settingsConfigRead = false;
        /// <summary>
        /// Fallback folder used by BuildDocumentPath when the caller's folder is empty.
        /// </summary>
        private static string m_configPath = "";
        /// <summary>
        /// These static values are shared by every instance and are read only when a document is
        /// opened, not on each read or write.
        /// </summary>
        private static string m_appName = "";
        private static string m_appPath = "";
        private static string m_appSubPath = "";

        /// <summary>
        /// Static switch that lets BuildDocumentPath accept an empty folder, which places the
        /// document directly in the application root.
        /// </summary>
        private static bool m_documentsInApplicationDir = false;

        /// <summary>
        /// True once the document's folder is known to exist or creation was attempted; Set and
        /// SetHexInt call VerifyDocumentPath while it is false.
        /// </summary>
        private bool m_documentPathVerified;
        string m_documentPath = "";
        /// <summary>
        /// Gate for the reads and writes: while true, typed reads return the caller's default and
        /// writes are skipped. BuildDocumentPath clears it only after the path was composed without
        /// an exception.
        /// </summary>
        private bool m_DocumentPathInvalid;
        private bool m_DocumentIsWriteable;
        /// <summary>
        /// Set to 1 after a path or file failure and to 0 after a successful BuildDocumentPath; no
        /// other codes are set here.
        /// </summary>
        private int m_LocalError;

        /// <summary>
        /// Consulted only by Get, to choose between throwing and returning the default when
        /// defValue has a type it cannot convert.
        /// </summary>
        private bool m_ExceptionForUnsupportedTypes;

        /// <summary>
        /// Location choices for OpenDocument(enmLocations, ...); numbering starts at 1, so the
        /// enum's default value 0 matches no case and leaves the folder empty.
        /// </summary>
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

        /// <summary>
        /// Reads one value, copying lpDefault when the key or file is absent; returns the number of
        /// characters copied without the terminator.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileStringW(string lpApplicationName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringW", CharSet = CharSet.Unicode)]
        private static extern int WritePrivateProfileStringW(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Fills the byte buffer with UTF-16 section names separated by zero characters; nSize
        /// counts characters, so it is half the byte length passed at the call site.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileSectionNamesW", CharSet = CharSet.Unicode)]
        private static extern Int32 GetPrivateProfileSectionNamesW(byte[] lpszReturnBuffer, Int32 nSize, string lpFileName);

        /// <summary>
        /// Same export as GetPrivateProfileStringW but with a byte buffer, used with a null key so
        /// the call lists every key name of a section.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", CharSet = CharSet.Unicode)]
        private static extern Int32 GetPrivateProfileStringByteArrayW(string lpApplicationName, string lpKeyName, string lpDefault, byte[] lpszReturnBuffer, Int32 nSize, string lpFileName);

        /// <summary>
        /// Returns all lines of a section as zero-separated key=value strings in UTF-16.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileSectionW", CharSet = CharSet.Unicode)]
        private static extern Int32 GetPrivateProfileSectionW(string lpApplicationName, byte[] lpszReturnBuffer, Int32 nSize, string lpFileName);

        public bool ExceptionForUnsupportedTypes
        {
            get { return m_ExceptionForUnsupportedTypes; }
            set { m_ExceptionForUnsupportedTypes = value; }
        }

        public int LocalError
        {
            get { return m_LocalError; }
        }

        /// <summary>
        /// When empty, the application-specific folders fall back to CoreLib.RunningAppName.
        /// </summary>
        public static string AppName
        {
            set { m_appName = value; }
            get { return m_appName; }
        }

        /// <summary>
        /// Instance-level access to the same static field as AppName, so setting it through any
        /// instance changes it for all instances.
        /// </summary>
        public string AppNameGlobal
        {
            set { m_appName = value; }
            get { return m_appName; }
        }

        public static string AppPath
        {
            set { m_appPath = value; }
            get { return m_appPath; }
        }

        public static string AppSubPath
        {
            set { m_appSubPath = value; }
            get { return m_appSubPath; }
        }

        public static bool DocumentsInApplicationDir
        {
            set { m_documentsInApplicationDir = value; }
            get { return m_documentsInApplicationDir; }
        }

        public bool IsDocumentPathValid
        {
            get { return !m_DocumentPathInvalid; }
        }

        /// <summary>
        /// Reflects the attribute check made when the path was built and any later
        /// VerifyDocumentPath failure; it is not refreshed on each write.
        /// </summary>
        public bool IsDocumentWriteable
        {
            get { return m_DocumentIsWriteable; }
        }

        /// <summary>
        /// Checks the disk on every call; on an unopened instance the path is empty and File.Exists
        /// returns false.
        /// </summary>
        public bool DocumentExists
        {
            get { return File.Exists(m_documentPath); }
        }

        public bool DocumentPathVerified
        {
            get { return m_documentPathVerified; }
        }

        public string DocumentFullName
        {
            get { return m_documentPath; }
        }

        public string DocumentPath
        {
            get { return Path.GetDirectoryName(m_documentPath); }
        }

        public FileInfo Document
        {
            get { return new FileInfo(m_documentPath); }
        }

        /// <summary>
        /// Reused by reads on this instance; reads that need more room build a larger local builder
        /// instead of growing this one.
        /// </summary>
        private StringBuilder m_ReadBuf = new StringBuilder(DEF_BUFSIZE);

        /// <summary>
        /// Leaves the instance unopened, so gated reads return their defaults and writes fail until
        /// an OpenDocument overload succeeds.
        /// </summary>
        public Settings()
        {
            m_DocumentPathInvalid = true;
        }

        /// <summary>
        /// Failures while resolving the path do not throw; check IsDocumentPathValid afterwards.
        /// </summary>
        public Settings(string document)
        {
            OpenDocument(document);
        }

        /// <summary>
        /// Uses the static AppPath and AppSubPath when AppPath is set; otherwise the folder becomes
        /// the common company data path plus AppName, or the running application's name when
        /// AppName is empty, with the settings subfolder below it.
        /// </summary>
        public void OpenDocument(string document)
        {
            string a_path = m_appPath;
            string a_subPath = m_appSubPath;
            string a_document = document;

            // A set AppPath keeps AppSubPath as given, even when that is empty.
            if (a_path.Length == 0)
            {
                if (m_appName.Length == 0)
                {
                    a_path = Path.Combine(CoreLib.AbsCommonCompanyDataPath, CoreLib.RunningAppName);
                }
                else
                {
                    a_path = Path.Combine(CoreLib.AbsCommonCompanyDataPath, m_appName);
                }
                a_subPath = CoreLib.SettingsSubFolder;
            }

            BuildDocumentPath(a_path, a_subPath, a_document);
        }

        public Settings(string appName, string document)
        {
            OpenDocument(appName, document);
        }

        /// <summary>
        /// Both branches pass the whole folder as appPath with no subfolder; the named branch
        /// builds a CompanyName, appName, SettingsSubFolder chain that BuildDocumentPath places
        /// under the application root.
        /// </summary>
        public void OpenDocument(string appName, string document)
        {
            if (appName.Length == 0)
            {
                BuildDocumentPath(CoreLib.AppDataPathMiscSettings, "", document);
            }
            else
            {
                BuildDocumentPath(CoreLib.CompanyName + "\\" + appName + "\\" + CoreLib.SettingsSubFolder, "", document);
            }
        }

        public Settings(enmLocations location, string document)
        {
            OpenDocument(location, document);
        }

        /// <summary>
        /// Maps the location to a folder and a subfolder, then resolves through BuildDocumentPath;
        /// the Default and AllUsers choices give identical results, and the W8 and Misc variants
        /// differ only in which CoreLib settings path is used.
        /// </summary>
        public void OpenDocument(enmLocations location, string document)
        {
            string path = "";
            string subPath = "";
            string filename = document;
            switch (location)
            {
                case enmLocations.DefaultW8:
                case enmLocations.AllUsersW8:
                    path = CoreLib.AppDataPathW8Settings;
                    break;
                case enmLocations.DefaultMisc:
                case enmLocations.AllUsersMisc:
                    path = CoreLib.AppDataPathMiscSettings;
                    break;
                // The current-user choices put the W8 or Misc settings path below the user data
                // path as a subfolder instead of using it as the folder.
                case enmLocations.CurrUserW8:
                    path = CoreLib.AbsUserDataPath;
                    subPath = CoreLib.AppDataPathW8Settings;
                    break;
                case enmLocations.CurrUserMisc:
                    path = CoreLib.AbsUserDataPath;
                    subPath = CoreLib.AppDataPathMiscSettings;
                    break;
                // The folder stays empty and the app-directory flag makes BuildDocumentPath accept
                // that, so the document lands in the application root itself, e.g. document
                // "tools" becomes root\tools.ini.
                case enmLocations.AppDir:
                    m_instDocumentsInApplicationDir = true;
                    break;
                case enmLocations.AppDirSettings:
                    m_instDocumentsInApplicationDir = true;
                    subPath = CoreLib.SettingsSubFolder;
                    break;
                // Same folder rule as OpenDocument(string), without the AppPath override.
                case enmLocations.AppCommonSettings:
                    if (m_appName.Length == 0)
                    {
                        path = Path.Combine(CoreLib.AbsCommonCompanyDataPath, CoreLib.RunningAppName);
                    }
                    else
                    {
                        path = Path.Combine(CoreLib.AbsCommonCompanyDataPath, m_appName);
                    }
                    subPath = CoreLib.SettingsSubFolder;
                    break;
                // Like AppCommonSettings but rooted in the per-user company data path.
                case enmLocations.AppUserSettings:
                    if (m_appName.Length == 0)
                    {
                        path = Path.Combine(CoreLib.AbsUserCompanyDataPath, CoreLib.RunningAppName);
                    }
                    else
                    {
                        path = Path.Combine(CoreLib.AbsUserCompanyDataPath, m_appName);
                    }
                    subPath = CoreLib.SettingsSubFolder;
                    break;
            }
            BuildDocumentPath(path, subPath, filename);
        }

        public Settings(string appPath, string appSubPath, string document)
        {
            OpenDocument(appPath, appSubPath, document);
        }

        /// <summary>
        /// Passes the arguments through unchanged, so an empty appPath falls back to m_configPath
        /// inside BuildDocumentPath.
        /// </summary>
        public void OpenDocument(string appPath, string appSubPath, string document)
        {
            string a_path = appPath;
            string a_subPath = appSubPath;
            string a_document = document;

            BuildDocumentPath(a_path, a_subPath, a_document);
        }

        /// <summary>
        /// Affects instances opened afterwards; already opened instances keep the path they
        /// resolved.
        /// </summary>
        public static void SetGlobalParameters(string appPath, string appSubPath, bool documentsInApplicationDir)
        {
            m_appPath = appPath;
            m_appSubPath = appSubPath;
            m_documentsInApplicationDir = documentsInApplicationDir;
        }

        /// <summary>
        /// Creates an empty document when none exists, after making sure its folder exists; also
        /// returns true when the file was already there.
        /// </summary>
        public bool CreateDocument()
        {
            if (m_DocumentPathInvalid)
            {
                return false;
            }
            try
            {
                VerifyDocumentPath();

                if (!File.Exists(m_documentPath))
                {
                    using (FileStream f = File.Create(m_documentPath))
                    {
                        f.Close();
                    }
                }
            }
            catch
            {
                //Error file could not be create!
                m_LocalError = 1;
                // A failure invalidates the instance, so later reads return defaults and writes
                // return false.
                m_DocumentPathInvalid = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the stored text with all leading and trailing double quotes removed, matching
        /// the quotes Set adds around strings. The first read uses the 256-character buffer; a
        /// result of exactly 255 characters means the API cut the value off, so the read is
        /// repeated with 2048 and then 65500 characters.
        /// </summary>
        public string GetString(string section, string key, string defValue)
        {
            if (m_DocumentPathInvalid)
            {
                return defValue;
            }
            int retSize;
            StringBuilder retBuf = m_ReadBuf;
            retSize = GetPrivateProfileStringW(section, key, defValue, retBuf, retBuf.Capacity, m_documentPath);
            // Example: a 400-character value returns 255 in the first call, then 400 from the 2048
            // buffer, which ends the retries.
            if (retSize == retBuf.Capacity - 1)
            {
                retBuf = new StringBuilder(2048);
                retSize = GetPrivateProfileStringW(section, key, defValue, retBuf, retBuf.Capacity, m_documentPath);
                if (retSize == retBuf.Capacity - 1)
                {
                    //new Size should be maximum:
                    retBuf = new StringBuilder(65500);
                    retSize = GetPrivateProfileStringW(section, key, defValue, retBuf, retBuf.Capacity, m_documentPath);
                }
            }

            // A missing key makes the API copy defValue itself, so this branch also returns the
            // default in that case; zero characters means an empty stored value or an empty
            // default.
            if (retSize > 0)
            {
                return retBuf.ToString(0, retSize).Trim(new char[] { '\"' });
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Same read and buffer growth as GetString, then the text is cut at each delimiter, e.g.
        /// stored "a,b,c" with ',' gives three items. An empty stored value gives the split of
        /// defValue, and an empty defValue yields one empty string.
        /// </summary>
        public string[] GetStrings(string section, string key, string defValue, char delimeter)
        {
            if (m_DocumentPathInvalid)
            {
                return defValue.Split(new char[] { delimeter });
            }
            int retSize;
            StringBuilder retBuf = m_ReadBuf;
            retSize = GetPrivateProfileStringW(section, key, defValue, retBuf, retBuf.Capacity, m_documentPath);
            if (retSize == retBuf.Capacity - 1)
            {
                retBuf = new StringBuilder(2048);
                retSize = GetPrivateProfileStringW(section, key, defValue, retBuf, retBuf.Capacity, m_documentPath);
                if (retSize == retBuf.Capacity - 1)
                {
                    //new Size should be maximum:
                    retBuf = new StringBuilder(65500);
                    retSize = GetPrivateProfileStringW(section, key, defValue, retBuf, retBuf.Capacity, m_documentPath);
                }
            }

            if (retSize > 0)
            {
                return retBuf.ToString(0, retSize).Trim(new char[] { '\"' }).Split(new char[] { delimeter });
            }
            else
            {
                return defValue.Split(new char[] { delimeter });
            }
        }

        /// <summary>
        /// Reads with an empty default so a missing key and an empty value both reach the defValue
        /// branch. Decimal text is tried first; otherwise the text is parsed as base 16, which also
        /// accepts the 0x prefix written by SetHexInt, e.g. "0x1F" gives 31. Text that is neither
        /// keeps defValue.
        /// </summary>
        public int GetInt(string section, string key, int defValue)
        {
            if (m_DocumentPathInvalid)
            {
                return defValue;
            }
            int retSize;
            int ret;
            StringBuilder retBuf = m_ReadBuf;
            // Unlike GetString this read does not retry with a larger buffer, so values are cut at
            // 255 characters.
            retSize = GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath);
            //'Wenn es nichts empfängt aus der ini, soll der 'vordefinierte Wert (defValue) gesendet werden
            if (retSize > 0)
            {
                //normal string representation:
                if (int.TryParse(retBuf.ToString(0, retSize), out ret))
                {
                    return ret;
                }
                else
                {
                    //hex representation or error:
                    ret = defValue;
                    try
                    {
                        ret = Convert.ToInt32(retBuf.ToString(0, retSize), 16);
                    }
                    catch
                    {
                    }
                    return ret;
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// The stored text passes through GbzLib.ReplaceDecSep before float.TryParse with the
        /// current culture; text that still does not parse yields defValue.
        /// </summary>
        public float GetFloat(string section, string key, float defValue)
        {
            if (m_DocumentPathInvalid)
            {
                return defValue;
            }
            int retSize;
            float ret;

            StringBuilder retBuf = m_ReadBuf;
            retSize = GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath);

            if (retSize > 0)
            {
                if (float.TryParse(GbzLib.ReplaceDecSep(retBuf.ToString(0, retSize)), out ret))
                {
                    return ret;
                }
                else
                {
                    return defValue;
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Same flow as GetFloat, producing a decimal.
        /// </summary>
        public decimal GetDecimal(string section, string key, decimal defValue)
        {
            if (m_DocumentPathInvalid)
            {
                return defValue;
            }
            int retSize;
            decimal ret;

            StringBuilder retBuf = m_ReadBuf;
            retSize = GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath);

            if (retSize > 0)
            {
                if (decimal.TryParse(GbzLib.ReplaceDecSep(retBuf.ToString(0, retSize)), out ret))
                {
                    return ret;
                }
                else
                {
                    return defValue;
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Same flow as GetFloat, producing a double.
        /// </summary>
        public double GetDouble(string section, string key, double defValue)
        {
            if (m_DocumentPathInvalid)
            {
                return defValue;
            }
            int retSize;
            double ret;

            StringBuilder retBuf = m_ReadBuf;
            retSize = GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath);

            if (retSize > 0)
            {
                if (double.TryParse(GbzLib.ReplaceDecSep(retBuf.ToString(0, retSize)), out ret))
                {
                    return ret;
                }
                else
                {
                    return defValue;
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Only integer text counts: any nonzero number is true and 0 is false, matching the "1"
        /// and "0" written by Set; words such as "true" do not parse and give defValue.
        /// </summary>
        public bool GetBool(string section, string key, bool defValue)
        {
            if (m_DocumentPathInvalid)
            {
                return defValue;
            }
            int retSize;
            int ret;

            StringBuilder retBuf = m_ReadBuf;
            retSize = GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath);

            if (retSize > 0)
            {
                if (int.TryParse(retBuf.ToString(0, retSize), out ret))
                {
                    return ret != 0 ? true : false;
                }
                else
                {
                    return defValue;
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Converts the stored text to the runtime type of defValue, so defValue both selects the
        /// conversion and serves as the fallback. Each branch reads the format Set writes for that
        /// type, and the same three-step buffer growth as GetString applies.
        /// </summary>
        public object Get(string section, string key, object defValue)
        {
            if (m_DocumentPathInvalid)
            {
                return defValue;
            }
            int retSize;
            int retInt;
            uint retUInt;
            long retLng;
            double retDbl;
            float retFlt;
            Int16 retSht;
            StringBuilder retBuf = m_ReadBuf;
            retSize = GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath);
            //Wenn die Zeichenfolge passt soll sie vergrößert und versucht werden zu lesen:
            if (retSize == retBuf.Capacity - 1)
            {
                retBuf = new StringBuilder(2048);
                retSize = GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath);
                //Wenn wider die gleiche Länge gelesen wird -> Strings sind länger 2047:
                if (retSize == retBuf.Capacity - 1)
                {
                    //neue Größe ist der maximalwert:
                    retBuf = new StringBuilder(65500);
                    retSize = GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath);
                }
            }

            //'Wenn es nichts empfängt aus der ini, soll der 'vordefinierte Wert (defValue) gesendet werden
            if (retSize > 0)
            {
                // The type is taken only after text was found, so a missing key returns defValue
                // without inspecting it, while a null defValue with a stored value throws here.
                Type type = defValue.GetType();

                if (type == typeof(bool))
                {
                    if (int.TryParse(retBuf.ToString(0, retSize), out retInt))
                    {
                        return retInt != 0 ? true : false;
                    }
                    return defValue;
                }
                else if (type == typeof(string))
                {
                    return retBuf.ToString(0, retSize).Trim(new char[] { '\"' });
                }
                else if (type == typeof(int))
                {
                    if (int.TryParse(retBuf.ToString(0, retSize), out retInt))
                    {
                        return retInt;
                    }
                    //hex format
                    retInt = (int)defValue;
                    try
                    {
                        retInt = Convert.ToInt32(retBuf.ToString(0, retSize), 16);
                    }
                    catch
                    {
                    }
                    return retInt;
                }
                else if (type == typeof(uint))
                {
                    if (uint.TryParse(retBuf.ToString(0, retSize), out retUInt))
                    {
                        return retUInt;
                    }
                    //hex format
                    retUInt = (uint)defValue;
                    try
                    {
                        retUInt = Convert.ToUInt32(retBuf.ToString(0, retSize), 16);
                    }
                    catch
                    {
                    }
                    return retUInt;
                }
                else if (type == typeof(short))
                {
                    if (short.TryParse(retBuf.ToString(0, retSize), out retSht))
                    {
                        return retSht;
                    }
                    //hex format
                    retSht = (short)defValue;
                    try
                    {
                        retSht = Convert.ToInt16(retBuf.ToString(0, retSize), 16);
                    }
                    catch
                    {
                    }
                    return retSht;
                }
                else if (type == typeof(float))
                {
                    if (float.TryParse(GbzLib.ReplaceDecSep(retBuf.ToString(0, retSize)), out retFlt))
                    {
                        return retFlt;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (type == typeof(double))
                {
                    if (double.TryParse(GbzLib.ReplaceDecSep(retBuf.ToString(0, retSize)), out retDbl))
                    {
                        return retDbl;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (type == typeof(DateTime))
                {
                    // DateTime values are stored as the 64-bit result of ToBinary, which keeps the
                    // Kind, and restored with FromBinary.
                    if (long.TryParse(retBuf.ToString(0, retSize), out retLng))
                    {
                        return DateTime.FromBinary(retLng);
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (type == typeof(TimeSpan))
                {
                    // TimeSpan values are stored as their tick count.
                    if (long.TryParse(retBuf.ToString(0, retSize), out retLng))
                    {
                        return TimeSpan.FromTicks(retLng);
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (type == typeof(Pen))
                {
                    // String2Pen returns null for text with fewer than ten fields, which falls
                    // back to defValue.
                    Pen ret = String2Pen(retBuf.ToString(0, retSize));
                    if (ret != null)
                    {
                        return ret;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (type == typeof(Font))
                {
                    Font ret = String2Font(retBuf.ToString(0, retSize));
                    if (ret != null)
                    {
                        return ret;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else if (type == typeof(Rectangle))
                {
                    // An all-zero rectangle counts as failure, so a stored "0;0;0;0" also returns
                    // defValue.
                    Rectangle ret = String2Rect(retBuf.ToString(0, retSize));
                    if (!ret.IsEmpty)
                    {
                        return ret;
                    }
                    else
                    {
                        return defValue;
                    }
                }
                else
                {
                    // Types with no branch above, such as long or decimal, end here.
                    if (m_ExceptionForUnsupportedTypes)
                    {
                        throw new ArgumentException("Invalid parameter type", "defValue");
                    }
                    else
                    {
                        //Unsupported types are the responsibility of App!
                        return defValue;
                    }
                }
            }
            else
            {
                return defValue;
            }
        }

        /// <summary>
        /// Converts value to text in the format Get expects, makes sure the folder exists on the
        /// first write, and returns whether WritePrivateProfileString reported success. Strings are
        /// wrapped in double quotes, bools become "1" or "0", and types without a branch use
        /// ToString, so a double is formatted with the current culture. A null value throws from
        /// GetType.
        /// </summary>
        public bool Set(string section, string key, object value)
        {
            if (m_DocumentPathInvalid)
            {
                return false;
            }
            // VerifyDocumentPath sets the verified flag before it tries to create the folder, so
            // only the first write on this path makes the attempt.
            if (!m_documentPathVerified)
            {
                VerifyDocumentPath();
            }
            string lValue;
            Type type = value.GetType();
            if (type == typeof(bool))
            {
                lValue = (bool)value ? "1" : "0";
            }
            else if (type == typeof(string))
            {
                lValue = "\"" + value + "\"";
            }
            else if (type == typeof(DateTime))
            {
                lValue = ((DateTime)value).ToBinary().ToString();
            }
            else if (type == typeof(TimeSpan))
            {
                lValue = ((TimeSpan)value).Ticks.ToString();
            }
            else if (type == typeof(Pen))
            {
                lValue = Pen2String((Pen)value);
            }
            else if (type == typeof(Font))
            {
                lValue = Font2String((Font)value);
            }
            else if (type == typeof(Rectangle))
            {
                lValue = Rect2String((Rectangle)value);
            }
            else
            {
                lValue = value.ToString();
            }
            return WritePrivateProfileStringW(section, key, lValue, m_documentPath) != 0;
        }

        /// <summary>
        /// Writes 0x plus uppercase hex digits; negative numbers give their 32-bit two's
        /// complement, e.g. -1 becomes "0xFFFFFFFF", which GetInt's base 16 fallback turns back
        /// into -1. The API result is not reported.
        /// </summary>
        public void SetHexInt(string section, string key, int value)
        {
            if (m_DocumentPathInvalid)
            {
                return;
            }
            if (!m_documentPathVerified)
            {
                VerifyDocumentPath();
            }
            WritePrivateProfileStringW(section, key, string.Format("0x{0:X}", value), m_documentPath);
        }

        /// <summary>
        /// A null value makes the API remove the key line, while an empty string keeps the key with
        /// an empty value. This method does not check the path flags.
        /// </summary>
        public void DeleteKey(string section, string key, bool removeFromDocument)
        {
            WritePrivateProfileStringW(section, key, removeFromDocument ? null : "", m_documentPath); // Delete key
        }

        /// <summary>
        /// Removes the section's keys one by one, using the names from GetKeyNames; when that
        /// returns null nothing is written.
        /// </summary>
        public void DeleteSection(string section)
        {
            string[] keys = GetKeyNames(section, true);
            if (keys != null)
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    DeleteKey(section, keys[i], true);
                }
            }
        }

        /// <summary>
        /// The 10000-byte buffer holds 5000 UTF-16 characters, the size passed to the API. With
        /// split the names come back as an array; otherwise they are joined into one string framed
        /// by semicolons, e.g. sections A and B give ";A;B;", so a caller can search for ";A;".
        /// Returns null when the API copies nothing.
        /// </summary>
        public string[] GetSectionNames(bool split)
        {
            byte[] result = new byte[10000]; // Allocate 10 KB for result returned by API
            if (GetPrivateProfileSectionNamesW(result, 5000, m_documentPath) != 0)
            {
                if (split)
                {
                    return Encoding.Unicode.GetString(result).Trim('\0').Split('\0'); // String trimmed to char array, splitted into array of strings by each '\0'
                }
                else
                {
                    return new string[] { ";" + Encoding.Unicode.GetString(result).Trim('\0').Replace('\0', ';') + ";" };
                }
            }
            return null;
        }

        /// <summary>
        /// Same two result forms as GetSectionNames, listing the keys of one section; the null key
        /// makes the API return key names instead of a value, and 10000 characters fit the
        /// 20000-byte buffer.
        /// </summary>
        public string[] GetKeyNames(string section, bool split)
        {
            byte[] result = new byte[20000]; // Allocate 20 KB for result returned by API
            if (GetPrivateProfileStringByteArrayW(section, null, "", result, 10000, m_documentPath) != 0)
            {
                if (split)
                {
                    return Encoding.Unicode.GetString(result).Trim('\0').Split('\0'); // String trimmed to char array, splitted into array of strings by each '\0'
                }
                else
                {
                    return new string[] { ";" + Encoding.Unicode.GetString(result).Trim('\0').Replace('\0', ';') + ";" };
                }
            }
            return null;
        }

        /// <summary>
        /// Returns an n-by-2 array holding key and value for each line of the section, or null when
        /// the API copies nothing.
        /// </summary>
        public string[,] GetKeysAndValues(string section)
        {
            int res;
            byte[] result = new byte[20000]; // Allocate 20 KB for result returned by API
            res = GetPrivateProfileSectionW(section, result, 10000, m_documentPath);
            if (res == 0)
            {
                //error
                return null;
            }
            // When the section does not fit, the API returns the size minus two, so 9998 signals
            // truncation and the section is read again with room for 100000 characters.
            if (res == 9998)
            {
                //couldn't get all the value :
                result = new byte[200000]; // Allocate 200 KB for result returned by API
                res = GetPrivateProfileSectionW(section, result, 100000, m_documentPath);
            }
            // Trailing zero bytes are trimmed first, so unused buffer space adds no empty lines.
            string[] lines = Encoding.Unicode.GetString(result).Trim('\0').Split('\0'); // String trimmed to char array, splitted into array of strings by each '\0'
            string[,] ret = new string[lines.Length, 2];
            string[] ss;
            char[] eq = new char[] { '=' };
            for (int i = lines.Length, j = 0; j < i; j++)
            {
                ss = lines[j].Split(eq, 2, System.StringSplitOptions.None); // String trimmed to char array, splitted into array of strings by each '='
                ret[j, 0] = ss[0];
                // Only the first '=' separates, so a value may itself contain '='; a line without
                // '=' gets an empty value.
                if (ss.Length > 1)
                {
                    // Quotes are stripped only when the value starts with one, and then from both
                    // ends.
                    if (ss[1].Length > 0 && ss[1][0] == '\"')
                    {
                        ret[j, 1] = ss[1].Trim(new char[] { '\"' });
                    }
                    else
                    {
                        ret[j, 1] = ss[1];
                    }
                }
                else
                {
                    ret[j, 1] = "";
                }
            }
            return ret;
        }

        /// <summary>
        /// A missing key copies the one-character default "5" and returns 1, so the result is true
        /// only when the key exists with an empty value.
        /// </summary>
        public bool IsEmpty(string section, string key)
        {
            StringBuilder retBuf = m_ReadBuf;
            return GetPrivateProfileStringW(section, key, "5", retBuf, retBuf.Capacity, m_documentPath) == 0;
        }

        /// <summary>
        /// Uses CoreLib.RND_STR_1 as the default: if the buffer comes back holding exactly that
        /// text, the key was absent. A stored value equal to that text would also count as missing.
        /// </summary>
        public bool IsMissing(string section, string key)
        {
            StringBuilder retBuf = m_ReadBuf;
            GetPrivateProfileStringW(section, key, CoreLib.RND_STR_1, retBuf, retBuf.Capacity, m_documentPath);
            return retBuf.ToString() == CoreLib.RND_STR_1;
        }

        /// <summary>
        /// With an empty default, missing keys and empty values both return zero characters.
        /// </summary>
        public bool IsMissingOrEmpty(string section, string key)
        {
            StringBuilder retBuf = m_ReadBuf;
            return GetPrivateProfileStringW(section, key, "", retBuf, retBuf.Capacity, m_documentPath) == 0;
        }

        /// <summary>
        /// Resolves the full document path and the flags used by the other methods. An empty
        /// appPath falls back to m_configPath, and if still empty is accepted only when one of the
        /// app-directory flags is set; an empty document name is never accepted. Path.Combine joins
        /// the parts, so a rooted appPath replaces the application root. Example: appPath "Cfg", no
        /// subfolder and document "main" give root\Cfg\main.ini, while "main.dat" keeps its
        /// extension.
        /// </summary>
        private void BuildDocumentPath(string appPath, string appSubPath, string document)
        {
            if (!m_settingsConfigRead)
            {
                m_settingsConfigRead = true;
            }
            if (appPath.Length == 0)
            {
                appPath = m_configPath;
            }
            if ((appPath.Length == 0 && !m_instDocumentsInApplicationDir && !m_documentsInApplicationDir) || document.Length == 0)
            {
                m_LocalError = 1;
                m_DocumentPathInvalid = true;
                return;
            }
            try
            {
                m_documentPath = VXRootPathsProvider.ApplicationRootPath;

                m_documentPath = Path.Combine(m_documentPath, appPath);
                if (appSubPath.Length > 0)
                {
                    m_documentPath = Path.Combine(m_documentPath, appSubPath);
                }

                // This only records whether the folder exists; VerifyDocumentPath creates it later
                // when needed.
                if (!System.IO.Directory.Exists(m_documentPath))
                {
                    m_documentPathVerified = false;
                }
                else
                {
                    m_documentPathVerified = true;
                }

                if (Path.HasExtension(document))
                {
                    m_documentPath = Path.Combine(m_documentPath, document);
                }
                else
                {
                    m_documentPath = Path.Combine(m_documentPath, document + ".ini");
                }

                // Resetting the attributes of an existing file clears a read-only flag as a side
                // effect; access denied marks the document as not writeable while the path itself
                // stays valid.
                m_DocumentIsWriteable = true;
                //if we wants to be sure that the file can be written:
                if (File.Exists(m_documentPath))
                {
                    try
                    {
                        System.IO.File.SetAttributes(m_documentPath, System.IO.FileAttributes.Normal);
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        m_DocumentIsWriteable = false;
                    }
                }
                m_LocalError = 0;
                m_DocumentPathInvalid = false;
            }
            catch
            {
                // Any exception while composing the path or checking the file invalidates the
                // instance.
                m_LocalError = 1;
                m_DocumentPathInvalid = true;
            }
        }

        /// <summary>
        /// Creates the document's parent folder when missing. The verified flag is set before the
        /// attempt, so a failure is not retried; instead the instance is marked invalid and not
        /// writeable.
        /// </summary>
        private void VerifyDocumentPath()
        {
            try
            {
                m_documentPathVerified = true;
                if (!System.IO.Directory.Exists(Directory.GetParent(m_documentPath).FullName))
                {
                    System.IO.Directory.CreateDirectory(Directory.GetParent(m_documentPath).FullName);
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
        /// Parses the ten semicolon-separated fields written by Pen2String: width, ARGB color, dash
        /// style, dash cap, dash offset, start cap, end cap, line join, alignment and miter limit.
        /// Fewer than ten fields give null, which Get replaces with its default.
        /// </summary>
        private System.Drawing.Pen String2Pen(string str)
        {
            string[] pos = str.Split(new char[] { ';' });
            if (pos.Length >= 10)
            {
                return new Pen(Color.FromArgb(NumLib.ToInt(pos[1])), NumLib.ToSng(pos[0]))
                {
                    DashStyle = (System.Drawing.Drawing2D.DashStyle)NumLib.ToInt(pos[2]),
                    DashCap = (System.Drawing.Drawing2D.DashCap)NumLib.ToInt(pos[3]),
                    DashOffset = Convert.ToSingle(pos[4]),
                    StartCap = (System.Drawing.Drawing2D.LineCap)NumLib.ToInt(pos[5]),
                    EndCap = (System.Drawing.Drawing2D.LineCap)NumLib.ToInt(pos[6]),
                    LineJoin = (System.Drawing.Drawing2D.LineJoin)NumLib.ToInt(pos[7]),
                    Alignment = (PenAlignment)NumLib.ToInt(pos[8]),
                    MiterLimit = NumLib.ToSng(pos[9])
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Enum values are stored as integer codes and the color as a signed ARGB integer; the
        /// numbers use the current culture's ToString.
        /// </summary>
        private string Pen2String(System.Drawing.Pen p)
        {
            return p.Width.ToString() + ";" + p.Color.ToArgb().ToString() + ";" + ((int)p.DashStyle).ToString() + ";" +
                ((int)p.DashCap).ToString() + ";" + p.DashOffset.ToString() + ";" + ((int)p.StartCap).ToString() + ";" + ((int)p.EndCap).ToString() + ";" +
                ((int)p.LineJoin).ToString() + ";" + ((int)p.Alignment).ToString() + ";" + p.MiterLimit.ToString();
        }

        /// <summary>
        /// Expects name, size, style code and unit code separated by semicolons; the name is
        /// everything before the first semicolon, and a FormatException while converting yields
        /// null.
        /// </summary>
        private System.Drawing.Font String2Font(string str)
        {
            string[] fo = str.Split(new char[] { ';' });
            if (fo.Length >= 4)
            {
                try
                {
                    return new Font(fo[0], NumLib.ToSng(fo[1]), (FontStyle)Convert.ToInt32(fo[2]), (GraphicsUnit)Convert.ToInt32(fo[3]));
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the four-field layout String2Font reads, with style and unit as integer codes.
        /// </summary>
        private string Font2String(System.Drawing.Font f)
        {
            return f.Name + ";" + f.Size.ToString() + ";" + ((int)f.Style).ToString() + ";" + ((int)f.Unit).ToString();
        }

        /// <summary>
        /// Reads X, Y, width and height; short or non-numeric text gives an empty rectangle, which
        /// Get treats as failure.
        /// </summary>
        private System.Drawing.Rectangle String2Rect(string str)
        {
            string[] rec = str.Split(new char[] { ';' });
            if (rec.Length >= 4)
            {
                try
                {
                    return new Rectangle(Convert.ToInt32(rec[0]), Convert.ToInt32(rec[1]), Convert.ToInt32(rec[2]), Convert.ToInt32(rec[3]));
                }
                catch (FormatException)
                {
                    return new Rectangle();
                }
            }
            else
            {
                return new Rectangle();
            }
        }

        /// <summary>
        /// For example, a rectangle at 10,20 sized 300 by 200 becomes "10;20;300;200".
        /// </summary>
        private string Rect2String(Rectangle r)
        {
            return r.X.ToString() + ";" + r.Y.ToString() + ";" + r.Width.ToString() + ";" + r.Height.ToString();
        }
    }
}
