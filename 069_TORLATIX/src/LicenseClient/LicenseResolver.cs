/*
 * Maps countries, inspection standards, import and export formats and modules to numeric feature
 * ids, and reports whether the feature table passed to the constructor grants each one. The
 * constructor fills case-insensitive name tables (upper-cased string to enum) and an enum-to-id
 * table, then adds fallback lists; the fallback step reads ids from the enum table, so it has to
 * run last. Callers pass either a name, which is upper-cased and looked up, or an enum value, and
 * both routes end in ResolveLicense. ResolveLicense checks the id through CheckFeature and, when
 * that is not Valid, tries fallback ids in order. Aggregate import and export entries with no id
 * of their own are resolved through ResolveFirstValid over a fixed id list. Every table is written
 * only during construction and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Resources;
using TORLATIX.Net.Enums;
using static TORLATIX.Net.Net;

namespace LicenseClient
{
    /// <summary>
    /// Holds only lookup tables built once in the constructor; the Resolve and Check methods never
    /// write to any of them.
    /// </summary>
    internal class LicenseResolver
    {
        /// <summary>
        /// The caller's feature table, keyed by numeric feature id. The reference is stored as
        /// given, so entries the caller adds or changes later are seen by every later check. This
        /// class only reads it, through ContainsKey and the indexer.
        /// </summary>
        private readonly Dictionary<int, global::TORLATIX.Net.Net.Feature> features;
        /// <summary>
        /// Extra ids that ResolveLicense tries in order when a primary id is not Valid; filled only
        /// by AddFallbacks. Subscription chains are not stored here but computed in GetFallbackIds.
        /// </summary>
        private readonly Dictionary<int, IEnumerable<int>> fallbackFeatures = new Dictionary<int, IEnumerable<int>>();
        /// <summary>
        /// Enum value to feature id. Keys are boxed enums, and Enum equality also compares the enum
        /// type, so Imports.HD4304 and Exports.HD4304 are separate keys even though their names
        /// match. Several keys may share one id, so one licensed id can enable several entries at
        /// once.
        /// </summary>
        private readonly Dictionary<Enum, int> featureIds = new Dictionary<Enum, int>();
        /// <summary>
        /// Upper-cased country name to country; lookups upper-case their input too, so matching
        /// ignores case.
        /// </summary>
        private readonly Dictionary<string, Countries> countries = new Dictionary<string, Countries>();
        /// <summary>
        /// Keyed by the formatted country, group and name string, upper-cased; AddStandard and
        /// ResolveStandard build it with the same format string, and both must keep doing so for
        /// lookups to match.
        /// </summary>
        private readonly Dictionary<string, Standards> standards = new Dictionary<string, Standards>();
        /// <summary>
        /// Upper-cased import name to import format; several names may point at one value, but each
        /// name maps to one value only.
        /// </summary>
        private readonly Dictionary<string, Imports> imports = new Dictionary<string, Imports>();
        /// <summary>
        /// Upper-cased export name to export format, filled and read the same way as the import
        /// table.
        /// </summary>
        private readonly Dictionary<string, Exports> exports = new Dictionary<string, Exports>();
        /// <summary>
        /// Subscription modules in year order, oldest first. GetFallbackIds depends on this order:
        /// a subscription id falls back to itself and every later entry, so Subscription2024 tries
        /// the ids of Subscription2024, Subscription2025 and Subscription2026 in that order.
        /// </summary>
        private readonly IEnumerable<Modules> subscriptions = (Modules[]) new Modules[13]
        {
            Modules.Subscription2014,
            Modules.Subscription2015,
            Modules.Subscription2016,
            Modules.Subscription2017,
            Modules.Subscription2018,
            Modules.Subscription2019,
            Modules.Subscription2020,
            Modules.Subscription2021,
            Modules.Subscription2022,
            Modules.Subscription2023,
            Modules.Subscription2024,
            Modules.Subscription2025,
            Modules.Subscription2026
        };

        /// <summary>
        /// Neither initialisation step reads the other's tables, but both must finish before any
        /// Resolve call. A repeated enum key in any Add*Ids method makes Dictionary.Add throw
        /// ArgumentException here, so construction fails instead of silently overwriting an id.
        /// </summary>
        public LicenseResolver(Dictionary<int, global::TORLATIX.Net.Net.Feature> features)
        {
            this.features = features;
            this.InitializeNames();
            this.InitializeFeatureIds();
        }

        /// <summary>
        /// Returns a new Result without setting Value for a null or unknown name; otherwise the
        /// country's id goes through ResolveEnum and so through ResolveLicense with its fallbacks.
        /// The name is upper-cased with the invariant culture, so mixed case matches.
        /// </summary>
        public Result ResolveCountry(string country)
        {
            if (country == null || !this.countries.ContainsKey(country.ToUpperInvariant()))
                return new Result();
            // The key is known to exist here, so the indexer cannot throw.
            Countries countries = this.countries[country.ToUpperInvariant()];
            return this.ResolveEnum((Enum) countries);
        }

        /// <summary>
        /// The country must itself be a registered country name, or the method returns before the
        /// standard key is built. Group and name are then joined with the country by the same
        /// format string AddStandard used and the whole key is upper-cased, so none of the three
        /// parts is case-sensitive. string.Format renders a null group or name as empty text, so
        /// nulls there do not throw.
        /// </summary>
        public Result ResolveStandard(string country, string group, string name)
        {
            if (country == null || !this.countries.ContainsKey(country.ToUpperInvariant()))
                return new Result();
            string key = string.Format(StringTable.GetString18(), (object) country, (object) group, (object) name).ToUpperInvariant();
            // A known country with an unknown group or name combination ends here with a new
            // default Result.
            if (!this.standards.ContainsKey(key))
                return new Result();
            Standards standards = this.standards[key];
            return this.ResolveEnum((Enum) standards);
        }

        /// <summary>
        /// Looks the name up, then hands the enum to the other overload, so aggregate entries such
        /// as ACP42, which have a name but no id of their own, still reach their id lists.
        /// </summary>
        public Result ResolveImport(string importName)
        {
            if (importName == null || !this.imports.ContainsKey(importName.ToUpperInvariant()))
                return new Result();
            Imports imports = this.imports[importName.ToUpperInvariant()];
            return this.ResolveImport(imports);
        }

        /// <summary>
        /// A directly registered id wins; only enum values missing from featureIds reach the branch
        /// list. Each branch passes a fixed list to ResolveFirstValid, so the import counts as
        /// licensed when any one listed id is valid. A value matched by neither path returns a new
        /// Result without Value set.
        /// </summary>
        public Result ResolveImport(Imports import)
        {
            Result result = new Result();
            // Example: ACP42 has no entry in featureIds, so it resolves ids 3017 and 3018, the ids
            // registered for PACP_42 and MACP_42; if 3017 is not valid but 3018 is, the result for
            // 3018 comes back.
            if (this.featureIds.ContainsKey((Enum) import))
            {
                int id = this.featureIds[(Enum) import];
                // ResolveLicense also walks fallback ids; for Imports.HD4304 that means 1939 is
                // tried after 3029.
                result = this.ResolveLicense(id);
            }
            else if (import.Equals((object) Imports.ACP22))
                result = this.ResolveFirstValid(new int[1]{ 3016 });
            else if (import.Equals((object) Imports.ACP42))
                result = this.ResolveFirstValid(new int[2]{ 3017, 3018 });
            else if (import.Equals((object) Imports.ACP44))
                result = this.ResolveFirstValid(new int[3]{ 3019, 3020, 3021 });
            else if (import.Equals((object) Imports.ACP6))
                result = this.ResolveFirstValid(new int[3]{ 3022, 3023, 3024 });
            else if (import.Equals((object) Imports.ACP7))
                result = this.ResolveFirstValid(new int[3]{ 3049, 3050, 3051 });
            else if (import.Equals((object) Imports.PipeLogix))
                result = this.ResolveFirstValid(new int[1]{ 3045 });
            else if (import.Equals((object) Imports.Infonet))
                result = this.ResolveFirstValid(new int[1]{ 3048 });
            // Still the new default Result when the value is neither registered nor one of the
            // listed aggregates.
            return result;
        }

        /// <summary>
        /// Same shape as the import name lookup: null or unknown names return a new Result, and
        /// known names go through the enum overload.
        /// </summary>
        public Result ResolveExport(string exportName)
        {
            if (exportName == null || !this.exports.ContainsKey(exportName.ToUpperInvariant()))
                return new Result();
            Exports exports = this.exports[exportName.ToUpperInvariant()];
            return this.ResolveExport(exports);
        }

        /// <summary>
        /// Same structure as the import overload. Example: ACP7 has no id of its own, so it checks
        /// 3537, 3538 and 3539, the ids registered for the PACP_7, LACP_7 and MACP_7 exports, and
        /// returns the first valid one's result.
        /// </summary>
        public Result ResolveExport(Exports export)
        {
            Result result = new Result();
            // Registered exports, including Cityworks and Hansen with the ids 4002 and 4003 they
            // share with the imports, resolve here.
            if (this.featureIds.ContainsKey((Enum) export))
            {
                int id = this.featureIds[(Enum) export];
                result = this.ResolveLicense(id);
            }
            else if (export.Equals((object) Exports.ACP22))
                result = this.ResolveFirstValid(new int[1]{ 3016 });
            else if (export.Equals((object) Exports.ACP42))
                result = this.ResolveFirstValid(new int[2]{ 3017, 3018 });
            else if (export.Equals((object) Exports.ACP44))
                result = this.ResolveFirstValid(new int[3]{ 3019, 3020, 3021 });
            else if (export.Equals((object) Exports.ACP6))
                result = this.ResolveFirstValid(new int[3]{ 3022, 3023, 3024 });
            else if (export.Equals((object) Exports.ACP7))
                result = this.ResolveFirstValid(new int[3]{ 3537, 3538, 3539 });
            else if (export.Equals((object) Exports.Infonet))
                result = this.ResolveFirstValid(new int[1]{ 3536 });
            // A new Result without Value set when nothing matched.
            return result;
        }

        /// <summary>
        /// Reads the feature table directly instead of going through CheckFeature, so no fallback,
        /// no special id and no expiry date apply; the result is only Valid or Invalid.
        /// </summary>
        public Result CheckBaseFeatures()
        {
            Result result = new Result();
            result.Value = LicResult.Invalid;
            // Ten ids, 1601 through 1610, since the upper bound is exclusive; the first present
            // and usable one ends the scan. An absent id and a present but unusable one are
            // treated alike.
            for (int index = 1601; index < 1611; ++index)
            {
                if (this.features.ContainsKey(index) && this.features[index].Usable)
                {
                    result.Value = LicResult.Valid;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Same check as CheckBaseFeatures over a different range, with the same Valid or Invalid
        /// outcome and no Expires value.
        /// </summary>
        public Result CheckExtendedFeatures()
        {
            Result result = new Result();
            result.Value = LicResult.Invalid;
            // Four ids, 1701 through 1704; the first present and usable one ends the scan.
            for (int index = 1701; index < 1705; ++index)
            {
                if (this.features.ContainsKey(index) && this.features[index].Usable)
                {
                    result.Value = LicResult.Valid;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Accepts any enum type registered in featureIds: countries, standards, modules, imports
        /// and exports. The boxed value must have the exact enum type, since another enum with the
        /// same number is a different key. Unknown values return a new Result without Value set,
        /// never an exception.
        /// </summary>
        public Result ResolveEnum(Enum feature)
        {
            if (!this.featureIds.ContainsKey(feature))
                return new Result();
            int id = this.featureIds[feature];
            return this.ResolveLicense(id);
        }

        /// <summary>
        /// AddFallbacks must stay after AddImportIds and AddExportIds: it reads the HD4304 ids
        /// through the indexer, which throws KeyNotFoundException if they are not yet registered.
        /// Because keys of different enum types never compare equal, the five Add steps cannot
        /// collide with each other; a repeat within one step throws.
        /// </summary>
        private void InitializeFeatureIds()
        {
            this.AddCountryIds();
            this.AddStandardIds();
            this.AddModuleIds();
            this.AddImportIds();
            this.AddExportIds();
            this.AddFallbacks();
        }

        /// <summary>
        /// One id per country, all in the 2000 range and not in numeric order. Dictionary.Add
        /// throws on a repeated key, so each Countries value may appear here only once.
        /// </summary>
        private void AddCountryIds()
        {
            this.featureIds.Add((Enum) Countries.Australia, 2001);
            this.featureIds.Add((Enum) Countries.Austria, 2002);
            this.featureIds.Add((Enum) Countries.China, 2007);
            this.featureIds.Add((Enum) Countries.Denmark, 2010);
            this.featureIds.Add((Enum) Countries.France, 2015);
            this.featureIds.Add((Enum) Countries.Germany, 2016);
            this.featureIds.Add((Enum) Countries.Italy, 2021);
            this.featureIds.Add((Enum) Countries.Japan, 2022);
            this.featureIds.Add((Enum) Countries.Netherlands, 2027);
            this.featureIds.Add((Enum) Countries.Poland, 2032);
            this.featureIds.Add((Enum) Countries.Hungary, 2018);
            this.featureIds.Add((Enum) Countries.Estonia, 2013);
            this.featureIds.Add((Enum) Countries.SouthAfrica, 2041);
            this.featureIds.Add((Enum) Countries.Spain, 2042);
            this.featureIds.Add((Enum) Countries.Sweden, 2044);
            this.featureIds.Add((Enum) Countries.Switzerland, 2045);
            this.featureIds.Add((Enum) Countries.UK, 2048);
            this.featureIds.Add((Enum) Countries.USA, 2049);
            this.featureIds.Add((Enum) Countries.Canada, 2006);
            this.featureIds.Add((Enum) Countries.Columbia, 2050);
            this.featureIds.Add((Enum) Countries.Russia, 2035);
            this.featureIds.Add((Enum) Countries.Israel, 2051);
            this.featureIds.Add((Enum) Countries.CzechRepublic, 2052);
            this.featureIds.Add((Enum) Countries.Norway, 2029);
            this.featureIds.Add((Enum) Countries.NewZealand, 2028);
            this.featureIds.Add((Enum) Countries.Finland, 2014);
            this.featureIds.Add((Enum) Countries.Romania, 2034);
            this.featureIds.Add((Enum) Countries.Serbia, 2037);
            this.featureIds.Add((Enum) Countries.Croatia, 2008);
            this.featureIds.Add((Enum) Countries.Slovenia, 2040);
            this.featureIds.Add((Enum) Countries.Slovakia, 2039);
            this.featureIds.Add((Enum) Countries.Latvia, 2024);
            this.featureIds.Add((Enum) Countries.Malaysia, 2026);
            this.featureIds.Add((Enum) Countries.Turkey, 2046);
            this.featureIds.Add((Enum) Countries.Greece, 2017);
        }

        /// <summary>
        /// Standards map to ids in the 1800 and 1900 ranges. Some standards share an id: the four
        /// DK_DAS entries use 1820, the two WELLATOR entries use 1888, and CZ_DIN31051_ISYBAU and
        /// EN13508_ENGLISH_UK_ENG_SEC use 1932, so licensing that one id enables all of them
        /// together.
        /// </summary>
        private void AddStandardIds()
        {
            this.featureIds.Add((Enum) Standards.A_EN13508_AUSTRIA, 1801);
            this.featureIds.Add((Enum) Standards.A_EN13508_ISYBAU2006, 1802);
            this.featureIds.Add((Enum) Standards.AUS_SEWRAT_AUSTRALIA, 1803);
            this.featureIds.Add((Enum) Standards.AUS_WSA_052006, 1804);
            this.featureIds.Add((Enum) Standards.AUS_WSA_052008, 1805);
            this.featureIds.Add((Enum) Standards.AUS_WSA_2013, 1806);
            this.featureIds.Add((Enum) Standards.B_EN13508_BELGIUM, 1807);
            this.featureIds.Add((Enum) Standards.CH_CUSTOM_SUISSEGE, 1808);
            this.featureIds.Add((Enum) Standards.CH_EN13508_VSA, 1809);
            this.featureIds.Add((Enum) Standards.CH_ERZ_PRIVATE, 1810);
            this.featureIds.Add((Enum) Standards.CH_ERZ_PUBLIC, 1811);
            this.featureIds.Add((Enum) Standards.CH_CUSTOM_SUISSEFR, 1812);
            this.featureIds.Add((Enum) Standards.CH_CUSTOM_SUISSEIT, 1884);
            this.featureIds.Add((Enum) Standards.CH_CUSTOM_SUISSEITLUGANO, 1885);
            this.featureIds.Add((Enum) Standards.D_BORHOLE_GERMANY, 1814);
            this.featureIds.Add((Enum) Standards.D_DIN31051_ATVM143, 1815);
            this.featureIds.Add((Enum) Standards.D_DIN31051_ISYBAU2001, 1816);
            this.featureIds.Add((Enum) Standards.D_DIN31051_ISYBAU96, 1817);
            this.featureIds.Add((Enum) Standards.D_EN13508_DWAM149, 1818);
            this.featureIds.Add((Enum) Standards.D_EN13508_ISYBAU2006, 1819);
            this.featureIds.Add((Enum) Standards.DK_DAS_DANDAS, 1820);
            // Shares 1820 with DK_DAS_DANDAS; these four entries are granted or refused together.
            this.featureIds.Add((Enum) Standards.DK_DAS_DAS4, 1820);
            this.featureIds.Add((Enum) Standards.DK_DAS_DAS5, 1820);
            this.featureIds.Add((Enum) Standards.DK_DAS_DAS5REHAB, 1820);
            this.featureIds.Add((Enum) Standards.E_EN13508_SPAIN, 1821);
            this.featureIds.Add((Enum) Standards.E_BRAREZA_PACP4, 1883);
            this.featureIds.Add((Enum) Standards.F_EN13508_FRANCE, 1822);
            this.featureIds.Add((Enum) Standards.FIN_DAS_VVY2005, 1823);
            this.featureIds.Add((Enum) Standards.H_EN13508_ISYBAU2006, 1824);
            this.featureIds.Add((Enum) Standards.I_EN13508_ITALY, 1825);
            this.featureIds.Add((Enum) Standards.J_JSWA_CUSTOM, 1826);
            this.featureIds.Add((Enum) Standards.J_SRG_CUSTOM, 1886);
            this.featureIds.Add((Enum) Standards.N_DAS_RAPPORT145, 1827);
            this.featureIds.Add((Enum) Standards.NL_EN13508_NETHERLANDS, 1828);
            this.featureIds.Add((Enum) Standards.NZ_WRC_NZPIM20063, 1829);
            this.featureIds.Add((Enum) Standards.P_STANDARD_VALVARIA, 1830);
            this.featureIds.Add((Enum) Standards.PL_EN13508_ISYBAU2006, 1831);
            this.featureIds.Add((Enum) Standards.RO_DIN31051_ISYBAU96, 1832);
            this.featureIds.Add((Enum) Standards.S_SVENSKVATTEN_P103, 1833);
            this.featureIds.Add((Enum) Standards.S_SVENSKVATTEN_P93, 1834);
            this.featureIds.Add((Enum) Standards.S_SVENSKVATTEN_T25, 1835);
            this.featureIds.Add((Enum) Standards.S_VABAS_TV2, 1836);
            this.featureIds.Add((Enum) Standards.TR_CUSTOM_VALVARIA, 1837);
            this.featureIds.Add((Enum) Standards.UK_WRC_MSCC3, 1838);
            this.featureIds.Add((Enum) Standards.UK_WRC_MSCC4, 1839);
            this.featureIds.Add((Enum) Standards.UK_WRC_MSCC4DOMESTICDRAINCODES, 1840);
            this.featureIds.Add((Enum) Standards.UK_WRC_MSCC5, 1841);
            this.featureIds.Add((Enum) Standards.UK_WRC_MSCC5DOMESTICDRAINCODES, 1842);
            this.featureIds.Add((Enum) Standards.UK_CUSTOM_IST, 1892);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_LACP6, 1843);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_LACP6M, 1844);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_MACP6, 1845);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_PACP4, 1846);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_PACP6, 1847);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_PACP6M, 1848);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_MACP6M, 1855);
            this.featureIds.Add((Enum) Standards.CDN_BRAREZA_PACP6M, 1860);
            this.featureIds.Add((Enum) Standards.CDN_BRAREZA_MACP6M, 1933);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_PACP7, 1861);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_LACP7, 1862);
            this.featureIds.Add((Enum) Standards.USA_BRAREZA_MACP7, 1863);
            this.featureIds.Add((Enum) Standards.CO_CUSTOM_MEDELIN, 1870);
            this.featureIds.Add((Enum) Standards.RUS_CUSTOM_RUSSIA, 1875);
            this.featureIds.Add((Enum) Standards.IL_WRC_MSCC_4, 1880);
            this.featureIds.Add((Enum) Standards.D_CUSTOM_WELLATOR, 1888);
            // Shares 1888 with D_CUSTOM_WELLATOR.
            this.featureIds.Add((Enum) Standards.D_EN13508_DWAM149WELLATOR, 1888);
            this.featureIds.Add((Enum) Standards.CH_CUSTOM_CINSAPS, 1889);
            this.featureIds.Add((Enum) Standards.A_CUSTOM_JALBELOR_DEU, 1895);
            this.featureIds.Add((Enum) Standards.CZ_EN13508_CZECH_CES, 1896);
            this.featureIds.Add((Enum) Standards.NL_EN13508_NEN3399_2015, 1897);
            this.featureIds.Add((Enum) Standards.NL_EN13508_NEN3399, 1898);
            this.featureIds.Add((Enum) Standards.A_EN13508_LINZ, 1800);
            this.featureIds.Add((Enum) Standards.USA_CUSTOM_GROUTING, 1857);
            this.featureIds.Add((Enum) Standards.EST_CUSTOM_ESTONIA, 1890);
            this.featureIds.Add((Enum) Standards.F_EN13508_2011, 1899);
            this.featureIds.Add((Enum) Standards.SG_WRC_PUB, 1910);
            this.featureIds.Add((Enum) Standards.EGYPT_WRC_ARABIC, 1912);
            this.featureIds.Add((Enum) Standards.SK_EN13508, 1914);
            this.featureIds.Add((Enum) Standards.SV_EN13508, 1916);
            this.featureIds.Add((Enum) Standards.LT_EN13508, 1918);
            this.featureIds.Add((Enum) Standards.LATVIA_EN13508, 1920);
            this.featureIds.Add((Enum) Standards.GREECE_CUSTOM, 1922);
            this.featureIds.Add((Enum) Standards.CROTIA_EN13508, 1924);
            this.featureIds.Add((Enum) Standards.SERBIA_CUSTOM, 1926);
            this.featureIds.Add((Enum) Standards.BULGARIA_EN13508, 1928);
            this.featureIds.Add((Enum) Standards.F_DPSM, 1930);
            this.featureIds.Add((Enum) Standards.CZ_DIN31051_ISYBAU, 1932);
            // Shares 1932 with CZ_DIN31051_ISYBAU.
            this.featureIds.Add((Enum) Standards.EN13508_ENGLISH_UK_ENG_SEC, 1932);
        }

        /// <summary>
        /// Each Modules value is its own feature id. The foreach unboxes each value to int, which
        /// requires int as the underlying type of Modules, or InvalidCastException is thrown. This
        /// identity of value and id is what lets GetFallbackIds compare a plain id with (int)
        /// module.
        /// </summary>
        private void AddModuleIds()
        {
            foreach (int num in Enum.GetValues(typeof (Modules)))
                this.featureIds.Add((Enum) (Modules) num, num);
        }

        /// <summary>
        /// Import formats in the 3000 range, with exceptions: ExcelImport uses 1110, and Cityworks
        /// and Hansen use 4002 and 4003, the same ids their export counterparts use. The aggregate
        /// ACP values are not registered here, which sends them to the id lists in ResolveImport.
        /// </summary>
        private void AddImportIds()
        {
            this.featureIds.Add((Enum) Imports.Isybau_96, 3001);
            this.featureIds.Add((Enum) Imports.Isybau_2001, 3002);
            this.featureIds.Add((Enum) Imports.Isybau_2006, 3003);
            // Same id as Isybau_2006, so one licence covers both formats.
            this.featureIds.Add((Enum) Imports.Isybau_2013, 3003);
            this.featureIds.Add((Enum) Imports.DWA_M150, 3004);
            this.featureIds.Add((Enum) Imports.LinzAG, 3005);
            this.featureIds.Add((Enum) Imports.DigiKan, 3006);
            this.featureIds.Add((Enum) Imports.Interlis_2, 3007);
            this.featureIds.Add((Enum) Imports.Sufrib_2, 3008);
            this.featureIds.Add((Enum) Imports.Sufrib_21, 3009);
            this.featureIds.Add((Enum) Imports.BEFDSS, 3010);
            this.featureIds.Add((Enum) Imports.TV_31, 3011);
            this.featureIds.Add((Enum) Imports.T_T25, 3012);
            this.featureIds.Add((Enum) Imports.Gemini, 3013);
            this.featureIds.Add((Enum) Imports.Dandas_Graf_252, 3014);
            this.featureIds.Add((Enum) Imports.EN13508_Standard, 3015);
            this.featureIds.Add((Enum) Imports.PACP_22, 3016);
            this.featureIds.Add((Enum) Imports.PACP_42, 3017);
            this.featureIds.Add((Enum) Imports.MACP_42, 3018);
            this.featureIds.Add((Enum) Imports.PACP_44, 3019);
            this.featureIds.Add((Enum) Imports.MACP_44, 3020);
            this.featureIds.Add((Enum) Imports.LACP_44, 3021);
            this.featureIds.Add((Enum) Imports.PACP_6, 3022);
            this.featureIds.Add((Enum) Imports.MACP_6, 3023);
            this.featureIds.Add((Enum) Imports.LACP_6, 3024);
            this.featureIds.Add((Enum) Imports.WRC_3, 3025);
            this.featureIds.Add((Enum) Imports.WRC_4, 3026);
            this.featureIds.Add((Enum) Imports.WRC_5, 3027);
            this.featureIds.Add((Enum) Imports.STC_25, 3028);
            this.featureIds.Add((Enum) Imports.HD4304, 3029);
            this.featureIds.Add((Enum) Imports.Miraculix, 3030);
            this.featureIds.Add((Enum) Imports.MiraculixEncrypted, 3035);
            this.featureIds.Add((Enum) Imports.IBM_Maximo, 3031);
            // 4002 and 4003 are also registered for Exports.Cityworks and Exports.Hansen, so one
            // id covers both directions.
            this.featureIds.Add((Enum) Imports.Cityworks, 4002);
            this.featureIds.Add((Enum) Imports.Hansen, 4003);
            this.featureIds.Add((Enum) Imports.Renveno, 3034);
            this.featureIds.Add((Enum) Imports.PipeLogix, 3045);
            this.featureIds.Add((Enum) Imports.WELLATOR, 3046);
            this.featureIds.Add((Enum) Imports.ExcelImport, 1110);
            this.featureIds.Add((Enum) Imports.RibX, 3047);
            this.featureIds.Add((Enum) Imports.Infonet, 3048);
            this.featureIds.Add((Enum) Imports.PACP_7, 3049);
            this.featureIds.Add((Enum) Imports.LACP_7, 3050);
            this.featureIds.Add((Enum) Imports.MACP_7, 3051);
            this.featureIds.Add((Enum) Imports.GAEB, 3052);
        }

        /// <summary>
        /// From Isybau_96 through HD4304 each export id is the matching import id plus 500, for
        /// example WRC_3 goes from 3025 to 3525; the entries after HD4304 do not follow that
        /// offset.
        /// </summary>
        private void AddExportIds()
        {
            this.featureIds.Add((Enum) Exports.Isybau_96, 3501);
            this.featureIds.Add((Enum) Exports.Isybau_2001, 3502);
            this.featureIds.Add((Enum) Exports.Isybau_2006, 3503);
            // Shares 3503 with Isybau_2006, as the imports share 3003.
            this.featureIds.Add((Enum) Exports.Isybau_2013, 3503);
            this.featureIds.Add((Enum) Exports.DWA_M150, 3504);
            this.featureIds.Add((Enum) Exports.LinzAG, 3505);
            this.featureIds.Add((Enum) Exports.DigiKan, 3506);
            this.featureIds.Add((Enum) Exports.Interlis_2, 3507);
            this.featureIds.Add((Enum) Exports.Sufrib_2, 3508);
            this.featureIds.Add((Enum) Exports.Sufrib_21, 3509);
            this.featureIds.Add((Enum) Exports.BEFDSS, 3510);
            this.featureIds.Add((Enum) Exports.TV_31, 3511);
            this.featureIds.Add((Enum) Exports.T_T25, 3512);
            this.featureIds.Add((Enum) Exports.Gemini, 3513);
            this.featureIds.Add((Enum) Exports.Dandas_252, 3514);
            this.featureIds.Add((Enum) Exports.EN13508_Standard, 3515);
            this.featureIds.Add((Enum) Exports.PACP_22, 3516);
            this.featureIds.Add((Enum) Exports.PACP_42, 3517);
            this.featureIds.Add((Enum) Exports.MACP_42, 3518);
            this.featureIds.Add((Enum) Exports.PACP_44, 3519);
            this.featureIds.Add((Enum) Exports.MACP_44, 3520);
            this.featureIds.Add((Enum) Exports.LACP_44, 3521);
            this.featureIds.Add((Enum) Exports.PACP_6, 3522);
            this.featureIds.Add((Enum) Exports.MACP_6, 3523);
            this.featureIds.Add((Enum) Exports.LACP_6, 3524);
            this.featureIds.Add((Enum) Exports.WRC_3, 3525);
            this.featureIds.Add((Enum) Exports.WRC_4, 3526);
            this.featureIds.Add((Enum) Exports.WRC_5, 3527);
            this.featureIds.Add((Enum) Exports.STC_25, 3528);
            this.featureIds.Add((Enum) Exports.HD4304, 3529);
            this.featureIds.Add((Enum) Exports.IBM_Maximo, 3530);
            this.featureIds.Add((Enum) Exports.Cityworks, 4002);
            this.featureIds.Add((Enum) Exports.Hansen, 4003);
            this.featureIds.Add((Enum) Exports.Renveno, 3533);
            this.featureIds.Add((Enum) Exports.WELLATOR, 3534);
            this.featureIds.Add((Enum) Exports.RibX, 3535);
            this.featureIds.Add((Enum) Exports.Infonet, 3536);
            this.featureIds.Add((Enum) Exports.PACP_7, 3537);
            this.featureIds.Add((Enum) Exports.LACP_7, 3538);
            this.featureIds.Add((Enum) Exports.MACP_7, 3539);
        }

        /// <summary>
        /// Feature 1936 and both HD4304 formats, 3529 for export and 3029 for import, fall back to
        /// 1939: when the primary id is not valid, ResolveLicense returns the result for 1939 if
        /// that one is. The three keys must be distinct ids, since Add throws on a repeat.
        /// </summary>
        private void AddFallbacks()
        {
            this.fallbackFeatures.Add(1936, (IEnumerable<int>) new int[1]{ 1939 });
            this.fallbackFeatures.Add(this.featureIds[(Enum) Exports.HD4304], (IEnumerable<int>) new int[1]{ 1939 });
            this.fallbackFeatures.Add(this.featureIds[(Enum) Imports.HD4304], (IEnumerable<int>) new int[1]{ 1939 });
        }

        /// <summary>
        /// Fills the four name tables from StringTable entries. The same getter supplies a country
        /// name and the country part of that country's standard keys, so ResolveStandard's country
        /// check and key lookup agree. A name repeated for a second value is skipped by the Add
        /// helpers, keeping the first mapping.
        /// </summary>
        private void InitializeNames()
        {
            this.AddCountry(StringTable.GetString19(), Countries.Austria);
            this.AddCountry(StringTable.GetString20(), Countries.Australia);
            this.AddCountry(StringTable.GetString21(), Countries.Switzerland);
            this.AddCountry(StringTable.GetString22(), Countries.Germany);
            this.AddCountry(StringTable.GetString23(), Countries.Denmark);
            this.AddCountry(StringTable.GetString24(), Countries.Spain);
            this.AddCountry(StringTable.GetString25(), Countries.France);
            this.AddCountry(StringTable.GetString26(), Countries.Italy);
            this.AddCountry(StringTable.GetString27(), Countries.Japan);
            this.AddCountry(StringTable.GetString28(), Countries.Netherlands);
            this.AddCountry(StringTable.GetString29(), Countries.China);
            this.AddCountry(StringTable.GetString30(), Countries.Sweden);
            this.AddCountry(StringTable.GetString31(), Countries.UK);
            this.AddCountry(StringTable.GetString32(), Countries.USA);
            this.AddCountry(StringTable.GetString33(), Countries.Canada);
            this.AddCountry(StringTable.GetString34(), Countries.Columbia);
            this.AddCountry(StringTable.GetString35(), Countries.Russia);
            this.AddCountry(StringTable.GetString36(), Countries.Israel);
            this.AddCountry(StringTable.GetString37(), Countries.SouthAfrica);
            this.AddCountry(StringTable.GetString38(), Countries.Norway);
            this.AddCountry(StringTable.GetString39(), Countries.NewZealand);
            this.AddCountry(StringTable.GetString40(), Countries.CzechRepublic);
            this.AddCountry(StringTable.GetString41(), Countries.Poland);
            this.AddCountry(StringTable.GetString42(), Countries.Hungary);
            this.AddCountry(StringTable.GetString43(), Countries.Estonia);
            this.AddCountry(StringTable.GetString44(), Countries.Finland);
            this.AddCountry(StringTable.GetString45(), Countries.Romania);
            this.AddCountry(StringTable.GetString46(), Countries.Serbia);
            this.AddCountry(StringTable.GetString47(), Countries.Croatia);
            this.AddCountry(StringTable.GetString48(), Countries.Slovenia);
            this.AddCountry(StringTable.GetString49(), Countries.Slovakia);
            this.AddCountry(StringTable.GetString50(), Countries.Latvia);
            this.AddCountry(StringTable.GetString51(), Countries.Malaysia);
            this.AddCountry(StringTable.GetString52(), Countries.Turkey);
            // Standards are keyed by country, group and name together, so a name string reused
            // under several countries, such as GetString55, still gives distinct keys.
            this.AddStandard(StringTable.GetString19(), StringTable.GetString53(), StringTable.GetString54(), Standards.A_EN13508_AUSTRIA);
            this.AddStandard(StringTable.GetString19(), StringTable.GetString53(), StringTable.GetString55(), Standards.A_EN13508_ISYBAU2006);
            this.AddStandard(StringTable.GetString20(), StringTable.GetString56(), StringTable.GetString57(), Standards.AUS_SEWRAT_AUSTRALIA);
            this.AddStandard(StringTable.GetString20(), StringTable.GetString58(), StringTable.GetString59(), Standards.AUS_WSA_052006);
            this.AddStandard(StringTable.GetString20(), StringTable.GetString58(), StringTable.GetString60(), Standards.AUS_WSA_052008);
            // Second name for AUS_WSA_052008; both names resolve to id 1805.
            this.AddStandard(StringTable.GetString20(), StringTable.GetString58(), StringTable.GetString61(), Standards.AUS_WSA_052008);
            this.AddStandard(StringTable.GetString62(), StringTable.GetString53(), StringTable.GetString63(), Standards.B_EN13508_BELGIUM);
            this.AddStandard(StringTable.GetString21(), StringTable.GetString64(), StringTable.GetString65(), Standards.CH_CUSTOM_SUISSEFR);
            this.AddStandard(StringTable.GetString21(), StringTable.GetString64(), StringTable.GetString66(), Standards.CH_CUSTOM_SUISSEGE);
            this.AddStandard(StringTable.GetString21(), StringTable.GetString53(), StringTable.GetString67(), Standards.CH_EN13508_VSA);
            this.AddStandard(StringTable.GetString21(), StringTable.GetString68(), StringTable.GetString69(), Standards.CH_ERZ_PRIVATE);
            this.AddStandard(StringTable.GetString21(), StringTable.GetString68(), StringTable.GetString70(), Standards.CH_ERZ_PUBLIC);
            this.AddStandard(StringTable.GetString21(), StringTable.GetString64(), StringTable.GetString71(), Standards.CH_CUSTOM_SUISSEIT);
            this.AddStandard(StringTable.GetString21(), StringTable.GetString64(), StringTable.GetString72(), Standards.CH_CUSTOM_SUISSEITLUGANO);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString73(), StringTable.GetString74(), Standards.D_BORHOLE_GERMANY);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString75(), StringTable.GetString76(), Standards.D_DIN31051_ATVM143);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString75(), StringTable.GetString77(), Standards.D_DIN31051_ISYBAU2001);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString75(), StringTable.GetString78(), Standards.D_DIN31051_ISYBAU96);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString53(), StringTable.GetString79(), Standards.D_EN13508_DWAM149);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString53(), StringTable.GetString55(), Standards.D_EN13508_ISYBAU2006);
            this.AddStandard(StringTable.GetString23(), StringTable.GetString80(), StringTable.GetString81(), Standards.DK_DAS_DANDAS);
            this.AddStandard(StringTable.GetString23(), StringTable.GetString80(), StringTable.GetString82(), Standards.DK_DAS_DAS4);
            this.AddStandard(StringTable.GetString23(), StringTable.GetString80(), StringTable.GetString83(), Standards.DK_DAS_DAS5);
            this.AddStandard(StringTable.GetString23(), StringTable.GetString80(), StringTable.GetString84(), Standards.DK_DAS_DAS5REHAB);
            this.AddStandard(StringTable.GetString24(), StringTable.GetString53(), StringTable.GetString85(), Standards.E_EN13508_SPAIN);
            this.AddStandard(StringTable.GetString24(), StringTable.GetString86(), StringTable.GetString87(), Standards.E_BRAREZA_PACP4);
            this.AddStandard(StringTable.GetString25(), StringTable.GetString53(), StringTable.GetString88(), Standards.F_EN13508_FRANCE);
            this.AddStandard(StringTable.GetString44(), StringTable.GetString80(), StringTable.GetString89(), Standards.FIN_DAS_VVY2005);
            this.AddStandard(StringTable.GetString42(), StringTable.GetString53(), StringTable.GetString55(), Standards.H_EN13508_ISYBAU2006);
            this.AddStandard(StringTable.GetString26(), StringTable.GetString53(), StringTable.GetString90(), Standards.I_EN13508_ITALY);
            this.AddStandard(StringTable.GetString27(), StringTable.GetString91(), StringTable.GetString64(), Standards.J_JSWA_CUSTOM);
            this.AddStandard(StringTable.GetString27(), StringTable.GetString92(), StringTable.GetString64(), Standards.J_SRG_CUSTOM);
            this.AddStandard(StringTable.GetString38(), StringTable.GetString80(), StringTable.GetString93(), Standards.N_DAS_RAPPORT145);
            this.AddStandard(StringTable.GetString28(), StringTable.GetString53(), StringTable.GetString94(), Standards.NL_EN13508_NETHERLANDS);
            this.AddStandard(StringTable.GetString39(), StringTable.GetString95(), StringTable.GetString96(), Standards.NZ_WRC_NZPIM20063);
            this.AddStandard(StringTable.GetString41(), StringTable.GetString53(), StringTable.GetString55(), Standards.PL_EN13508_ISYBAU2006);
            this.AddStandard(StringTable.GetString97(), StringTable.GetString98(), StringTable.GetString99(), Standards.P_STANDARD_VALVARIA);
            this.AddStandard(StringTable.GetString45(), StringTable.GetString75(), StringTable.GetString78(), Standards.RO_DIN31051_ISYBAU96);
            this.AddStandard(StringTable.GetString30(), StringTable.GetString100(), StringTable.GetString101(), Standards.S_SVENSKVATTEN_P103);
            this.AddStandard(StringTable.GetString30(), StringTable.GetString100(), StringTable.GetString102(), Standards.S_SVENSKVATTEN_P93);
            this.AddStandard(StringTable.GetString30(), StringTable.GetString100(), StringTable.GetString103(), Standards.S_SVENSKVATTEN_T25);
            this.AddStandard(StringTable.GetString30(), StringTable.GetString104(), StringTable.GetString105(), Standards.S_VABAS_TV2);
            this.AddStandard(StringTable.GetString52(), StringTable.GetString64(), StringTable.GetString99(), Standards.TR_CUSTOM_VALVARIA);
            this.AddStandard(StringTable.GetString31(), StringTable.GetString95(), StringTable.GetString106(), Standards.UK_WRC_MSCC3);
            this.AddStandard(StringTable.GetString31(), StringTable.GetString95(), StringTable.GetString107(), Standards.UK_WRC_MSCC4);
            this.AddStandard(StringTable.GetString31(), StringTable.GetString95(), StringTable.GetString108(), Standards.UK_WRC_MSCC4DOMESTICDRAINCODES);
            this.AddStandard(StringTable.GetString31(), StringTable.GetString95(), StringTable.GetString109(), Standards.UK_WRC_MSCC5);
            this.AddStandard(StringTable.GetString31(), StringTable.GetString95(), StringTable.GetString110(), Standards.UK_WRC_MSCC5DOMESTICDRAINCODES);
            this.AddStandard(StringTable.GetString31(), StringTable.GetString64(), StringTable.GetString111(), Standards.UK_CUSTOM_IST);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString112(), Standards.USA_BRAREZA_LACP6);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString113(), Standards.USA_BRAREZA_LACP6M);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString114(), Standards.USA_BRAREZA_MACP6);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString87(), Standards.USA_BRAREZA_PACP4);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString115(), Standards.USA_BRAREZA_PACP6);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString116(), Standards.USA_BRAREZA_PACP6M);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString117(), Standards.USA_BRAREZA_MACP6M);
            this.AddStandard(StringTable.GetString33(), StringTable.GetString86(), StringTable.GetString116(), Standards.CDN_BRAREZA_PACP6M);
            this.AddStandard(StringTable.GetString33(), StringTable.GetString86(), StringTable.GetString117(), Standards.CDN_BRAREZA_MACP6M);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString118(), Standards.USA_BRAREZA_PACP7);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString119(), Standards.USA_BRAREZA_LACP7);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString86(), StringTable.GetString120(), Standards.USA_BRAREZA_MACP7);
            this.AddStandard(StringTable.GetString34(), StringTable.GetString64(), StringTable.GetString121(), Standards.CO_CUSTOM_MEDELIN);
            this.AddStandard(StringTable.GetString35(), StringTable.GetString64(), StringTable.GetString122(), Standards.RUS_CUSTOM_RUSSIA);
            this.AddStandard(StringTable.GetString36(), StringTable.GetString95(), StringTable.GetString123(), Standards.IL_WRC_MSCC_4);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString64(), StringTable.GetString124(), Standards.D_CUSTOM_WELLATOR);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString53(), StringTable.GetString125(), Standards.D_EN13508_DWAM149WELLATOR);
            this.AddStandard(StringTable.GetString21(), StringTable.GetString64(), StringTable.GetString126(), Standards.CH_CUSTOM_CINSAPS);
            // Second name for NZ_WRC_NZPIM20063; both names resolve to id 1829.
            this.AddStandard(StringTable.GetString39(), StringTable.GetString95(), StringTable.GetString127(), Standards.NZ_WRC_NZPIM20063);
            this.AddStandard(StringTable.GetString19(), StringTable.GetString64(), StringTable.GetString128(), Standards.A_CUSTOM_JALBELOR_DEU);
            this.AddStandard(StringTable.GetString40(), StringTable.GetString53(), StringTable.GetString129(), Standards.CZ_EN13508_CZECH_CES);
            this.AddStandard(StringTable.GetString28(), StringTable.GetString53(), StringTable.GetString130(), Standards.NL_EN13508_NEN3399_2015);
            this.AddStandard(StringTable.GetString28(), StringTable.GetString53(), StringTable.GetString131(), Standards.NL_EN13508_NEN3399);
            this.AddStandard(StringTable.GetString22(), StringTable.GetString53(), StringTable.GetString132(), Standards.A_EN13508_LINZ);
            this.AddStandard(StringTable.GetString32(), StringTable.GetString64(), StringTable.GetString133(), Standards.USA_CUSTOM_GROUTING);
            this.AddStandard(StringTable.GetString43(), StringTable.GetString64(), StringTable.GetString134(), Standards.EST_CUSTOM_ESTONIA);
            this.AddStandard(StringTable.GetString25(), StringTable.GetString53(), StringTable.GetString135(), Standards.F_EN13508_2011);
            this.AddStandard(StringTable.GetString48(), StringTable.GetString53(), StringTable.GetString136(), Standards.SV_EN13508);
            this.AddStandard(StringTable.GetString49(), StringTable.GetString53(), StringTable.GetString137(), Standards.SK_EN13508);
            this.AddStandard(StringTable.GetString47(), StringTable.GetString53(), StringTable.GetString138(), Standards.CROTIA_EN13508);
            this.AddStandard(StringTable.GetString46(), StringTable.GetString64(), StringTable.GetString139(), Standards.SERBIA_CUSTOM);
            this.AddStandard(StringTable.GetString50(), StringTable.GetString53(), StringTable.GetString140(), Standards.LATVIA_EN13508);
            this.AddStandard(StringTable.GetString25(), StringTable.GetString64(), StringTable.GetString141(), Standards.F_DPSM);
            this.AddStandard(StringTable.GetString40(), StringTable.GetString75(), StringTable.GetString78(), Standards.CZ_DIN31051_ISYBAU);
            this.AddStandard(StringTable.GetString31(), StringTable.GetString53(), StringTable.GetString142(), Standards.EN13508_ENGLISH_UK_ENG_SEC);
            // Imports and exports use separate tables, so the same name string can be registered
            // in both without clashing.
            this.AddImport(StringTable.GetString143(), Imports.Isybau_96);
            this.AddImport(StringTable.GetString144(), Imports.Isybau_2001);
            this.AddImport(StringTable.GetString145(), Imports.Isybau_2006);
            this.AddImport(StringTable.GetString146(), Imports.Isybau_2013);
            this.AddImport(StringTable.GetString147(), Imports.DWA_M150);
            this.AddImport(StringTable.GetString148(), Imports.LinzAG);
            this.AddImport(StringTable.GetString149(), Imports.DigiKan);
            this.AddImport(StringTable.GetString150(), Imports.Interlis_2);
            this.AddImport(StringTable.GetString151(), Imports.Sufrib_2);
            this.AddImport(StringTable.GetString152(), Imports.Sufrib_21);
            this.AddImport(StringTable.GetString153(), Imports.BEFDSS);
            this.AddImport(StringTable.GetString154(), Imports.TV_31);
            this.AddImport(StringTable.GetString155(), Imports.T_T25);
            this.AddImport(StringTable.GetString156(), Imports.Gemini);
            this.AddImport(StringTable.GetString157(), Imports.Dandas_Graf_252);
            this.AddImport(StringTable.GetString158(), Imports.EN13508_Standard);
            this.AddImport(StringTable.GetString159(), Imports.PACP_22);
            this.AddImport(StringTable.GetString160(), Imports.PACP_42);
            this.AddImport(StringTable.GetString161(), Imports.MACP_42);
            this.AddImport(StringTable.GetString162(), Imports.PACP_44);
            this.AddImport(StringTable.GetString163(), Imports.MACP_44);
            this.AddImport(StringTable.GetString164(), Imports.LACP_44);
            // Reuses the strings given to the USA PACP, MACP and LACP 6 standards; the standard
            // table is keyed by the combined string, so there is no clash.
            this.AddImport(StringTable.GetString115(), Imports.PACP_6);
            this.AddImport(StringTable.GetString114(), Imports.MACP_6);
            this.AddImport(StringTable.GetString112(), Imports.LACP_6);
            this.AddImport(StringTable.GetString119(), Imports.LACP_7);
            this.AddImport(StringTable.GetString120(), Imports.MACP_7);
            this.AddImport(StringTable.GetString118(), Imports.PACP_7);
            // The aggregate ACP names map to enum values that have no id of their own, so they
            // resolve through the fixed id lists in ResolveImport.
            this.AddImport(StringTable.GetString165(), Imports.ACP22);
            this.AddImport(StringTable.GetString166(), Imports.ACP42);
            this.AddImport(StringTable.GetString167(), Imports.ACP44);
            this.AddImport(StringTable.GetString168(), Imports.ACP6);
            this.AddImport(StringTable.GetString169(), Imports.ACP7);
            this.AddImport(StringTable.GetString170(), Imports.WRC_3);
            this.AddImport(StringTable.GetString171(), Imports.WRC_4);
            this.AddImport(StringTable.GetString172(), Imports.WRC_5);
            this.AddImport(StringTable.GetString173(), Imports.STC_25);
            this.AddImport(StringTable.GetString174(), Imports.HD4304);
            this.AddImport(StringTable.GetString175(), Imports.Miraculix);
            this.AddImport(StringTable.GetString176(), Imports.MiraculixEncrypted);
            this.AddImport(StringTable.GetString177(), Imports.IBM_Maximo);
            this.AddImport(StringTable.GetString178(), Imports.Cityworks);
            this.AddImport(StringTable.GetString179(), Imports.Hansen);
            this.AddImport(StringTable.GetString180(), Imports.Renveno);
            this.AddImport(StringTable.GetString181(), Imports.PipeLogix);
            this.AddImport(StringTable.GetString124(), Imports.WELLATOR);
            this.AddImport(StringTable.GetString182(), Imports.ExcelImport);
            this.AddImport(StringTable.GetString183(), Imports.RibX);
            this.AddImport(StringTable.GetString184(), Imports.Infonet);
            this.AddImport(StringTable.GetString185(), Imports.GAEB);
            this.AddExport(StringTable.GetString143(), Exports.Isybau_96);
            this.AddExport(StringTable.GetString144(), Exports.Isybau_2001);
            this.AddExport(StringTable.GetString145(), Exports.Isybau_2006);
            this.AddExport(StringTable.GetString146(), Exports.Isybau_2013);
            this.AddExport(StringTable.GetString147(), Exports.DWA_M150);
            this.AddExport(StringTable.GetString148(), Exports.LinzAG);
            this.AddExport(StringTable.GetString149(), Exports.DigiKan);
            this.AddExport(StringTable.GetString150(), Exports.Interlis_2);
            this.AddExport(StringTable.GetString151(), Exports.Sufrib_2);
            this.AddExport(StringTable.GetString152(), Exports.Sufrib_21);
            this.AddExport(StringTable.GetString153(), Exports.BEFDSS);
            this.AddExport(StringTable.GetString154(), Exports.TV_31);
            this.AddExport(StringTable.GetString155(), Exports.T_T25);
            this.AddExport(StringTable.GetString156(), Exports.Gemini);
            this.AddExport(StringTable.GetString186(), Exports.Dandas_252);
            this.AddExport(StringTable.GetString158(), Exports.EN13508_Standard);
            this.AddExport(StringTable.GetString159(), Exports.PACP_22);
            this.AddExport(StringTable.GetString160(), Exports.PACP_42);
            this.AddExport(StringTable.GetString161(), Exports.MACP_42);
            this.AddExport(StringTable.GetString162(), Exports.PACP_44);
            this.AddExport(StringTable.GetString163(), Exports.MACP_44);
            this.AddExport(StringTable.GetString164(), Exports.LACP_44);
            this.AddExport(StringTable.GetString187(), Exports.PACP_6);
            this.AddExport(StringTable.GetString188(), Exports.MACP_6);
            this.AddExport(StringTable.GetString189(), Exports.LACP_6);
            this.AddExport(StringTable.GetString190(), Exports.PACP_7);
            this.AddExport(StringTable.GetString191(), Exports.LACP_7);
            this.AddExport(StringTable.GetString192(), Exports.MACP_7);
            // As with imports, these aggregate names reach the fixed id lists in ResolveExport.
            this.AddExport(StringTable.GetString165(), Exports.ACP22);
            this.AddExport(StringTable.GetString166(), Exports.ACP42);
            this.AddExport(StringTable.GetString167(), Exports.ACP44);
            this.AddExport(StringTable.GetString168(), Exports.ACP6);
            this.AddExport(StringTable.GetString170(), Exports.WRC_3);
            this.AddExport(StringTable.GetString171(), Exports.WRC_4);
            this.AddExport(StringTable.GetString172(), Exports.WRC_5);
            this.AddExport(StringTable.GetString173(), Exports.STC_25);
            this.AddExport(StringTable.GetString174(), Exports.HD4304);
            this.AddExport(StringTable.GetString177(), Exports.IBM_Maximo);
            this.AddExport(StringTable.GetString178(), Exports.Cityworks);
            this.AddExport(StringTable.GetString179(), Exports.Hansen);
            this.AddExport(StringTable.GetString180(), Exports.Renveno);
            this.AddExport(StringTable.GetString124(), Exports.WELLATOR);
            this.AddExport(StringTable.GetString183(), Exports.RibX);
            this.AddExport(StringTable.GetString184(), Exports.Infonet);
        }

        /// <summary>
        /// Upper-cases with the invariant culture, so the key does not depend on the current
        /// culture. A name already present is skipped, so the first registration wins and Add never
        /// throws here. A null name throws NullReferenceException on ToUpperInvariant.
        /// </summary>
        private void AddCountry(string name, Countries country)
        {
            string key = name.ToUpperInvariant();
            if (this.countries.ContainsKey(key))
                return;
            this.countries.Add(key, country);
        }

        /// <summary>
        /// Builds the key exactly as ResolveStandard does; changing the format or casing in only
        /// one of the two places makes every standard lookup miss.
        /// </summary>
        private void AddStandard(string country, string group, string name, Standards standard)
        {
            string key = string.Format(StringTable.GetString18(), (object) country, (object) group, (object) name).ToUpperInvariant();
            if (this.standards.ContainsKey(key))
                return;
            this.standards.Add(key, standard);
        }

        /// <summary>
        /// Same first-wins, invariant upper-case rule as AddCountry, applied to the import table.
        /// </summary>
        private void AddImport(string name, Imports import)
        {
            string key = name.ToUpperInvariant();
            if (this.imports.ContainsKey(key))
                return;
            this.imports.Add(key, import);
        }

        /// <summary>
        /// Same first-wins, invariant upper-case rule as AddCountry, applied to the export table.
        /// </summary>
        private void AddExport(string name, Exports export)
        {
            string key = name.ToUpperInvariant();
            if (this.exports.ContainsKey(key))
                return;
            this.exports.Add(key, export);
        }

        /// <summary>
        /// Checks the id first and returns at once when it is Valid. Otherwise fallback ids are
        /// checked in order and the first Valid one is returned. If none is valid, the primary id's
        /// result is returned, so an Expired status for the requested id survives. Example: 3029
        /// not usable, 1939 usable gives the result for 1939, with its expiry date.
        /// </summary>
        public Result ResolveLicense(int id)
        {
            Result result = this.CheckFeature(id);
            if (result.Value == LicResult.Valid)
                return result;
            // Null when the id has neither a subscription chain nor an entry in fallbackFeatures,
            // and the loop is then skipped.
            IEnumerable<int> fallbackIds = this.GetFallbackIds(id);
            if (fallbackIds != null)
            {
                foreach (int fallbackId in fallbackIds)
                {
                    Result fallback = this.CheckFeature(fallbackId);
                    if (fallback.Value == LicResult.Valid)
                        return fallback;
                }
            }
            return result;
        }

        /// <summary>
        /// For a subscription id the chain is the subscriptions list from that id onward, the id
        /// itself included, so Subscription2025 yields the ids of Subscription2025 and
        /// Subscription2026 and a later year satisfies an earlier one. The sequence is lazy and is
        /// enumerated by ResolveLicense's loop. Any other id uses fallbackFeatures.
        /// </summary>
        private IEnumerable<int> GetFallbackIds(int id)
        {
            // The cast accepts any int; ids that are not subscription values simply fail Contains
            // and fall through to the table lookup.
            if (this.subscriptions.Contains((Modules) id))
                return this.subscriptions.Select(module => (int) module).SkipWhile(moduleId => moduleId != id);
            IEnumerable<int> fallbackIds;
            return this.fallbackFeatures.TryGetValue(id, out fallbackIds) ? fallbackIds : null;
        }

        /// <summary>
        /// Resolves ids lazily in order through ResolveLicense, fallbacks included, and stops at
        /// the first Valid result, so later ids are never checked. A null or empty list, or one
        /// with no valid id, yields a new Result rather than the last failing one, so an Expired
        /// status is not passed on.
        /// </summary>
        public Result ResolveFirstValid(params int[] ids) => (ids == null ? (Result) null : ids.Select(new Func<int, Result>(this.ResolveItem)).FirstOrDefault(result => result.Value == LicResult.Valid)) ?? new Result();

        /// <summary>
        /// The inverse of ResolveFirstValid: ToArray resolves every id, then the first result that
        /// is not Valid is returned, and only when all are Valid is the first result returned. So
        /// the list passes only if each id is licensed. Example: a Valid and b Expired gives b's
        /// Expired result. Null or empty gives a new Result.
        /// </summary>
        public Result ResolveFirstOrDefault(params int[] ids)
        {
            Result[] array = ids == null ? (Result[]) null : ids.Select(new Func<int, Result>(this.ResolveEntry)).ToArray();
            return array == null ? new Result() : array.FirstOrDefault(result => result.Value != LicResult.Valid) ?? array.FirstOrDefault() ?? new Result();
        }

        /// <summary>
        /// Four outcomes: id -9999 is Valid without a table lookup and without an expiry date; a
        /// present, usable feature is Valid and carries its expiry date; a present but unusable
        /// feature is Expired when its Expired flag is set and Invalid otherwise; an absent id is
        /// Invalid. Unlike the Resolve methods, it sets Value on every path.
        /// </summary>
        private Result CheckFeature(int id)
        {
            Result result = new Result();
            if (id == -9999)
                result.Value = LicResult.Valid;
            else if (this.features.ContainsKey(id))
            {
                global::TORLATIX.Net.Net.Feature feature = this.features[id];
                if (feature.Usable)
                {
                    result.Value = LicResult.Valid;
                    // Expires is set only on this path, so Valid results from id -9999 and all
                    // non-Valid results leave it unset.
                    result.Expires = feature.LicenseInfo.ExpDate;
                }
                else
                    result.Value = feature.Expired ? LicResult.Expired : LicResult.Invalid;
            }
            else
                result.Value = LicResult.Invalid;
            return result;
        }

        /// <summary>
        /// Delegates to ResolveLicense, so each id checked by ResolveFirstValid also gets its
        /// fallbacks.
        /// </summary>
        private Result ResolveItem(int id) => this.ResolveLicense(id);

        /// <summary>
        /// Delegates to ResolveLicense, so each id checked by ResolveFirstOrDefault also gets its
        /// fallbacks.
        /// </summary>
        private Result ResolveEntry(int id) => this.ResolveLicense(id);
    }
}
