/*
 * Holds read-only values shared across the core, so no member keeps mutable state and no call
 * order matters. It has a default coordinate-system definition, a default MQ port and three groups
 * of string codes, each in a nested static class: field placeholders, catalog keys and media-type
 * codes for renaming files. Callers read these by name instead of repeating the literals.
 */
using System;
using System.Linq;
using TORLATIX.Common;

namespace TORLATIX.Core {
    /// <summary>
    /// Static and holding only constants and a getter, so it has no instances and no initialisation
    /// order to respect.
    /// </summary>
    public static class Constant {

        /// <summary>
        /// Holds the OSGB 1936 British National Grid (EPSG 27700), a transverse Mercator projection
        /// in metres, written as WKT after a leading "WKT:" marker; that marker is not WKT syntax,
        /// so the whole string is not raw WKT. As a const, its value is copied into each
        /// referencing assembly at compile time, so changing it needs those assemblies rebuilt.
        /// </summary>
        public const string DDMS_DEFAULT_COORDINATE_SYSTEM = "WKT:PROJCS[\"OSGB_1936_British_National_Grid\",GEOGCS[\"GCS_OSGB_1936\",DATUM[\"OSGB_1936\",SPHEROID[\"Airy_1830\",6377563.396,299.3249646],TOWGS84[446.448,-125.157,542.06,0.15,0.246999999999999,0.841999999999999,-20.489]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Transverse_Mercator\",AUTHORITY[\"EPSG\",\"9807\"]],PARAMETER[\"Central_Meridian\",-2],PARAMETER[\"Latitude_Of_Origin\",49],PARAMETER[\"False_Easting\",400000],PARAMETER[\"False_Northing\",-100000],PARAMETER[\"Scale_Factor\",0.9996012717],UNIT[\"Meter\",1,AUTHORITY[\"EPSG\",\"9001\"]],AUTHORITY[\"EPSG\",\"27700\"]]";

        /// <summary>
        /// Default MQ port: 48800
        /// </summary>
        public static System.Int32 DefaultMQPort {
            // Unlike the consts here, a property is read at run time, so a new port value reaches
            // callers without recompiling them.
            get {
                return 48800;
            }
        }


        /// <summary>
        /// Each token starts with "@".
        /// </summary>
        public static class CatalogFieldPlaceholder
        {
            public const String CONNECTION = "@CON";
            public const String NODE = "@NODE";
            public const String PIPE = "@PIPEREF";
        } // CatalogFieldPlaceholder

        /// <summary>
        /// Every key value has exactly five underscore-separated segments; hyphens appear only
        /// inside a segment, so splitting on '_' never breaks up names such as "DAS-5-REHAB". The
        /// last segment is SEC, NOD or LAT in every key here. Each member name is its value
        /// upper-cased with hyphens turned into underscores, so names cannot be mapped back to
        /// values reliably.
        /// </summary>
        public static class CatalogsKeys {

