namespace TORLATIX.Net.Enums
{
    #region Countries

    /// <summary>
    /// No explicit values, so each member's number is its position: Austria is 0, Australia 1.
    /// Append new countries at the end; inserting or reordering shifts every later number.
    /// </summary>
    public enum Countries
    {
        Austria, Australia, Switzerland, Germany, Denmark, Spain, France, Italy, Japan, Netherlands, China, Sweden,
        UK, USA, Canada, Israel, Columbia, Russia, SouthAfrica, Norway, NewZealand, CzechRepublic, Poland,
        Hungary, Estonia, Finland, Romania, Serbia, Croatia, Slovenia, Slovakia, Latvia, Malaysia, Oman, Mexico,
        Iran, Turkey, Greece, Peru, Chile, Argentina, Brazil, Ecuador, Venezuela, Qatar
    }

    #endregion

    #region Exports

    /// <summary>
    /// Numbers come from position only, Isybau_96 = 0. Add new formats at the end so stored or
    /// compared values keep their meaning.
    /// </summary>
    public enum Exports
    {
        /// <summary>
        /// Separate from Imports: the two lists differ (Dandas_252 here, Dandas_Graf_252 there), so
        /// the same name can have a different number in each enum.
        /// </summary>
        Isybau_96, Isybau_2001, Isybau_2006, Isybau_2013, DWA_M150, LinzAG, DigiKan, 
        Interlis_2, Sufrib_2, Sufrib_21, BEFDSS, TV_31, T_T25, Gemini, Dandas_252, EN13508_Standard,
        PACP_22, PACP_42, MACP_42, PACP_44, MACP_44, LACP_44, 
        PACP_6, MACP_6, LACP_6, WRC_3, WRC_4, WRC_5, STC_25, HD4304,
        IBM_Maximo, Cityworks, Hansen, Renveno,
        ACP22, ACP42, ACP44, ACP6, ACP7,
        WELLATOR, RibX, Infonet, PACP_7, LACP_7, MACP_7,
        /// <summary>An export VX names (the Japanese DDMS/GDMS drawing) that the resolver's export table does not list: it stays locked.</summary>
        HOA_DMS
    }

    #endregion

    #region Imports

    /// <summary>
    /// Numbered by position like Exports but with extra members (Miraculix, PipeLogix, ExcelImport,
    /// GAEB), so Imports and Exports values cannot be cast into each other.
    /// </summary>
    public enum Imports
    {
        Isybau_96, Isybau_2001, Isybau_2006, Isybau_2013, DWA_M150, LinzAG, DigiKan, Interlis_2, Sufrib_2, Sufrib_21,
        BEFDSS, TV_31, T_T25, Gemini, Dandas_Graf_252, EN13508_Standard, PACP_22, PACP_42, MACP_42, PACP_44, MACP_44,
        LACP_44, PACP_6, MACP_6, LACP_6, WRC_3, WRC_4, WRC_5, STC_25, HD4304, Miraculix, MiraculixEncrypted,
        IBM_Maximo, Cityworks, Hansen, Renveno, 
        ACP22, ACP42, ACP44, ACP6, ACP7, PipeLogix, WELLATOR, ExcelImport, RibX, Infonet, PACP_7, LACP_7, MACP_7, GAEB,
        /// <summary>The DDMS import the new project wizard names; the resolver does not list it, so it stays locked.</summary>
        DDMS,
        /// <summary>The import/export wizard's slots for any import and any export; the resolver does not list them, so they stay locked.</summary>
        Imports, Exports
    }

    #endregion

    #region LicMode

    /// <summary>
    /// InvalidExpired = 0, Invalid = 1, Valid = 2, Viewer = 3; the order fixes these numbers, so do
    /// not reorder.
    /// </summary>
    public enum LicMode
    {
        InvalidExpired, Invalid, Valid, Viewer,
        /// <summary>Other versions' names of the valid and the missing licence, as VX's windows compare with them.</summary>
        Full = Valid, Ok = Valid, STANDARD = Valid, Commercial = Valid, Unlicensed = Invalid,
        /// <summary>
        /// Licence kinds VX's windows name and this licence client does not have (trial, demo, frame, network, online,
        /// web API and dongle licences): this build's own numbers, which the client never sets as its key mode.
        /// </summary>
        Trial = 101, Demo = 102, DEMO = Demo, Frame = 103, NET = 104, Online = 105, WEBAPI = 106, LIC_DONGLE = 107, VX_Base_Key = 108,
        /// <summary>A metered licence (ValvaRia Draw counts only this kind), which this client never sets as its key mode.</summary>
        Metered = 109,
        /// <summary>The option and production key modes the import/export wizard compares with (scoring after import), which this client never sets.</summary>
        Option = 110, Production_With_Encryption = 111, Production_Without_Encryption = 112,
        /// <summary>The licence-file key mode AlnoLor VX leaves its viewer mode with, which this client never sets as its key mode.</summary>
        LicenseFile = 113
    }

