/*
 * Reads settings from an XML file kept in a documents root folder, and works out where that folder
 * is. DocumentsRootPath is resolved once. By default it is the shared Common Documents folder plus
 * the app name. A pointer file of the same name beside the executable, or in a parent TORLATIX
 * folder, can name another folder instead. GetConfigValue reloads the XML only when the file's
 * write time differs from the cached one. It then returns the first non-empty matching node,
 * passed through CryptoHelper.SerializeField.
 */
using System;
using System.IO;
using System.Xml;

namespace TORLATIX.Net.Config
{
    public static class ConfigurationReader
    {
        static string appName = "TorlaTix";

        static string customConfigFilePath = "ThermalCAPTURE.Config";
        /// <summary>
        /// Cached document shared by all callers; it is replaced only when the file's write time
        /// changes.
        /// </summary>
        static XmlDocument customConfig = null;
        /// <summary>
        /// Starts at MinValue so the first call triggers a load.
        /// </summary>
        static DateTime customConfigLastModifiedDt = DateTime.MinValue;

        static bool loadCustomConfig()
        {
			// Reading DocumentsRootPath here triggers its lazy resolution on first use.
			String filePath = Path.Combine(DocumentsRootPath, customConfigFilePath);
            if (!File.Exists(filePath))
                return false;

            //Always make sure the config file is the most recent one (other programs/plugins/updaters can make changes to this file as Administrator)
            if (customConfigLastModifiedDt != File.GetLastWriteTime(filePath))
            {
                // A fresh document is created before the attempts; if every attempt fails the
                // method returns false, so GetConfigValue never reads it.
                customConfig = new XmlDocument();

                DateTime loopTime = DateTime.Now;
                DateTime endTime = loopTime.AddSeconds(60);
                bool success = false;
                // Loads are retried until 60 seconds pass, e.g. while another process is still
                // writing the file; there is no pause between attempts.
                while (DateTime.Now < endTime)
                {
                    try
                    {
                        customConfig.Load(filePath);
                        success = true;
                        // The timestamp is recorded only after a successful load, so a failed load
                        // is attempted again on the next call.
                        customConfigLastModifiedDt = File.GetLastWriteTime(filePath); //On Error, Not save last modified value
                        break;
                    }
                    catch
                    {
                        //Try again till 60 Sec Exceeded
                    }
                }
                if (!success)
                    return false;
            }

            // Also reached when the file is unchanged, in which case the cached document is
            // reused.
            return true;
        }

        public static string GetConfigValue(string section, string key)
        {
            if (!loadCustomConfig())
                return string.Empty;

            if (customConfig.HasChildNodes)
            {
                // The XPath is built by concatenation: section "appSettings" and key "Port" give
                // "//appSettings/Port" followed by the string-table suffix.
                var selectedNodes = customConfig.SelectNodes("//" + section + "/" + key + App.Resources.StringTable.LookupString757());
                foreach (XmlNode node in selectedNodes)
                {
                    // Empty matches are skipped; if no match has text the result is string.Empty,
                    // the same as for a missing file.
                    if (node.InnerText.Length > 0)
                    {
                        return LicenseClient.CryptoHelper.SerializeField(node.InnerText, false);
                    }
                }
            }

            return string.Empty;
        }

        public static string GetSettingValue(string key)
        {
            return GetConfigValue("appSettings", key);
        }

        private static string getCommonDocumentsRootPath()
        {
            String path;
            Win32Com.GetCommonDocumentsFolder(out path);
            return System.IO.Path.Combine(path, appName);
        }

        internal static string DocumentsRootPath
        {
            //Lazy initalized
            get
            {
                // Once set, by this getter or by the setter, the value is reused and the pointer
                // file is not read again.
                if (_documentsRootPath != null)
                    return _documentsRootPath;

                // The default is assigned first so it stands if the pointer lookup throws, which
                // the empty catch swallows.
                _documentsRootPath = getCommonDocumentsRootPath();

                try
                {
                    //Change Documents RootPath From ThermalCAPTURE.Config

                    DirectoryInfo appDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                    // When the application runs from a subfolder of a folder named TORLATIX (any
                    // case), the pointer file is looked for in that parent folder instead.
                    if (appDir.Parent != null && appDir.Parent.Name.ToUpperInvariant().Equals("TORLATIX"))
                    {
                        if (File.Exists(Path.Combine(appDir.Parent.FullName, "ThermalCAPTURE.Config")))
                            _documentsRootPath = loadFileDocRootPath(appDir.Parent);
                    }
                    else if (File.Exists(Path.Combine(appDir.FullName, "ThermalCAPTURE.Config")))
                    {
                        // Otherwise the pointer file beside the executable itself is used.
                        _documentsRootPath = loadFileDocRootPath(appDir);
                    }
                }
                catch { }

                return _documentsRootPath;
            }
            // Setting a value bypasses the lookup; setting null makes the next get recompute it.
            set { _documentsRootPath = value; }
        }

        static string _documentsRootPath = null;

        static private string loadFileDocRootPath(DirectoryInfo parentPath)
        {
            //ThermalCAPTURE.Config
            String path = String.Empty;

            using (StreamReader reader = new StreamReader(Path.Combine(parentPath.FullName, "ThermalCAPTURE.Config")))
            {
                path = reader.ReadToEnd();
            }

            // Line breaks are removed, so a path followed by a trailing newline yields just the
            // path.
            path = path.Replace(Environment.NewLine, "").Trim(); //&#xD;&#xA;

            //%LOCALAPPDATA%
            if (path.StartsWith("%"))
            {
                // For "%LOCALAPPDATA%\Data\Files" the closing percent sign is at 13, giving the
                // token "%LOCALAPPDATA%" and, after trimming backslashes, the remainder
                // "Data\Files".
                int endIndex = path.IndexOf('%', 1);
                if (endIndex > 0) //%LOCALAPPDATA%
                {
                    path = Path.Combine(getPath(path.Substring(0, endIndex + 1)), path.Substring(endIndex + 1).Trim('\\'));
                }
            }

            // Paths that neither start with ..\ nor have a colon at index 1 are resolved against
            // the parent of the folder holding the pointer file: with the pointer in C:\TORLATIX,
            // "Docs" becomes C:\Docs.
            if (!path.StartsWith(@"..\") && path.Substring(1, 1) != ":")
            {
                path = new DirectoryInfo(Path.Combine(parentPath.Parent.FullName, path)).FullName;
            }

            return path;
        }

        private static string getPath(String env)
        {
            // Matches the whole token, percent signs included, ignoring case; unknown tokens give
            // string.Empty.
            switch (env.ToLower())
            {
                case "%appdata%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                case "%localappdata%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                case "%programdata%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                case "%programfiles%":
                    return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                case "%programfiles%\\common files":
                    return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
                default:
                    return string.Empty;
            }
        }
    }
}
