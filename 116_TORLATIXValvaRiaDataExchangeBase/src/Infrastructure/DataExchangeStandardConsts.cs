/*
 * Holds the fixed string identifiers that the data-exchange code compares against: codes for
 * exchange standards and their file extensions, lookups from an inspection-standard version to its
 * codes, catalogue keys, country codes and template keys. The nested static classes only group
 * names and add no behaviour. The only shared state is the two dictionaries, which are built once,
 * before the outer class's static fields are first read, and are then read by any caller needing a
 * version-to-code mapping. Everything else is const, so callers embed the literal text when they
 * are built.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    /// <summary>
    /// Const values are copied into each calling assembly when it is built, so a changed value only
    /// takes effect in assemblies that are rebuilt. The two dictionaries are read at run time and
    /// do not have that limit.
    /// </summary>
    public static class DataExchangeStandardConsts
    {
        public const string WELLATOR_STANDARD_CODE = "WELLATOR";
        /// <summary>
        /// The extension includes the leading dot and is upper-case, while RIBIX_STANDARD_EXTENSION
        /// is lower-case. An ordinal comparison against a file path's extension matches only the
        /// exact case.
        /// </summary>
        public const string WELLATOR_STANDARD_EXTENSION = ".TV";
        public const string EXCEL_STANDARD_CODE = "EXCEL";
        public const string SUFRIB_STANDARD_CODE = "SUFRIB_21";
        public const string RIBIX_STANDARD_CODE = "RIBX";
        public const string RIBIX_STANDARD_EXTENSION = ".ribx";
        public const string HANSEN_STANDARD_CODE = "HANSEN";
        public const string INFONET_STANDARD_CODE = "INFONET";
        public const string INTERLIS_STANDARD_CODE = "INTERLIS_2";
        /// <summary>
        /// "INTERLIS_2" is a prefix of "INTERLIS_2020", so a StartsWith or Contains test for
        /// INTERLIS_STANDARD_CODE also matches this code. Only full equality tells the two apart.
        /// </summary>
        public const string INTERLIS_2020_STANDARD_CODE = "INTERLIS_2020";
        /// <summary>
        /// Several codes from here on carry spaces or dots inside the value, for example "INTERLIS
        /// SIA405" and "DANDAS 2.4.6". Compare them as whole strings rather than splitting on a
        /// separator.
        /// </summary>
        public const string SIA405_STANDARD_CODE = "INTERLIS SIA405";
        public const string EN13508_STANDARD_CODE = "EN13508_STANDARD";
        public const string COPY_PROJECT_CODE = "COPY_PROJECT";
        public const string SHAPE_FILE_CODE = "SHAPE FILES";
        public const string HADDAMS_FILE_CODE = "HADDAMS FILES";
        public const string MIRACULIX_STANDARD_CODE = "MIRACULIX";
        public const string ISYBAU_2017_STANDARD_CODE = "ISYBAU 2017";
        public const string ISYBAU_2013_STANDARD_CODE = "ISYBAU 2013";
        public const string ISYBAU_2006_STANDARD_CODE = "ISYBAU 2006";
        /// <summary>
        /// The value is "ISYBAU 0601" and does not contain "2001". Code matching on the value must
        /// use that exact text, and the related extension ".zf" is the next constant.
        /// </summary>
        public const string ISYBAU_2001_STANDARD_CODE = "ISYBAU 0601";
        public const string ISYBAU_2001_STANDARD_EXTENSION = ".zf";
        public const string DWA_M150_STANDARD_CODE = "DWA M-150";
        public const string ISYBAU_0196_STANDARD_CODE = "ISYBAU 0196";
        public const string DANDAS_246 = "DANDAS 2.4.6";
        public const string DANDAS_252 = "DANDAS 2.5.2";
        public const string DANDAS_260 = "DANDAS 2.6";
        public const string INFOR = "INFOR";
        public const string WRC5 = "WRC 5";
        public const string WRC4 = "WRC 4";
        public const string WRC3 = "WRC 3";
        /// <summary>
        /// The value ends in a space, as do LACP and MACP. Appending a version key gives the
        /// versioned code: PACP + "4.2" yields "PACP 4.2", equal to PACP_4_2, and MACP + "7.0"
        /// yields "MACP 7.0", equal to MACP_7. Trimming gives "PACP", the form used as an inner key
        /// of PACP_TYPES.
        /// </summary>
        public const string PACP = "PACP ";
        public const string LACP = "LACP ";
        public const string MACP = "MACP ";
        public const string PACP_4_2 = "PACP 4.2";
        public const string MACP_4_2 = "MACP 4.2";
        public const string PACP_4_4 = "PACP 4.4";
        public const string LACP_4_4 = "LACP 4.4";
        public const string MACP_4_4 = "MACP 4.4";
        public const string PACP_6 = "PACP 6.0";
        public const string LACP_6 = "LACP 6.0";
        public const string MACP_6 = "MACP 6.0";
        public const string PACP_7 = "PACP 7.0";
        public const string LACP_7 = "LACP 7.0";
        public const string MACP_7 = "MACP 7.0";
        /// <summary>
        /// Combined labels join family names with " / ". The 4.2 label names only PACP and MACP,
        /// while the 4.4, 6.0 and 7.0 labels name all three. PACP_VERSIONS maps each version string
        /// to one of these four labels.
        /// </summary>
        public const string PACP_MACP_4_2 = "PACP / MACP 4.2";
        public const string PACP_LACP_MACP_4_4 = "PACP / LACP / MACP 4.4";
        public const string PACP_LACP_MACP_6 = "PACP / LACP / MACP 6.0";
        public const string PACP_LACP_MACP_7 = "PACP / LACP / MACP 7.0";
        public const string BEFDSS = "BEFDSS";
        public const string BEFDSS_V2_0 = "BEFDSS V2.0";
        public const string GEMINI = "GEMINI";
        public const string GEMINI_235_2018 = "GEMINI 235/2018";
        public const string TV_31 = "TV_31";
        public const string TV_40 = "TV_40";
        public const string NZPIM3_MOATA = "NZPIM3 MOATA";
        public const string NZPIM4_MOATA = "NZPIM4 MOATA";
        public const string GIS_EXPORT = "GIS Export";
        public const string DDMS = "DDMS";
        public const string DALTAREL = "DALTAREL";

        /// <summary>
        /// Two-level lookup. The outer key is a version string written exactly as "7.0", "6.0",
        /// "4.4" or "4.2". The inner key is a family name with no trailing space. Example:
        /// PACP_TYPES["6.0"]["MACP"] returns "MACP 6.0". Both levels use the default ordinal,
        /// case-sensitive comparer, so "6" or "macp" is not found: the indexer then throws
        /// KeyNotFoundException, while TryGetValue returns false. readonly fixes only the field
        /// reference. Entries can still be changed by code that reaches the field, and every later
        /// reader sees the change.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> PACP_TYPES = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "7.0", new Dictionary<string, string>
                {
                    { "PACP", PACP_7 },
                    { "MACP", MACP_7 },
                    { "LACP", LACP_7 },
                }
            },
            {
                "6.0", new Dictionary<string, string>
                {
                    { "PACP", PACP_6 },
                    { "MACP", MACP_6 },
                    { "LACP", LACP_6 },
                }
            },
            {
                "4.4", new Dictionary<string, string>
                {
                    { "PACP", PACP_4_4 },
                    { "MACP", MACP_4_4 },
                    { "LACP", LACP_4_4 },
                }
            },
            {
                "4.2", new Dictionary<string, string>
                {
                    { "PACP", PACP_4_2 },
                    { "MACP", MACP_4_2 },
                    { "LACP", PACP_4_2 },
                }
            },
        };

        /// <summary>
        /// Uses the same four version keys as PACP_TYPES, so a version found in one dictionary is
        /// found in the other. Example: "4.4" gives "PACP / LACP / MACP 4.4". A Dictionary's
        /// enumeration order is not part of its contract, so code wanting newest-first should sort
        /// rather than rely on the listed order.
        /// </summary>
        public static readonly Dictionary<string, string> PACP_VERSIONS = new Dictionary<string, string>
        {
            { "7.0", PACP_LACP_MACP_7 },
            { "6.0", PACP_LACP_MACP_6 },
            { "4.4", PACP_LACP_MACP_4_4 },
            { "4.2", PACP_MACP_4_2 },
        };

        /// <summary>
        /// Catalogue keys are underscore-separated segments. A name part may contain hyphens (for
        /// example "DWA-M149-WELLATOR"), which keeps the underscore positions stable. The trailing
        /// segments follow the pattern country, language, then a three-letter suffix. Keys are
        /// case-sensitive, for example "SvenskVatten_..." and "CUSTOM_Suisse-...".
        /// </summary>
        public static class CatalogsKeys
        {
            /// <summary>
            /// Every key in this class splits on '_' into exactly five parts. For example,
            /// "EN13508_ISYBAU-2013_D_DEU_SEC" gives "EN13508", "ISYBAU-2013", "D", "DEU" and
            /// "SEC", so the country is the third part and the language the fourth.
            /// </summary>
            public const string BERN_BERN_CH_DEU_SEC = "BERN_BERN_CH_DEU_SEC";

            public const string BORHOLE_GERMANY_D_DEU_NOD = "BORHOLE_GERMANY_D_DEU_NOD";

            /// <summary>
            /// The value cannot be rebuilt from the constant's name. Here the value's "AZL-FL"
            /// appears as AZL_FL in the name, and other names upper-case mixed-case values.
            /// </summary>
            public const string CUSTOM_AZL_FL_CH_DEU_SEC = "CUSTOM_AZL-FL_CH_DEU_SEC";
            public const string CUSTOM_WELLATOR_D_DEU_SEC = "CUSTOM_WELLATOR_D_DEU_SEC";
            public const string CUSTOM_CINS_APS_CH_DEU_SEC = "CUSTOM_Cins-APS_CH_DEU_SEC";
            public const string CUSTOM_GROUTING_USA_ENG_SEC = "CUSTOM_GROUTING_USA_ENG_SEC";
            public const string CUSTOM_IST_UK_ENG_SEC = "CUSTOM_IST_UK_ENG_SEC";
            public const string CUSTOM_MEDELIN_CO_SPA_SEC = "CUSTOM_MEDELIN_CO_SPA_SEC";
            public const string CUSTOM_JALBELOR_A_DEU_SEC = "CUSTOM_JALBELOR_A_DEU_SEC";
            public const string CUSTOM_JALBELOR_A_DEU_NOD = "CUSTOM_JALBELOR_A_DEU_NOD";
            public const string CUSTOM_RUSSIA_RUS_RUS_SEC = "CUSTOM_RUSSIA_RUS_RUS_SEC";
            public const string CUSTOM_SUISSE_FR_CH_FRE_SEC = "CUSTOM_Suisse-FR_CH_FRE_SEC";
            public const string CUSTOM_SUISSE_GE_CH_DEU_NOD = "CUSTOM_Suisse-GE_CH_DEU_NOD";
            public const string CUSTOM_SUISSE_GE_CH_DEU_SEC = "CUSTOM_Suisse-GE_CH_DEU_SEC";
            public const string CUSTOM_SUISSE_IT_CH_ITA_SEC = "CUSTOM_Suisse-IT_CH_ITA_SEC";
            public const string CUSTOM_SUISSE_IT_DALTAREL_CH_ITA_SEC = "CUSTOM_Suisse-IT-Daltarel_CH_ITA_SEC";
            /// <summary>
            /// The language part here is the two-letter "RO", while DIN31051_ISYBAU_96_RO_RON_SEC
            /// uses "RON". Code reading the fourth part cannot assume a fixed length.
            /// </summary>
            public const string CUSTOM_VALVARIA_RO_RO_SEC = "CUSTOM_VALVARIA_RO_RO_SEC";
            public const string CUSTOM_VALVARIA_TR_TR_SEC = "CUSTOM_VALVARIA_TR_TR_SEC";
            public const string CUSTOM_WINDROTOR_D_DEU_SEC = "CUSTOM_WindRotor_D_DEU_SEC";
            public const string CUSTOM_YAMASO_J_JPN_SEC = "CUSTOM_YAMASO_J_JPN_SEC";
            /// <summary>
            /// Shares its value with DANDAS_246_DK_DAN_NOD further down: two constant names, one
            /// string.
            /// </summary>
            public const string DAS_DANDAS_DK_DAN_NOD = "DAS_DANDAS_DK_DAN_NOD";
            public const string DAS_DANDAS_DK_DAN_SEC = "DAS_DANDAS_DK_DAN_SEC";
            public const string DAS_DAS_4_DK_DAN_SEC = "DAS_DAS-4_DK_DAN_SEC";
            /// <summary>
            /// This key and DAS_DAS_5_REHAB_DK_DAN_LAT end in LAT. A switch over the last part
            /// meets three distinct suffixes in this class: SEC, NOD and LAT.
            /// </summary>
            public const string DAS_DAS_5_DK_DAN_LAT = "DAS_DAS-5_DK_DAN_LAT";
            public const string DAS_DAS_5_REHAB_DK_DAN_LAT = "DAS_DAS-5-REHAB_DK_DAN_LAT";
            public const string DAS_RAPPORT_145_N_NOR_SEC = "DAS_RAPPORT-145_N_NOR_SEC";
            public const string DAS_VVY2005_FIN_FIN_SEC = "DAS_VVY2005_FIN_FIN_SEC";
            public const string DIN31051_ATV_M143_D_DEU_NOD = "DIN31051_ATV-M143_D_DEU_NOD";
            public const string DIN31051_ATV_M143_D_DEU_SEC = "DIN31051_ATV-M143_D_DEU_SEC";
            public const string DIN31051_ISYBAU_2001_D_DEU_NOD = "DIN31051_ISYBAU-2001_D_DEU_NOD";
            public const string DIN31051_ISYBAU_2001_D_DEU_SEC = "DIN31051_ISYBAU-2001_D_DEU_SEC";
            public const string DIN31051_ISYBAU_96_D_DEU_NOD = "DIN31051_ISYBAU-96_D_DEU_NOD";
            public const string DIN31051_ISYBAU_96_D_DEU_SEC = "DIN31051_ISYBAU-96_D_DEU_SEC";
            public const string DIN31051_ISYBAU_96_RO_RON_SEC = "DIN31051_ISYBAU-96_RO_RON_SEC";
            public const string EN13508_AUSTRIA_A_DEU_NOD = "EN13508_AUSTRIA_A_DEU_NOD";
            public const string EN13508_AUSTRIA_A_DEU_SEC = "EN13508_AUSTRIA_A_DEU_SEC";
            public const string EN13508_BELGIUM_B_FRE_SEC = "EN13508_BELGIUM_B_FRE_SEC";
            public const string EN13508_CZECH_CZ_CES_SEC = "EN13508_CZECH_CZ_CES_SEC";
            public const string EN13508_DWA_M149_D_DEU_NOD = "EN13508_DWA-M149_D_DEU_NOD";
            public const string EN13508_DWA_M149_D_DEU_SEC = "EN13508_DWA-M149_D_DEU_SEC";
            public const string EN13508_DWA_M149_WELLATOR_D_DEU_NOD = "EN13508_DWA-M149-WELLATOR_D_DEU_NOD";
            public const string EN13508_DWA_M149_LINZ_A_DEU_NOD = "EN13508_DWA-M149-LINZ_A_DEU_NOD";
            public const string EN13508_ENGLISH_UK_ENG_SEC = "EN13508_ENGLISH_UK_ENG_SEC";
            public const string EN13508_FRANCE_F_FRE_SEC = "EN13508_FRANCE_F_FRE_SEC";
            /// <summary>
            /// The name part "ISYBAU-2006" appears with countries A, D, H and PL. A lookup by name
            /// part alone matches all of those keys, and only the country and language parts
            /// separate them.
            /// </summary>
            public const string EN13508_ISYBAU_2006_A_DEU_SEC = "EN13508_ISYBAU-2006_A_DEU_SEC";
            public const string EN13508_ISYBAU_2006_D_DEU_NOD = "EN13508_ISYBAU-2006_D_DEU_NOD";
            public const string EN13508_ISYBAU_2006_D_DEU_SEC = "EN13508_ISYBAU-2006_D_DEU_SEC";
            public const string EN13508_ISYBAU_2013_D_DEU_NOD = "EN13508_ISYBAU-2013_D_DEU_NOD";
            public const string EN13508_ISYBAU_2013_D_DEU_SEC = "EN13508_ISYBAU-2013_D_DEU_SEC";
            public const string EN13508_ISYBAU_2017_D_DEU_NOD = "EN13508_ISYBAU-2017_D_DEU_NOD";
            public const string EN13508_ISYBAU_2017_D_DEU_SEC = "EN13508_ISYBAU-2017_D_DEU_SEC";
            public const string EN13508_ISYBAU_2006_H_HUN_SEC = "EN13508_ISYBAU-2006_H_HUN_SEC";
            public const string EN13508_ISYBAU_2006_PL_POL_SEC = "EN13508_ISYBAU-2006_PL_POL_SEC";
            public const string EN13508_ITALY_I_ITA_SEC = "EN13508_ITALY_I_ITA_SEC";
            public const string EN13508_NEN3399_NL_NLD_NOD = "EN13508_NEN3399_NL_NLD_NOD";
            public const string EN13508_NEN3399_NL_NLD_SEC = "EN13508_NEN3399_NL_NLD_SEC";
            public const string EN13508_NEN3399_2015_NL_NLD_NOD = "EN13508_NEN3399-2015_NL_NLD_NOD";
            public const string EN13508_NEN3399_2015_NL_NLD_SEC = "EN13508_NEN3399-2015_NL_NLD_SEC";
            public const string EN13508_NBNEN13508_B_NLD_SEC = "EN13508_NBNEN13508_B_NLD_SEC";
            public const string EN13508_NETHERLANDS_NL_NLD_NOD = "EN13508_NETHERLANDS_NL_NLD_NOD";
            public const string EN13508_NETHERLANDS_NL_NLD_SEC = "EN13508_NETHERLANDS_NL_NLD_SEC";
            public const string EN13508_SLOVENIA_SLO_SLV_SEC = "EN13508_SLOVENIA_SLO_SLV_SEC";
            public const string EN13508_SPAIN_E_SPA_NOD = "EN13508_SPAIN_E_SPA_NOD";
            public const string EN13508_SPAIN_E_SPA_SEC = "EN13508_SPAIN_E_SPA_SEC";
            /// <summary>
            /// The VSA keys differ only in language and suffix. For VSA-2019, the languages DEU,
            /// FRE and ITA, each with NOD and SEC, give six keys.
            /// </summary>
            public const string EN13508_VSA_CH_DEU_NOD = "EN13508_VSA_CH_DEU_NOD";
            public const string EN13508_VSA_CH_DEU_SEC = "EN13508_VSA_CH_DEU_SEC";
            public const string EN13508_VSA_CH_FRE_NOD = "EN13508_VSA_CH_FRE_NOD";
            public const string EN13508_VSA_CH_FRE_SEC = "EN13508_VSA_CH_FRE_SEC";
            public const string EN13508_VSA_2019_CH_DEU_NOD = "EN13508_VSA-2019_CH_DEU_NOD";
            public const string EN13508_VSA_2019_CH_DEU_SEC = "EN13508_VSA-2019_CH_DEU_SEC";
            public const string EN13508_VSA_2019_CH_FRE_NOD = "EN13508_VSA-2019_CH_FRE_NOD";
            public const string EN13508_VSA_2019_CH_FRE_SEC = "EN13508_VSA-2019_CH_FRE_SEC";
            public const string EN13508_VSA_2019_CH_ITA_NOD = "EN13508_VSA-2019_CH_ITA_NOD";
            public const string EN13508_VSA_2019_CH_ITA_SEC = "EN13508_VSA-2019_CH_ITA_SEC";
            public const string EN13508_VVY2005_FIN_FIN_SEC = "EN13508_VVY2005_FIN_FIN_SEC";
            public const string ERZ_PRIVATE_CH_DEU_LAT = "ERZ_PRIVATE_CH_DEU_LAT";
            public const string ERZ_PUBLIC_CH_DEU_SEC = "ERZ_PUBLIC_CH_DEU_SEC";
            public const string JSWA_CUSTOM_J_JPN_NOD = "JSWA_CUSTOM_J_JPN_NOD";
            public const string JSWA_CUSTOM_J_JPN_SEC = "JSWA_CUSTOM_J_JPN_SEC";
            /// <summary>
            /// "BRAREZA_LACP-6" is a prefix of both the "-6" and the "-6m" keys. A prefix test
            /// therefore cannot tell these variants apart, while full equality can.
            /// </summary>
            public const string BRAREZA_LACP_6_USA_ENG_LAT = "BRAREZA_LACP-6_USA_ENG_LAT";
            public const string BRAREZA_LACP_6M_USA_ENG_LAT = "BRAREZA_LACP-6m_USA_ENG_LAT";
            public const string BRAREZA_MACP_6_USA_ENG_NOD = "BRAREZA_MACP-6_USA_ENG_NOD";
            public const string BRAREZA_MACP_6M_USA_ENG_NOD = "BRAREZA_MACP-6m_USA_ENG_NOD";
            public const string BRAREZA_PACP_4_E_SPA_SEC = "BRAREZA_PACP-4_E_SPA_SEC";
            public const string BRAREZA_PACP_4_USA_ENG_SEC = "BRAREZA_PACP-4_USA_ENG_SEC";
            public const string BRAREZA_PACP_6_USA_ENG_SEC = "BRAREZA_PACP-6_USA_ENG_SEC";
            public const string BRAREZA_PACP_6M_CDN_FRE_SEC = "BRAREZA_PACP-6m_CDN_FRE_SEC";
            public const string BRAREZA_PACP_6M_USA_ENG_SEC = "BRAREZA_PACP-6m_USA_ENG_SEC";
            /// <summary>
            /// The third part "AUS" equals CountryCodes.AUSTRALIA, as it does in the three WSA keys
            /// below.
            /// </summary>
            public const string SEWRAT_AUSTRALIA_AUS_ENG_SEC = "SEWRAT_AUSTRALIA_AUS_ENG_SEC";
            public const string SRG_CUSTOM_J_JPN_SEC = "SRG_CUSTOM_J_JPN_SEC";
            public const string STANDARD_VALVARIA_P_POR_SEC = "STANDARD_VALVARIA_P_POR_SEC";
            public const string SVENSKVATTEN_P103_S_SWE_NOD = "SvenskVatten_P103_S_SWE_NOD";
            public const string SVENSKVATTEN_P93_S_SWE_SEC = "SvenskVatten_P93_S_SWE_SEC";
            public const string SVENSKVATTEN_P122_S_SWE_SEC = "SvenskVatten_P122_S_SWE_SEC";
            public const string SVENSKVATTEN_T25_S_SWE_LAT = "SvenskVatten_T25_S_SWE_LAT";
            /// <summary>
            /// These two constants hold the same strings as DAS_DANDAS_DK_DAN_SEC and
            /// DAS_DANDAS_DK_DAN_NOD. Used together as keys in one dictionary initializer, they
            /// throw ArgumentException at run time. Used as two case labels in one switch, they
            /// fail to build.
            /// </summary>
            public const string DANDAS_246_DK_DAN_SEC = "DAS_DANDAS_DK_DAN_SEC";
            public const string DANDAS_246_DK_DAN_NOD = "DAS_DANDAS_DK_DAN_NOD";
            /// <summary>
            /// The name parts "DANDAS-2-5" and "DANDAS-2-6" equal TemplatesKeys.DANDAS_252_NEW and
            /// TemplatesKeys.DANDAS_260. The 2.4.6 keys above carry plain "DANDAS".
            /// </summary>
            public const string DANDAS_252_DK_DAN_SEC = "DAS_DANDAS-2-5_DK_DAN_SEC";
            public const string DANDAS_252_DK_DAN_NOD = "DAS_DANDAS-2-5_DK_DAN_NOD";
            public const string DANDAS_260_DK_DAN_SEC = "DAS_DANDAS-2-6_DK_DAN_SEC";
            public const string DANDAS_260_DK_DAN_NOD = "DAS_DANDAS-2-6_DK_DAN_NOD";
            public const string TEST_TEST_D_DEU_NOD = "TEST_TEST_D_DEU_NOD";
            public const string VABAS_TV_2_S_SWE_SEC = "VABAS_TV-2_S_SWE_SEC";
            /// <summary>
            /// "WRC_MSCC-4" is a prefix of the plain, DOMESTIC-DRAIN-CODES and ISRAEL keys for
            /// version 4. A prefix test on it matches all of those keys.
            /// </summary>
            public const string WRC_MSCC_3_UK_ENG_SEC = "WRC_MSCC-3_UK_ENG_SEC";
            public const string WRC_MSCC_4_UK_ENG_NOD = "WRC_MSCC-4_UK_ENG_NOD";
            public const string WRC_MSCC_4_UK_ENG_SEC = "WRC_MSCC-4_UK_ENG_SEC";
            public const string WRC_MSCC_4_DOMESTIC_DRAIN_CODES_UK_ENG_SEC = "WRC_MSCC-4-DOMESTIC-DRAIN-CODES_UK_ENG_SEC";
            public const string WRC_MSCC_4_ISRAEL_IL_HEB_SEC = "WRC_MSCC-4-ISRAEL_IL_HEB_SEC";
            public const string WRC_MSCC_5_UK_ENG_NOD = "WRC_MSCC-5_UK_ENG_NOD";
            public const string WRC_MSCC_5_UK_ENG_SEC = "WRC_MSCC-5_UK_ENG_SEC";
            public const string WRC_MSCC_5_DOMESTIC_DRAIN_CODES_UK_ENG_SEC = "WRC_MSCC-5-DOMESTIC-DRAIN-CODES_UK_ENG_SEC";
            /// <summary>
            /// The third part "NZ" equals CountryCodes.NEW_ZEALAND.
            /// </summary>
            public const string NZPIM_NZPIM_2006_3_NZ_ENG_SEC = "NZPIM_NZPIM-2006-3_NZ_ENG_SEC";
            public const string WSA_05_2006_AUS_ENG_SEC = "WSA_05-2006_AUS_ENG_SEC";
            public const string WSA_05_2008_AUS_ENG_SEC = "WSA_05-2008_AUS_ENG_SEC";
            public const string WSA_2013_AUS_ENG_NOD = "WSA_2013_AUS_ENG_NOD";
            public const string WSA_2013_AUS_ENG_SEC = "WSA_2013_AUS_ENG_SEC";
        }

        /// <summary>
        /// These values equal the third, country part of some catalogue keys: "AUS" in the SEWRAT
        /// and WSA keys, "NZ" in the NZPIM key, and "USA" in the CUSTOM_GROUTING and BRAREZA keys.
        /// "NZ" has two letters while the others have three, so no fixed length holds. Other
        /// countries used in the keys, such as "CH" or "UK", have no constant here.
        /// </summary>
        public static class CountryCodes
        {
            public const string AUSTRALIA = "AUS";
            public const string NEW_ZEALAND = "NZ";
            public const string USA = "USA";
        }

        /// <summary>
        /// The values mix spaces, hyphens, underscores and case, so no single separator or case
        /// rule recovers them. Treat each one as an exact string. Several equal the name part of a
        /// catalogue key, such as "ISYBAU-2013" in EN13508_ISYBAU_2013_D_DEU_SEC and "VSA-2019" in
        /// the VSA-2019 keys.
        /// </summary>
        public static class TemplatesKeys
        {
            /// <summary>
            /// The leading underscore is needed because a C# identifier cannot start with a digit.
            /// The value itself begins with "145".
            /// </summary>
            public const string _145_2005 = "145_2005";
            public const string ATV_DVWK_M_150 = "ATV-DVWK-M_150";
            public const string AZL_FL = "AZL_FL";
            public const string WELLATOR = "WELLATOR";
            public const string CINS_APS = "Cins-APS";
            /// <summary>
            /// Version 2.5.2 has two unrelated keys here: "DanDas 2.5.2" and "DANDAS-2-5". A
            /// StartsWith("DanDas 2.5.2") test also matches DANDAS_252_STIK.
            /// </summary>
            public const string DANDAS_252 = "DanDas 2.5.2";
            public const string DANDAS_252_STIK = "DanDas 2.5.2 Stik";
            public const string DANDAS_252_NEW = "DANDAS-2-5";
            public const string DANDAS_260 = "DANDAS-2-6";
            /// <summary>
            /// DEU, ENG, FRE, JPN and SPA equal the fourth, language part of catalogue keys, for
            /// example "DEU" in BERN_BERN_CH_DEU_SEC and "SPA" in CUSTOM_MEDELIN_CO_SPA_SEC.
            /// </summary>
            public const string DEU = "DEU";
            public const string EN13508_CZECH = "EN13508-CZECH";
            public const string EN13508_FRANCE = "EN13508-FRANCE-2011";
            public const string EN13508_ITALY = "EN13508-ITALY";
            public const string EN13508_NETHERLANDS = "EN13508-NETHERLANDS";
            public const string EN13508_PL = "EN13508-PL";
            public const string EN13508_SPAIN = "EN13508-SPAIN";
            public const string ENG = "ENG";
            public const string FRE = "FRE";
            public const string GROUTING = "Grouting";
            public const string IL_WRC_MSCC_4 = "IL_WRC_MSCC-4";
            public const string IST_EN = "IST_EN";
            public const string ISYBAU_2001 = "ISYBAU-2001";
            public const string ISYBAU_2006 = "ISYBAU-2006";
            /// <summary>
            /// ISYBAU_2006_Austria appends "-Austria" to the ISYBAU_2006 value. A prefix test on
            /// "ISYBAU-2006" matches both keys.
            /// </summary>
            public const string ISYBAU_2006_Austria = "ISYBAU-2006-Austria";
            public const string ISYBAU_2013 = "ISYBAU-2013";
            public const string ISYBAU_2013_Austria = "ISYBAU-2013-Austria";
            public const string ISYBAU_2017 = "ISYBAU-2017";
            public const string ISYBAU_2017_Austria = "ISYBAU-2013-Austria";
            public const string ISYBAU_96 = "ISYBAU-96";
            public const string JPN = "JPN";
            public const string JSWA = "JSWA";
            public const string LACP_4_4 = "LACP-4-4";
            public const string LACP_6 = "LACP-6";
            public const string LACP_6M = "LACP-6m";
            public const string LACP_7 = "LACP-7";
            public const string LINZAG = "LinzAG";
            /// <summary>
            /// "MACP-6" is a prefix of all four level keys, including the "MACP-6m-" ones. Prefix
            /// tests cannot separate 6 from 6m, so compare full values.
            /// </summary>
            public const string MACP_6_LEVEL1 = "MACP-6-Level1";
            public const string MACP_6_LEVEL2 = "MACP-6-Level2";
            public const string MACP_6M_LEVEL1 = "MACP-6m-Level1";
            public const string MACP_6M_LEVEL2 = "MACP-6m-Level2";
            public const string MACP_6M_OBSOLETE = "MACP-6m-obsolete";
            public const string MACP_7 = "MACP-7";
            public const string MEDELIN = "Medelin";
            public const string NEN3399 = "NEN3399";
            public const string NEN3399_2015 = "NEN3399-2015";
            /// <summary>
            /// NORVAR_RAPPORT_145 is a prefix of NORVAR_RAPPORT_145_SEC, which adds " Sec".
            /// </summary>
            public const string NORVAR_RAPPORT_145 = "Norvar Rapport 145";
            public const string NORVAR_RAPPORT_145_SEC = "Norvar Rapport 145 Sec";
            public const string NZPIM_2006_3 = "NZPIM_2006_3";
            public const string PACP_2_2 = "PACP-2-2";
            /// <summary>
            /// Template keys put hyphens where the outer constants use a space and a dot:
            /// "PACP-4-2" here against "PACP 4.2" in PACP_4_2. No one rewrite links them. Replacing
            /// dots with hyphens turns "4.2" into "4-2", which matches, but turns "7.0" into "7-0",
            /// which does not match "PACP-7".
            /// </summary>
            public const string PACP_4_2 = "PACP-4-2";
            public const string PACP_4_4 = "PACP-4-4";
            public const string PACP_4_SPA = "PACP-4-SPA";
            public const string PACP_6 = "PACP-6";
            public const string PACP_6M = "PACP-6m";
            public const string PACP_6M_FR = "PACP-6m-FR";
            public const string PACP_7 = "PACP-7";
            public const string JALBELOR = "Jalbelor";
            /// <summary>
            /// "Russia" is a prefix of "Russian", so only full equality tells these two keys apart.
            /// </summary>
            public const string RUSSIA = "Russia";
            public const string RUSSIAN = "Russian";
            public const string SPA = "SPA";
            /// <summary>
            /// These equal the name parts of the CUSTOM_Suisse-FR, Suisse-IT and Suisse-IT-Daltarel
            /// catalogue keys. The matching German key here is SWISS_GE with the value "Swiss-GE",
            /// not "Suisse-GE".
            /// </summary>
            public const string SUISSE_FR = "Suisse-FR";
            public const string SUISSE_IT = "Suisse-IT";
            public const string SUISSE_IT_DALTAREL = "Suisse-IT-Daltarel";
            public const string SVENSKVATTEN_P103 = "SvenskVatten_P103";
            public const string SVENSKVATTEN_P93 = "SvenskVatten_P93";
            public const string SVENSKVATTEN_P122 = "SvenskVatten_P122";
            public const string SVENSKVATTEN_T25 = "SvenskVatten_T25";
            public const string SWISS_GE = "Swiss-GE";
            public const string TEST = "Test";
            public const string TFL = "TFL";
            /// <summary>
            /// Each joins a country and a language part with '_' as the catalogue keys do. "UK_ENG"
            /// appears inside "WRC_MSCC-5_UK_ENG_SEC".
            /// </summary>
            public const string UK_ENG = "UK_ENG";
            public const string USA_ENG = "USA_ENG";
            public const string VSA_DSS = "VSA-DSS";
            public const string VSA_DSS_FR = "VSA-DSS-FR";
            public const string VSA_2019 = "VSA-2019";
            public const string VVY2005 = "VVY2005";
            /// <summary>
            /// Versions 4 and 5 each have a plain, a DOMESTIC-DRAINS and a HIGHWAYS key. Before
            /// HIGHWAYS, version 4 uses '_' and version 5 uses '-', so no one pattern builds both.
            /// Here the suffix is "DOMESTIC-DRAINS", whereas the catalogue keys use
            /// "DOMESTIC-DRAIN-CODES".
            /// </summary>
            public const string WRC_MSCC_3 = "WRC_MSCC-3";
            public const string WRC_MSCC_4 = "WRC_MSCC-4";
            public const string WRC_MSCC_4_DOMESTIC_DRAINS = "WRC_MSCC-4-DOMESTIC-DRAINS";
            public const string WRC_MSCC_4_HIGHWAYS = "WRC_MSCC-4_HIGHWAYS";
            public const string WRC_MSCC_5 = "WRC_MSCC-5";
            public const string WRC_MSCC_5_DOMESTIC_DRAINS = "WRC_MSCC-5-DOMESTIC-DRAINS";
            public const string WRC_MSCC_5_HIGHWAYS = "WRC_MSCC-5-HIGHWAYS";
            public const string WSA_2008 = "WSA-2008";
            public const string WSA_2013 = "WSA-2013";
            /// <summary>
            /// The value is "NBNEN13508-B-NLD", not the constant's name. It shares "NBNEN13508"
            /// with the catalogue key EN13508_NBNEN13508_B_NLD_SEC, while the outer BEFDSS constant
            /// holds "BEFDSS".
            /// </summary>
            public const string BEFDSS = "NBNEN13508-B-NLD";
        }
    }
}
