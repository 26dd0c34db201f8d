/*
 * Translates the coded values of two enumerations between single-letter keys and labels in German,
 * French and Italian, in both directions. Import turns a label into its key through a reverse
 * lookup that is built on first use and cached in static fields. Export picks the label for a key
 * in a requested language. Input that is not found passes through rather than failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Business.Helpers
{
    public class InterlisKeyValueMapper
    {
        public delegate string TranslateValueToKey(string value);
        /// <summary>
        /// The position of each code here is the column index into every label array, so this order
        /// must match the arrays in both tables.
        /// </summary>
        static readonly List<string> _languages = new List<string>() { "DEU", "FRE", "ITA" };
        /// <summary>
        /// Each key maps to exactly three labels, ordered as in _languages.
        /// </summary>
        static readonly Dictionary<string, string[]> _dictOBJUsage = new Dictionary<string, string[]>()
        {
            { "A", new string[] {"andere" , "autre" , "altro" }},
            { "B", new string[] {"Bachwasser" , "eaux_cours_d_eau" , "acqua_corso_acqua" }},
            { "C", new string[] {"entlastetes_Mischabwasser" , "eaux_mixtes_deversees" , "acque_miste_scaricate" }},
            { "D", new string[] {"Industrieabwasser" , "eaux_industrielles" , "acque_industriali" }},
            { "E", new string[] {"Mischabwasser" , "eaux_mixtes" , "acque_miste" }},
            { "F", new string[] {"Niederschlagsabwasser" , "eaux_de_surface" , "acque_piovane" }},
            { "G", new string[] {"Reinabwasser" , "eaux_claires" , "acque_chiare" }},
            { "H", new string[] {"Schmutzabwasser" , "eaux_usees" , "acque_luride" }},
            { "Z", new string[] {"unbekannt" , "inconnu" , "sconosciuto" }},
        };
        /// <summary>
        /// Labels within one table must stay unique case-insensitively, or building its reverse
        /// lookup throws on the duplicate key.
        /// </summary>
        static readonly Dictionary<string, string[]> _dictOBJType = new Dictionary<string, string[]>()
        {
            { "A", new string[] {"Gewaesser" , "cours_d_eau" , "corpo_acqua" }},
            { "B", new string[] {"Hauptsammelkanal" , "collecteur_principal" , "collettore_principale" } },
            { "C", new string[] {"Hauptsammelkanal_regional" , "collecteur_principal_regional" , "collettore_principale_regionale" } },
            { "D", new string[] {"Liegenschaftsentwaesserung" , "evacuation_bien_fonds" , "samltimento_acque_fondi" } },
            { "E", new string[] {"Sammelkanal" , "collecteur" , "collettore" } },
            { "F", new string[] {"Sanierungsleitung" , "conduite_d_assainissement" , "condotta_risanamento" } },
            { "G", new string[] {"Strassenentwaesserung" , "evacuation_des_eaux_de_routes" , "samltimento_acque_stradali" } },
            { "X", new string[] {"andere" , "autre" , "altro" } },
            { "Z", new string[] {"unbekannt" , "inconnue" , "sconosciuto" } },
        };
        /// <summary>
        /// Null until the first import for that table, then reused for all later calls.
        /// </summary>
        private static Dictionary<string, string> _reversedDictOBJUsage = null;
        private static Dictionary<string, string> _reversedDictOBJType = null;

        /// <summary>
        /// Chooses the cache by reference identity, so any dictionary other than the two tables
        /// gets an empty lookup, and import then returns its input unchanged.
        /// </summary>
        private static Dictionary<string, string> GetReversedDict(Dictionary<string, string[]> dict)
        {
            if (dict == _dictOBJUsage)
            {
                // Each lowercased label becomes a key pointing back to its code, e.g. "Bachwasser"
                // becomes "bachwasser" and maps to "B".
                if (_reversedDictOBJUsage == null)
                    _reversedDictOBJUsage = dict.SelectMany(tkey => tkey.Value.Select(tval => new KeyValuePair<string, string>(tval.ToLower(), tkey.Key))).ToDictionary(t => t.Key, t => t.Value);
                return _reversedDictOBJUsage;
            }
            else if(dict == _dictOBJType)
            {
                if (_reversedDictOBJType == null)
                    _reversedDictOBJType = dict.SelectMany(tkey => tkey.Value.Select(tval => new KeyValuePair<string, string>(tval.ToLower(), tkey.Key))).ToDictionary(t => t.Key, t => t.Value);

                return _reversedDictOBJType;
            }
            return new Dictionary<string, string>();
        }
        #region OBJUsage
        public static string ImportTranslationOBJUsage(string value)
        {
            return ImportTranslation(GetReversedDict(_dictOBJUsage), value);
        }
        public static string ExportTranslationOBJUsage(string key, string language)
        {
            return ExportTranslation(_dictOBJUsage, key, language);
        }
        #endregion

        #region OBJType
        public static string ImportTranslationOBJxType(string value)
        {
            return ImportTranslation(GetReversedDict(_dictOBJType), value);
        }
        public static string ExportTranslationOBJxType(string key, string language)
        {
            return ExportTranslation(_dictOBJType, key, language);
        }
        #endregion


        private static string ImportTranslation(Dictionary<string, string> dict, string value)
        {
            if (value != null)
            {
                // Drops everything up to and including the first dot, so "x.eaux_claires" is
                // looked up as "eaux_claires" and yields "G"; lowercasing makes the match
                // case-insensitive.
                value = value.Contains(".") ? value.Substring(value.IndexOf('.') + 1) : value;
                if (dict.TryGetValue(value.ToLower(), out string rvalue))
                    return rvalue;
            }
            // On a miss this is the value after the dot has been stripped, not the original
            // string; null stays null.
            return value;
        }
        private static string ExportTranslation(Dictionary<string, string[]> dict, string key, string language)
        {
            if(key != null && dict.TryGetValue(key, out string[] rvalue))
            {
                // A null or unlisted language falls back to index 0, German; "ITA" gives index 2,
                // so usage key "G" yields "acque_chiare".
                int index = _languages.Contains(language) ? _languages.IndexOf(language) : 0; // default = DEU
                return rvalue[index];
            }
            // Key matching is case-sensitive, so "g" misses and is returned as it is, as is null.
            return key;
        }
    }
}
