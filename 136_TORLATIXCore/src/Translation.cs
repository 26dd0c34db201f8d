using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.Core
{
    /// <summary>
    /// Static translation store: one table loaded from a .lng file, a current language per user
    /// session (Guid.Empty is the default), and decryption done either per entry or per language.
    /// </summary>
    public partial class Translation
    {
        private const string CLASS_NAME = "TORLATIX.Core.Translation";
        private const string CLASS_NAME_LOG = "TORLATIX.Core.Translation";

        private static Dictionary<string, string[]> m_translations = null;
        /// <summary>
        /// Maps column index (starting at 1) to the language code in the header row of the file,
        /// such as ENG_USA.
        /// </summary>
        private static Dictionary<int, string> m_ColLanguage = new Dictionary<int, string>();
        /// <summary>
        /// Maps a two-letter Windows country code to the country code used in the translation file,
        /// such as GB to UK and DE to D.
        /// </summary>
        private static Dictionary<string, string> m_WinSysCountryCodeToVXCatCode = new Dictionary<string, string>();

        private static List<string> m_DecryptedLanguages = new List<string>();//languages in upper case and culture-specific separated by an underscore
        private static Dictionary<Guid, int> m_CurrentLanguage = new Dictionary<Guid, int>();
        private static bool m_SpreadMessage = true;
        private static readonly object m_accessTranslation = new object();
        private static bool m_lazyLoading = true;
        /// <summary>
        /// Records which (row key, column) entries each session has already decrypted in place, so
        /// a cell is never decrypted twice.
        /// </summary>
        private static Dictionary<Guid, List<Tuple<string, int>>> m_keysDecrypted = new Dictionary<Guid, List<Tuple<string, int>>>();
        private static TranslationOfKindTxt m_translateTxt = new TranslationOfKindTxt();
        private static TranslationOfKindTip m_translateTip = new TranslationOfKindTip();
        private static TranslationOfKindMsg m_translateMsg = new TranslationOfKindMsg();
        private static TranslationOfKindAlt m_translateAlt = new TranslationOfKindAlt();
        
        public static bool LazyLoading
        {
            get { return m_lazyLoading; }
            // Setting this also reapplies the current thread culture as the default session
            // language.
            set { m_lazyLoading = value; ChangeToWindowsSettings(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private static bool IsWinFormsDesigner()
        {
            // LicenseManager only reports design time inside designer-hosted code, so the process
            // name check catches the other designer cases.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;
            if (Process.GetCurrentProcess().ProcessName == "devenv")
                return true;
            return false;
        }

        static Translation()
        {
            // Skips loading in the designer. The country map then stays empty, and no file or
            // language is set.
            if (IsWinFormsDesigner())
                return;
            m_WinSysCountryCodeToVXCatCode = new Dictionary<string, string>
            {
                {"AD", "AND"},
                {"AE", "UAE"},
                {"AF", "AFG"},
                {"AL", "AL"},
                {"AM", "ARM"},
                {"AO", "AO"},
                {"AR", "RA"},
                {"AT", "A"},
                {"AU", "AUS"},
                {"BA", "BIH"},
                {"BD", "BD"},
                {"BE", "B"},
                {"BG", "BG"},
                {"BM", "BDA"},
                {"BO", "BOL"},
                {"BR", "BR"},
                {"BS", "BS"},
                {"BY", "BY"},
                {"CA", "CDN"},
                {"CD", "CGO"},
                {"CH", "CH"},
                {"CI", "CI"},
                {"CL", "RCH"},
                {"CM", "CM"},
                {"CN", "RC"},
                {"CO", "COL"},
                {"CR", "CR"},
                {"CU", "C"},
                {"CV", "CV"},
                {"CY", "CY"},
                {"CZ", "CZ"},
                {"DE", "D"},
                {"DK", "DK"},
                {"DO", "DOM"},
                {"DZ", "DZ"},
                {"EC", "EC"},
                {"EE", "ET"},
                {"EG", "ET"},
                {"ES", "E"},
                {"ET", "ETH"},
                {"FI", "FIN"},
                {"FR", "F"},
                {"GB", "UK"},
                {"GD", "WG"},
                {"GE", "GE"},
                {"GH", "GH"},
                {"GR", "GR"},
                {"GT", "GCA"},
                {"HE", "HE"},
                {"HK", "HK"},
                {"HN", "HN"},
                {"HR", "HR"},
                {"HT", "RH"},
                {"HU", "H"},
                {"IE", "IRL"},
                {"IL", "IL"},
                {"IN", "IND"},
                {"IR", "IRN"},
                {"IQ", "IRQ"},
                {"IS", "IS"},
                {"IT", "I"},
                {"JM", "JA"},
                {"JO", "HKJ"},
                {"JP", "J"},
                {"KE", "EAK"},
                {"KG", "KS"},
                {"KP", "KP"},
                {"KR", "ROK"},
                {"KW", "KWT"},
                {"LB", "RL"},
                {"LI", "FL"},
                {"LK", "CL"},
                {"LR", "LB"},
                {"LT", "LT"},
                {"LU", "L"},
                {"MA", "MA"},
                {"MC", "MC"},
                {"MD", "MD"},
                {"ME", "MNE"},
                {"MG", "RM"},
                {"MK", "MK"},
                {"ML", "RMM"},
                {"MN", "MNG"},
                {"MR", "RIM"},
                {"MT", "M"},
                {"MU", "MS"},
                {"MV", "MV"},
                {"MX", "MEX"},
                {"MY", "MAL"},
                {"MZ", "MOC"},
                {"NA", "NAM"},
                {"NE", "RN"},
                {"NI", "NIC"},
                {"NL", "NL"},
                {"NO", "N"},
                {"NP", "NP"},
                {"NZ", "NZ"},
                {"OM", "OM"},
                {"PA", "PA"},
                {"PE", "PE"},
                {"PH", "RP"},
                {"PK", "PK"},
                {"PL", "PL"},
                {"PR", "PRI"},
                {"PT", "P"},
                {"PY", "PY"},
                {"RO", "RO"},
                {"RS", "SRB"},
                {"RU", "RUS"},
                {"RW", "RWA"},
                {"SA", "SA"},
                {"SC", "SY"},
                {"SD", "SUD"},
                {"SE", "S"},
                {"SG", "SGP"},
                {"SK", "SK"},
                {"SL", "WAL"},
                {"SI", "SLO"},
                {"SN", "SN"},
                {"SO", "SO"},
                {"SR", "SME"},
                {"SY", "SYR"},
                {"TH", "T"},
                {"TN", "TN"},
                {"TR", "TR"},
                {"TV", "TUV"},
                {"TW", "RC"},
                {"TZ", "EAT"},
                {"UA", "UA"},
                {"UG", "EAU"},
                {"US", "USA"},
                {"UY", "ROU"},
                {"UZ", "UZ"},
                {"VE", "YV"},
                {"VN", "VN"},
                {"ZA", "ZA"},
                {"ZW", "ZW"}
            };


            // Loading must come before the language is set, since ChangeLanguage looks up columns
            // in m_ColLanguage; setting LazyLoading then selects the Windows culture.
            Translation.Initialize();
            Translation.LazyLoading = true;
        }

        /// <summary>Translates the specified text snippet.</summary>
        /// <param name="className"></param>
        /// <param name="element"></param>
        /// <param name="defaultText">Default text.</param>
        /// <param name="args">Array of arguments.</param>
        /// <returns></returns>
        public static string Txt(string className, string element, string defaultText, params object[] args)
        {
            // Guid.Empty is the default session, the one set by the constructor and by
            // ChangeToWindowsSettings.
            return m_translateTxt.translate(className, element, defaultText, Guid.Empty, args);
        }

        public static string Txt(string className, string element, string defaultText, Guid languageId, params object[] args)
        {
            return m_translateTxt.translate(className, element, defaultText, languageId, args);
        }



        /// <summary>Translates the specified text snippet.</summary>
        /// <param name="className"></param>
        /// <param name="element"></param>
        /// <param name="defaultText">Default text.</param>
        /// <param name="args">Array of arguments.</param>
        /// <returns></returns>
        public static string Tip(string className, string element, string defaultText, params object[] args)
        {
            return m_translateTip.translate(className, element, defaultText, Guid.Empty, args);
        }

        public static string Tip(string className, string element, string defaultText, Guid userID, params object[] args)
        {
            return m_translateTip.translate(className, element, defaultText, userID, args);
        }

        /// <summary>Translates the specified text snippet.</summary>
        /// <param name="className"></param>
        /// <param name="element"></param>
        /// <param name="defaultText">Default text.</param>
        /// <param name="args">Array of arguments.</param>
        /// <returns></returns>
        public static string Msg(string className, string element, string defaultText, params object[] args)
        {
            return m_translateMsg.translate(className, element, defaultText, Guid.Empty, args);
        }

        public static string Msg(string className, string element, string defaultText, Guid userID, params object[] args)
        {
            return m_translateMsg.translate(className, element, defaultText, userID, args);
        }

        /// <summary>Translates the specified text snippet.</summary>
        /// <param name="className"></param>
        /// <param name="element"></param>
        /// <param name="defaultText">Default text.</param>
        /// <param name="args">Array of arguments.</param>
        /// <returns></returns>
        public static string Alt(string className, string element, string defaultText, params object[] args)
        {
            return m_translateAlt.translate(className, element, defaultText, Guid.Empty, args);
        }

        public static string Alt(string className, string element, string defaultText, Guid userID, params object[] args)
        {
            return m_translateAlt.translate(className, element, defaultText, userID, args);
        }


        /// <summary>Initializes a .lng file containing the translation messages.</summary>
        /// <param name="file">.lng file. If an empty string is used or the file does not exist, the file location is evaluated from programRoot.</param>
        /// <param name="programRoot"></param>
        /// <returns>True, if the specified file could be read, else false.</returns>
        public static bool Initialize(string file = "", string programRoot = "")
        {
            bool _result;
            lock (m_accessTranslation)
            {
                // With a table already loaded and no file named, the load is skipped; naming a
                // file forces a reload.
                if ((m_translations != null) && (file == ""))
                    return true;

                // A missing file falls back to the search locations. An existing file called
                // translation.lng is refused outright.
                if ((file == "") || (!File.Exists(file)))
                {
                    file = EvalLanguageFileLocation(programRoot);
                }
                else if (file.ToLowerInvariant().EndsWith("\\translation.lng"))
                    return false;

                if (!File.Exists(file))
                    return false;

                // Clearing comes before reading so a failed open does not leave a mix of old and
                // new columns.
                m_translations = null;
                m_ColLanguage.Clear();

                using (StreamReader reader = new StreamReader(file, true))
                {
                    while (!reader.EndOfStream)
                    {
                        string _line = reader.ReadLine();
                        if (!string.IsNullOrEmpty(_line))
                        {
                            // The first non-empty line is the header: cell 0 is skipped and cells
                            // 1..n name the language columns. Every later line is a row keyed by
                            // cell 0.
                            string[] values = _line.Split(';');
                            if (m_translations == null)
                            {
                                m_translations = new Dictionary<string, string[]>();
                                for (int i = 1; i <= values.GetUpperBound(0); i++)
                                {
                                    m_ColLanguage.Add(i, values[i]);
                                }
                            }
                            else
                            {
                                // Keys are stored in upper case and lookups upper-case too, so
                                // keys match without regard to case. On a duplicate key the first
                                // row wins.
                                string keyToUpper = values[0].ToUpperInvariant();
                                if (!m_translations.ContainsKey(keyToUpper))
                                {
                                    m_translations.Add(keyToUpper, values);
                                }
                            }
                        }
                    }
                }
                _result = true;
            }
            return _result;
        }

        public static void ChangeToWindowsSettings()
        {
            ChangeLanguage(Thread.CurrentThread.CurrentCulture);
        }


        /// <summary>Changes the language used.</summary>
        /// <param name="language">Language to be used. It is the three-letter acronym found in the translation.lng file. For example ENG or ARA.
        /// If the language could not be found, English is used.</param>
        public static void ChangeLanguage(string language)
        {
            ChangeLanguage(language, "ALL", Guid.Empty);
        }

        /// <summary>Changes the language used.</summary>
        /// <param name="language">Language to be used. It is the three-letter acronym found in the translation.lng file. For example ENG or ARA.
        /// If the language could not be found, English is used.</param>
        /// <param name="userID">Session token for a given user session.</param>
        public static void ChangeLanguage(string language, Guid userID)
        {
            ChangeLanguage(language, "ALL", userID);
        }

        /// <summary>Changes the language used.</summary>
        /// <param name="language">Language to be used. It is the three-letter acronym found in the translation.lng file. For example ENG or ARA.
        /// If the language could not be found, English is used.</param>
        /// <param name="key">Language key for which two or more keys his shared between several language. For example ENG_USA and ENG_UK.
        /// This parameter is temporary, for futur improvement in files translation, cause this permit to save 50% of translation file memory.</param>
        public static void ChangeLanguage(string language, string key)
        {
            ChangeLanguage(language, key, Guid.Empty);
        }

        /// <summary>Is the language already decrypted.</summary>
        /// <param name="language"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static bool IsLanguageDecrypted(int language, string key)
        {
            // A whole-file decryption (key ALL) covers every key subset of that language.
            if (m_DecryptedLanguages.Contains("ALL_" + language.ToString()))
                return true;
            string _Key = key + "_" + language.ToString();
            bool _result = m_DecryptedLanguages.Contains(_Key);
            return _result;
        }

        /// <summary>Changes the language used.</summary>
        /// <param name="language">Language to be used. It is the three-letter acronym found in the translation.lng file. For example ENG or ARA.
        /// If the language could not be found, English is used.</param>
        /// <param name="key">Language key for which two or more keys his shared between several language. For example ENG_USA and ENG_UK.
        /// This parameter is temporary, for futur improvement in files translation, cause this permit to save 50% of translation file memory.</param>
        /// <param name="userID">Session token for a given user session.</param>
        public static void ChangeLanguage(string language, string key, Guid userID)
        {
            // Outside cross-platform mode the helper may replace the language, key and user before
            // anything is applied.
            if (!TranslationsHelper.CrossPlatform)
            {
                TranslationsHelper.SetTemporaryEnglishLanguage(ref language, ref key, ref userID);
            }

            lock (m_accessTranslation)
            {
                int mainID = GetLanguageId(language);
                // Codes not found in the header give id 0 and are ignored, so the session keeps
                // its previous language.
                if (mainID > 0)
                {
                    m_CurrentLanguage[userID] = mainID;
                    if (!m_lazyLoading)
                    {
                        // In eager mode the whole column is decrypted once here; in lazy mode
                        // GetItem decrypts each entry on first read.
                        if (!IsLanguageDecrypted(mainID, key))
                            DecryptLanguage(mainID, key);
                    }

                    // The message is sent while the lock is held, so handlers that call back into
                    // Translation on another thread would block.
                    if (m_SpreadMessage)
                        Messaging.SpreadMessage(null, Messages.LanguageChanged, language);
                }
            }
        }


        /// <summary>Change the language used by something in .NET Framework culture format.</summary>
        /// <param name="culture">.Net Framework CultureInfo.</param>
        public static void ChangeLanguage(CultureInfo culture)
        {
            ChangeLanguage(culture, "ALL", Guid.Empty);
        }
        public static void ChangeLanguage(CultureInfo culture, Guid userID)
        {
            ChangeLanguage(culture, "ALL", userID);
        }

        /// <summary>Change the language used by something in .NET Framework culture format.</summary>
        /// <param name="culture">.Net Framework CultureInfo.</param>
        /// <param name="key">Language key for which two or more keys his shared between several language. For example ENG_USA and ENG_UK.
        /// This parameter is temporary, for futur improvement in files translation, cause this permit to save 50% of translation file memory.</param>
        public static void ChangeLanguage(CultureInfo culture, string key)
        {
            ChangeLanguage(culture, key, Guid.Empty);
        }

        /// <summary>Change the language used by something in .NET Framework culture format.</summary>
        /// <param name="culture">.Net Framework CultureInfo.</param>
        /// <param name="key">Language key for which two or more keys his shared between several language. For example ENG_USA and ENG_UK.
        /// This parameter is temporary, for futur improvement in files translation, cause this permit to save 50% of translation file memory.</param>
        /// <param name="userID">Session token for a given user session.</param>
        public static void ChangeLanguage(CultureInfo culture, string key, Guid userID)
        {
            string winLanguageCode = GetThreeLetterIsoLanguageNamee(culture);

            // Only specific cultures (with a region part) get a country suffix; a neutral culture
            // stays a bare language code, which GetLanguageId matches by prefix.
            if (culture.Name.IndexOf("-", StringComparison.InvariantCulture) > 0)
            {
                string countryCode;

                if (winLanguageCode == "SRP")
                {
                    //not sure if countrycde is the same in the system and in vx
                    countryCode = "SRB";
                }
                else if (winLanguageCode == "ZHO")//no country code in VX for ZHO
                {
                    winLanguageCode = "ZH";
                    // For Chinese the country code comes from the parent culture's three-letter
                    // Windows language name, not from the region.
                    countryCode = culture.Parent.ThreeLetterWindowsLanguageName.ToUpperInvariant();
                }
                else
                    countryCode = culture.Name.Substring(culture.Name.IndexOf("-", StringComparison.InvariantCulture) + 1).ToUpperInvariant();

                string countryCodeFromDictionary;
                // Countries missing from the map keep their system code, e.g. a culture ending in
                // -XY becomes LANG_XY.
                if (m_WinSysCountryCodeToVXCatCode.TryGetValue(countryCode, out countryCodeFromDictionary))
                    countryCode = countryCodeFromDictionary;
                winLanguageCode = winLanguageCode + "_" + countryCode;
            }
            // Unsupported cultures fall back to ENG_USA; if that column is absent too, nothing
            // changes.
            if (GetLanguageId(winLanguageCode) > 0)
                ChangeLanguage(winLanguageCode, key, userID);
            else//language not supported by system, use the default English
                ChangeLanguage("ENG_USA", key, userID);
        }

        
        /// <summary>
        /// Returns all culture codes for system(cultures) that are supported by a given translation file.
        /// Key is language code built form three-letter language(Windows) country(VX dictionary) codes.
        /// Value is system<see cref="CultureInfo"/>.
        /// </summary>
        public static Dictionary<string, CultureInfo> GetTranslationSupportedCultures()
        {
            // hardcoded encodings in user account dialog, problem with native chars
            Dictionary<string, int> codepages = new Dictionary<string, int>
            {
                {"BOS_BIH", 1250},
                {"SRP_SRB", 1251}
            };

            // Each file language code maps to the first specific culture that gives that code;
            // codes with none left over are tried as culture names below.
            CultureInfo[] allCultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            HashSet<string> languageCodes = new HashSet<string>(m_ColLanguage.Values);
            // KR is left out, so Korean cultures keep the plain KR code here, unlike
            // ChangeLanguage.
            Dictionary<string, string> sysCodeToVx = m_WinSysCountryCodeToVXCatCode
                .Where(c => c.Key != "KR") //in .Net 4.0 "KR" maps to "ROK" but in .Net 4.5 maps to "KOR"
                .ToDictionary(c => c.Key, c => c.Value);

            var vxCulturesDic = new Dictionary<string, CultureInfo> {};
            foreach (var sysCulture in allCultures)
            {
                var vxCultureCode = GetVXCultureCode(sysCulture, sysCodeToVx);
                // Entries listed in codepages only accept a culture whose ANSI code page matches,
                // e.g. SRP_SRB needs 1251, so Latin Serbian variants are skipped.
                if (languageCodes.Contains(vxCultureCode)
                    && !vxCulturesDic.ContainsKey(vxCultureCode)
                    //need to match hardcoded encodings
                    && (!codepages.TryGetValue(vxCultureCode, out int hardcodedCodepage) || sysCulture.TextInfo.ANSICodePage == hardcodedCodepage))
                {
                    languageCodes.Remove(vxCultureCode);
                    vxCulturesDic.Add(vxCultureCode, sysCulture);
                }
            }

            foreach (var languageCode in languageCodes)
            {
                // ENG_USA turns into eng-usa; names that are not valid cultures throw and are
                // skipped.
                var cultureID = languageCode.ToLower().Replace('_', '-');
                try
                {
                    var culture = CultureInfo.GetCultureInfo(cultureID);
                    if (culture != null)
                        vxCulturesDic[languageCode] = culture;
                }
                catch { }
            }

            return vxCulturesDic;
        }

        private static string GetVXCultureCode(CultureInfo cultureInfo, Dictionary<string, string> sysCodeToVx)
        {
            // The country part is the last dash-separated piece, so a script part such as Latn in
            // sr-Latn-RS is skipped.
            var countryCode = cultureInfo.Name.Split('-').LastOrDefault();
            countryCode = (sysCodeToVx?.ContainsKey(countryCode) == true) ? sysCodeToVx[countryCode] : countryCode;
            return GetThreeLetterIsoLanguageNamee(cultureInfo).ToUpper() + "_" + countryCode.ToUpper();
        }

        private static string GetThreeLetterIsoLanguageNamee(CultureInfo culture)
        {
            // Folds the Norwegian variants into one code and renames Lithuanian so they match the
            // file's column names.
            string lang = culture.ThreeLetterISOLanguageName.ToUpperInvariant();
            // Norwegian is supported in .NET Framework 3.5 and above
            if (lang == "NOB" || lang == "NNO" || lang == "NON")
                lang = "NOR";
            // in .net 3.5 this is LIT; VX translation file has LTU instead
            else if (lang == "LIT")
                lang = "LTU";

            return lang;
        }

        /// <summary>Returns or sets a value indicating if a message is sent when the language is changed.</summary>
        public static bool SpreadMessage
        {
            get { return m_SpreadMessage; }
            set { m_SpreadMessage = value; }
        }


        /// <summary>Returns the currently used language. Returns an empty string, if an error occured.</summary>
        public static string CurrentLanguage
        {
            get
            {
                // Throws KeyNotFoundException if no language has ever been set for the default
                // session, e.g. when loading was skipped in the designer.
                if (m_ColLanguage.TryGetValue(m_CurrentLanguage[Guid.Empty], out string _result))
                    return _result;
                else return "";
            }
        }


        /// <summary>Returns a text.</summary>
        /// <param name="key">Text ID.</param>
        /// <param name="defaultText">Default text if the language text could not be loaded.</param>
        /// <returns>Returns the text writen in the currently used language.</returns>
        private static string GetItem(string key, string defaultText, Guid userID)
        {
            lock (m_accessTranslation)
            {
                // The full key has the form Class.Kind.Element and is upper-cased to match the
                // stored keys.
                key = key.ToUpperInvariant();
                if ((m_translations == null) || (!m_translations.ContainsKey(key)))
                    return defaultText;
                string _Result = "";

                string[] _Row = (string[])m_translations[key];
                if (_Row == null)
                    _Result = defaultText;
                else
                {
                    // Indexing m_CurrentLanguage throws for a session that never called
                    // ChangeLanguage; callers catch it and fall back to the default text.
                    if (m_CurrentLanguage[userID] > 0)
                    {
                        if (m_lazyLoading)
                            _Result = DecryptKey(m_CurrentLanguage[userID], _Row, userID);
                        else
                            _Result = _Row[m_CurrentLanguage[userID]].ToString();
                    }
                    // Empty or missing cells also fall back to the default text.
                    if (_Result == null)
                        _Result = defaultText;
                    else if (_Result == "")
                        _Result = defaultText;
                }
                return _Result;
            }
        }

        /// <summary>Gets the directory where the base of resources is located.</summary>
        /// <param name="programRoot">directory where the executed application is located or the last executed version of the application.</param>
        /// <returns>Filepath to "VXTranslation.lng" resource file</returns>
        private static string EvalLanguageFileLocation(string programRoot = "")
        {
            // Searches in order: the program folder, the data root's Common\Resources, the folder
            // named in the parent's dataroot.vx, and finally common application data. Returns an
            // empty string when nothing is found.
            string _result = "";
            DirectoryInfo _Trace;
            if (programRoot == "")
            {
                _Trace = new DirectoryInfo(Path.GetDirectoryName(VXRootPathsProvider.ApplicationRootPath));
            }
            else
            {
                _Trace = new DirectoryInfo(programRoot);
            }

            if (File.Exists(Path.Combine(_Trace.FullName, "VXTranslation.lng")))
            {
                _result = Path.Combine(_Trace.FullName, "VXTranslation.lng");
            }
            else if (File.Exists(Path.Combine(V9DataStructure.RootFolder, "Common", "Resources", "VXTranslation.lng")))
            {
                _result = Path.Combine(V9DataStructure.RootFolder, "Common", "Resources", "VXTranslation.lng");
            }
            else if (_Trace.Parent != null && File.Exists(Path.Combine(_Trace.Parent.FullName, @"dataroot.vx")))
            {
                // Only the first line of dataroot.vx is read, as the root folder. The reader is
                // never disposed, so the file handle stays open until finalization.
                string _Root = new StreamReader(Path.Combine(_Trace.Parent.FullName, @"dataroot.vx"), true).ReadLine();
                if (File.Exists(Path.Combine(_Root, "Common", "Resources", "VXTranslation.lng")))
                    _result = Path.Combine(_Root, "Common", "Resources", "VXTranslation.lng");
            }
            else
            {
                string _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TORLATIX", "Common", "Resources", "VXTranslation.lng");
                if (File.Exists(_path))
                {
                    _result = _path;
                }
            }
            return _result;
        }


        /// <summary>Decrypted the specified language.</summary>
        /// <param name="language">Language in three-letter format.</param>
        private static void DecryptLanguage(string language)
        {
            int mainID = GetLanguageId(language);
            if (mainID > 0)
                DecryptLanguage(mainID, "");
        }

        /// <summary>Decrypted the specified language.</summary>
        /// <param name="language">Language id.</param>
        /// <param name="key">If different of null, use only languages contains in key and all languages</param>
        private static void DecryptLanguage(int language, string key = "")
        {
            // Decryption overwrites cells in place, so each column may only be decrypted once;
            // IsLanguageDecrypted guards that.
            if (key.Equals("ALL"))
            {
                foreach (KeyValuePair<string, string[]> _row in m_translations)
                {
                    if (_row.Value[language] != "")
                        m_translations[_row.Key][language] = CryptoLib.DecryptString(_row.Value[language]);
                }
            }
            else
            {
                // Any key other than ALL selects rows whose key contains that text. Keys are
                // stored in upper case, so the filter must be upper case to match anything.
                foreach (KeyValuePair<string, string[]> _row in m_translations.Where(x => x.Key.Contains(key)))
                {
                    if (_row.Value[language] != "")
                        m_translations[_row.Key][language] = CryptoLib.DecryptString(_row.Value[language]);
                }
            }

            string _DecryptedKey = key + "_" + language.ToString();
            m_DecryptedLanguages.Add(_DecryptedKey);
        }

        /// <summary>Decrypted the specified language.</summary>
        /// <param name="language">Language id.</param>
        /// <param name="row">row inside translation file.</param>
        /// <returns>The decrypted key.</returns>
        private static string DecryptKey(int language, string[] row, Guid userID)
        {
            // Lazy path, run under the GetItem lock. Decryption is tracked per session while the
            // cell itself is shared, so a second session finds plain text already stored there.
            List<Tuple<string, int>> keysDecrypted;
            if (m_keysDecrypted.ContainsKey(userID))
                keysDecrypted = m_keysDecrypted[userID];
            else
            {
                m_keysDecrypted.Add(userID, new List<Tuple<string, int>>());
                keysDecrypted = m_keysDecrypted[userID];
            }
            if (keysDecrypted.Contains(new Tuple<string, int>(row[0], language)))
                return row[language];

            // Null tells GetItem to use the default text.
            if (row[language] == "")
                return null;

            string _decrypted = CryptoLib.DecryptString(row[language]);
            // Only the lazy path unescapes. Eager decryption stores the text still escaped.
            row[language] = UnescapeText(_decrypted);

            keysDecrypted.Add(new Tuple<string, int>(row[0], language));
            
            return row[language];
        }

        /// <summary>
        /// Convert escaped strings from translation file (eg. \n \' \\) to unescaped strings
        /// </summary>
        private static string UnescapeText(string text)
        {
            if (text == null)
                return null;

            try
            {
                // Turns escapes such as \n into the real characters; malformed escapes are logged
                // and the raw text is kept.
                return Regex.Unescape(text);
            }
            catch (ArgumentException error)
            {
                Logging.WriteMsg(Logging.enmMsgTypes.Warn, CoreLib.enmClassTypes.VideoLive, CLASS_NAME_LOG, CLASS_NAME_LOG, string.Format("Exception while unescaping text: {0}.", error));
                return text;
            }
        }

        private static int GetLanguageId(string language)
        {
            // Tries an exact match first, so ENG_USA wins over prefix rules. A bare code such as
            // ENG then takes the first column starting with ENG_. Index 0 means not found.
            var id = m_ColLanguage.FirstOrDefault(x => x.Value.Equals(language)).Key;
            if (id == 0 && !language.Contains('_'))
            {
                id = m_ColLanguage.FirstOrDefault(x => x.Value.StartsWith(language + "_")).Key;
            }
            return id;
        }

        /// <summary>
        /// translation impl for a given kind Txt/Tip/Msg/Alt
        /// </summary>
        protected abstract class TranslationOfKind
        {
            protected string kind;

            /// <summary>
            /// Translates the specified text snippet.
            /// </summary>
            /// <param name="className"></param>
            /// <param name="element"></param>
            /// <param name="defaultText">
            /// Default text.
            /// </param>
            /// <param name="args">
            /// <para>Array of arguments.</para>
            /// <para>System.Globalization.CultureInfo as a first element is assigned to user language.</para>
            /// </param>
            /// <returns></returns>
            public string translate(string className, string element, string defaultText, params object[] args)
            {
                return translate(className, element, defaultText, Guid.Empty, args);
            }

            /// <summary>
            /// A CultureInfo in the first argument switches that session's language first, then is
            /// removed from the format arguments.
            /// </summary>
            public string translate(string className, string element, string defaultText, Guid userID, params object[] args)
            {
                if (args.Length > 0)
                {
                    var culture = args[0] as CultureInfo;
                    if (culture != null)
                    {
                        object[] argsForCulture = new object[] { };
                        if (args.Length > 1)
                        {
                            argsForCulture = new object[args.Length - 1];
                            Array.Copy(
                                sourceArray: args,
                                destinationArray: argsForCulture,
                                sourceIndex: 1,
                                destinationIndex: 0,
                                length: args.Length - 1);
                        }
                        return this.translate(culture, className, element, defaultText, userID, args: argsForCulture);
                    }
                }

                string _Return = "";
                // Builds the lookup key from class name, kind and element; it also appears in the
                // error message.
                string _error = string.Format("{0}.{1}.{2}", className, kind, element);
                try
                {
                    _Return = Translation.GetItem(_error, defaultText, userID);
                    // Formatting happens only when arguments exist, so texts with literal braces
                    // are safe without arguments.
                    if (args.Length > 0) { _Return = string.Format(_Return, args); }
                }
                catch
                {
                    // Any failure, including a bad format string or an unknown session, returns
                    // the default text unformatted. The report itself goes through Msg, which can
                    // fail the same way again.
                    if (Translation.m_SpreadMessage)
                        ProgressNotification.ProgressSimple(null, 0,
                             Msg(CLASS_NAME, "Translation_ErrFormat", "The format for language key '{0}' is wrong. Returning unformatted default text", _error));
                    _Return = defaultText;

                }
                return _Return;
            }
            private string translate(CultureInfo culture, string className, string element, string defaultText, Guid userID, params object[] args)
            {
                // This changes the session's language permanently, not just for this call.
                Translation.ChangeLanguage(culture, userID);
                return this.translate(className, element, defaultText, userID, args);
            }
        }


        protected class TranslationOfKindTxt : TranslationOfKind
        {
            public TranslationOfKindTxt()
            {
                kind = "Txt";
            }
        }
        protected class TranslationOfKindTip : TranslationOfKind
        {
            public TranslationOfKindTip()
            {
                kind = "Tip";
            }
        }
        protected class TranslationOfKindMsg : TranslationOfKind
        {
            public TranslationOfKindMsg()
            {
                kind = "Msg";
            }
        }
        protected class TranslationOfKindAlt : TranslationOfKind
        {
            public TranslationOfKindAlt()
            {
                kind = "Alt";
            }
        }

    }
}
