/*
 * Holds every setting and caption a report run needs: target database handles, project, output
 * paths, date range, standards lists, per-report option objects and translated texts. Construction
 * runs a fixed chain in Init that clears the shared job cache, then fills environment, database,
 * project, standards, XML options and translations. GetDefaultJob keeps the project's default job
 * in static fields shared by all instances, and GetProjectDefaultStandard builds default standard
 * names from that job with GetStandardName. The selection properties OR together the Selected
 * flags of the option objects, and the template-column setters keep InspectionTemplateColumns in
 * step with the last list assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public partial class PrintSettings
    {
        #region Class variables

        /// <summary>
        /// Shared by all instances and reset by ClearCache. GetDefaultJob reuses it only for the
        /// ProjectDatabase that filled it.
        /// </summary>
        static Data.EF.JOB s_default_JOB;
        /// <summary>
        /// Kept apart from s_default_JOB so that a lookup which found no job at all is still
        /// cached; a null job with this flag set is returned as is, without querying again.
        /// </summary>
        static bool s_default_JOB_valid;
        /// <summary>
        /// Compared by reference in GetDefaultJob, so a different UserDatabase object triggers a
        /// fresh query even if it points at the same data.
        /// </summary>
        static UserDatabase s_default_JOB_database;

        /// <summary>
        /// No initializer, so it stays null until assigned.
        /// </summary>
        public CultureInfo ReportCulture;

        public int StartX;
        public int StartY;
        public int Width;
        public int Height;

        public CatalogHelper CatalogHelperSec;
        public CatalogHelper CatalogHelperNod;

        public LegendOfClassificationSettings LegendOfClassificationSettings;

        public TORLATIX.ValvaRia.Business.Project Project;
        public string ProjectRootFolder;

        bool m_setupIsSection;

        /// <summary>
        /// GetListOfStandards and GetDefaultJob run through this handle; GetListOfStandards skips
        /// its work when it is null, while GetDefaultJob dereferences it without a check.
        /// </summary>
        public UserDatabase ProjectDatabase;
        public MetaDatabase MetaDatabase;
        SystemDatabase m_systemDatabase;

        protected const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.PrintSettings";

        public string Report_Section;
        public string Report_Node;
        public string Report_Lateral;

        /// <summary>
        /// None of these caption strings has an initializer, so each is null until something
        /// assigns it; code that reads them must allow for null.
        /// </summary>
        public string ReportTitle_CoverPage;
        public string ReportTitle_TableOfContents;
        public string ReportTitle_ProjectInfomation;
        public string ReportTitle_ProjectPictures;
        public string ReportTitle_LegendSection;
        public string ReportTitle_LegendNode;
        public string ReportTitle_LegendLateral;
        public string ReportTitle_ProfileSection;
        public string ReportTitle_ProfileLateral;
        public string ReportTitle_ProfileNode;
        public string ReportTitle_SectionSummary;
        public string ReportTitle_ProjectSummary;
        public string ReportTitle_CleaningSummary;
        public string ReportTitle_LateralSummary;
        public string ReportTitle_SectionInspection;
        public string ReportTitle_SectionPictures;
        public string ReportTitle_SectionDrawings;
        public string ReportTitle_Inclination;
        public string ReportTitle_ZProfile;
        public string ReportTitle_Deformation;
        public string ReportTitle_Temperature;
        public string ReportTitle_SectionScanEx;
        public string ReportTitle_3D;
        public string ReportTitle_SectionSonarPictures;
        public string ReportTitle_SectionDocuments;
        public string ReportTitle_SectionPlannedMethod;
        public string ReportTitle_SectionRehab;
        public string ReportTitle_NodeInspection;
        public string ReportTitle_Node2DSketch;
        public string ReportTitle_NodePictures;
        public string ReportTitle_NodeDrawings;
        public string ReportTitle_NodeDocuments;
        public string ReportTitle_NodeUnfoldedView;
        public string ReportTitle_LateralInspection;
        public string ReportTitle_LateralPictues;
        public string ReportTitle_LateralDrawings;
        public string ReportTitle_LateralRehab;
        public string ReportTitle_LateralInclination;
        public string ReportTitle_LateralZProfile;
        public string ReportTitle_LateralDocuments;
        public string ReportTitle_Statistics;
        public string ReportTitle_StatMaterial;
        public string ReportTitle_StatInspected;
        public string ReportTitle_StatWaterProtectionZone;
        public string ReportTitle_StatProfile;
        public string ReportTitle_StatClassification;
        public string ReportTitle_StatSectionType;
        public string ReportTitle_StatWasteWaterType;
        public string ReportTitle_StatConstructionYear;
        public string ReportTitle_StatInfiltration;
        public string ReportTitle_Synthesis;
        public string ReportTitle_SynthesisSection;
        public string ReportTitle_WorkOrderPlannedMethod;
        public string ReportTitle_ScoringSummary;
        public string ReportTitle_BoreholeInspection;
        public string ReportTitle_OverviewWorkOrder;
        public string ReportTitle_SummaryPerMethodWorkOrder;
        public string ReportTitle_ScheduleOfServicesWorkOrder;
        public string ReportTitle_GroupsPerObjectWorkOrder;
        public string ReportTitle_ProcessesPerObjectWorkOrder;
        public string ReportTitle_VariantComparisonWorkOrder;
        public string ReportTitle_VerfahrenWorkOrder;
        public string ReportTitle_ProjectSummaryPerVariant;
        public string ReportTitle_WorkLog;

        /// <summary>
        /// Captions for the parts of a node report; like the titles above, null until assigned.
        /// </summary>
        public string ReportNode_Cover;
        public string ReportNode_Shaft;
        public string ReportNode_Chamber;
        public string ReportNode_Entries;
        public string ReportNode_Access;
        public string ReportNode_Benching;
        public string ReportNode_Channel;
        public string ReportNode_Taper;
        public string ReportNode_Invert;
        public string ReportNode_Observations;
        public string ReportNode_GeneralInformation;
        public string ReportNode_LowerZone;
        public string ReportNode_TopRings;
        public string ReportNode_Landing;
        public string ReportNode_ReducingSlab;
        public string ReportNode_Insert;
        public string ReportNode_Other;
        public string ReportNode_Seal;
        public string ReportNode_Valve;
        public string ReportNode_Trap;
        public string ReportNode_Bearing;
        public string ReportNode_GeneralInspectionInformation;
        public string ReportNode_Frame;
        public string ReportNode_Connections;

        /// <summary>
        /// Captions for project information fields, null until assigned.
        /// </summary>
        public string ReportProject_Project;
        public string ReportProject_Client;
        public string ReportProject_Contractor;
        public string ReportProject_Manager;
        public string ReportProject_Applicant;
        public string ReportProject_Authority;
        public string ReportProject_Study;
        public string ReportProject_Summary;
        public string ReportProject_DrawSymbolsLegend;

        /// <summary>
        /// Captions for inclination values, null until assigned.
        /// </summary>
        public string ReportInclination_Measured_Inc;
        public string ReportInclination_Required_Inc;
        public string ReportInclination_Class_A;
        public string ReportInclination_Class_B;
        public string ReportInclination_Class_C;
        public string ReportInclination_Fi;
        public string ReportInclination_Sack;
        public string ReportInclination_Start_altitude;
        public string ReportInclination_End_altitude;
        public string ReportInclination_Measured_Distance;
        public string ReportInclination_F_Pipe;
        public string ReportInclination_Pipe_Class;

        /// <summary>
        /// Captions for section and lateral totals and counts, null until assigned.
        /// </summary>
        public string ReportSection_All_Sections;
        public string ReportSection_All_Laterals;
        public string ReportSection_Sewer_Network_Total_Length;
        public string ReportSection_Lateral_Network_Total_Length;
        public string ReportSection_Sewer_Network_Inspected_Length;
        public string ReportSection_Lateral_Network_Inspected_Length;
        public string ReportSection_Sewer_Network_Not_Inspected_Length;
        public string ReportSection_Lateral_Network_Not_Inspected_Length;
        public string ReportSection_Total_Abandoned_Inspections;
        public string ReportSection_Total_Abandoned_Lateral_Inspections;
        public string ReportSection_Abandoned;
        public string ReportSection_Lateral;
        public string ReportSection_House_Connections_Total_Length;
        public string ReportSection_House_Connections_Inspected_Length;
        public string ReportSection_House_Connections_Not_Inspected_Length;
        public string ReportSection_Number_Of_Sections;
        public string ReportSection_Number_Of_Laterals;
        public string ReportSection_Number_Of_House_Connections;
        public string ReportSection_Number_Of_Photos;
        public string ReportSection_Number_Of_SectionInspecion_Photos;
        public string ReportSection_Number_Of_SectionInspecion_Videos;
        public string ReportSection_Number_Of_LateralInspecion_Photos;
        public string ReportSection_Number_Of_LateralInspecion_Videos;
        public string ReportSection_Number_Of_SectionInspecion_Scans;
        public string ReportSection_Number_Of_Section_Inclinations;
        public string ReportSection_Number_Of_Lateral_Inclinations;

        public string ReportLateral_Pieces;
        public string ReportLateral_MainSection;
        public string ReportLateral_MainNode;
        public string ReportLateral_Lateral;
        public string ReportLateral_Clock_Position;

        public string ReportProfile_Total;
        public string ReportObservation_Grade;
        public string ReportPage;
        public string ReportTitle_StatObservationSynthesis;
        public string ReportAbortEndOfPipe;

        public string ReportAbandonedInspectionsSec;
        public string ReportCompletedInspectionsSec;
        public string ReportCombinedInspectionsSec;
        public string ReportAbandonedInspectionsLat;
        public string ReportCompletedInspectionsLat;
        public string ReportCombinedInspectionsLat;
        public string ReportAbandonedInspectionsNode;
        public string ReportCompletedInspectionsNode;
        public string ReportCombinedInspectionsNode;

        /// <summary>
        /// Returned unchanged through the out parameters of CombineInspection_C_ObservationTexts.
        /// </summary>
        public string RemarkCombined;
        public string RemarkInspOtherSide;
        public string RemarkUninspected;

        public string MergeReportFiles;
        public string CreatePDF;

        /// <summary>
        /// The lists start empty rather than null, so callers can add to them at once.
        /// </summary>
        public List<string> PreviewFilesList = new List<string>();
        public List<string> PreviewFilesListPerObject = new List<string>();
        public List<string> PreviewFilesListPerObjectAll = new List<string>();
        public List<string> CoverFilesList = new List<string>();

        /// <summary>
        /// Starts at 1, but nextSequenceNumber increments before returning, so its first result is
        /// 2.
        /// </summary>
        public int SequenceNumber = 1;

        /// <summary>
        /// Paths default to an empty string rather than null.
        /// </summary>
        public string SourceReportPath = "";
        public string OutputReportPath = "";

        public string SourcePreviewPath = "";
        public string OutputPreviewPath = "";

        public string TemporaryPicturesPath = "";

        /// <summary>
        /// The default start and end span a very wide range, so no inspection is excluded until a
        /// narrower range is set.
        /// </summary>
        public DateTime DateInspectionStart = new DateTime(1900, 1, 1);
        public DateTime DateInspectionEnd = new DateTime(2099, 12, 31);

        public string Country = "";
        public string Language = "";

        /// <summary>
        /// Start empty; InitializeStandardLists, run through GetListOfStandards, is what fills
        /// them.
        /// </summary>
        public List<string> SecInspStandardList = new List<string>();
        public List<string> NodInspStandardList = new List<string>();
        public List<string> LatInspStandardList = new List<string>();

        /// <summary>
        /// Stay empty unless GetProjectDefaultStandard gets a non-empty name for the matching
        /// object type.
        /// </summary>
        public string DefaultSecInspStandard = "";
        public string DefaultNodInspStandard = "";
        public string DefaultLatInspStandard = "";

        /// <summary>
        /// Set by the constructor before Init runs, so every Init step can already read it.
        /// </summary>
        public Guid ProjectID = Guid.Empty;
        public string XmlOptionsPath = "";
        public string XmlLegendOptionsPath = "";

        /// <summary>
        /// Holds all assigned usrClasses from the report-xml.
        /// </summary>
        public List<UsrClassExt> UsrClasses = new List<UsrClassExt>();

        public string CalledFromForm = "";
        /// <summary>
        /// Starts empty; the list constructor replaces it only after Init has finished, so Init
        /// still sees this empty list.
        /// </summary>
        public List<MainObjectID> MainObjectIDs = new List<MainObjectID>();

        /// <summary>
        /// Every report has its own option instance, even where a type is reused (three
        /// OptionLegendOfClassification, several OptionSecLatNodPictures, seven OptionWorkOrder),
        /// so changing one report's options leaves the others alone.
        /// </summary>
        public PrintSettingsOptions.OptionGeneral OptGeneral = new PrintSettingsOptions.OptionGeneral();
        public OptionCoverPage OptCoverPage = new OptionCoverPage();
        public OptionTableOfContents OptTableOfContents = new OptionTableOfContents();
        public OptionProjectInformation OptProjectInformation = new OptionProjectInformation();
        public OptionProjectPictures OptProjectPictures = new OptionProjectPictures();
        public OptionLegendOfClassification OptLegendOfClassificationSection = new OptionLegendOfClassification();
        public OptionLegendOfClassification OptLegendOfClassificationNode = new OptionLegendOfClassification();
        public OptionLegendOfClassification OptLegendOfClassificationLateral = new OptionLegendOfClassification();
        public OptionProfileReport OptProfileSection = new OptionProfileReport();
        public OptionProfileReport OptProfileLateral = new OptionProfileReport();
        public OptionProfileReport OptProfileNode = new OptionProfileReport();
        public PrintSettingsOptions.OptionSummary OptSectionSummary = new PrintSettingsOptions.OptionSummary();
        public OptionProjectSummary OptProjectSummary = new OptionProjectSummary();
        public OptionProjectSummary OptCleaningSummary = new OptionProjectSummary();
        public PrintSettingsOptions.OptionSummary OptLateralSummary = new PrintSettingsOptions.OptionSummary();
        public PrintSettingsOptions.OptionInspectionCommon OptInspectionCommon = new PrintSettingsOptions.OptionInspectionCommon();
        public OptionSectionInspection OptSectionInspection = new OptionSectionInspection();
        public OptionSecLatNodPictures OptSectionPictures = new OptionSecLatNodPictures();
        public OptionSecLatRehab OptSectionRehab = new OptionSecLatRehab();
        public OptionSecLatNodPictures OptSectionDrawings = new OptionSecLatNodPictures();
        public OptionInclination OptSectionInclination = new OptionInclination();
        public OptionZProfile OptSectionZProfile = new OptionZProfile();
        public OptionTemperature OptSectionTemperature = new OptionTemperature();
        public OptionScanEx OptSectionScanEx = new OptionScanEx();
        public OptionSecSonarPictures OptSectionSonarPictures = new OptionSecSonarPictures();
        public OptionDocuments OptSectionDocuments = new OptionDocuments();
        public OptionNodeInspection OptNodeInspection = new OptionNodeInspection();
        public OptionNode2DSketch OptNode2DSketch = new OptionNode2DSketch();
        public OptionSecLatNodPictures OptNodePictures = new OptionSecLatNodPictures();
        public OptionSecLatNodPictures OptNodeDrawings = new OptionSecLatNodPictures();
        public OptionSecLatNodPictures OptNodeCleverScan = new OptionSecLatNodPictures();
        public OptionDocuments OptNodeDocuments = new OptionDocuments();
        /// <summary>
        /// Lateral inspection reuses the section inspection option type but has its own instance.
        /// </summary>
        public OptionSectionInspection OptLateralInspection = new OptionSectionInspection();
        public OptionSecLatNodPictures OptLateralPictures = new OptionSecLatNodPictures();
        public OptionSecLatRehab OptLateralRehab = new OptionSecLatRehab();
        public OptionInclination OptLateralInclination = new OptionInclination();
        public OptionZProfile OptLateralZProfile = new OptionZProfile();
        public OptionSecLatNodPictures OptLateralDrawings = new OptionSecLatNodPictures();
        public OptionDocuments OptLateralDocuments = new OptionDocuments();
        public PrintSettingsOptions.OptionWorkOrder OptOverviewWorkOrder = new PrintSettingsOptions.OptionWorkOrder();
        public PrintSettingsOptions.OptionWorkOrder OptSummaryPerMethodWorkOrder = new PrintSettingsOptions.OptionWorkOrder();
        public PrintSettingsOptions.OptionWorkOrder OptScheduleOfServicesWorkOrder = new PrintSettingsOptions.OptionWorkOrder();
        public PrintSettingsOptions.OptionWorkOrder OptGroupsPerObjectWorkOrder = new PrintSettingsOptions.OptionWorkOrder();
        public PrintSettingsOptions.OptionWorkOrder OptProcessesPerObjectWorkOrder = new PrintSettingsOptions.OptionWorkOrder();
        public PrintSettingsOptions.OptionWorkOrder OptVariantComparisonWorkOrder = new PrintSettingsOptions.OptionWorkOrder();
        public PrintSettingsOptions.OptionWorkOrder OptVerfahrenWorkOrder = new PrintSettingsOptions.OptionWorkOrder();
        public OptionStatistics OptStatisticsMaterial = new OptionStatistics();
        public OptionStatistics OptStatisticsInspected = new OptionStatistics();
        public OptionStatistics OptStatisticsWaterProtectionZone = new OptionStatistics();
        public OptionStatistics OptStatisticsProfile = new OptionStatistics();
        public OptionStatistics OptStatisticsClassification = new OptionStatistics();
        public OptionStatistics OptStatisticsSectionType = new OptionStatistics();
        public OptionStatistics OptStatisticsWasteWaterType = new OptionStatistics();
        public OptionStatistics OptStatisticsConstructionYear = new OptionStatistics();
        public OptionStatistics OptStatisticsSynthesisReport = new OptionStatistics();
        public OptionStatistics OptStatisticsInfiltration = new OptionStatistics();
        public OptionScoringSummary OptScoringSummary = new OptionScoringSummary();

        /// <summary>
        /// All template column arrays start empty rather than null, so they can be enumerated
        /// before any template is assigned.
        /// </summary>
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] ProjectTemplateColumns = new TORLATIX.ValvaRia.Data.EF.USRCOL[] { };
        TORLATIX.ValvaRia.Data.EF.USRCOL[] m_sectionTemplateColumns = new TORLATIX.ValvaRia.Data.EF.USRCOL[] { };
        TORLATIX.ValvaRia.Data.EF.USRCOL[] m_nodeTemplateColumns = new TORLATIX.ValvaRia.Data.EF.USRCOL[] { };
        TORLATIX.ValvaRia.Data.EF.USRCOL[] m_lateralTemplateColumns = new TORLATIX.ValvaRia.Data.EF.USRCOL[] { };
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] InspectionTemplateColumns = new TORLATIX.ValvaRia.Data.EF.USRCOL[] { };

        /// <summary>
        /// A HashSet with the default comparer, so membership checks are exact and case-sensitive.
        /// </summary>
        HashSet<string> m_pdfMode6Countries = new HashSet<string>() { "J", "CZ", "TR", "H", "HR", "PL", "SK", "SRB", "RO" };

        Guid m_setupTemplatePK = Guid.Empty;

        /// <summary>
        /// Empty strings until set.
        /// </summary>
        public string CommonResourcesPath = "";
        public string CommonDataRoot = "";
        public string CommonConfigPath = "";
        public string CommonReportsPath = "";

        /// <summary>
        /// holds paths to disclaimer advices etc.
        /// </summary>
        public static string DisclaimerDirectory
        {
            // Recomputed on every read from the application data root, so it follows any change to
            // that root.
            get { return Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.DataRoot, "Common", "Config", "Disclaimers"); }
        }

        #endregion Class variables

        #region Constructors

        /// <summary>
        /// Chains to the main constructor with no license callback, so all of Init runs before
        /// MainObjectIDs and CalledFromForm are assigned here.
        /// </summary>
        public PrintSettings(List<MainObjectID> objectList, string callFrom, Guid projectPk, UserDatabase projectDb, SystemDatabase sysDb, MetaDatabase metaDb, string projRootFolder)
            : this(projectPk, projectDb, sysDb, metaDb, projRootFolder, null)
        {
            MainObjectIDs = objectList;
            CalledFromForm = callFrom;
        }

        /// <summary>
        /// ProjectID is stored first because the Init chain that follows may depend on it.
        /// </summary>
        public PrintSettings(Guid projectPK, UserDatabase projectDb, SystemDatabase sysDb, MetaDatabase metaDb, string projRootFolder, Func<int, bool> hasLicenseFor = null)
        {
            ProjectID = projectPK;
            Init(projectDb, sysDb, metaDb, projRootFolder, hasLicenseFor);
        }

        /// <summary>
        /// The order matters: ClearCache runs first so a job cached by an earlier instance is
        /// dropped even when the same database object is reused. Database variables come before
        /// GetProject and GetListOfStandards, which run through ProjectDatabase. Translations come
        /// last, after the XML options are read. hasLicenseFor may be null and is passed on
        /// unchanged to ReadXmlOptions.
        /// </summary>
        protected void Init(UserDatabase projectDb, SystemDatabase sysDb, MetaDatabase metaDb, string projRootFolder, Func<int, bool> hasLicenseFor)
        {
            ClearCache();
            SetEnvironmentVariables();
            SetDatabaseVariables(projectDb, sysDb, metaDb, projRootFolder);
            GetProject();
            GetListOfStandards();
            ReadXmlOptions(hasLicenseFor);
            InitTranslation();
        }

        #endregion Constructors

        #region Convenience methods to access report settings

        /// <summary>
        /// Paper size of the output is A4
        /// </summary>
        public bool PaperA4
        {
            get
            {
                // When OptGeneral is null the page size counts as A4.
                return OptGeneral?.PaperA4 ?? true;
            }
            set
            {
                // The value is lost when OptGeneral is null, yet SetPrintingVariables still runs
                // afterwards.
                if (OptGeneral != null)
                {
                    OptGeneral.PaperA4 = value;
                }
                // Called on every assignment, even when the value does not change.
                SetPrintingVariables();
            }
        }

        /// <summary>
        /// True, if any node report (e.g. [Inspection Report], [Pictures], [Drawings], [2D Sketch] or [Infiltration test]) is selected.
        /// </summary>
        public bool OptNode_One_Selected { get { return OptNodeInspection.Selected || OptNodePictures.Selected || OptNodeDrawings.Selected || OptNode2DSketch.Selected || OptNodeCleverScan.Selected || OptLegendOfClassificationNode.Selected || OptProfileNode.Selected || OptStatisticsInfiltration.Selected; } }

        /// <summary>
        /// True, if any lateral report (e.g. [Lateral Inspection], [Pictures] or [Drawings]) is selected.
        /// </summary>
        public bool OptLateral_One_Selected { get { return OptLateralInspection.Selected || OptLateralPictures.Selected || OptLateralDrawings.Selected || OptLegendOfClassificationLateral.Selected || OptProfileLateral.Selected || OptLateralSummary.Selected || OptStatisticsInfiltration.Selected || OptLateralInclination.Selected || OptLateralZProfile.Selected; } }

        /// <summary>
        /// Any section-report (e.g. [Inspection Report], [Summary Report], [Pictures], [Drawigns], [Sonar Scan], [Clever Scan] etc.) is selected
        /// </summary>
        public bool OptSection_One_Selected
        {
            get
            {
                // OptStatisticsInfiltration is also ORed into the node and lateral checks.
                return OptSectionInspection.Selected
                    || OptSectionPictures.Selected
                    || OptSectionRehab.Selected || OptSectionDrawings.Selected
                    || OptSectionInclination.Selected
                    || OptSectionZProfile.Selected
                    || OptSectionTemperature.Selected
                    || OptLegendOfClassificationSection.Selected
                    || OptProfileSection.Selected || OptSectionSummary.Selected || OptSectionScanEx.Selected || OptSectionSonarPictures.Selected || OptStatisticsInfiltration.Selected || OptSectionDocuments.Selected;
            }
        }

        /// <summary>
        /// true, if the reports are created as PDF documents per object
        /// </summary>
        public bool PDFperObject
        {
            get
            {
                // All three flags of OptGeneral must be true; OptGeneral is read without the null
                // check PaperA4 uses. The per inspection and per job variants below follow the
                // same pattern with their own flag.
                return OptGeneral.CreateDocument == true && OptGeneral.DocumentPerObject == true && OptGeneral.DocumentPDF == true;
            }
        }

        /// <summary>
        /// true, if the reports are created as PDF documents per inspection
        /// </summary>
        public bool PDFperInspection
        {
            get
            {
                return OptGeneral.CreateDocument == true && OptGeneral.DocumentPerInspection == true && OptGeneral.DocumentPDF == true;
            }
        }

        /// <summary>
        /// true, if the reports are created as PDF documents per job
        /// </summary>
        public bool PDFperJob
        {
            get
            {
                return OptGeneral.CreateDocument == true && OptGeneral.DocumentPerJob == true && OptGeneral.DocumentPDF == true;
            }
        }

        #endregion Convenience methods to access report settings

        #region properties

        /// <summary>
        /// Auto properties with no initializer: false, null and 0 until set.
        /// </summary>
        public bool PrintRangeUseRowNumber { get; set; }

        public string FinalPreviewFile { get; set; }

        public int NumberOfReportsCreated { get; set; }

        /// <summary>
        /// Getter/Setter of the list of section-template columns
        /// </summary>
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] SectionTemplateColumns
        {
            get
            {
                return m_sectionTemplateColumns;
            }
            set
            {
                // The array reference is stored, not copied, and InspectionTemplateColumns is
                // pointed at the same array. If section columns and then node columns are
                // assigned, InspectionTemplateColumns holds the node array.
                m_sectionTemplateColumns = value;
                InspectionTemplateColumns = value;
            }
        }

        /// <summary>
        /// Getter/Setter of the list of node-template columns
        /// </summary>
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] NodeTemplateColumns
        {
            get
            {
                return m_nodeTemplateColumns;
            }
            set
            {
                // As with sections, the last template column list assigned, of any kind, becomes
                // InspectionTemplateColumns.
                m_nodeTemplateColumns = value;
                InspectionTemplateColumns = value;
            }
        }

        /// <summary>
        /// Getter/Setter of the list of lateral-template columns
        /// </summary>
        public TORLATIX.ValvaRia.Data.EF.USRCOL[] LateralTemplateColumns
        {
            get
            {
                return m_lateralTemplateColumns;
            }
            set
            {
                // Lateral columns also replace InspectionTemplateColumns, so the order of
                // assignment decides which list it holds.
                m_lateralTemplateColumns = value;
                InspectionTemplateColumns = value;
            }
        }

        /// <summary>
        /// List of USRSYMBOL (and') USRVSYMBOL related to the used fieldcodes
        /// </summary>
        protected USRSYMBOL[] NodeSymbolListByField { get; set; }
        /// <summary>
        /// List of USRSYMBOL (and') USRVSYMBOL related to the used object-codes
        /// </summary>
        public USRSYMBOL[] NodeSymbolListByObscode { get; set; }
        /// <summary>
        /// List of USRSYMBOL (and') USRVSYMBOL related to the used observation-codes
        /// </summary>
        public USRSYMBOL[] ObsSymbolListByObscode { get; set; }

        /// <summary>
        /// Some reports must be handled for sections in a different way, than for nodes
        /// </summary>
        public bool IsStrang { get; set; }

        /// <summary>
        /// Node-inspection contains observation-groups (should not be used for sections)
        /// </summary>
        public bool HasGroup { get; set; }

        /// <summary>
        /// Measurement-unit of the project
        /// </summary>
        public string ProjectUnit { get; set; }

        public V9FileStructure FileStructure { get; set; }

        /// <summary>
        /// Currently assigned node-template
        /// </summary>
        public Guid? TemplateNodPk { get; set; }

        /// <summary>
        /// Currently assigned lateral-template
        /// </summary>
        public Guid? TemplateLatPk { get; set; }

        /// <summary>
        /// Currently assigned section-template
        /// </summary>
        public Guid? TemplateSecPk { get; set; }

        /// <summary>
        /// Currently assigned project-template
        /// </summary>
        public Guid? TemplatePrjPk { get; set; }

        public SystemDatabase SystemDatabase
        {
            get
            {
                return m_systemDatabase;
            }
            set
            {
                // Stored before the null check, so assigning null clears the field.
                m_systemDatabase = value;

                if (value != null)
                {
                    var wcUserConnectionInfo = new ConnectionInfo(m_systemDatabase.Connector.InformationEx, "WCUSER");
                    var wcUserConnection = new DataConnector(new DataConnector(wcUserConnectionInfo), "WCUSER", true);
                }
            }
        }

        #endregion properties

        #region Helper Methods

        /// <summary>
        /// Resets the shared job cache for all instances. The next GetDefaultJob call then queries
        /// the database again.
        /// </summary>
        public static void ClearCache()
        {
            s_default_JOB = null;
            s_default_JOB_valid = false;
            s_default_JOB_database = null;
        }

        /// <summary>
        /// Returns the cached job only when the cache is valid and was filled from this same
        /// ProjectDatabase object. Otherwise it queries the default jobs. If that list is empty it
        /// falls back to SelectFirstJob, whose result, possibly null, is cached as well. A second
        /// instance with another database object therefore overwrites the cache for every instance.
        /// </summary>
        public Data.EF.JOB GetDefaultJob()
        {
            if (s_default_JOB_valid && ReferenceEquals(s_default_JOB_database, ProjectDatabase))
            {
                return s_default_JOB;
            }

            List<Data.EF.JOB> jobs = ProjectDatabase.ExecuteFunc<List<Data.EF.JOB>>(SelectDefaultJobs);
            // With two default jobs found, the first one in the returned order is used;
            // SelectFirstJob is queried only when none are found.
            s_default_JOB = jobs.Any() ? jobs.First() : ProjectDatabase.ExecuteFunc<Data.EF.JOB>(SelectFirstJob);
            s_default_JOB_valid = true;
            s_default_JOB_database = ProjectDatabase;
            return s_default_JOB;
        }

        /// <summary>
        /// Increments first, then returns. Starting from 1, calls return 2, 3 and so on. If the
        /// counter ever drops below 1, for example after wrapping past int.MaxValue in an unchecked
        /// context or being set to zero or less, it restarts at 1.
        /// </summary>
        public int nextSequenceNumber()
        {
            SequenceNumber++;
            if (SequenceNumber < 1)
            {
                SequenceNumber = 1;
            }
            return SequenceNumber;
        }

        /// <summary>
        /// Does nothing when ProjectDatabase is null, because of the null-conditional call;
        /// otherwise InitializeStandardLists runs through the database's ExecuteAction.
        /// </summary>
        public void GetListOfStandards()
        {
            ProjectDatabase?.ExecuteAction(InitializeStandardLists);
        }

        /// <summary>
        /// Runs cmdText on con and appends the reader's rows to table. The command is disposed when
        /// the using block ends.
        /// </summary>
        public void ReadToDataTable(DataTable table, IDbConnection con, string cmdText)
        {
            using (IDbCommand command = con.CreateCommand())
            {
                command.CommandText = cmdText;
                // BeginLoadData switches off notifications, index maintenance and constraints
                // during the bulk load. EndLoadData switches them back on and can throw if the
                // loaded rows break a constraint.
                table.BeginLoadData();
                table.Load(command.ExecuteReader());
                table.EndLoadData();
            }
        }

        /// <summary>
        /// Builds a name of the form Country_Language_catalogName_templateKey. With Country "A",
        /// Language "b", catalog "C" and key "D" the result is "A_b_C_D". It returns an empty
        /// string if either lookup finds nothing or yields an empty value. Empty Country or
        /// Language are joined as they are, giving for example "__C_D".
        /// </summary>
        public string GetStandardName(Guid templatePK, Guid catalogPK)
        {
            string templateKey = "";
            string catalogName = "";

            // The template is looked up by id in the provider's TemplateFiles; when several match,
            // the first one is taken.
            AssignedTemplateCatalog assignedTemplate = TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(tpl => tpl.TemplateId == templatePK);
            if (assignedTemplate != null)
            {
                templateKey = CoreLib.DataField(assignedTemplate.TemplateKey);
            }

            // A missing catalog header gives an empty string instead of null, so the check below
            // can compare with "".
            catalogName = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(catHeader => catHeader.CAT_PK == catalogPK)?.CatalogName ?? string.Empty;

            if (templateKey == "" || catalogName == "")
            {
                return "";
            }

            return string.Join("_", new string[] { Country, Language, catalogName, templateKey });
        }

        /// <summary>
        /// Resolves section, node and lateral defaults separately from the default job's template
        /// and catalog references. A default is overwritten only when a name was built, so an
        /// earlier value, or the initial empty string, survives a failed lookup. Without a default
        /// job nothing changes.
        /// </summary>
        protected void GetProjectDefaultStandard()
        {
            Data.EF.JOB defaultJob = GetDefaultJob();
            if (defaultJob == null)
            {
                return;
            }

            Guid templatePK = CoreLib.DataField(defaultJob.JOB_DefSectionTpl_REF);
            Guid catalogPK = CoreLib.DataField(defaultJob.JOB_DefSectionCat_REF);
            string standardName = GetStandardName(templatePK, catalogPK);
            if (standardName != "")
            {
                DefaultSecInspStandard = standardName;
            }

            templatePK = CoreLib.DataField(defaultJob.JOB_DefNodeTpl_REF);
            catalogPK = CoreLib.DataField(defaultJob.JOB_DefNodeCat_REF);
            standardName = GetStandardName(templatePK, catalogPK);
            if (standardName != "")
            {
                DefaultNodInspStandard = standardName;
            }

            templatePK = CoreLib.DataField(defaultJob.JOB_DefLateralTpl_REF);
            catalogPK = CoreLib.DataField(defaultJob.JOB_DefLateralCat_REF);
            standardName = GetStandardName(templatePK, catalogPK);
            if (standardName != "")
            {
                DefaultLatInspStandard = standardName;
            }
        }

        /// <summary>
        /// Hands the three remark texts out through out parameters without changing them; any field
        /// still null is passed on as null.
        /// </summary>
        public void CombineInspection_C_ObservationTexts(out string remarkCombined, out string remarkInspOtherSide, out string remarkUninspected)
        {
            remarkCombined = RemarkCombined;
            remarkInspOtherSide = RemarkInspOtherSide;
            remarkUninspected = RemarkUninspected;
        }

        #endregion Helper Methods
    }
}