            /// <summary>
            /// In this key and in TEST_TEST_D_DEU_NOD, the first two segments hold the same word.
            /// </summary>
            public const String BERN_BERN_CH_DEU_SEC = "BERN_BERN_CH_DEU_SEC";
            public const String BORHOLE_GERMANY_D_DEU_NOD = "BORHOLE_GERMANY_D_DEU_NOD";
            public const String CUSTOM_AZL_FL_CH_DEU_SEC = "CUSTOM_AZL-FL_CH_DEU_SEC";
            public const String CUSTOM_WELLATOR_D_DEU_SEC = "CUSTOM_WELLATOR_D_DEU_SEC";
            /// <summary>
            /// The value keeps mixed case ("Cins-APS"), unlike the member name.
            /// </summary>
            public const String CUSTOM_CINS_APS_CH_DEU_SEC = "CUSTOM_Cins-APS_CH_DEU_SEC";
            public const String CUSTOM_GROUTING_USA_ENG_SEC = "CUSTOM_GROUTING_USA_ENG_SEC";
            public const String CUSTOM_IST_UK_ENG_SEC = "CUSTOM_IST_UK_ENG_SEC";
            public const String CUSTOM_MEDELIN_CO_SPA_SEC = "CUSTOM_MEDELIN_CO_SPA_SEC";
            public const String CUSTOM_JALBELOR_A_DEU_SEC = "CUSTOM_JALBELOR_A_DEU_SEC";
            public const String CUSTOM_RUSSIA_RUS_RUS_SEC = "CUSTOM_RUSSIA_RUS_RUS_SEC";
            /// <summary>
            /// The four "Suisse" keys keep mixed case in their values; in the GE pair the values
            /// differ only in the last segment, NOD versus SEC.
            /// </summary>
            public const String CUSTOM_SUISSE_FR_CH_FRE_SEC = "CUSTOM_Suisse-FR_CH_FRE_SEC";
            public const String CUSTOM_SUISSE_GE_CH_DEU_NOD = "CUSTOM_Suisse-GE_CH_DEU_NOD";
            public const String CUSTOM_SUISSE_GE_CH_DEU_SEC = "CUSTOM_Suisse-GE_CH_DEU_SEC";
            public const String CUSTOM_SUISSE_IT_CH_ITA_SEC = "CUSTOM_Suisse-IT_CH_ITA_SEC"; // Italian Switzerland
            public const String CUSTOM_SUISSE_IT_DALTAREL_CH_ITA_SEC = "CUSTOM_Suisse-IT-Daltarel_CH_ITA_SEC"; //Switzerland codes from Daltarel
            public const String CUSTOM_VALVARIA_RO_RO_SEC = "CUSTOM_VALVARIA_RO_RO_SEC";
            /// <summary>
            /// Country and language segments are both "TR" here, as both are "RO" in the key above.
            /// </summary>
            public const String CUSTOM_VALVARIA_TR_TR_SEC = "CUSTOM_VALVARIA_TR_TR_SEC";
            public const String CUSTOM_WINDROTOR_D_DEU_SEC = "CUSTOM_WindRotor_D_DEU_SEC";
            public const String CUSTOM_YAMASO_J_JPN_SEC = "CUSTOM_YAMASO_J_JPN_SEC";

            public const String DAS_DANDAS_DK_DAN_NOD = "DAS_DANDAS_DK_DAN_NOD";
            public const String DAS_DANDAS_DK_DAN_SEC = "DAS_DANDAS_DK_DAN_SEC";
            public const String DAS_DAS_4_DK_DAN_SEC = "DAS_DAS-4_DK_DAN_SEC";
            /// <summary>
            /// Both DAS-5 keys end in LAT, not SEC or NOD.
            /// </summary>
            public const String DAS_DAS_5_DK_DAN_LAT = "DAS_DAS-5_DK_DAN_LAT";
            public const String DAS_DAS_5_REHAB_DK_DAN_LAT = "DAS_DAS-5-REHAB_DK_DAN_LAT";
            
            public const String DAS_RAPPORT_145_N_NOR_SEC = "DAS_RAPPORT-145_N_NOR_SEC";
            
            /// <summary>
            /// Differs from EN13508_VVY2005_FIN_FIN_SEC only in the first segment.
            /// </summary>
            public const String DAS_VVY2005_FIN_FIN_SEC = "DAS_VVY2005_FIN_FIN_SEC";

            /// <summary>
            /// DIN31051 keys come in NOD/SEC pairs for ATV-M143, ISYBAU-2001 and ISYBAU-96.
            /// </summary>
            public const String DIN31051_ATV_M143_D_DEU_NOD = "DIN31051_ATV-M143_D_DEU_NOD";
            public const String DIN31051_ATV_M143_D_DEU_SEC = "DIN31051_ATV-M143_D_DEU_SEC";
            public const String DIN31051_ISYBAU_2001_D_DEU_NOD = "DIN31051_ISYBAU-2001_D_DEU_NOD";
            public const String DIN31051_ISYBAU_2001_D_DEU_SEC = "DIN31051_ISYBAU-2001_D_DEU_SEC";
            public const String DIN31051_ISYBAU_96_D_DEU_NOD = "DIN31051_ISYBAU-96_D_DEU_NOD";
            public const String DIN31051_ISYBAU_96_D_DEU_SEC = "DIN31051_ISYBAU-96_D_DEU_SEC";
            /// <summary>
            /// Same catalog family as the German ISYBAU-96 keys, but for Romania with language RON,
            /// unlike the CUSTOM_VALVARIA_RO_RO_SEC key, which uses RO as its language segment.
            /// </summary>
            public const String DIN31051_ISYBAU_96_RO_RON_SEC = "DIN31051_ISYBAU-96_RO_RON_SEC";
            