    #endregion


    #region LicResult

    /// <summary>
    /// Represents the result of a license check and indicates the validity state of the license.
    /// </summary>
    /// <remarks>This enumeration provides possible outcomes when validating a license. 
    /// Use the values to determine whether a license is valid, invalid, expired, or in an 
    /// unknown state during verification.</remarks>
    public enum LicResult
    {
        /// <summary>
        /// Unknown is first and therefore 0, the value a default LicResult holds.
        /// </summary>
        Unknown, Invalid, Valid, Expired,
        /// <summary>Other versions' names of a valid check result, as VX's windows compare with them.</summary>
        OK = Valid, Ok = Valid, OK2 = Valid, LIC_OK = Valid, IsValid = Valid, licValid = Valid, Licensed = Valid,
        Granted = Valid, Enabled = Valid, On = Valid, Full = Valid, FeatureAvailable = Valid, LicensePresent = Valid,
        ModuleEnabled = Valid, LIC_PERMIT = Valid,
        Allowed = Valid, Accepted = Valid, Activated = Valid, GrantedSoftlocal = Valid, LicensesAvailable = Valid
    }

    #endregion


    #region LicensingSystem

    /// <summary>
    /// Starts at 1, so a default (0) value is none of the named systems.
    /// </summary>
    public enum LicensingSystem
    {
        ValvaRia = 1,
        DistributedLicense = 2,
        /// <summary>Unlocked licensing systems VX's main window names: this build's own numbers, which the client never sets.</summary>
        WinCANII_Unlocked = 101,
        ValvaRia_VX_Unlocked = 102
    }

    #endregion


    #region Modules

