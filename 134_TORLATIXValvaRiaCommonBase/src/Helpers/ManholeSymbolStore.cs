using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using MoreLinq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.CommonBase.Helpers
{
    /// <summary>
    /// Symbol rules come from the default symbols.xml merged with the user's custom_symbols.xml.
    /// Custom entries win by image path.
    /// </summary>
    public static class ManholeSymbolStore
    {
        public static readonly string SYMBOLS_DIR = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, "Common", "Symbols");
        private static readonly string CUSTOM_SYMBOLS_DIR = Path.Combine(SYMBOLS_DIR, "Custom");
        private static readonly string SETTINGS_FILENAME = Path.Combine(SYMBOLS_DIR, "symbols.xml");
        private static readonly string CUSTOM_SETTINGS_FILENAME = Path.Combine(SYMBOLS_DIR, "custom_symbols.xml");

        // The default symbol list and the user defined symbol lists are stored in a static to avoid
        // expensive reading operations: When the structure tab is initialized the code might need
        // the information four or five times. Since we don't need a new version of the list within
        // a single function it is safe to cache it.
        // (Also, this function is called quite often when redrawing the tank)
        private static ManholeSymbolList s_manholeSymbolList = null;
        private static ManholeSymbolList s_mergedManholeSymbolList = null;
        private static ManholeSymbolList s_customManholeSymbolList = null;
        private static bool s_manholeSymbolListValid = false;

        public static bool ReadSettings(out ManholeSymbolList manholeSymbolList)
        {
            // Load the settings if there are not already loaded
            if (!s_manholeSymbolListValid)
            {
                // Marked valid before reading, so a missing or broken file is not read again; it
                // stays null until ClearStoreCache is called.
                s_manholeSymbolListValid = true;
                s_manholeSymbolList = DeserializeSettingsXml(SETTINGS_FILENAME);
                s_mergedManholeSymbolList = null;
                s_customManholeSymbolList = DeserializeSettingsXml(CUSTOM_SETTINGS_FILENAME);
            }

            // The merge runs on every call, even with cached lists, and without a custom file the
            // defaults are returned unmerged.
            if (s_manholeSymbolList != null && s_customManholeSymbolList != null)
            {
                // Custom symbols keyed by image path. When paths repeat, only the first entry
                // counts.
                var keyByImagePath = s_customManholeSymbolList.Symbols
                    .DistinctBy((x) => x.ImagePath)
                    .ToDictionary(
                        (x) => x.ImagePath,
                        (x) => x);

                foreach (var symbol in s_manholeSymbolList.Symbols)
                {
                    if (keyByImagePath.TryGetValue(symbol.ImagePath, out var value))
                    {
                        // A default symbol whose path also exists in the custom list gets the
                        // custom conditions added to it. This changes the cached default object
                        // itself, but Distinct keeps repeated merges from growing the list.
                        symbol.Conditions = symbol.Conditions.Concat(value.Conditions).Distinct().ToList();
                    }
                    else
                    {
                        // A default symbol with no custom entry is taken as it is.
                        keyByImagePath[symbol.ImagePath] = symbol;
                    }
                }

                // Symbols marked Removed are dropped, which is how a custom entry hides a default.
                // The lookup mode comes from the custom file.
                s_mergedManholeSymbolList = new ManholeSymbolList(
                    s_customManholeSymbolList.ByNodeName,
                    keyByImagePath
                        .Where(x => !x.Value.Removed)
                        .Select(x => new ManholeSymbol(x.Key, x.Value.Conditions, x.Value.Removed))
                        .ToList()
                );
            }

            manholeSymbolList = s_mergedManholeSymbolList ?? s_manholeSymbolList;
            // Success depends only on the default file having loaded.
            return s_manholeSymbolList != null;
        }

        private static ManholeSymbolList DeserializeSettingsXml(string filename)
        {
            // Any error, such as a missing file or bad XML, gives null instead of throwing.
            var settingXml = new ManholeSymbolList();
            try
            {
                var s = new XmlSerializer(typeof(ManholeSymbolList));
                using (var reader = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    settingXml = (ManholeSymbolList)s.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                settingXml = null;
            }

            return settingXml;
        }

        /// <summary>
        /// Only custom_symbols.xml is rewritten; the default file is never changed.
        /// </summary>
        public static void SaveSettings(bool byNodeName, List<ManholeSymbol> symbols)
        {
            // Reset cached settings
            ClearStoreCache();

            // We must ensure that the symbol list is loaded, to make sure that we keep
            // previously deleted symbols
            IEnumerable<ManholeSymbol> userdefinedDeletedSymbols = Array.Empty<ManholeSymbol>();
            // This reads whatever custom list is still held from earlier; ClearStoreCache only
            // resets the flag, so Removed markers from the last load are kept.
            if (s_customManholeSymbolList != null)
            {
                userdefinedDeletedSymbols = s_customManholeSymbolList.Symbols.Where(x => x.Removed);
            }

            var manholeSymbolList = new ManholeSymbolList(byNodeName, symbols.Concat(userdefinedDeletedSymbols).ToList());
            var s = new XmlSerializer(typeof(ManholeSymbolList));
            using (var writer = new FileStream(CUSTOM_SETTINGS_FILENAME, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                s.Serialize(writer, manholeSymbolList);
            }
        }

        public static void ClearStoreCache()
        {
            s_manholeSymbolListValid = false;
        }

        /// <summary>
        /// Copys the given file to a static file location and returns the new location.
        /// </summary>
        public static string CopySymbolImage(string currentPath)
        {
            if (!File.Exists(currentPath))
            {
                return String.Empty;
            }

            // Ensure target directory exists
            if (!Directory.Exists(CUSTOM_SYMBOLS_DIR))
            {
                Directory.CreateDirectory(CUSTOM_SYMBOLS_DIR);
            }

            // Copy the file
            var newPath = Path.Combine(CUSTOM_SYMBOLS_DIR, Path.GetFileName(currentPath));
            CoreLib.CopyFile(currentPath, newPath);

            return newPath;
        }

        public static string GetSymbolPathFor(string nodeKey, string nodeType)
        {
            ManholeSymbolList symbolList;
            if (!ReadSettings(out symbolList))
            {
                return String.Empty;
            }

            // ByNodeName picks whether the node key or the node type is matched against the
            // conditions. Matching is case-insensitive, since both sides are upper-cased.
            var value = symbolList.ByNodeName ? nodeKey : nodeType;
            if (String.IsNullOrEmpty(value))
            {
                return String.Empty;
            }

            var symbol = ApplyConditions(symbolList, value.ToUpperInvariant());
            if (symbol == null)
            {
                return String.Empty;
            }

            return Path.Combine(SYMBOLS_DIR, symbol.ImagePath);
        }

        /// <summary>
        /// Rules are tried from the broadest to the exact match, and the first symbol in list order
        /// wins within a rule. This means "*X*" beats an exact condition on another symbol.
        /// </summary>
        private static ManholeSymbol ApplyConditions(ManholeSymbolList symbolList, string value)
        {
            // Rule 1: * x * -> condition starts and ends with *
            // e.g.: *-CASP-*    			->		IP-CASP-DN100
            Func<string, bool> cond_1 = (string c) => c.StartsWith("*") && c.EndsWith("*");
            Func<string, bool> cond_2 = (string v) => value.Contains(v);
            var symbol = ApplyConditions(cond_1, cond_2, symbolList);
            if (symbol != null)
            {
                return symbol;
            }

            // try rule 2: x * -> condition ends with *
            // e.g.: SCHACHT-*						->		SCHACHT-DN100
            Func<string, bool> cond_10 = (string c) => c.EndsWith("*");
            Func<string, bool> cond_11 = (string v) => value.StartsWith(v);
            symbol = ApplyConditions(cond_10, cond_11, symbolList);
            if (symbol != null)
            {
                return symbol;
            }

            // try rule 3: * x -> condition starts with *
            // e.g.: *-DN100  						->		IP-CASP-DN100
            Func<string, bool> cond_20 = (string c) => c.StartsWith("*");
            Func<string, bool> cond_21 = (string v) => value.EndsWith(v);
            symbol = ApplyConditions(cond_20, cond_21, symbolList);
            if (symbol != null)
            {
                return symbol;
            }

            // final fallback: try rule 4: x
            // e.g.: IP-CASP-DN100					->		IP-CASP-DN100
            return symbolList.Symbols.FirstOrDefault(s => s.Conditions.Any(c => c.ToUpperInvariant() == value));
        }

        private static ManholeSymbol ApplyConditions(Func<string, bool> cond_wildcard, Func<string, bool> cond_value, ManholeSymbolList symbolList)
        {
            foreach (var symbol in symbolList.Symbols.Where(s => s.Conditions.Any(cond_wildcard)))
            {
                // With the stars removed, the value test runs only on the conditions of the symbol
                // that have this rule's wildcard form. For example, a symbol with "*-DN100" and "IP"
                // passes rule 3's filter, and only "*-DN100" is then tested with EndsWith.
                if (symbol.Conditions.Where(cond_wildcard).Any(p => cond_value(p.ToUpperInvariant().Replace("*", ""))))
                {
                    return symbol;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The manhole symbol for node or section type
    /// </summary>
    public class ManholeSymbol
    {
        public ManholeSymbol()
        {
        }

        /// <summary>
        /// The manhole symbol for node or section type
        /// </summary>
        /// <param name="imagePath">path of the image file</param>
        /// <param name="conditions">Conditions for the usage of the symbol</param>
        /// <param name="removed">True if the symbol has been removed from ManholeSymbolStore</param>
        public ManholeSymbol(string imagePath, List<string> conditions, bool removed = false)
        {
            ImagePath = imagePath;
            Conditions = conditions;
            Removed = removed;
        }

        /// <summary>
        /// This flag is used to mark ManholeSymbols that are inside the symbol store (XML file) so that they
        /// can be removed. If not defaults (i.e. symbols.xml in ${VALVARIA_HOME}/Common/Symbols/) might be added again.
        /// </summary>
        public bool Removed
        {
            get;
            set;
        }

        /// <summary>
        /// Contains the user defined conditions for this symbol type
        /// </summary>
        public List<string> Conditions
        {
            get;
            set;
        }

        public string ImagePath
        {
            get;
            set;
        }

        /// <summary>
        /// A deep copy of Conditions, so edits to the clone leave the cached lists alone.
        /// </summary>
        public ManholeSymbol Clone()
        {
            return new ManholeSymbol(this.ImagePath, new List<string>(this.Conditions), this.Removed);
        }

        public override string ToString()
        {
            return "ManholeSymbol:" + this.ImagePath + "," + string.Join(",", this.Conditions);
        }
    }

    /// <summary>
    /// This class is used to Deserialize the ManholeSymbols XML file and should copy the structure.
    /// c.f. symbols.xml in the Common\Symbols folder of the data root
    /// </summary>
    [XmlRoot("ManholeSymbols")]
    public class ManholeSymbolList
    {
        public ManholeSymbolList()
        {
        }

        /// <summary>
        /// This class is used to Deserialize the ManholeSymbols XML file and should copy the structure.
        /// </summary>
        /// <param name="byNodeName">True: Search the symbol by NodeName; False: Search the symbol by Node/Section Type</param>
        public ManholeSymbolList(bool byNodeName, List<ManholeSymbol> symbols)
        {
            // The XmlSerializer uses the parameterless constructor, so this check applies only to
            // code-built lists.
            if (symbols == null)
            {
                throw new ArgumentNullException("collection");
            }

            ByNodeName = byNodeName;
            Symbols = symbols;
        }

        /// <summary>
        /// True: Search the symbol by NodeName; False: Search the symbol by Node/Section Type
        /// </summary>
        public bool ByNodeName
        {
            get;
            set;
        }

        /// <summary>
        /// List of all themanholeSymbols
        /// </summary>
        public List<ManholeSymbol> Symbols
        {
            get;
            set;
        }

        public ManholeSymbolList Clone()
        {
            return new ManholeSymbolList(this.ByNodeName, this.Symbols.Select(x => x.Clone()).ToList());
        }
    }
}