            public const String EN13508_AUSTRIA_A_DEU_NOD = "EN13508_AUSTRIA_A_DEU_NOD";
            public const String EN13508_AUSTRIA_A_DEU_SEC = "EN13508_AUSTRIA_A_DEU_SEC";
            public const String EN13508_BELGIUM_B_FRE_SEC = "EN13508_BELGIUM_B_FRE_SEC";
            public const String EN13508_CZECH_CZ_CES_SEC = "EN13508_CZECH_CZ_CES_SEC";

            public const String EN13508_DWA_M149_D_DEU_NOD = "EN13508_DWA-M149_D_DEU_NOD";
            public const String EN13508_DWA_M149_D_DEU_SEC = "EN13508_DWA-M149_D_DEU_SEC";
            /// <summary>
            /// The WELLATOR variant sits inside the second segment here, while
            /// CUSTOM_WELLATOR_D_DEU_SEC uses it as the whole second segment.
            /// </summary>
            public const String EN13508_DWA_M149_WELLATOR_D_DEU_NOD = "EN13508_DWA-M149-WELLATOR_D_DEU_NOD";
            /// <summary>
            /// Uses country A, while the other DWA-M149 keys use D.
            /// </summary>
            public const String EN13508_DWA_M149_LINZ_A_DEU_NOD = "EN13508_DWA-M149-LINZ_A_DEU_NOD";

            public const String EN13508_ENGLISH_UK_ENG_SEC = "EN13508_ENGLISH_UK_ENG_SEC";
            public const String EN13508_FRANCE_F_FRE_SEC = "EN13508_FRANCE_F_FRE_SEC";

            /// <summary>
            /// ISYBAU-2006 has keys for countries A, D, H and PL; only D has both a NOD and a SEC
            /// key.
            /// </summary>
            public const String EN13508_ISYBAU_2006_A_DEU_SEC = "EN13508_ISYBAU-2006_A_DEU_SEC";
            public const String EN13508_ISYBAU_2006_D_DEU_NOD = "EN13508_ISYBAU-2006_D_DEU_NOD";
            public const String EN13508_ISYBAU_2006_D_DEU_SEC = "EN13508_ISYBAU-2006_D_DEU_SEC";
            public const String EN13508_ISYBAU_2006_H_HUN_SEC = "EN13508_ISYBAU-2006_H_HUN_SEC";
            public const String EN13508_ISYBAU_2006_PL_POL_SEC = "EN13508_ISYBAU-2006_PL_POL_SEC";

            public const String EN13508_ITALY_I_ITA_SEC = "EN13508_ITALY_I_ITA_SEC";

            public const String EN13508_NEN3399_NL_NLD_NOD = "EN13508_NEN3399_NL_NLD_NOD";
            public const String EN13508_NEN3399_NL_NLD_SEC = "EN13508_NEN3399_NL_NLD_SEC";

            /// <summary>
            /// NEN3399 and NEN3399-2015 are separate keys, each with a NOD and a SEC value.
            /// </summary>
            public const String EN13508_NEN3399_2015_NL_NLD_NOD = "EN13508_NEN3399-2015_NL_NLD_NOD";
            public const String EN13508_NEN3399_2015_NL_NLD_SEC = "EN13508_NEN3399-2015_NL_NLD_SEC";

            public const String EN13508_NETHERLANDS_NL_NLD_NOD = "EN13508_NETHERLANDS_NL_NLD_NOD";
            public const String EN13508_NETHERLANDS_NL_NLD_SEC = "EN13508_NETHERLANDS_NL_NLD_SEC";

            public const String EN13508_SLOVENIA_SLO_SLV_SEC = "EN13508_SLOVENIA_SLO_SLV_SEC";