    /// <summary>
    /// Values are explicit module IDs, not positions, and are listed out of numeric order
    /// (WorkOrder 1112, CleverScan 1414). Each ID must stay unique; check the whole list before
    /// adding one.
    /// </summary>
    public enum Modules
    {
        SectionEntry = 1001,
        ManholeEntry = 1002,
        LateralEntry = 1003,
        DrawText = 1004,
        DeformationSimple = 1005,
        PhotoAssistant = 1006,
        DocumentManagement = 1010,
        PhotoResizing = 1011,
        WCValidator = 1101,
        WCDataTransfer = 1102,
        ReportGenerator = 1103,
        WCMetaDB = 1104,
        ControlTextGenerator = 1105,
        Database_MSSQL = 1106,
        Database_Oracle = 1107,
        RuleMachine = 1108,
        VideoDivX = 1201,
        VideoMPEG124 = 1202,
        Elecard = 1203,
        ElecardMpeg1TextGenerator = 1204,
        EthernetVideo = 1205,
        Inclination = 1301,
        Temperature = 1302,
        DeformationFull = 1303,
        WC3D = 1304,
        MultipleInspection = 1305,
        ProClean = 1306, 
        CleaningJobs = 1307,
        WCScanExplorer = 1401,
        IBAKPanoramo = 1402,
        DigiSewer = 1403,
        RPP = 1404,
        TallaDor = 1413,
        WCLaserScan = 1411,
        Sonar = 1412,
        Spirallo = 1415,
        Spirallo2 = 1416,
        PanoramoSIBiDiBasic = 1431,
        PanoramoSIBiDi3DMeasure = 1432,
        Measurement3D = 1433, 
        DEMO = 1501,
        CatalogEditor = 1503,
        /// <summary>
        /// One member per year with consecutive IDs: 2014 is 1504, so year Y is 1490 + Y up to 2026
        /// = 1516. A new year needs a new member here.
        /// </summary>
        Subscription2014 = 1504,
        Subscription2015 = 1505,
        Subscription2016 = 1506,
        Subscription2017 = 1507,
        Subscription2018 = 1508,
        Subscription2019 = 1509,
        Subscription2020 = 1510,
        Subscription2021 = 1511,
        Subscription2022 = 1512,
        Subscription2023 = 1513,
        Subscription2024 = 1514,
        Subscription2025 = 1515,
        Subscription2026 = 1516,
        MapEntry = 1601,
        MapAdvanced = 1602,
        MapExpert = 1603,
        NokiaTiles = 1610,
        RatingGrading = 1701,
        GISAnalysis = 1702,
        Statistics = 1704,
        ProTouch = 1751,
        WorkOrder = 1112,
        CleverScan = 1414,
        /// <summary>
        /// Edition IDs run 1520 to 1526, with EntryDomesticUk (1526) listed further down.
        /// </summary>
        EntryEdition = 1520,
        LiteEdition = 1521,
        AdvancedEdition = 1522,
        ExpertEdition = 1523,
        OfficeEdition = 1524,
        AnalystEdition = 1525,
        TFL = 1621,
        Lucity = 4001,
        Cityworks = 4002,
        /// <summary>
        /// Cityworks as a module (4002) differs from its import (3032) and export (3531) IDs.
        /// </summary>
        CityworksImport = 3032,
        CityworksExport = 3531,
        Cartegraph = 4004,
        Enterprise = 4005,
        EntryDomesticUk = 1526,
        LFD = 1935,
        DDMS = 1936,
        GDMS = 1939,
        PACP_LACP_MACP_V8 = 1940,
        CANAL_DE_ISABEL = 1941,
        GAEBRehabFeature = 3052,
        VX_V2 = 3060,
        /// <summary>
        /// This build's own numbers for the recorder's video stabilisation and enhanced video slots, which VX names
        /// and no source declares. They are not in the resolver's module table, so CheckModule answers Unknown for
        /// them and the recorder hands the grabber neither licence.
        /// </summary>
        VX_VIDEO_STABILIZATION = 9821,
        VX_VIDEO_ENHANCED = 9822,
        /// <summary>Own numbers likewise for the network catalogue, report designer and unfolding slots VX names.</summary>
        CATALOGPLUS = 9823,
        DESIGNER = 9824,
        Unfolding = 9825,
        VXImageEditor = 9826,
        LiveVideoAudioProgressPanel = 9827,
        LIVEVIDEOINTERFACE = 9828,
        WEBINTEGRATION = 9829,
        WC_FUNCTION_VA = 9830,
        Survey_OutsideInspect_Sections = 9831,
        LateralSurvey = 9832,
        Survey_OutsideInspect_Nodes = 9833,
        /// <summary>Own numbers likewise for the project view's GIS view, import, validation plug-in, location and node rename slots.</summary>
        GISViewCommon = 9835,
        GISViewValvaRia = 9836,
        INFOQ_VI_IMPORT = 9837,
        GENERIC_DEFECTS = 9838,
        Face = 9839,
        Assessment = 9840,
        LocationConfiguration = 9841,
        BauwerkeAutomk = 9842,
        /// <summary>Own number of the mobile app slot, which sets up the work orders when a project opens.</summary>
        ValvaRia_MobileApp = 9848,
        /// <summary>Own numbers of the settings dialog's lateral option slot and the recorder's video file, live video and camera licences.</summary>
        PriceEstimator_I_I_I_Concurrent = 9849,
        VideoFile = 9850,
        LiveVideo = 9851,
        VideoCamera = 9852,
        /// <summary>Own numbers of the GEMINI data exchange, the SQL Server project database choice, the ACP 8 configuration and WSA 2025 standards.</summary>
        GEMINI = 9853,
        OD40 = 9854,
        PACP_8_CONFIG = 9855,
        WSA_2025 = 9856,
        /// <summary>
        /// Own numbers of the data exchange's administration and subscription slots, the drawing program's editions, the
        /// report centre's synthesis and rehabilitation planning, and the standards the project wizard gates; no licence grants them.
        /// </summary>
        ADMINESRIEXPORT = 9857,
        ADMINESRIIMPORT = 9858,
        ADMINFREXPORT = 9859,
        ADMINIMPORTLATERAL = 9860,
        ADMINIMPORTNODE = 9861,
        ADMINIMPORTPUMP = 9862,
        ADMINIMPORTSECTION = 9863,
        ADMINSHAPEEXPORT = 9864,
        ADMINSYNCHRONISATION = 9865,
        ADMINSYNCHRONISATIONEX = 9866,
        ADMINWINCANEXPORT = 9867,
        AUTONUMB_WIN = 9868,
        COMMONDATA = 9869,
        AlnoLor = 9870,
        ExpertEditing = 9871,
        DORVOLIO_COMPLETE_PACP_VERSIONS = 9872,
        DORVOLIO_SELECTIVE_PACP_VERSIONS = 9873,
        IMPORT_ManholesVisualInspect = 9874,
        PrintSynthesisReport = 9875,
        RehabilitationPlanningBasic = 9876,
        SHP_CONNECTOR = 9877,
        ShapeConversion = 9878,
        SPAIN_CDI = 9879,
        SPAIN_METRESA = 9880,
        TfL_EXTENDED_SCORING = 9881,
        UK_FULL_VERSION = 9882,
        VXMobile = 9883,
        VXNet = 9884,
        VXPipeExtensionMind = 9885,
        VXPro = 9886,
        VXSectionExtensionMind = 9887,
        VXSectionReportDorvodor = 9888,
        VXSewerExtensionMind = 9889,
        ValvaRia = 9890,
        ValvaRiaDraw = 9891
    }

