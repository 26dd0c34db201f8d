/*
 * Loads localized text from INI-style language files through the Win32 private-profile API and
 * applies it to strings, WinForms control trees and toolbar tools. Init builds the language table,
 * then probes the base folder to choose one of three file layouts. SetCurrentLanguage turns the
 * chosen layout and language into a file path, reads every section into a flat "section|key"
 * table, and raises LanguageChange. Translate reads that table, falls back to a default, and
 * expands the {BR}, {TAB}, {APP} and {VER} markers. Init must run before any other call, through
 * the two-argument constructor or InitFromCOM, because it fills the language table and the base
 * folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using static CoreLib;

namespace TORLATIX.Core
{
    /// <summary>
    /// This class will translate the texts from a INI file, which then be used to localize the project.
    /// </summary>
    internal class BaseTranslation_notUsed
    {
        #region DLLImport

        /// <summary>
        /// Unicode kernel32 profile functions. ReadLanguageFile uses only the two scanning
        /// functions, which fill a byte buffer that is decoded as UTF-16.
        /// </summary>
        private class Win32Com
        {
            //used for reading
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            internal static extern int GetPrivateProfileStringW(string lpApplicationName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

            //used for writing
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            internal static extern int WritePrivateProfileStringW(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

            //used for scanning
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            internal static extern int GetPrivateProfileSectionNamesW(byte[] lpReturnedString, int nSize, string lpFileName);

            /// <summary>
            /// Fills the buffer with every "key=value" entry of one section, each ending in a null
            /// character, and returns the character count without the final null.
            /// </summary>
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
            internal static extern int GetPrivateProfileSectionW(string lpApplicationName, byte[] lpReturnedString, int nSize, string lpFileName);
        }

        #endregion DLLImport

        #region private structures

        /// <summary>
        /// One language entry: the name used in file and folder names, the culture code, the enum
        /// value, and a flag. The BStr marshalling attributes fit the COM entry point InitFromCOM.
        /// </summary>
        public struct strISOLanguage
        {
            [MarshalAs(UnmanagedType.BStr)]
            public string ValvaRiaName;

            [MarshalAs(UnmanagedType.BStr)]
            public string ISOName;

            public enmLanguages LngConst;

            /// <summary>
            /// Stored as given by GenerateISOHashtable, which sets it to false for None, Unknown
            /// and several regional entries. Nothing in this class reads it.
            /// </summary>
            public bool IsISOLanguage;

            internal strISOLanguage(string sValvaRiaName, string sISOName, enmLanguages eLngConst, bool bIsISOLanguage)
            {
                ValvaRiaName = sValvaRiaName;
                ISOName = sISOName;
                LngConst = eLngConst;
                IsISOLanguage = bIsISOLanguage;
            }
        }

        #endregion private structures

        #region private variables

        /// <summary>
        /// Used as the source name in every log call and as the key for reading this class's log
        /// flags.
        /// </summary>
        private const string CLASS_NAME = "BaseTranslation";
        private const enmClassTypes CLASS_TYPE = enmClassTypes.CLS_BASETRANSLATION;

        /// <summary>
        /// The entry is split only at the first '=', so a value may itself contain '='.
        /// </summary>
        private char[] DELIMITER = new char[] { '=' };

        /// <summary>
        /// Joins a section and a key into one table key, e.g. section "Main" and key "Ok" become
        /// "Main|Ok".
        /// </summary>
        private const string SECTION_KEY_SEP = "|";

        // marker
        private const char MARK_START1 = '{';

        /// <summary>
        /// ReplaceMarkers uses the {BR}, {TAB}, {APP} and {VER} markers. {BR} is read through
        /// m_newLineMark, which holds the same text.
        /// </summary>
        private const string NEWLINE_MARK1 = "{BR}";
        private const string NEWLINE_MARK2 = "<br>";
        private const string TAB_MARK = "{TAB}";
        private const string APP_MARK = "{APP}";
        private const string VER_MARK = "{VER}";

        /// <summary>
        /// Part of every language file name, and the text that replaces {APP}.
        /// </summary>
        private string m_appName;
        /// <summary>
        /// Both the DirectoryInfo and the raw path are set together in Init. m_baseDir stays null
        /// if Init never runs.
        /// </summary>
        private DirectoryInfo m_baseDir;
        private string m_basePath;

        /// <summary>
        /// General log flags. Only the Debug bit is tested here, to gate the file-detection and
        /// per-control trace messages.
        /// </summary>
        private Logging.enmMsgTypes m_debugFlags;
        /// <summary>
        /// Flags specific to this class. The DebugLngFileLoading bit logs each section and entry
        /// while a file is read.
        /// </summary>
        private enmDebugFlags m_debugFlagsCls;

        /// <summary>
        /// Starts as None. It becomes a real language only after a file was read successfully, and
        /// OpenLanguageFile sets it back to None before each read.
        /// </summary>
        private enmLanguages m_currentLanguage = enmLanguages.None;

        /// <summary>
        /// Stays at AppOther when the base folder is missing or no layout matched, so
        /// SetCurrentLanguage then looks in per-language subfolders.
        /// </summary>
        private enmLngFileMode m_lngFileMode = enmLngFileMode.AppOther;

        /// <summary>
        /// Holds the translations, keyed "section|key" with values whose surrounding quotes were
        /// removed. ReadLanguageFile clears it before each load.
        /// </summary>
        private Hashtable m_elementList = new Hashtable();
        /// <summary>
        /// Maps each enmLanguages value to its strISOLanguage entry. GenerateISOHashtable fills it,
        /// so it is empty until Init runs.
        /// </summary>
        private Hashtable m_isoCode = new Hashtable();

        /// <summary>
        /// Quick check: ReplaceMarkers scans for markers only if the string contains this
        /// character.
        /// </summary>
        private char m_markStart = '{';
        private string m_newLineMark = "{BR}";

        #endregion private variables

        #region public functions

        /// <summary>
        /// Leaves the language table empty and the base folder null, so InitFromCOM must be called
        /// before any other member is used.
        /// </summary>
        public BaseTranslation_notUsed()
        { }

        //For COM interop
        public void InitFromCOM(string baseDir, string appName)
        {
            // COM clients cannot pass constructor arguments, so this gives them the same setup as
            // the two-argument constructor.
            Init(baseDir, appName);
        }

        public BaseTranslation_notUsed(string baseDir, string appName)
        {
            Init(baseDir, appName);
        }

        /// <summary>
        /// Order matters: the log flags are read first because every later step may log. The
        /// language table is built before the folder check, so the supported-language queries work
        /// even when the folder does not exist.
        /// </summary>
        private void Init(string baseDir, string appName)
        {

            // The same lookup returns two flag sets, selected by the boolean: the general message
            // types and this class's own debug bits.
            m_debugFlags = (Logging.enmMsgTypes)Logging.GetPrivateLogFlags(CLASS_NAME, true);
            m_debugFlagsCls = (enmDebugFlags)Logging.GetPrivateLogFlags(CLASS_NAME, false);


            // Detection in the second and third layouts goes through this table, so it must be
            // filled before the probes below.
            GenerateISOHashtable();

            bool fileDetected = false;
            m_appName = appName;
            m_baseDir = new DirectoryInfo(baseDir);
            m_basePath = baseDir;

            // A missing folder only logs a warning and returns early, leaving the default layout
            // AppOther in place.
            if (!m_baseDir.Exists)
            {
                Logging.WriteMsg(Logging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "Base folder does not exist: " + baseDir);
                return;
            }

            // Layout one: files lie directly in the base folder. With app "Demo", a file
            // "GERMANY_Demo.lng" gives count 1 and selects AppScanEx. The wildcard matches any
            // prefix, not only known language names.
            int count = m_baseDir.GetFiles("*_" + appName + ".lng").Length;
            if (count > 0)
            {
                fileDetected = true;
                m_lngFileMode = enmLngFileMode.AppScanEx;
                if (((int)m_debugFlags & (int)Logging.enmMsgTypes.Debug) != 0)
                {
                    Logging.WriteForcedMsg(Logging.enmMsgTypes.Debug, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "Found language files in " + baseDir + ": " + count.ToString());
                }
            }

            // Layout two is probed only if layout one found nothing. It looks for
            // <Base>\<Name>\<Name>_<app>.lng for every table entry, including None and Unknown.
            if (!fileDetected)
            {
                count = 0;
                // Hashtable enumeration order is not defined, but only the count is used here, so
                // the order does not matter.
                foreach (DictionaryEntry de in m_isoCode)
                {
                    if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "\\" +
                                                ((strISOLanguage)de.Value).ValvaRiaName + "_" + m_appName + ".lng")))
                    {
                        count++;
                    }
                }
                if (count > 0)
                {
                    fileDetected = true;
                    m_lngFileMode = enmLngFileMode.AppOther;
                    if (((int)m_debugFlags & (int)Logging.enmMsgTypes.Debug) != 0)
                    {
                        Logging.WriteForcedMsg(Logging.enmMsgTypes.Debug, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "Found language files in " + baseDir + "\\<Language>: " + count.ToString());
                    }
                }
            }

            // This third layout is checked only for the app name "ValvaRia8", and only when neither
            // earlier layout found any file.
            if (!fileDetected && (appName == "ValvaRia8"))
            {
                // The same subfolder probe as layout two, but the file name has no application
                // suffix: <Base>\<Name>\<Name>.lng.
                count = 0;
                foreach (DictionaryEntry de in m_isoCode)
                {
                    if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "\\" +
                                                    ((strISOLanguage)de.Value).ValvaRiaName + ".lng")))
                    {
                        count++;
                    }
                }
                if (count > 0)
                {
                    fileDetected = true;
                    m_lngFileMode = enmLngFileMode.AppValvaRia8;
                    if (((int)m_debugFlags & (int)Logging.enmMsgTypes.Debug) != 0)
                    {
                        Logging.WriteForcedMsg(Logging.enmMsgTypes.Debug, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "Found language files in " + baseDir + "\\<Language> (ValvaRia8): " + count.ToString());
                    }
                }
            }

            // When no layout matched, m_lngFileMode keeps its earlier value and later loads will
            // fail with "File not found".
            if (!fileDetected)
            {
                Logging.WriteMsg(Logging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, CLASS_NAME, "No matching language files found in " + baseDir + " for " + appName);
            }
        }

        /// <summary>
        /// Returns only the languages whose file exists under the current layout, checked again at
        /// call time. Only table entries are probed, so a file with an unknown prefix is not
        /// listed.
        /// </summary>
        public strISOLanguage[] GetAvailableLanguages()
        {
            ArrayList tmpLanguages = new ArrayList();

            // Each case builds the same paths that SetCurrentLanguage opens. A change to one path
            // pattern must be made in both places and in Init.
            switch (m_lngFileMode)
            {
                case enmLngFileMode.AppScanEx:
                    foreach (DictionaryEntry de in m_isoCode)
                    {
                        if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "_" + m_appName + ".lng")))
                        {
                            tmpLanguages.Add((strISOLanguage)de.Value);
                        }
                    }
                    break;
                case enmLngFileMode.AppOther:
                    foreach (DictionaryEntry de in m_isoCode)
                    {
                        if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "\\" +
                                                    ((strISOLanguage)de.Value).ValvaRiaName + "_" + m_appName + ".lng")))
                        {
                            tmpLanguages.Add((strISOLanguage)de.Value);
                        }
                    }
                    break;
                case enmLngFileMode.AppValvaRia8:
                    foreach (DictionaryEntry de in m_isoCode)
                    {
                        if (File.Exists(Path.Combine(m_baseDir.FullName, ((strISOLanguage)de.Value).ValvaRiaName + "\\" +
                                                    ((strISOLanguage)de.Value).ValvaRiaName + ".lng")))
                        {
                            tmpLanguages.Add((strISOLanguage)de.Value);

                        }
                    }
                    break;
            }
            // The result comes from Hashtable enumeration, so the order of languages is not
            // defined and may differ from the enum order.
            strISOLanguage[] languages = new strISOLanguage[tmpLanguages.Count];

            for (int i = 0; i < tmpLanguages.Count; i++)
            {
                languages[i] = (strISOLanguage)tmpLanguages[i];
            }
            return languages;
        }

        /// <summary>
        /// Returns all 62 table entries, None and Unknown included, in Hashtable order.
        /// </summary>
        public strISOLanguage[] GetSupportedLanguages()
        {
            strISOLanguage[] languages = new strISOLanguage[m_isoCode.Count];
            int i = 0;
            foreach (DictionaryEntry de in m_isoCode)
            {
                languages[i++] = (strISOLanguage)de.Value;
            }
            return languages;
        }


        /// <summary>
        /// Builds the file path from the layout and the language's name, e.g. GERMANY with app
        /// "Demo" in AppOther gives &lt;Base&gt;\GERMANY\GERMANY_Demo.lng. A value with no table
        /// entry yields null, and the unboxing cast throws.
        /// </summary>
        public bool SetCurrentLanguage(enmLanguages newLanguage)
        {
            string lngFile = "";
            bool success = false;

            switch (m_lngFileMode)
            {
                case enmLngFileMode.AppScanEx:
                    // Flat layout: <Base>\<Name>_<app>.lng.
                    lngFile = Path.Combine(m_baseDir.FullName, ((strISOLanguage)m_isoCode[newLanguage]).ValvaRiaName + "_" + m_appName + ".lng");
                    break;
                case enmLngFileMode.AppOther:
                    //<BaseDir>\<LanguageName>\<LanguageName>_<appName>.lng
                    lngFile = Path.Combine(m_baseDir.FullName, ((strISOLanguage)m_isoCode[newLanguage]).ValvaRiaName + "\\" + ((strISOLanguage)m_isoCode[newLanguage]).ValvaRiaName + "_" + m_appName + ".lng");
                    break;
                case enmLngFileMode.AppValvaRia8:
                    //<BaseDir>\<LanguageName>\<LanguageName>.lng
                    lngFile = Path.Combine(m_baseDir.FullName, ((strISOLanguage)m_isoCode[newLanguage]).ValvaRiaName + "\\" + ((strISOLanguage)m_isoCode[newLanguage]).ValvaRiaName + ".lng");
                    break;
            }

            // OpenLanguageFile already sets m_currentLanguage, and this assignment repeats it only
            // on success.
            if (OpenLanguageFile(lngFile, newLanguage))
            {
                m_currentLanguage = newLanguage;
                success = true;
            }

            //Broadcast the language change
            if (LanguageChange != null)
            {
                // Raised even when loading failed. Listeners then receive None if the read failed,
                // or the unchanged previous language if the file was missing.
                LanguageChange(m_currentLanguage);
            }
            return success;
        }

        public enmLanguages GetCurrentLanguage()
        {
            return m_currentLanguage;
        }

        /// <summary>
        /// Returns the full culture code, e.g. "de-CH" for SUISSE_GE.
        /// </summary>
        public string GetISOLanguage(enmLanguages language)
        {
            return ((strISOLanguage)m_isoCode[language]).ISOName;
        }

        /// <summary>
        /// Takes the first two characters of the culture code: "zh-CHS" gives "zh" and "sr-Latn-SP"
        /// gives "sr".
        /// </summary>
        public string GetISOBaseLanguage(enmLanguages language)
        {
            return ((strISOLanguage)m_isoCode[language]).ISOName.Substring(0, 2);
        }

        /// <summary>
        /// Also usable directly with any path. A missing file is logged and returns false without
        /// touching the current language or the loaded table.
        /// </summary>
        public bool OpenLanguageFile(string fileName, enmLanguages language)
        {
            if (File.Exists(fileName))
            {
                // Reset before reading because ReadLanguageFile clears the table first. If the
                // read fails, no language stays marked as loaded next to an empty or partial
                // table.
                m_currentLanguage = enmLanguages.None;
                if (ReadLanguageFile(fileName))
                {
                    m_currentLanguage = language;
                    return true;
                }
                return false;
            }
            else
            {
                Logging.WriteMsg(Logging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "OpenLanguageFile", "File not found: " + fileName);
                return false;
            }
        }

        /// <summary>
        /// This function will return a translated string, when there is no translation the default value will be returned.
        /// </summary>
        /// <param name="section">Section (in INI file), which must be read.</param>
        /// <param name="key">Key, whose value must be read. </param>
        /// <param name="defaultTranslation">Default translation, if no translation exists</param>
        /// <returns>translation</returns>
        public string Translate(string section, string key, string defaultTranslation)
        {
            bool success;

            // On a miss GetFromList returns "[section].key", but this overload discards it and
            // expands markers in the caller's default instead.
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

        /// <summary>
        /// This function will return a translated string with insertion of variable parameters, when there is no translation the default value will be returned.
        /// </summary>
        /// <param name="section">Section (in INI file), which must be read.</param>
        /// <param name="key">Key, whose value must be read. </param>
        /// <param name="defaultTranslation">Default translation, if no translation exists</param>
        /// <param name="args">Optional Arguments for the string with placeholders {0}, {1}...</param>
        /// <returns>translation plus parameters</returns>
        public string Translate(string section, string key, string defaultTranslation, params object[] args)
        {
            bool success = false;

            // On a miss the bracketed key from GetFromList is replaced by the default. Markers are
            // expanded before formatting, so marker braces never reach string.Format.
            string translation = GetFromList(section, key, out success);
            // if we cannot find a translation, we take back the default
            // this is important when there are error messages that need to be translated, but the error function needs a missing translation
            if (!success)
            {
                translation = defaultTranslation;
            }
            translation = ReplaceMarkers(translation);

            try
            {
                // move the index of the arguments by one
                object[] objs = new object[args.Length + 1];
                // Placeholders are numbered from one, because the arguments move up by one slot
                // and slot zero stays null. Example: "Value {1}" with argument 5 gives objs [null,
                // 5] and the result "Value 5".
                args.CopyTo(objs, 1);
                // Throws FormatException when the text refers to a slot past the end, e.g. "{2}"
                // with one argument.
                translation = string.Format(translation, objs);
            }
            catch
            {
                // A formatting failure is only logged. The text is returned with markers expanded
                // but placeholders left unformatted.
                Logging.WriteMsg(Logging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Translate", "Not enough parameters specified: [" + section + "]." + key);
            }
            return translation;
        }

        /// <summary>
        /// This function will translate all controls on a form with the following name convention: FrmName.SubCtrlName.CtrlName.
        /// Keys map to ValvaRia
        /// </summary>
        /// <param name="frm">Base form</param>
        public void Translate(Form frm)
        {
            //Translate from the language file
            TranslateCtrlRec(frm, frm.Name);

            //Translate from the Infragistics Manager
            TranslateMembers(frm, frm.Name);
        }

        /// <summary>
        /// This function maps the ValvaRia language name to the enum.
        /// </summary>
        /// <param name="ValvaRiaName"></param>
        /// <returns></returns>
        public enmLanguages ValvaRiaName2EnmLanguages(string ValvaRiaName)
        {
            // Exact, case-sensitive match against the table names first, so "KUWAIT_EN" and
            // "NoLanguage" resolve here.
            foreach (DictionaryEntry de in m_isoCode)
            {
                if (((strISOLanguage)de.Value).ValvaRiaName == ValvaRiaName)
                {
                    return ((strISOLanguage)de.Value).LngConst;
                }
            }
            // Bare country names that have no table entry map to their English variant, e.g.
            // "KUWAIT" gives KUWAIT_EN. Any other unmatched name gives Unknown.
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
                    return enmLanguages.Unknown;
            }
        }

        #endregion public functions

        #region private functions

        /// <summary>
        /// This function will read all key's and value's from the INI file.
        /// Keys without their matching section will be skipped.
        /// </summary>
        /// <param name="fileName">INI file name</param>
        /// <returns>true, if the operation succeeded</returns>
        private bool ReadLanguageFile(string fileName)
        {
            // The result is true only if at least one entry was stored, so a file whose sections
            // are all empty or malformed counts as a failed load.
            int returnedChars;
            int count = 0;

            // 2 bytes per unicode char
            byte[] buffer = new byte[100000 * 2];

            Logging.WriteMsg(Logging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "ReadLanguageFile", "Processing file: " + fileName);

            // Cleared before reading, so the table never mixes entries from two files, and a
            // failed load leaves it empty.
            m_elementList.Clear();

            // The buffer holds 200000 bytes but is passed as 100000 characters, because each
            // UTF-16 character takes two bytes. The section names come back separated by null
            // characters, and the character count is doubled to get the byte length.
            returnedChars = Win32Com.GetPrivateProfileSectionNamesW(buffer, 100000, fileName);
            if (returnedChars > 0)
            {
                // 2 bytes per unicode char, remove the trailing 0 byte
                string[] _sections = Encoding.Unicode.GetString(buffer, 0, returnedChars * 2).Trim('\0').Split('\0');

                for (int i = 0; i < _sections.GetLength(0); i++)
                {
                    if ((m_debugFlagsCls & enmDebugFlags.DebugLngFileLoading) != 0)
                    {
                        Logging.WriteForcedMsg(Logging.enmMsgTypes.Debug, CLASS_TYPE, CLASS_NAME, "ReadLanguageFile", "New section: " + _sections[i]);
                    }
                    // The same buffer is reused for each section. Only the first returnedChars * 2
                    // bytes are decoded, so leftovers from a longer earlier section are ignored.
                    returnedChars = Win32Com.GetPrivateProfileSectionW(_sections[i], buffer, 100000, fileName);
                    // The API signals a truncated section by returning the buffer size minus two,
                    // 100000 − 2 = 99998. The truncated data is still stored after this log entry.
                    if (returnedChars == 99998)
                    {
                        Logging.WriteMsg(Logging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "ReadLanguageFile", "buffer is too small for section: " + _sections[i]);
                    }
                    if (returnedChars > 0)
                    {
                        // 2 bytes per unicode char, remove the trailing 0 byte
                        string[] _values = Encoding.Unicode.GetString(buffer, 0, returnedChars * 2).Trim('\0').Split('\0');

                        for (int j = 0; j < _values.GetLength(0); j++)
                        {
                            if ((m_debugFlagsCls & enmDebugFlags.DebugLngFileLoading) != 0)
                            {
                                Logging.WriteForcedMsg(Logging.enmMsgTypes.Debug, CLASS_TYPE, CLASS_NAME, "ReadLanguageFile", "New value: " + _values[j]);
                            }

                            // E.g. "Ok=\"Okay\"" splits into "Ok" and "\"Okay\"". An entry without
                            // '=' gives one part, and reading tmpPair[1] then throws into the
                            // catch below.
                            string[] tmpPair = _values[j].Split(DELIMITER, 2);
                            try
                            {
                                // Surrounding double quotes are removed from the value. A repeated
                                // key in the same section makes Hashtable.Add throw, so the first
                                // value is kept and the repeat is only logged.
                                m_elementList.Add(_sections[i] + SECTION_KEY_SEP + tmpPair[0], tmpPair[1].Trim('"'));
                                count++;
                            }
                            catch (Exception e)
                            {
                                // Malformed or repeated entries are skipped one at a time and do
                                // not abort the rest of the file.
                                Logging.WriteMsg(Logging.enmMsgTypes.Exception, CLASS_TYPE, CLASS_NAME, "ReadLanguageFile", e.Message);
                            }
                        }
                    }
                }
            }
            else
            {
                Logging.WriteMsg(Logging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "ReadLanguageFile", "The file has no sections: " + fileName);
            }
            // The count includes only stored entries, not logged failures.
            return (count != 0);
        }

        /// <summary>
        /// Returns the stored text with success set to true. On a miss it returns "[section].key"
        /// with success set to false, e.g. section "Main" and key "Ok" give "[Main].Ok", so
        /// untranslated text is recognisable on screen.
        /// </summary>
        private string GetFromList(string section, string key, out bool success)
        {
            string translation;
            try
            {
                success = true;
                // The Hashtable indexer returns null for a missing key rather than throwing, so
                // the normal miss goes through the null check below.
                translation = (string)m_elementList[section + SECTION_KEY_SEP + key];
                // The null check handles the common miss. The catch below covers any other failure
                // of the lookup.
                if (translation == null)
                {
                    success = false;
                    translation = "[" + section + "]." + key;
                    Logging.WriteMsg(Logging.enmMsgTypes.Trace, CLASS_TYPE, CLASS_NAME, "GetFromList", "Key: " + translation);
                }
            }
            catch
            {
                // hash table exception, key does not exist -> return key to identify translation
                success = false;
                // Same fallback text as the null case, but logged as an exception rather than a
                // trace.
                translation = "[" + section + "]." + key;
                Logging.WriteMsg(Logging.enmMsgTypes.Exception, CLASS_TYPE, CLASS_NAME, "GetFromList", "Can't access language key: " + translation);
            }
            return translation;
        }

        #region User defined structures and enums

        /// <summary>
        /// Bit flags read from the logging configuration. Only DebugLngFileLoading is tested.
        /// </summary>
        private enum enmDebugFlags : uint
        {
            All = 0xffffffff,
            None = 0x00000000,
            DebugLngFileLoading = 0x00000001,
        }

        /// <summary>
        /// Selects which of the three path patterns is used. Init chooses it and the path-building
        /// switches branch on it.
        /// </summary>
        private enum enmLngFileMode
        {
            AppOther = 1,
            AppValvaRia8 = 2,
            AppScanEx = 3
        }

        /// <summary>
        /// Unknown and None lie far above the sequential values so that they can never collide with
        /// a real language.
        /// </summary>
        public enum enmLanguages
        {
            Unknown = 999998,
            None = 999999,

            /// <summary>
            /// Values count up from 1, so JAPAN is 60. Inserting a member in the middle would shift
            /// the number of every member after it, so new members belong at the end.
            /// </summary>
            AUSTRALIA = 1,
            AUSTRIA,
            BAHRAIN_EN,
            BELGIUM_FR,
            BELGIUM_GE,
            BELGIUM_NL,
            BRASIL,
            CANADA_EN,
            CANADA_FR,
            CHINA_SIMPL,
            CHINA_TRAD,
            CROATIA,
            CZECH_REP,
            DENMARK,
            ESTONIA,
            FINLAND,
            FRANCE,
            GERMANY,
            GREECE,
            HUNGARY,
            ICELAND,
            IRELAND,
            ITALY,
            KUWAIT_EN,
            MALAYSIA,
            NETHERLANDS,
            NEW_ZEALAND,
            NORWAY,
            OMAN_EN,
            POLAND,
            PORTUGAL,
            QATAR_EN,
            ROMANIA,
            RUSSIA,
            SAUDIARABIA_EN,
            SINGAPORE,
            SLOVAKIA,
            SLOVENIA,
            SOUTHAFRICA,
            SPAIN,
            SRILANKA,
            SUISSE_FR,
            SUISSE_GE,
            SUISSE_IT,
            SWEDEN,
            TURKEY,
            UAE_EN,
            UK,
            USA,
            BAHRAIN_AR,
            EGYPT_AR,
            KUWAIT_AR,
            OMAN_AR,
            QATAR_AR,
            SAUDIARABIA_AR,
            UAE_AR,
            EGYPT_EN,
            LATVIA,
            SERBIA,
            JAPAN
        }

        #endregion User defined structures and enums

        #endregion private functions

        /// <summary>
        /// This function will replace the markers {BR} with \r\n
        /// It all the defined marks need to be fast replaced, a more efficient algorithm needs to be used.
        ///
        /// </summary>
        /// <param name="s">The string where the markers will be replaced</param>
        /// <returns></returns>
        private string ReplaceMarkers(string s)
        {
            // Each marker is tested before it is replaced, and all of them are skipped when the
            // string has no '{'. Matching is case-sensitive, so "{br}" stays as it is.
            if (s.IndexOf(m_markStart) >= 0)
            {
                // E.g. "Welcome to {APP}{BR}" with app "Demo" becomes "Welcome to Demo" followed
                // by Environment.NewLine.
                if (s.IndexOf(m_newLineMark) >= 0)
                {
                    s = s.Replace(m_newLineMark, Environment.NewLine);
                }
                if (s.IndexOf(BaseTranslation_notUsed.TAB_MARK) >= 0)
                {
                    s = s.Replace(BaseTranslation_notUsed.TAB_MARK, "\t");
                }
                if (s.IndexOf(BaseTranslation_notUsed.APP_MARK) >= 0)
                {
                    s = s.Replace(BaseTranslation_notUsed.APP_MARK, m_appName);
                }
                if (s.IndexOf(BaseTranslation_notUsed.VER_MARK) >= 0)
                {
                    s = s.Replace(BaseTranslation_notUsed.VER_MARK, "0.0.0.0");
                }
            }
            return s;
        }

        /// <summary>
        /// Clears the table first, so calling Init again rebuilds it instead of making Add throw on
        /// existing keys.
        /// </summary>
        private void GenerateISOHashtable()
        {
            m_isoCode.Clear();

            // None and Unknown get entries with the culture code "en-US", so the ISO lookups still
            // return a code for them.
            m_isoCode.Add(enmLanguages.None, new strISOLanguage("NoLanguage", "en-US", enmLanguages.None, false));
            m_isoCode.Add(enmLanguages.Unknown, new strISOLanguage("UnknownLanguage", "en-US", enmLanguages.Unknown, false));

            //List of all languages
            m_isoCode.Add(enmLanguages.AUSTRALIA, new strISOLanguage("AUSTRALIA", "en-AU", enmLanguages.AUSTRALIA, true));
            // Each entry repeats its own enum value and uses the member name as its file and
            // folder name. A new enum member needs a matching line here, or lookups for it fail.
            m_isoCode.Add(enmLanguages.AUSTRIA, new strISOLanguage("AUSTRIA", "de-AT", enmLanguages.AUSTRIA, true));
            m_isoCode.Add(enmLanguages.BAHRAIN_EN, new strISOLanguage("BAHRAIN_EN", "en-BH", enmLanguages.BAHRAIN_EN, false));
            m_isoCode.Add(enmLanguages.BELGIUM_FR, new strISOLanguage("BELGIUM_FR", "fr-BE", enmLanguages.BELGIUM_FR, true));
            m_isoCode.Add(enmLanguages.BELGIUM_GE, new strISOLanguage("BELGIUM_GE", "de-BE", enmLanguages.BELGIUM_GE, false));
            m_isoCode.Add(enmLanguages.BELGIUM_NL, new strISOLanguage("BELGIUM_NL", "nl-BE", enmLanguages.BELGIUM_NL, true));
            m_isoCode.Add(enmLanguages.BRASIL, new strISOLanguage("BRASIL", "pt-BR", enmLanguages.BRASIL, true));
            m_isoCode.Add(enmLanguages.CANADA_EN, new strISOLanguage("CANADA_EN", "en-CA", enmLanguages.CANADA_EN, true));
            m_isoCode.Add(enmLanguages.CANADA_FR, new strISOLanguage("CANADA_FR", "fr-CA", enmLanguages.CANADA_FR, true));
            m_isoCode.Add(enmLanguages.CHINA_SIMPL, new strISOLanguage("CHINA_SIMPL", "zh-CHS", enmLanguages.CHINA_SIMPL, true));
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
            m_isoCode.Add(enmLanguages.SOUTHAFRICA, new strISOLanguage("SOUTHAFRICA", "en-ZA", enmLanguages.SOUTHAFRICA, false));
            m_isoCode.Add(enmLanguages.SPAIN, new strISOLanguage("SPAIN", "es-ES", enmLanguages.SPAIN, true));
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
            m_isoCode.Add(enmLanguages.SERBIA, new strISOLanguage("SERBIA", "sr-Latn-SP", enmLanguages.SERBIA, true));
            m_isoCode.Add(enmLanguages.JAPAN, new strISOLanguage("JAPAN", "ja-JP", enmLanguages.JAPAN, true));
        }

        //Added for tracking errors in the translation test
        private void TranslateCtrlRec(Control ctrl, string ctrlName)
        {
            //Controls

            string translation = GetTranslation(ctrlName);
            // An empty result means no translation was found, because GetTranslation passes an
            // empty default, so the control keeps its designer text. A key stored with an empty
            // value has the same effect.
            if (translation != "")
            {
                ctrl.Text = translation;
            }

            if (((int)m_debugFlags & (int)Logging.enmMsgTypes.Debug) != 0)
            {
                Logging.WriteForcedMsg(Logging.enmMsgTypes.Debug, CLASS_TYPE, CLASS_NAME, "TranslateCtrlRec", ctrlName + " = " + translation);
            }

            // Child paths add each control's Name with a dot, e.g. form FrmMain, panel pnl and
            // button btnOk give "FrmMain.pnl.btnOk", which GetTranslation splits into section
            // "FrmMain" and key "pnl.btnOk".
            foreach (Control child in ctrl.Controls)
            {
                TranslateCtrlRec(child, ctrlName + "." + child.Name);
            }

            //Items
            if (ctrl is ToolStrip c)
            {
                // ToolStrip items are not in Controls, so they are walked separately with the same
                // dotted naming.
                foreach (ToolStripItem item in c.Items)
                {
                    TranslateToolStripItemRec(item, ctrlName + "." + item.Name);
                }
            }
        }

        //Added for tracking errors in the translation test
        private void TranslateToolStripItemRec(ToolStripItem item, string itemName)
        {
            // Separators are skipped before any lookup, so they get neither text nor trace output.
            if (item is ToolStripSeparator)
            {
                return;
            }
            string translation = GetTranslation(itemName);
            if (translation != "")
            {
                item.Text = translation;
                // Buttons also get the translation as their tooltip. Other item types keep their
                // tooltip.
                if (item is ToolStripButton)
                {
                    item.ToolTipText = translation;
                }
            }
            if (((int)m_debugFlags & (int)Logging.enmMsgTypes.Debug) != 0)
            {
                Logging.WriteForcedMsg(Logging.enmMsgTypes.Debug, CLASS_TYPE, CLASS_NAME, "TranslateToolStripItemRec", itemName + " = " + translation);
            }
            // Only drop-down items have sub-items, so the recursion stops at any other item type.
            if (!(item is ToolStripDropDownItem dropDownItem))
            {
                return;
            }
            foreach (ToolStripItem child in dropDownItem.DropDownItems)
            {
                TranslateToolStripItemRec(child, itemName + "." + child.Name);
            }
        }

        /// <summary>
        /// Finds fields declared on the form's own class whose type has a certain full name, and
        /// translates each manager found. DeclaredOnly excludes fields inherited from base form
        /// classes.
        /// </summary>
        private void TranslateMembers(Form frm, string frmName)
        {
            Type frmType = frm.GetType();
            FieldInfo mi = null;
            // NonPublic is included because designer-generated component fields are usually
            // private.
            BindingFlags bf = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic;

            // GetMembers returns every member kind, so the loop keeps only fields and fetches each
            // FieldInfo again by name.
            MemberInfo[] fieldInfoArray = frmType.GetMembers(bf);
            foreach (MemberInfo fi in fieldInfoArray)
            {
                if (fi.MemberType == MemberTypes.Field)
                {
                    mi = frmType.GetField(fi.Name, bf);
                    // The type is compared by its full name as text, so this class needs no
                    // compile-time reference to the toolbar library.
                    if (mi.FieldType.ToString() == "Infragistics.Win.UltraWinToolbars.UltraToolbarsManager")
                    {
                        object obj = mi.GetValue(frm);
                        // The field name, not the form name, becomes the section, e.g. field
                        // "tbMgr" and tool key "Save" look up section "tbMgr" with key "Save".
                        TranslateUltratoolbarsManagerRec(obj, mi.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Works through late-bound reflection only: it reads the Tools collection and its Count,
        /// visits each tool once by index, and sets the shared caption when a translation exists.
        /// </summary>
        private void TranslateUltratoolbarsManagerRec(object pUltraToolbarsManager, string itemName)
        {
            // OptionalParamBinding with a null argument list reads the property by name with no
            // arguments.
            object olTools = pUltraToolbarsManager.GetType().InvokeMember("Tools", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, pUltraToolbarsManager, null);
            int toolsCount = (int)(olTools.GetType().InvokeMember("Count", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, olTools, null));
            for (int j = 0; j < toolsCount; j++)
            {
                // An empty member name invokes the collection's default member, i.e. its indexer,
                // with the index j.
                object olToolInstance = olTools.GetType().InvokeMember("", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, olTools, new object[] { j });
                String key = (String)(olToolInstance.GetType().InvokeMember("Key", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, olToolInstance, null));

                // An empty result means no translation, and the caption is then left unchanged.
                string caption = GetTranslation(itemName + "." + key);
                if (caption.Length > 0)
                {
                    object olSharedProps = olToolInstance.GetType().InvokeMember("SharedProps", BindingFlags.GetProperty | BindingFlags.OptionalParamBinding, null, olToolInstance, null);

                    // The caption is set on the tool's shared properties object rather than on the
                    // tool instance.
                    olSharedProps.GetType().InvokeMember(
                        "Caption",
                        BindingFlags.SetProperty,
                        null,
                        olSharedProps,
                        new object[] { caption });
                }
            }
        }

        /// <summary>
        /// Splits at the first dot only: "FrmMain" gives section and key both "FrmMain", and
        /// "FrmMain.pnl.btnOk" gives section "FrmMain" and key "pnl.btnOk".
        /// </summary>
        private string GetTranslation(string name)
        {
            string section, key;
            int index = name.IndexOf('.');
            if (index == -1)
            {
                section = name;
                key = name;
            }
            else
            {
                section = name.Substring(0, index);
                key = name.Substring(index + 1);
            }
            // The empty default makes a miss come back as "", which every caller treats as no
            // translation.
            return Translate(section, key, "");
        }

        /// <summary>
        /// Language change event support
        /// </summary>
        public event LanguageChangeEvent LanguageChange;

        /// <summary>
        /// Signature of LanguageChange. Handlers receive m_currentLanguage as it stands after a
        /// load attempt, which may be None.
        /// </summary>
        public delegate void LanguageChangeEvent(enmLanguages newLanguage);
    }
}