            public const String EN13508_SPAIN_E_SPA_NOD = "EN13508_SPAIN_E_SPA_NOD";
            public const String EN13508_SPAIN_E_SPA_SEC = "EN13508_SPAIN_E_SPA_SEC";

            /// <summary>
            /// VSA keys pair German and French language segments under the same country CH, each
            /// with NOD and SEC.
            /// </summary>
            public const String EN13508_VSA_CH_DEU_NOD = "EN13508_VSA_CH_DEU_NOD";
            public const String EN13508_VSA_CH_DEU_SEC = "EN13508_VSA_CH_DEU_SEC";
            public const String EN13508_VSA_CH_FRE_NOD = "EN13508_VSA_CH_FRE_NOD";
            public const String EN13508_VSA_CH_FRE_SEC = "EN13508_VSA_CH_FRE_SEC";
            
            public const String EN13508_VVY2005_FIN_FIN_SEC = "EN13508_VVY2005_FIN_FIN_SEC";
            
            /// <summary>
            /// The two ERZ keys differ in second and last segments: PRIVATE ends in LAT, PUBLIC in
            /// SEC.
            /// </summary>
            public const String ERZ_PRIVATE_CH_DEU_LAT = "ERZ_PRIVATE_CH_DEU_LAT";
            public const String ERZ_PUBLIC_CH_DEU_SEC = "ERZ_PUBLIC_CH_DEU_SEC";
            
            public const String JSWA_CUSTOM_J_JPN_NOD = "JSWA_CUSTOM_J_JPN_NOD";
            public const String JSWA_CUSTOM_J_JPN_SEC = "JSWA_CUSTOM_J_JPN_SEC";

            public const String BRAREZA_LACP_6_USA_ENG_LAT = "BRAREZA_LACP-6_USA_ENG_LAT";
            /// <summary>
            /// The value uses a lower-case "m" ("LACP-6m"); the member name shows it as "M".
            /// </summary>
            public const String BRAREZA_LACP_6M_USA_ENG_LAT = "BRAREZA_LACP-6m_USA_ENG_LAT";
            public const String BRAREZA_MACP_6_USA_ENG_NOD = "BRAREZA_MACP-6_USA_ENG_NOD";
            public const String BRAREZA_MACP_6M_USA_ENG_NOD = "BRAREZA_MACP-6m_USA_ENG_NOD";
            /// <summary>
            /// Same PACP-4 segment as the next key, but with country E and language SPA.
            /// </summary>
            public const String BRAREZA_PACP_4_E_SPA_SEC = "BRAREZA_PACP-4_E_SPA_SEC";
            public const String BRAREZA_PACP_4_USA_ENG_SEC = "BRAREZA_PACP-4_USA_ENG_SEC";
            public const String BRAREZA_PACP_6_USA_ENG_SEC = "BRAREZA_PACP-6_USA_ENG_SEC";
            /// <summary>
            /// Country CDN with language FRE, unlike the other BRAREZA keys, which use USA or E.
            /// </summary>
            public const String BRAREZA_PACP_6M_CDN_FRE_SEC = "BRAREZA_PACP-6m_CDN_FRE_SEC";
            public const String BRAREZA_PACP_6M_USA_ENG_SEC = "BRAREZA_PACP-6m_USA_ENG_SEC";

            public const String SEWRAT_AUSTRALIA_AUS_ENG_SEC = "SEWRAT_AUSTRALIA_AUS_ENG_SEC";
            
            public const String SRG_CUSTOM_J_JPN_SEC = "SRG_CUSTOM_J_JPN_SEC";
            
            public const String STANDARD_VALVARIA_P_POR_SEC = "STANDARD_VALVARIA_P_POR_SEC";
            
            /// <summary>
            /// The values keep the mixed-case "SvenskVatten" prefix; the three keys each use a
            /// different second segment and a different last segment.
            /// </summary>
            public const String SVENSKVATTEN_P103_S_SWE_NOD = "SvenskVatten_P103_S_SWE_NOD";
            public const String SVENSKVATTEN_P93_S_SWE_SEC = "SvenskVatten_P93_S_SWE_SEC";
            public const String SVENSKVATTEN_T25_S_SWE_LAT = "SvenskVatten_T25_S_SWE_LAT";