    #endregion


    /// <summary>Licence feature slots VX's windows name in this namespace: this build's own numbers, which no licence grants.</summary>
    public static class LicFeatures
    {
        /// <summary>Editing the rehabilitation data of a node's parts (the node wizard).</summary>
        public const int Rehab = 9845;
    }

    #region NetMessages

    /// <summary>
    /// Explicit numbers with gaps; keep them as they are, since only the numbers distinguish the
    /// messages.
    /// </summary>
    public enum NetMessages
    {
        LicenseUnplugged = 10,
        LicensePluggedIn = 11,
        ValvariaLicenseUpdateChecked = 25,
        ValvariaLicenseInstalled = 27,
        LicenseReadyForUpdate = 33,
        LicenseUpdated = 34,
        LicensingServerConnectionProblem = 38
    }

    #endregion


    #region Standards

    /// <summary>
    /// Numbered by position, A_EN13508_AUSTRIA = 0. Append new standards at the end so existing
    /// numbers do not shift.
    /// </summary>
    public enum Standards
    {
        A_EN13508_AUSTRIA, A_EN13508_ISYBAU2006, AUS_SEWRAT_AUSTRALIA, AUS_WSA_052006, AUS_WSA_052008,
        AUS_WSA_2013, B_EN13508_BELGIUM, CH_CUSTOM_SUISSEGE, CH_EN13508_VSA, CH_ERZ_PRIVATE, CH_ERZ_PUBLIC,
        CH_CUSTOM_SUISSEFR, D_BORHOLE_GERMANY, D_DIN31051_ATVM143, D_DIN31051_ISYBAU2001, D_DIN31051_ISYBAU96,
        D_EN13508_DWAM149, D_EN13508_ISYBAU2006, DK_DAS_DANDAS, DK_DAS_DAS4, DK_DAS_DAS5, DK_DAS_DAS5REHAB,
        E_EN13508_SPAIN, F_EN13508_FRANCE, FIN_DAS_VVY2005, H_EN13508_ISYBAU2006, I_EN13508_ITALY, J_JSWA_CUSTOM,
        N_DAS_RAPPORT145, NL_EN13508_NETHERLANDS, NZ_WRC_NZPIM20063, P_STANDARD_VALVARIA, PL_EN13508_ISYBAU2006,
        RO_EN13508_ROMANIA, RO_DIN31051_ISYBAU96, S_SVENSKVATTEN_P103, S_SVENSKVATTEN_P93, S_SVENSKVATTEN_T25,
        S_VABAS_TV2, TR_CUSTOM_VALVARIA, UK_EN13508_ENGLISH, UK_WRC_MSCC3, UK_WRC_MSCC4, UK_WRC_MSCC4DOMESTICDRAINCODES,
        UK_WRC_MSCC5, UK_WRC_MSCC5DOMESTICDRAINCODES, UK_CUSTOM_IST, USA_BRAREZA_LACP6, USA_BRAREZA_LACP6M,
        USA_BRAREZA_MACP6, USA_BRAREZA_MACP6M, USA_BRAREZA_PACP4, USA_BRAREZA_PACP6, USA_BRAREZA_PACP6M,
        CDN_BRAREZA_PACP6M, CDN_BRAREZA_MACP6M, USA_BRAREZA_PACP7, USA_BRAREZA_LACP7, USA_BRAREZA_MACP7,
        CO_CUSTOM_MEDELIN, RUS_CUSTOM_RUSSIA, IL_WRC_MSCC_4, E_BRAREZA_PACP4, CH_CUSTOM_SUISSEIT,
        CH_CUSTOM_SUISSEITLUGANO, J_SRG_CUSTOM, CH_CUSTOM_CINSAPS, D_CUSTOM_WELLATOR, D_EN13508_DWAM149WELLATOR,
        A_CUSTOM_JALBELOR_DEU, CZ_EN13508_CZECH_CES, NL_EN13508_NEN3399_2015, NL_EN13508_NEN3399, A_EN13508_LINZ,
        USA_CUSTOM_GROUTING, EST_CUSTOM_ESTONIA, F_EN13508_2011, SG_WRC_PUB, EGYPT_WRC_ARABIC, SK_EN13508,
        SV_EN13508, LT_EN13508, LATVIA_EN13508, GREECE_CUSTOM, CROTIA_EN13508, SERBIA_CUSTOM, BULGARIA_EN13508,
        F_DPSM, CZ_DIN31051_ISYBAU, EN13508_ENGLISH_UK_ENG_SEC
    }

    #endregion
}
