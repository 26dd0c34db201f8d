/*
 * Loads translations from INI-style language files and applies them to strings and to the controls
 * of Windows Forms. Init fills a language table keyed by enmLanguages, then probes the base folder
 * for one of four file layouts and stores the layout and folder that every later path is built
 * from. SetCurrentLanguage turns a language into a file path, ReadLanguageFile flattens every
 * section into one table keyed "section|key", and the private OpenLanguageFile records the
 * language and raises LanguageChange. Translate looks keys up in that table, falls back to a
 * default and replaces {…} markers; Translate(Form) walks controls, tool strip items and
 * toolbar-manager fields and builds a dotted name for each. Init must run before anything else,
 * through the parameterised constructor or InitFromCOM.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace TORLATIX.Core
{

    //------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Translation 
    /// </summary>
    [ComVisible(true),
        Guid("4C980364-FCFE-45d2-9794-670C5DA270F8"),
        ClassInterface(ClassInterfaceType.None)
    ]
    public partial class clsTranslation : IclsTranslation
    {

        #region Member Variables
        /// <summary>
        /// Used as the source name in every log call and as the key passed to GetPrivateLogFlags,
        /// so renaming it changes which logging settings this class reads.
        /// </summary>
        private const string CLASS_NAME = "clsTranslation";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Translation;
        #endregion

        #region Constants
        /// <summary>
        /// Separator sign for section and key in key
        /// </summary>
        private const string SECTION_KEY_SEP = "|";

        /// <summary>
        /// Markers
        /// </summary>
        private const char MARK_START1 = '{';
        /// <summary>
        /// ReplaceMarkers only looks at m_markStart and m_newLineMark, so {BR} is the newline
        /// marker in effect; all markers are case-sensitive.
        /// </summary>
        private const string NEWLINE_MARK1 = "{BR}";
        private const string NEWLINE_MARK2 = "<br>";
        private const string TAB_MARK = "{TAB}";
        private const string APP_MARK = "{APP}";
        private const string VER_MARK = "{VER}";
        #endregion

        #region Fields
        /// <summary>
        /// Part of every file name pattern except the ValvaRia8 layout, and the text that replaces
        /// {APP} in translations.
        /// </summary>
        private string m_appName;
        /// <summary>
        /// Every path is built from this, not from m_basePath; the fourth layout probe in Init
        /// repoints it at the "Language" subfolder.
        /// </summary>
        private DirectoryInfo m_baseDir;
        /// <summary>
        /// Holds the folder exactly as passed to Init, even after m_baseDir has moved to the
        /// "Language" subfolder.
        /// </summary>
        private string m_basePath;
        /// <summary>
        /// Passed to Split with a count of 2, so only the first '=' separates key from value and
        /// the value may contain further '=' signs.
        /// </summary>
        private char[] DELIMITER = new char[] { '=' };
        /// <summary>
        /// GetPrivateLogFlags(CLASS_NAME, true) cast to message types; only its DebugLocal bit is
        /// tested here, to enable layout and control-walk logging.
        /// </summary>
        private clsLogging.enmMsgTypes m_debugFlags;
        /// <summary>
        /// GetPrivateLogFlags(CLASS_NAME, false) cast to this class's own flags; only
        /// DebugLngFileLoading is tested, to log each section and line read.
        /// </summary>
        private enmDebugFlags m_debugFlagsCls;
        /// <summary>
        /// None until a file has loaded; the public OpenLanguageFile resets it to None before
        /// reading and sets it to the new language only on success.
        /// </summary>
        private enmLanguages m_currentLanguage = enmLanguages.None;
        /// <summary>
        /// Init overwrites this only when a layout is found, so a fresh object with no matching
        /// files keeps AppOther and builds paths in that layout.
        /// </summary>
        private enmLngFileMode m_lngFileMode = enmLngFileMode.AppOther;
        #endregion

        #region Variables
        /// <summary>
        /// List of language and translation
        /// </summary>
        private Hashtable m_elementList = new Hashtable();

        /// <summary>
        /// Supported languages
        /// </summary>
        private Hashtable m_isoCode = new Hashtable();

        /// <summary>
        /// Start sign of markers
        /// </summary>
        private char m_markStart = MARK_START1;

        /// <summary>
        /// Sign for line feed
        /// </summary>
        private string m_newLineMark = NEWLINE_MARK1;
        #endregion

        #region Constructor
        /// <summary>
        ///  Constructor
        /// </summary>
        public clsTranslation()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves the language table empty and no folder set, so COM
        /// clients must call this before any other member. Calling it again clears and rebuilds the
        /// table and repeats the folder scan.
        /// </summary>
        public void InitFromCOM(string baseDir, string appName)
        {
            // Same path as the parameterised constructor; both end in the private Init.
            Init(baseDir, appName);
        }

        /// <summary>
        ///  Open Language Files
        /// </summary>
        /// <param name="baseDir">Name of directory where the language files are stored</param>
        /// <param name="appName">Name of Application used to identify language files</param>
        public clsTranslation(string baseDir, string appName)
        {
            // The whole setup is in Init so that .NET callers and COM clients get identical state.
            Init(baseDir, appName);
        }

        /// <summary>
        /// Tries four layouts in a fixed order and the first with at least one file wins. With
        /// baseDir C:\L and appName "App", the probes are C:\L\*_App.lng, then
        /// C:\L\GERMANY\GERMANY_App.lng for each table name, then C:\L\GERMANY\GERMANY.lng
        /// (ValvaRia8 only), then C:\L\Language\*_App.lng.
        /// </summary>
        private void Init(string baseDir, string appName)
        {
            bool success = false;

            // Log flags are read first so that the layout messages below can already be filtered.
            m_debugFlags = (clsLogging.enmMsgTypes)clsLogging.GetPrivateLogFlags(CLASS_NAME, true);
            m_debugFlagsCls = (enmDebugFlags)clsLogging.GetPrivateLogFlags(CLASS_NAME, false);

            // The table must be filled before the folder scan, because the second and third
            // layouts are detected by probing each known ValvaRiaName.
            GenerateISOHashtable();

            // Scan the language folders
            m_appName = appName;

            // A DirectoryInfo for a missing folder can still be created; Exists is checked next.
            m_baseDir = new DirectoryInfo(baseDir);
            m_basePath = baseDir;
            // On a missing folder Init returns early: the table and m_appName are set, but the
            // mode keeps its previous value and no file is found later.
            if (!m_baseDir.Exists)
            {
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.Errors, clsCore.enmClassTypes.Translation, CLASS_NAME,
                    CLASS_NAME, "Base folder does not exist: " + baseDir);
                return;
            }

            // The wildcard counts any file ending in "_App.lng", whatever its prefix. The second
            // and third layouts, by contrast, only count files named after table entries.
            int files = m_baseDir.GetFiles("*_" + appName + ".lng").Length;
            if (files > 0)
            {
                success = true;
                // Files sit directly in the base folder, named "<ValvaRiaName>_<appName>.lng".
                m_lngFileMode = enmLngFileMode.AppScanEx;
                if ((m_debugFlags & clsLogging.enmMsgTypes.DebugLocal) != 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugLocal, clsCore.enmClassTypes.Translation,
                        CLASS_NAME, CLASS_NAME, "Found language files in " + baseDir + ": " + files);
                }
            }

            // Second layout: one subfolder per language, each holding
            // "<ValvaRiaName>_<appName>.lng"; only names from the ISO table are probed, so unknown
            // folder names are never counted.
            if (!success)
            {
                // Reset because files still holds the zero from the first probe only by chance of
                // that result; each probe counts from zero.
                files = 0;
                foreach (DictionaryEntry de in m_isoCode)
                {
                    // The embedded backslash makes Path.Combine yield base\NAME\NAME_App.lng; None
                    // and Unknown are probed as well, under their own names.
                    if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "\\" + ((strISOLanguage)de.Value).ValvaRiaName + "_" + m_appName + ".lng")))
                    {
                        files++;
                    }
                }
                if (files > 0)
                {
                    success = true;
                    // Recorded so BuildLanguageFileName and GetAvailableLanguages rebuild the same
                    // per-language subfolder path.
                    m_lngFileMode = enmLngFileMode.AppOther;
                    if ((m_debugFlags & clsLogging.enmMsgTypes.DebugLocal) != 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugLocal, clsCore.enmClassTypes.Translation,
                            CLASS_NAME, CLASS_NAME, "Found language files in " + baseDir + "\\<Language>: " + files);
                    }
                }
            }

            if (!success)
            {
                // The third layout, a subfolder per language holding "<ValvaRiaName>.lng" with no
                // application suffix, is tried only for this exact application name.
                if (appName == "ValvaRia8")
                {
                    // Counts only files named exactly after table entries, without an application
                    // suffix.
                    files = 0;
                    foreach (DictionaryEntry de in m_isoCode)
                    {
                        if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "\\" + ((strISOLanguage)de.Value).ValvaRiaName + ".lng")))
                        {
                            files++;
                        }
                    }
                    if (files > 0)
                    {
                        success = true;
                        // Paths become base\NAME\NAME.lng, and m_appName is no longer part of the
                        // file name.
                        m_lngFileMode = enmLngFileMode.AppValvaRia8;
                        if ((m_debugFlags & clsLogging.enmMsgTypes.DebugLocal) != 0)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugLocal, clsCore.enmClassTypes.Translation,
                                CLASS_NAME, CLASS_NAME, "Found language files in " + baseDir + "\\<Language> (ValvaRia8): " + files);
                        }
                    }
                }
            }

            if (!success)
            {
                // Last layout: the "Language" subfolder of the base folder. m_baseDir is replaced
                // before the Exists check and stays replaced even when this probe finds nothing.
                string m = Path.Combine(m_baseDir.FullName, "Language");
                m_baseDir = new DirectoryInfo(m);
                if (m_baseDir.Exists)
                {
                    // Same wildcard as the first layout, but the files are counted in the
                    // subfolder.
                    files = m_baseDir.GetFiles("*_" + appName + ".lng").Length;
                    if (files > 0)
                    {
                        success = true;
                        // Paths are built the same way as in AppScanEx; only m_baseDir, now the
                        // subfolder, differs.
                        m_lngFileMode = enmLngFileMode.AppLanguageDir;
                        if ((m_debugFlags & clsLogging.enmMsgTypes.DebugLocal) != 0)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugLocal, clsCore.enmClassTypes.Translation,
                                CLASS_NAME, CLASS_NAME, "Found language files in " + m + ": " + files);
                        }
                    }
                }
            }
            // Only logged; no exception. SetCurrentLanguage then builds paths that do not exist
            // and returns false.
            if (!success)
            {
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.Errors, clsCore.enmClassTypes.Translation,
                    CLASS_NAME, CLASS_NAME, "No matching language files found in " + baseDir + " for " + appName);
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Get all available language
        /// </summary>
        /// <param name="KeyMember">1=ValvaRiaName, 2=ISOname, 3=DisplayName, 4=EnglishName, 5=LCID, 6=Name, 7=NativeName, 8=ThreeLetterISOLanguageName,9=ThreeLetterWindowsLanguageName</param>
        /// <param name="AllSupportedLanguages">List of supported Language</param>
        /// <returns>Sorted list of display name and enmLanguages</returns>
        #region EnumLanguages
        public ArrayList EnumLanguages(bool AllSupportedLanguages, int KeyMember)
        {
            ArrayList langList = new ArrayList();
            strISOLanguage[] langs;

            // All supported means every table entry, whether or not a file exists; otherwise only
            // languages whose file exists under the current layout are listed.
            if (AllSupportedLanguages)
            {
                langs = GetSupportedLanguages();
            }
            else
            {
                langs = GetAvailableLanguages();
            }

            for (int i = 0; i < langs.Length; i++)
            {
                // None and Unknown are table entries so that lookups on them succeed, but they are
                // never offered as choices.
                if (langs[i].LngConst != enmLanguages.Unknown && langs[i].LngConst != enmLanguages.None)
                {
                    string x;
                    // For GERMANY, 1 gives "GERMANY" and 2 gives "de-DE"; cases 3 to 9 each build
                    // a new CultureInfo from the ISO name and read one of its properties.
                    switch (KeyMember)
                    {
                        case 1:
                            x = langs[i].ValvaRiaName;
                            break;
                        case 2:
                            x = langs[i].ISOName;
                            break;
                        case 3:
                            // A culture name the runtime rejects yields null here, and the
                            // ValvaRiaName is shown instead so the entry still has a label.
                            x = GetCultureInfoFromISOName(langs[i].ISOName)?.DisplayName ?? langs[i].ValvaRiaName;
                            break;
                        case 4:
                            x = GetCultureInfoFromISOName(langs[i].ISOName)?.EnglishName ?? langs[i].ValvaRiaName;
                            break;
                        case 5:
                            // LCID is a number, so it is turned into text here; the ValvaRiaName
                            // fallback keeps the label a string.
                            x = GetCultureInfoFromISOName(langs[i].ISOName)?.LCID.ToString() ?? langs[i].ValvaRiaName;
                            break;
                        case 6:
                            x = GetCultureInfoFromISOName(langs[i].ISOName)?.Name ?? langs[i].ValvaRiaName;
                            break;
                        case 7:
                            x = GetCultureInfoFromISOName(langs[i].ISOName)?.NativeName ?? langs[i].ValvaRiaName;
                            break;
                        case 8:
                            x = GetCultureInfoFromISOName(langs[i].ISOName)?.ThreeLetterISOLanguageName ?? langs[i].ValvaRiaName;
                            break;
                        case 9:
                            x = GetCultureInfoFromISOName(langs[i].ISOName)?.ThreeLetterWindowsLanguageName ?? langs[i].ValvaRiaName;
                            break;
                        // Any value outside 1 to 9, including 0, gives the same native-name label
                        // as case 7.
                        default:
                            x = GetCultureInfoFromISOName(langs[i].ISOName)?.NativeName ?? langs[i].ValvaRiaName;
                            break;
                    }
                    // The label is the key so that it can be shown, and the enum value travels
                    // with it for the caller to read back.
                    DictionaryEntry de = new DictionaryEntry(x, langs[i].LngConst);
                    langList.Add(de);
                }
            }
            return langList;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Füllt eine Combobox mit Sprachen
        /// </summary>
        /// <param name="cbo">Die ComboBox</param>
        /// <param name="AllSupportedLanguages">List of supported Language</param>
        /// <param name="Default">Spracheinstellungen</param>
        /// <param name="DisplayMember">1=ValvaRiaName, 2=ISOname, 3=DisplayName, 4=EnglishName, 5=LCID, 6=Name, 7=NativeName, 8=ThreeLetterISOLanguageName,9=ThreeLetterWindowsLanguageName</param>
        /// <returns>Is Default set</returns>
        #region FillComboWithLanguages
        public bool FillComboWithLanguages(ComboBox cbo, enmLanguages Default, bool AllSupportedLanguages, int DisplayMember)
        {
            // Takes the list in table order and lets the combo box sort it as items are added.
            ArrayList langList = EnumLanguages(AllSupportedLanguages, DisplayMember);

            cbo.Items.Clear();
            // DropDownList stops the user typing free text, so every selection is one of the
            // listed entries.
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.Sorted = true;
            for (int i = 0; i < langList.Count; i++)
            {
                cbo.Items.Add(langList[i]);
            }
            // DisplayMember names the DictionaryEntry key, so the label is shown instead of the
            // entry's type name.
            cbo.DisplayMember = "key";

            // Each enum value appears at most once in the list, so at most one item matches.
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                if ((enmLanguages)((DictionaryEntry)cbo.Items[i]).Value == Default)
                {
                    cbo.SelectedIndex = i;
                }
            }
            // Items.Clear left SelectedIndex at -1, so it is still -1 when Default is not listed,
            // for example None, Unknown, or a language without a file when only available
            // languages are shown.
            if (cbo.SelectedIndex == -1)
            {
                return false;
            }
            return true;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Ermittelt alle ISO-Codes der vorhandenen Sprachen
        /// </summary>
        /// <returns>Sprachenarray</returns>
        #region GetAllSupportedLanguages
        public strISOLanguage[] GetAvailableLanguages()
        {
            // Checks each table entry for a file, using the same path patterns as
            // BuildLanguageFileName. AppScanEx and AppLanguageDir share a pattern and differ only
            // in m_baseDir.
            ArrayList al = new ArrayList();

            switch (m_lngFileMode)
            {
                case enmLngFileMode.AppScanEx:
                    foreach (DictionaryEntry de in m_isoCode)
                    {
                        if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "_" + m_appName + ".lng")))
                        {
                            al.Add((strISOLanguage)de.Value);
                        }
                    }
                    break;

                case enmLngFileMode.AppOther:
                    foreach (DictionaryEntry de in m_isoCode)
                    {
                        if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "\\" + ((strISOLanguage)de.Value).ValvaRiaName + "_" + m_appName + ".lng")))
                        {
                            al.Add((strISOLanguage)de.Value);
                        }
                    }
                    break;

                case enmLngFileMode.AppValvaRia8:
                    foreach (DictionaryEntry de in m_isoCode)
                    {
                        if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "\\" + ((strISOLanguage)de.Value).ValvaRiaName + ".lng")))
                        {
                            al.Add((strISOLanguage)de.Value);
                        }
                    }
                    break;

                case enmLngFileMode.AppLanguageDir:
                    foreach (DictionaryEntry de in m_isoCode)
                    {
                        if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "_" + m_appName + ".lng")))
                        {
                            al.Add((strISOLanguage)de.Value);
                        }
                    }
                    break;
            }
            // Copies into a typed array so callers, COM clients included, get strISOLanguage
            // elements; the array is empty when no file matched.
            strISOLanguage[] langs = new strISOLanguage[al.Count];
            for (int i = 0; i < al.Count; i++)
            {
                langs[i] = (strISOLanguage)al[i];
            }
            return langs;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gibt alle unterstützten Sprachen zurück
        /// </summary>
        /// <returns>Sprachenarray</returns>
        #region GetSupportedLanguages
        public strISOLanguage[] GetSupportedLanguages()
        {
            // Includes None, Unknown and the entries whose IsISOLanguage is false, in Hashtable
            // enumeration order; EnumLanguages filters out the first two.
            strISOLanguage[] langs = new strISOLanguage[m_isoCode.Count];
            int j = 0;

            foreach (DictionaryEntry de in m_isoCode)
            {
                langs[j++] = (strISOLanguage)de.Value;
            }

            return langs;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Set current language
        /// </summary>
        /// <param name="langKey">Language Key</param>
        /// <returns>true if successful</returns>
        #region SetCurrentLanguage
        public bool SetCurrentLanguage(string langKey)
        {

            // Key and enum are resolved separately: the key builds the path and the enum is what
            // GetCurrentLanguage later reports.
            enmLanguages newLanguage;

            // A null or empty key means the current UI thread's culture. When that culture has no
            // exact entry it gives Unknown, whose name "UnknownLanguage" is then used for the
            // path.
            if (string.IsNullOrEmpty(langKey))
            {
                newLanguage = CultureInfo2Language(CultureInfo.CurrentCulture);
                // The enum comes from CultureInfo2Language, so it is always a table key and the
                // unbox cannot meet null.
                langKey = ((strISOLanguage)m_isoCode[newLanguage]).ValvaRiaName;
            }
            else
            {
                // A non-empty key is resolved to its language; a key not in the table gives Unknown.
                newLanguage = ValvaRiaName2EnmLanguages(langKey);
            }
            // An unmatched key still builds its path; if that file exists it loads, and the
            // current language is reported as Unknown.
            string newFileName = BuildLanguageFileName(langKey);

            // Goes through the private overload so that LanguageChange is raised whether or not
            // the load succeeded.
            return OpenLanguageFile(newLanguage, newFileName);
        }

        //---------
        /// <summary>
        /// Set current language
        /// </summary>
        /// <param name="newLanguage">New language</param>
        /// <returns>true if successful</returns>
        public bool SetCurrentLanguage(enmLanguages newLanguage)
        {

            // Unknown means "follow the current culture"; None is not replaced and leads to a
            // "NoLanguage" path.
            if (newLanguage == enmLanguages.Unknown)
            {
                newLanguage = CultureInfo2Language(CultureInfo.CurrentCulture);
            }

            // newLanguage must be a table key: for an undefined enum value the Hashtable returns
            // null and the unbox throws NullReferenceException.
            string langKey = ((strISOLanguage)m_isoCode[newLanguage]).ValvaRiaName;
            string newFileName = BuildLanguageFileName(langKey);

            return OpenLanguageFile(newLanguage, newFileName);
        }

        //---------
        /// <summary>
        /// Stellt die Sprache den Client ein
        /// </summary>
        /// <param name="ci">CultureInfo</param>
        /// <returns>true wenn alles o.k.</returns>
        public bool SetCurrentLanguage(CultureInfo ci)
        {
            // For example, a "de-DE" culture gives GERMANY; "de" or "de-LI" give Unknown, which
            // the enum overload then replaces with the current culture.
            return SetCurrentLanguage(CultureInfo2Language(ci));
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gibt die zuletzt gesetzte Sprache zurück
        /// </summary>
        /// <returns>Sprache</returns>
        #region GetCurrentLanguage
        public enmLanguages GetCurrentLanguage()
        {
            // Reports None before the first load and after a file that existed but yielded no
            // entries.
            return m_currentLanguage;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gibt ISO-Code der Sprache zurück
        /// </summary>
        /// <param name="language">language</param>
        /// <returns>ISO-Code</returns>
        #region GetISOLanguage
        public string GetISOLanguage(enmLanguages language)
        {
            // Same rule as Language2ValvaRiaName: the value must be a table key, or the unbox
            // throws.
            return ((strISOLanguage)m_isoCode[language]).ISOName;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gibt den Anfang (zwei Buchstaben) des ISO-Codes der Sprache (z.B. de) zurück
        /// </summary>
        /// <param name="language">language</param>
        /// <returns>Anfang (zwei Buchstaben) des ISO-Codes der Sprache (z.B. de)</returns>
        #region GetISOBaseLanguage
        public string GetISOBaseLanguage(enmLanguages language)
        {
            // Takes the first two characters of the stored name: "zh-CHS" gives "zh", and
            // "NoLanguage" gives "No".
            return ((strISOLanguage)m_isoCode[language]).ISOName.Substring(0, 2);
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        // public methods

        /// <summary>
        /// Open Langugae File
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <param name="language">Language Enum</param>
        /// <returns>Returns true if successful</returns>
        #region OpenLanguageFile
        public bool OpenLanguageFile(string fileName, enmLanguages language)
        {
            // A missing file changes nothing: the current language and the loaded table stay as
            // they were. This public overload does not raise LanguageChange; only the private one
            // does.
            if (File.Exists(fileName))
            {
                // Set before reading because ReadLanguageFile clears the table first; a failed
                // read must not report the old language over an empty table.
                m_currentLanguage = enmLanguages.None;

                // Succeeds only when at least one key/value pair was stored.
                if (ReadLanguageFile(fileName))
                {
                    m_currentLanguage = language;

                    return true;
                }
                else
                {
                    return false;
                }
            }
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.Translation,
                CLASS_NAME, "OpenLanguageFile", "File not found: " + fileName);
            return false;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Translation
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="key">Key</param>
        /// <param name="defaultTranslation">defaultTranslation</param>
        /// <returns>Translation</returns>
        #region Translate_1P
        public string Translate(string section, string key, string defaultTranslation)
        {
            // The default text also goes through ReplaceMarkers, so it must not be null; a default
            // such as "Hello{BR}" is expanded like a translation.
            bool success;
            string translation = GetFromList(section, key, out success);
            if (success)
            {
                return ReplaceMarkers(translation);
            }
            else
            {
                return ReplaceMarkers(defaultTranslation);
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Translation
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="key">Key</param>
        /// <param name="defaultTranslation">defaultTranslation</param>
        /// <param name="args">params</param>
        /// <returns>Translation</returns>
        #region Translate_2P
        public string Translate(string section, string key, string defaultTranslation, params object[] args)
        {
            // Both found text and default text are marker-replaced before formatting, so {BR} and
            // similar markers never reach string.Format.
            bool ok = false;
            string trans = GetFromList(section, key, out ok);
            if (!ok)
            {
                trans = defaultTranslation;
            }
            trans = ReplaceMarkers(trans);
            try
            {
                // The arguments are moved up one slot, so placeholders start at {1}. For example
                // "{1} files in {2}" with (5, "C:") gives "5 files in C:"; {0} formats as empty
                // because slot 0 is null.
                object[] args2 = new object[args.Length + 1];
                args.CopyTo(args2, 1);
                trans = string.Format(trans, args2);
            }
            catch
            {
                // A FormatException from a missing argument or unbalanced braces is only logged,
                // and the marker-replaced text is returned unformatted.
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.Translation, CLASS_NAME, "Translate", "Not enough parameters specified: [" + section + "]." + key);
            }
            return trans;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Translate the Form according the current set language file
        /// </summary>
        /// <param name="frm">Form to be translated</param>
        #region Public Translate(Form frm)
        public void Translate(Form frm)
        {
            // Controls and tool strip items are named from the form's name; toolbar-manager tools
            // are named from the field that holds them. A button btnOk in panel pnl on form
            // frmMain becomes section "frmMain", key "pnl.btnOk".
            TranslateCtrlRec(frm, frm.Name);
            TranslateMembers(frm, frm.Name);
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Converts ValvaRia name style into enmLanguages
        /// </summary>
        /// <param name="ValvaRiaName">ValvaRiaName</param>
        /// <returns>enmLanguages</returns>
        #region ValvaRiaName2EnmLanguages
        public enmLanguages ValvaRiaName2EnmLanguages(string ValvaRiaName)
        {
            // The table is searched first, with an exact, case-sensitive match: "GERMANY" gives
            // GERMANY and "NoLanguage" gives None.
            foreach (DictionaryEntry de in m_isoCode)
            {
                if (((strISOLanguage)de.Value).ValvaRiaName == ValvaRiaName)
                {
                    return ((strISOLanguage)de.Value).LngConst;
                }
            }
            // Short country names without a suffix map to the English variant: "KUWAIT" gives
            // KUWAIT_EN. "kuwait", or any other name, gives Unknown.
            switch (ValvaRiaName)
            {
                case "BAHRAIN":
                    return enmLanguages.BAHRAIN_EN;
                case "EGYPT":
                    return enmLanguages.EGYPT_EN;
                case "KUWAIT":
                    return enmLanguages.KUWAIT_EN;
                case "OMAN":
                    return enmLanguages.OMAN_EN;
                case "QATAR":
                    return enmLanguages.QATAR_EN;
                case "SAUDIARABIA":
                    return enmLanguages.SAUDIARABIA_EN;
                case "UAE":
                    return enmLanguages.UAE_EN;
                default:
                    break;
            }
            return enmLanguages.Unknown;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Converts cultureinfo into enmLanguages
        /// </summary>
        /// <param name="ci">CultureInfo</param>
        /// <returns>enmLanguages</returns>
        #region CultureInfo2Language
        public enmLanguages CultureInfo2Language(CultureInfo ci)
        {
            foreach (DictionaryEntry de in m_isoCode)
            {
                // Exact, case-sensitive match on the full culture name: "de" or "de-LI" return
                // Unknown, and where two entries share a name whichever Hashtable enumeration
                // reaches first wins.
                if (((strISOLanguage)de.Value).ISOName == ci.Name)
                {
                    return (enmLanguages)de.Key;
                }
            }
            return enmLanguages.Unknown;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Gibt ValvaRiaName der Sprache zurück
        /// </summary>
        /// <param name="language">language</param>
        /// <returns>ValvaRiaName</returns>
        #region Language2ValvaRiaName
        public string Language2ValvaRiaName(enmLanguages language)
        {
            // The language must be a table key; an undefined enum value gives null from the
            // Hashtable and the unbox throws.
            return ((strISOLanguage)m_isoCode[language]).ValvaRiaName;
        }
        #endregion
        //------------------------------------------------------------------------------------------------------
        // private methods

        public event LanguageChangeEvent LanguageChange;

        /// <summary>
        /// true wenn neue Sprache geladen umd die Daten gebunden werden müssen.
        /// </summary>
        /// <param name="newLanguage">Neue Sprache</param>
        /// <param name="fileName">Dateiname der Sprachdatei</param>
        /// <returns>true wenn alles o.k.</returns>
        #region OpenLanguageFile(sring, enmLanguages)
        private bool OpenLanguageFile(enmLanguages newLanguage, string fileName)
        {
            // Wraps the public OpenLanguageFile and adds the change notification, which all
            // SetCurrentLanguage overloads depend on.
            bool bRet = false;

            if (OpenLanguageFile(fileName, newLanguage))
            {
                bRet = true;
            }

            // Raised even when loading failed. Handlers then receive None for a file that yielded
            // no entries, or the unchanged previous language when the file was missing.
            if (LanguageChange != null)
            {
                // Handlers run synchronously on the caller's thread, and an exception thrown by a
                // handler reaches the SetCurrentLanguage caller.
                LanguageChange(m_currentLanguage);
            }
            return bRet;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Build language file path
        /// </summary>
        /// <param name="langKey">langKey</param>
        /// <returns>language file path</returns>
        #region BuildLanguageFileName
        private string BuildLanguageFileName(string langKey)
        {
            // For langKey "FRANCE", appName "App" and base C:\L this gives C:\L\FRANCE_App.lng
            // (AppScanEx), C:\L\FRANCE\FRANCE_App.lng (AppOther), C:\L\FRANCE\FRANCE.lng
            // (AppValvaRia8), or C:\L\Language\FRANCE_App.lng (AppLanguageDir, where m_baseDir
            // already points at the subfolder).
            string newFileName = string.Empty; ;
            switch (m_lngFileMode)
            {
                case enmLngFileMode.AppScanEx:
                    newFileName = Path.Combine(m_baseDir.FullName, langKey + "_" + m_appName + ".lng");
                    break;

                case enmLngFileMode.AppOther:
                    newFileName = Path.Combine(m_baseDir.FullName, langKey + "\\" + langKey + "_" + m_appName + ".lng");
                    break;

                case enmLngFileMode.AppValvaRia8:
                    newFileName = Path.Combine(m_baseDir.FullName, langKey + "\\" + langKey + ".lng");
                    break;

                case enmLngFileMode.AppLanguageDir:
                    newFileName = Path.Combine(m_baseDir.FullName, langKey + "_" + m_appName + ".lng");
                    break;
            }
            return newFileName;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Reading Language File to list
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <returns>Succesfully read</returns>
        #region ReadLanguageFile
        private bool ReadLanguageFile(string fileName)
        {
            // The file is read with the Win32 profile APIs, not parsed by hand: first all section
            // names, then each section's "key=value" lines into m_elementList.
            int ret;
            int num = 0;
            // 100000 bytes hold 50000 UTF-16 characters. The same buffer is reused for the section
            // list and for every section, so a section longer than that is cut off.
            byte[] sectionNameList = new byte[100000];

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.Translation,
                CLASS_NAME, "ReadLanguageFile", "Processing file: " + fileName);

            // Cleared before reading, so any failure below leaves only whatever this file
            // provided, never the previous language's entries.
            m_elementList.Clear();

            // nSize is given in characters, hence half the byte length; the return value counts
            // characters copied, not counting the final terminating null.
            ret = Win32Com.GetPrivateProfileSectionNamesW(sectionNameList, sectionNameList.Length / 2, fileName);
            if (ret > 0)
            {
                // The names come back separated by nulls and ending in a double null. Decoding
                // ret*2 bytes, trimming nulls and splitting turns "A\0B\0" into ["A","B"].
                string[] sectionNames = Encoding.Unicode.GetString(sectionNameList, 0, ret * 2).Trim(new char[] { '\0' }).Split('\0');
                for (int i = 0; i < sectionNames.GetLength(0); i++)
                {
                    if ((m_debugFlagsCls & enmDebugFlags.DebugLngFileLoading) != 0)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugLocal, clsCore.enmClassTypes.Translation,
                            CLASS_NAME, "ReadLanguageFile", "New section: " + sectionNames[i]);
                    }
                    // This overwrites the bytes of the section-name list, which is harmless
                    // because sectionNames already holds the decoded strings.
                    ret = Win32Com.GetPrivateProfileSectionW(sectionNames[i], sectionNameList, sectionNameList.Length / 2, fileName);
                    // The API returns nSize - 2 when a section does not fit; nSize is given in
                    // characters, half the byte length of the buffer.
                    if (ret == sectionNameList.Length / 2 - 2)
                    {
                        clsLogging.WriteMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.Translation,
                            CLASS_NAME, "ReadLanguageFile", "buffer is too small for section: " + sectionNames[i]);
                    }
                    if (ret > 0)
                    {
                        // Same null-separated format as the name list, with one "key=value" string
                        // per element.
                        string[] pairs = Encoding.Unicode.GetString(sectionNameList, 0, ret * 2).Trim(new char[] { '\0' }).Split('\0');

                        for (int j = 0; j < pairs.GetLength(0); j++)
                        {
                            if ((m_debugFlagsCls & enmDebugFlags.DebugLngFileLoading) != 0)
                            {
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugLocal, clsCore.enmClassTypes.Translation,
                                    CLASS_NAME, "ReadLanguageFile", "New value: " + pairs[j]);
                            }
                            // "Title=a=b" gives ["Title", "a=b"]. A line without '=' gives a
                            // single element, and reading newData[1] then throws, which the catch
                            // logs.
                            string[] newData = pairs[j].Split(DELIMITER, 2);
                            try
                            {
                                // The stored key is "Section|Key", case-sensitive, and lookups
                                // must match it exactly. Surrounding quotes are trimmed, so
                                // "\"Hello\"" becomes Hello. A duplicate key makes Hashtable.Add
                                // throw, and the first value is kept.
                                m_elementList.Add(sectionNames[i] + SECTION_KEY_SEP + newData[0], newData[1].Trim(new char[] { '"' }));
                                num++;
                            }
                            catch (Exception excep)
                            {
                                clsLogging.WriteMsg(clsLogging.enmMsgTypes.Warnings, clsCore.enmClassTypes.Translation,
                                    CLASS_NAME, "ReadLanguageFile", excep.Message);
                            }
                        }
                    }
                }
            }
            else
            {
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.Information, clsCore.enmClassTypes.Translation,
                    CLASS_NAME, "ReadLanguageFile", "The file has no sections: " + fileName);
            }
            // A file whose sections hold no usable lines returns false, which leaves the current
            // language at None.
            return (num != 0);
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Holt einen Translation aus der Liste
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="key">Key</param>
        /// <param name="success">success</param>
        /// <returns>Translation</returns>
        #region GetFromList
        private string GetFromList(string section, string key, out bool success)
        {
            // Builds the same "section|key" string that ReadLanguageFile stores; the Hashtable
            // returns null for a missing key rather than throwing.
            string translation;
            try
            {
                success = true;
                translation = (string)m_elementList[section + SECTION_KEY_SEP + key];
                // A missing key is logged at Trace level and returns "[section].key". Translate
                // ignores that text and uses its own default instead.
                if (translation == null)
                {
                    success = false;
                    // generate an error structure
                    translation = "[" + section + "]." + key;
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.Translation,
                        CLASS_NAME, "GetFromList", "Key: " + translation);
                }
            }
            catch
            {
                success = false;
                // generate an error structure
                translation = "[" + section + "]." + key;
                // Logged as a warning, unlike a simple missing key, which is only traced.
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.Warnings, clsCore.enmClassTypes.Translation,
                    CLASS_NAME, "GetFromList", "Can't access language key: " + translation);
            }
            return translation;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        // private methods

        /// <summary>
        /// Marker ersetzen
        /// </summary>
        /// <param name="s">s</param>
        /// <returns>Data String</returns>
        #region ReplaceMarkers
        private string ReplaceMarkers(string s)
        {
            // The '{' check skips the four replacements for most plain strings. Example:
            // "Line1{BR}{APP}" becomes "Line1" + Environment.NewLine + "App"; "{br}" and "<br>"
            // are left unchanged.
            if (s.IndexOf(m_markStart) >= 0)
            {
                if (s.IndexOf(m_newLineMark) >= 0)
                {
                    s = s.Replace(m_newLineMark, Environment.NewLine);
                }
                if (s.IndexOf(TAB_MARK) >= 0)
                {
                    s = s.Replace(TAB_MARK, "\t");
                }
                if (s.IndexOf(APP_MARK) >= 0)
                {
                    s = s.Replace(APP_MARK, m_appName);
                }
                if (s.IndexOf(VER_MARK) >= 0)
                {
                    s = s.Replace(VER_MARK, "0.0.0.0");
                }
            }
            return s;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Genenriert Sprachenhastabelle mit ISO-Codes
        /// </summary>
        #region GenerateISOHashtable
        private void GenerateISOHashtable()
        {
            // Cleared so that a repeated Init rebuilds the table; Hashtable.Add throws on a
            // duplicate key, so each enum value can appear only once below.
            m_isoCode.Clear();
            // Each entry holds the name used for folders and files, the culture name used for
            // matching and labels, the enum value itself and the IsISOLanguage flag.
            m_isoCode.Add(enmLanguages.None, new strISOLanguage("NoLanguage", "NoLanguage", enmLanguages.None, false));
            m_isoCode.Add(enmLanguages.Unknown, new strISOLanguage("UnknownLanguage", "UnknownLanguage", enmLanguages.Unknown, false));
            m_isoCode.Add(enmLanguages.AUSTRALIA, new strISOLanguage("AUSTRALIA", "en-AU", enmLanguages.AUSTRALIA, true));
            m_isoCode.Add(enmLanguages.AUSTRIA, new strISOLanguage("AUSTRIA", "de-AT", enmLanguages.AUSTRIA, true));
            m_isoCode.Add(enmLanguages.BAHRAIN_EN, new strISOLanguage("BAHRAIN_EN", "en-BH", enmLanguages.BAHRAIN_EN, false));
            m_isoCode.Add(enmLanguages.BELGIUM_FR, new strISOLanguage("BELGIUM_FR", "fr-BE", enmLanguages.BELGIUM_FR, true));
            m_isoCode.Add(enmLanguages.BELGIUM_GE, new strISOLanguage("BELGIUM_GE", "de-BE", enmLanguages.BELGIUM_GE, false));
            m_isoCode.Add(enmLanguages.BELGIUM_NL, new strISOLanguage("BELGIUM_NL", "nl-BE", enmLanguages.BELGIUM_NL, true));
            m_isoCode.Add(enmLanguages.BRASIL, new strISOLanguage("BRASIL", "pt-BR", enmLanguages.BRASIL, true));
            m_isoCode.Add(enmLanguages.CANADA_EN, new strISOLanguage("CANADA_EN", "en-CA", enmLanguages.CANADA_EN, true));
            m_isoCode.Add(enmLanguages.CANADA_FR, new strISOLanguage("CANADA_FR", "fr-CA", enmLanguages.CANADA_FR, true));
            m_isoCode.Add(enmLanguages.CHINA_SIMP, new strISOLanguage("CHINA_SIMP", "zh-CHS", enmLanguages.CHINA_SIMP, true));
            m_isoCode.Add(enmLanguages.CHINA_TRAD, new strISOLanguage("CHINA_TRAD", "zh-CHT", enmLanguages.CHINA_TRAD, true));
            m_isoCode.Add(enmLanguages.CROATIA, new strISOLanguage("CROATIA", "hr-HR", enmLanguages.CROATIA, true));
            m_isoCode.Add(enmLanguages.CZECH_REP, new strISOLanguage("CZECH_REP", "cs-CZ", enmLanguages.CZECH_REP, true));
            m_isoCode.Add(enmLanguages.DENMARK, new strISOLanguage("DENMARK", "da-DK", enmLanguages.DENMARK, true));
            m_isoCode.Add(enmLanguages.ESTONIA, new strISOLanguage("ESTONIA", "et-EE", enmLanguages.ESTONIA, false));
            m_isoCode.Add(enmLanguages.FINLAND, new strISOLanguage("FINLAND", "fi-FI", enmLanguages.FINLAND, true));
            m_isoCode.Add(enmLanguages.FRANCE, new strISOLanguage("FRANCE", "fr-FR", enmLanguages.FRANCE, true));
            m_isoCode.Add(enmLanguages.GERMANY, new strISOLanguage("GERMANY", "de-DE", enmLanguages.GERMANY, true));
            m_isoCode.Add(enmLanguages.GREECE, new strISOLanguage("GREECE", "el-GR", enmLanguages.GREECE, true));
            m_isoCode.Add(enmLanguages.HUNGARY, new strISOLanguage("HUNGARY", "hu-HU", enmLanguages.HUNGARY, true));
            m_isoCode.Add(enmLanguages.ICELAND, new strISOLanguage("ICELAND", "is-IS", enmLanguages.ICELAND, true));
            m_isoCode.Add(enmLanguages.IRELAND, new strISOLanguage("IRELAND", "en-IE", enmLanguages.IRELAND, true));
            m_isoCode.Add(enmLanguages.ITALY, new strISOLanguage("ITALY", "it-IT", enmLanguages.ITALY, true));
            m_isoCode.Add(enmLanguages.KUWAIT_EN, new strISOLanguage("KUWAIT_EN", "en-KW", enmLanguages.KUWAIT_EN, false));
            m_isoCode.Add(enmLanguages.MALAYSIA, new strISOLanguage("MALAYSIA", "ms-MY", enmLanguages.MALAYSIA, true));
            m_isoCode.Add(enmLanguages.NETHERLANDS, new strISOLanguage("NETHERLANDS", "nl-NL", enmLanguages.NETHERLANDS, true));
            m_isoCode.Add(enmLanguages.NEW_ZEALAND, new strISOLanguage("NEW_ZEALAND", "en-NZ", enmLanguages.NEW_ZEALAND, true));
            // Norway is stored as "nn-NO", so a culture named "nb-NO" finds no match in
            // CultureInfo2Language and becomes Unknown.
            m_isoCode.Add(enmLanguages.NORWAY, new strISOLanguage("NORWAY", "nn-NO", enmLanguages.NORWAY, true));
            m_isoCode.Add(enmLanguages.OMAN_EN, new strISOLanguage("OMAN_EN", "en-OM", enmLanguages.OMAN_EN, false));
            m_isoCode.Add(enmLanguages.POLAND, new strISOLanguage("POLAND", "pl-PL", enmLanguages.POLAND, true));
            m_isoCode.Add(enmLanguages.PORTUGAL, new strISOLanguage("PORTUGAL", "pt-PT", enmLanguages.PORTUGAL, true));
            m_isoCode.Add(enmLanguages.QATAR_EN, new strISOLanguage("QATAR_EN", "en-QA", enmLanguages.QATAR_EN, false));
            m_isoCode.Add(enmLanguages.ROMANIA, new strISOLanguage("ROMANIA", "ro-RO", enmLanguages.ROMANIA, true));
            m_isoCode.Add(enmLanguages.RUSSIA, new strISOLanguage("RUSSIA", "ru-RU", enmLanguages.RUSSIA, true));
            m_isoCode.Add(enmLanguages.SAUDIARABIA_EN, new strISOLanguage("SAUDIARABIA_EN", "en-SA", enmLanguages.SAUDIARABIA_EN, false));
            m_isoCode.Add(enmLanguages.SINGAPORE, new strISOLanguage("SINGAPORE", "zh-SG", enmLanguages.SINGAPORE, true));
            m_isoCode.Add(enmLanguages.SLOVAKIA, new strISOLanguage("SLOVAKIA", "sk-SK", enmLanguages.SLOVAKIA, true));
            m_isoCode.Add(enmLanguages.SLOVENIA, new strISOLanguage("SLOVENIA", "sl-SI", enmLanguages.SLOVENIA, true));
            // Uses the South African English culture name.
            m_isoCode.Add(enmLanguages.SOUTHAFRICA, new strISOLanguage("SOUTHAFRICA", "en-ZA", enmLanguages.SOUTHAFRICA, false));
            m_isoCode.Add(enmLanguages.SPAIN, new strISOLanguage("SPAIN", "es-ES", enmLanguages.SPAIN, true));
            // CultureInfo2Language matches only cultures whose Name equals this text exactly.
            m_isoCode.Add(enmLanguages.SRILANKA, new strISOLanguage("SRILANKA", "en-SR", enmLanguages.SRILANKA, false));
            m_isoCode.Add(enmLanguages.SUISSE_FR, new strISOLanguage("SUISSE_FR", "fr-CH", enmLanguages.SUISSE_FR, true));
            m_isoCode.Add(enmLanguages.SUISSE_GE, new strISOLanguage("SUISSE_GE", "de-CH", enmLanguages.SUISSE_GE, true));
            m_isoCode.Add(enmLanguages.SUISSE_IT, new strISOLanguage("SUISSE_IT", "it-CH", enmLanguages.SUISSE_IT, true));
            m_isoCode.Add(enmLanguages.SWEDEN, new strISOLanguage("SWEDEN", "sv-SE", enmLanguages.SWEDEN, true));
            m_isoCode.Add(enmLanguages.TURKEY, new strISOLanguage("TURKEY", "tr-TR", enmLanguages.TURKEY, true));
            m_isoCode.Add(enmLanguages.UAE_EN, new strISOLanguage("UAE_EN", "en-AE", enmLanguages.UAE_EN, false));
            m_isoCode.Add(enmLanguages.UK, new strISOLanguage("UK", "en-GB", enmLanguages.UK, true));
            m_isoCode.Add(enmLanguages.USA, new strISOLanguage("USA", "en-US", enmLanguages.USA, true));
            m_isoCode.Add(enmLanguages.BAHRAIN_AR, new strISOLanguage("BAHRAIN_AR", "ar-BH", enmLanguages.BAHRAIN_AR, true));
            m_isoCode.Add(enmLanguages.EGYPT_AR, new strISOLanguage("EGYPT_AR", "ar-EG", enmLanguages.EGYPT_AR, true));
            m_isoCode.Add(enmLanguages.KUWAIT_AR, new strISOLanguage("KUWAIT_AR", "ar-KW", enmLanguages.KUWAIT_AR, true));
            m_isoCode.Add(enmLanguages.OMAN_AR, new strISOLanguage("OMAN_AR", "ar-OM", enmLanguages.OMAN_AR, true));
            m_isoCode.Add(enmLanguages.QATAR_AR, new strISOLanguage("QATAR_AR", "ar-QA", enmLanguages.QATAR_AR, true));
            m_isoCode.Add(enmLanguages.SAUDIARABIA_AR, new strISOLanguage("SAUDIARABIA_AR", "ar-SA", enmLanguages.SAUDIARABIA_AR, true));
            m_isoCode.Add(enmLanguages.UAE_AR, new strISOLanguage("UAE_AR", "ar-AE", enmLanguages.UAE_AR, true));
            m_isoCode.Add(enmLanguages.EGYPT_EN, new strISOLanguage("EGYPT_EN", "en-EG", enmLanguages.EGYPT_EN, false));
            m_isoCode.Add(enmLanguages.LATVIA, new strISOLanguage("LATVIA", "lv-LV", enmLanguages.LATVIA, true));
            // If the runtime does not know a name such as this one, GetCultureInfoFromISOName
            // returns null and EnumLanguages labels the entry with its ValvaRiaName.
            m_isoCode.Add(enmLanguages.SERBIA, new strISOLanguage("SERBIA", "sr-Latn-SP", enmLanguages.SERBIA, true));
            m_isoCode.Add(enmLanguages.JAPAN, new strISOLanguage("JAPAN", "ja-JP", enmLanguages.JAPAN, true));
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// TranslateCtrlRec
        /// </summary>
        /// <param name="ctrl">ctrl</param>
        /// <param name="ctrlName">ctrlName</param>
        #region TranslateCtrlRec
        private void TranslateCtrlRec(Control ctrl, string ctrlName)
        {
            // save text of control - this may be empty !
            string trans = GetTranslation(ctrlName);
            // An empty result, whether from a missing key or an empty value, keeps the designer
            // text, so untranslated controls still show something.
            if (trans != "")
            {
                ctrl.Text = trans;
            }
            if ((m_debugFlags & clsLogging.enmMsgTypes.DebugLocal) != 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugLocal, clsCore.enmClassTypes.Translation,
                    CLASS_NAME, "TranslateCtrlRec", ctrlName + " = " + trans);
            }

            // Each child's key is its parent's dotted name plus ".Name"; the recursion goes as
            // deep as the controls are nested.
            foreach (Control c in ctrl.Controls)
            {
                TranslateCtrlRec(c, ctrlName + "." + c.Name);
            }
            // ToolStrip items are not in Controls, so they are walked separately, using the
            // strip's own dotted name as prefix, for example "frmMain.menuStrip1.mnuFile".
            if (ctrl is ToolStrip)
            {
                foreach (ToolStripItem item in ((ToolStrip)ctrl).Items)
                {
                    TranslateToolStripItemRec(item, ctrlName + "." + item.Name);
                }
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// TranslateToolStripItemRec
        /// </summary>
        /// <param name="item">item</param>
        /// <param name="itemName">itemName</param>
        #region TranslateToolStripItemRec
        private void TranslateToolStripItemRec(ToolStripItem item, string itemName)
        {
            // A separator is skipped together with anything below it; it never has text to
            // translate.
            if (item is ToolStripSeparator)
                return;
            // save text of control - this may be empty !
            string trans = GetTranslation(itemName);
            if (trans != "")
            {
                item.Text = trans;
                // Buttons also get the translation as their tooltip text; other item types keep
                // their tooltips.
                if (item is ToolStripButton)
                    item.ToolTipText = trans;
            }
            if ((m_debugFlags & clsLogging.enmMsgTypes.DebugLocal) != 0)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.DebugLocal, clsCore.enmClassTypes.Translation,
                    CLASS_NAME, "TranslateToolStripItemRec", itemName + " = " + trans);
            }
            // Only drop-down items, such as menu items and drop-down or split buttons, have
            // children to walk.
            if (!(item is ToolStripDropDownItem))
                return;
            foreach (ToolStripItem c in ((ToolStripDropDownItem)item).DropDownItems)
            {
                TranslateToolStripItemRec(c, itemName + "." + c.Name);
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// TranslateMembers
        /// </summary>
        /// <param name="frm">frm</param>
        /// <param name="frmName">frmName</param>
        #region TranslateMembers
        private void TranslateMembers(Form frm, string frmName)
        {
            // DeclaredOnly limits the scan to fields declared on the form's own class; fields
            // inherited from a base form are not visited.
            Type fType = frm.GetType();
            FieldInfo memberVariable = null;
            BindingFlags bindFlags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance |
                                    BindingFlags.DeclaredOnly;

            foreach (MemberInfo member in fType.GetMembers(bindFlags))
            {
                if (member.MemberType == System.Reflection.MemberTypes.Field)
                {
                    memberVariable = fType.GetField(member.Name, bindFlags);
                    // The type is matched by its full name as a string, so no compile-time
                    // reference to that library is needed. A subclass of that type is not matched.
                    if (memberVariable.FieldType.ToString() == "Infragistics.Win.UltraWinToolbars.UltraToolbarsManager")
                    {
                        // get the member variable value
                        object ultraToolbarsManager = memberVariable.GetValue(frm);
                        // The field name, not the form name, becomes the section, so a tool keyed
                        // "Open" is looked up as section "ultraToolbarsManager1", key "Open" when
                        // the field has that name.
                        TranslateUltratoolbarsManagerRec(ultraToolbarsManager, memberVariable.Name);

                    }
                }
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Liefert die CultureInfo anhand des ISOName
        /// </summary>
        /// <param name="ISOName">ISOName</param>
        /// <returns>CultureInfo</returns>
        #region GetCultureInfoFromISOName
        private CultureInfo GetCultureInfoFromISOName(string ISOName)
        {
            // Any exception from the constructor, such as an unknown or malformed name, turns into
            // null; the callers in EnumLanguages handle that with ?. and a fallback.
            try
            {
                return new CultureInfo(ISOName);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// TranslateUltratoolbarsManagerRec
        /// </summary>
        /// <param name="pUltraToolbarsManager">UltraToolbarsManager</param>
        /// <param name="itemName">Item Name</param>
        #region TranslateUltratoolbarsManagerRec
        private void TranslateUltratoolbarsManagerRec(Object pUltraToolbarsManager, string itemName)
        {
            // Every call is late-bound through InvokeMember, so the toolbar library only has to be
            // present at run time. It reads the Tools collection and its Count.
            Object Tools = pUltraToolbarsManager.GetType().InvokeMember("Tools", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, pUltraToolbarsManager, null);
            int count = (int)Tools.GetType().InvokeMember("Count", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, Tools, null);
            string trans;
            for (int i = 0; i < count; i++)
            {
                // An empty member name with GetProperty invokes the collection's default member,
                // its indexer, with i as the index.
                Object item = Tools.GetType().InvokeMember("", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, Tools, new object[] { i });
                string name = (string)item.GetType().InvokeMember("Key", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, item, null);

                // Each tool is looked up by its Key under the manager's field name. A Key
                // containing '.' still works, because GetTranslation splits only at the first dot.
                trans = GetTranslation(itemName + "." + name);
                if (trans.Length > 0)
                {
                    Object sharedProps = item.GetType().InvokeMember("SharedProps", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, item, null);
                    // The caption is set on SharedProps; with an empty translation the caption
                    // stays unchanged.
                    sharedProps.GetType().InvokeMember("Caption", BindingFlags.SetProperty, null, sharedProps, new[] { (object)trans });
                }
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Bestimmt zu einem ctrlName die Übersetzung
        /// </summary>
        /// <param name="name">ctrlName</param>
        /// <returns>Übersetzung</returns>
        #region GetTranslation
        private string GetTranslation(string name)
        {
            string section;
            string key;

            // Splits at the first dot only: "frmMain.pnl.btnOk" gives section "frmMain" and key
            // "pnl.btnOk". A name without a dot, such as a form's, uses the whole name as both
            // section and key.
            int pos = name.IndexOf('.');
            if (pos == -1)
            {
                section = name;
                key = name;
            }
            else
            {
                section = name.Substring(0, pos);
                key = name.Substring(pos + 1);
            }

            // The empty default means a missing entry returns "", which the callers treat as "keep
            // the current text". The three-argument Translate does no formatting, so {0} in the
            // text stays as written.
            return Translate(section, key, "");
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        // Win32-APIs

        #region class Win32
        private class Win32Com
        {
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            internal static extern int GetPrivateProfileStringW
                   (string lpApplicationName,
                    string lpKeyName,
                    string lpDefault,
                    System.Text.StringBuilder lpReturnedString,
                    int nSize,
                    string lpFileName);

            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            internal static extern int WritePrivateProfileStringW
                   (string lpApplicationName,
                    string lpKeyName,
                    string lpString,
                    string lpFileName);


            /// <summary>
            /// The byte[] is passed as a raw buffer; nSize and the return value count UTF-16
            /// characters, which is why ReadLanguageFile halves and doubles byte lengths.
            /// </summary>
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            internal static extern int GetPrivateProfileSectionNamesW
                  (byte[] lpReturnedString,
                   int nSize,
                   string lpFileName);


            /// <summary>
            /// Fills the buffer with the section's entries as null-separated "key=value" strings,
            /// ending in a double null; the return value counts characters.
            /// </summary>
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            internal static extern int GetPrivateProfileSectionW
                  (string lpApplicationName,
                   byte[] lpReturnedString,
                   int nSize,
                   string lpFileName);

        }
        #endregion
    }

    //------------------------------------------------------------------------------------------------------
}