            public const String TEST_TEST_D_DEU_NOD = "TEST_TEST_D_DEU_NOD";

            public const String VABAS_TV_2_S_SWE_SEC = "VABAS_TV-2_S_SWE_SEC";

            public const String WRC_MSCC_3_UK_ENG_SEC = "WRC_MSCC-3_UK_ENG_SEC";
            public const String WRC_MSCC_4_UK_ENG_NOD = "WRC_MSCC-4_UK_ENG_NOD";
            public const String WRC_MSCC_4_UK_ENG_SEC = "WRC_MSCC-4_UK_ENG_SEC";
            /// <summary>
            /// The second segment carries several hyphen-joined parts, and it is still one segment
            /// when split on '_'.
            /// </summary>
            public const String WRC_MSCC_4_DOMESTIC_DRAIN_CODES_UK_ENG_SEC = "WRC_MSCC-4-DOMESTIC-DRAIN-CODES_UK_ENG_SEC";
            /// <summary>
            /// Language segment HEB with country IL, under the same MSCC-4 family as the UK keys.
            /// </summary>
            public const String WRC_MSCC_4_ISRAEL_IL_HEB_SEC = "WRC_MSCC-4-ISRAEL_IL_HEB_SEC";
            public const String WRC_MSCC_5_UK_ENG_NOD = "WRC_MSCC-5_UK_ENG_NOD";
            public const String WRC_MSCC_5_UK_ENG_SEC = "WRC_MSCC-5_UK_ENG_SEC";
            public const String WRC_MSCC_5_DOMESTIC_DRAIN_CODES_UK_ENG_SEC = "WRC_MSCC-5-DOMESTIC-DRAIN-CODES_UK_ENG_SEC";

            /// <summary>
            /// The second segment repeats the first and adds "-2006-3".
            /// </summary>
            public const String NZPIM_NZPIM_2006_3_NZ_ENG_SEC = "NZPIM_NZPIM-2006-3_NZ_ENG_SEC";
            public const String WSA_05_2006_AUS_ENG_SEC = "WSA_05-2006_AUS_ENG_SEC";
            public const String WSA_05_2008_AUS_ENG_SEC = "WSA_05-2008_AUS_ENG_SEC";
            /// <summary>
            /// The 2013 keys use a bare year as their second segment, unlike the "05-2006" and
            /// "05-2008" form above.
            /// </summary>
            public const String WSA_2013_AUS_ENG_NOD = "WSA_2013_AUS_ENG_NOD";
            public const String WSA_2013_AUS_ENG_SEC = "WSA_2013_AUS_ENG_SEC";
        }

        #region Constants for new file renamation mechanism for multi media files

        /// <summary>
        /// Holds 18 codes: six prefixes (SEC, NOD, REG, CON, LAT, SUR) each joined to the three
        /// suffixes PIC, VID and REP. Each value equals its member name, so name and code can be
        /// used interchangeably.
        /// </summary>
        public static class RenamingMediaTypes
        {
            /// <summary>
            /// SEC, NOD and LAT also appear as last segments of the catalog keys above.
            /// </summary>
            public const String SECPIC = "SECPIC";
            public const String SECVID = "SECVID";
            public const String SECREP = "SECREP";

            public const String NODPIC = "NODPIC";
            public const String NODVID = "NODVID";
            public const String NODREP = "NODREP";
            
            public const String REGPIC = "REGPIC";
            public const String REGVID = "REGVID";
            public const String REGREP = "REGREP";
            
            public const String CONPIC = "CONPIC";
            public const String CONVID = "CONVID";
            public const String CONREP = "CONREP";
            
            public const String LATPIC = "LATPIC";
            public const String LATVID = "LATVID";
            public const String LATREP = "LATREP";
			
			/// <summary>
			/// The SUR group follows the same three-suffix pattern as the other five groups.
			/// </summary>
			public const String SURPIC = "SURPIC";
            public const String SURVID = "SURVID";
            public const String SURREP = "SURREP";
        }

        #endregion Constants for new file renamation mechanism for multi media files
    }
}
