/*
 * Fills the caption fields of PrintSettings with localized texts by calling Core.Translation.Txt
 * once per field, passing CLASS_NAME, a lookup key and an English text. Two captions are read
 * first, in whatever language Core.Translation has active at call time. When both Language and
 * Country are set, the method switches Core.Translation to a language code built from them, reads
 * all report captions in that language, and switches back at the end. The fields are plain
 * assignments, so each call to InitTranslation overwrites every caption read here with a fresh
 * lookup.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public partial class PrintSettings
    {
        /// <summary>
        /// Set Language and Country before calling this, because they are only read once, at the
        /// switch. Calling it again after changing them re-reads every caption below in the new
        /// language. The order of the blocks matters: the two captions above the switch and the
        /// report captions below it can end up in different languages.
        /// </summary>
        public void InitTranslation()
        {
            // Both calls run before any language switch, so these two captions follow the language
            // active when InitTranslation is called, not the report's Language and Country. Moving
            // them below the switch would change which language they appear in.
            MergeReportFiles = Core.Translation.Txt(CLASS_NAME, "MergeReportFiles", "Merge report files");
            CreatePDF = Core.Translation.Txt(CLASS_NAME, "CreatePDF", "Create PDF");

            // The switch needs both values. If either is null or empty, no switch happens and
            // every caption below is read in the current language. For example, Language "GER"
            // with an empty Country leaves the language unchanged for the whole method.
            if (!String.IsNullOrEmpty(Language) && !String.IsNullOrEmpty(Country))
            {
                var lang = Language;

                // The comparison is an exact, case-sensitive string match, so only "FRE" is
                // rewritten to "FRA". "fre" or "Fre" passes through unchanged. Every other code is
                // used exactly as stored in Language.
                if (lang == "FRE")
                    lang = "FRA";

                // The code is the language part and Country joined by an underscore, with Country
                // appended as it is. For example, Language "FRE" and Country "CH" give "FRA_CH",
                // and Language "ENG" and Country "GB" give "ENG_GB". The switch is made on
                // Core.Translation itself rather than passed to each Txt call, so it applies to
                // every Txt call until the switch back.
                Core.Translation.ChangeLanguage(lang + "_" + Country);
            }

            // From here on, each caption is read in the switched language whenever the condition
            // above held. These three short words are captions for the three object kinds that the
            // report titles below are grouped by.
            Report_Section = Core.Translation.Txt(CLASS_NAME, "ReportSection", "Section");
            Report_Node = Core.Translation.Txt(CLASS_NAME, "ReportNode", "Node");
            Report_Lateral = Core.Translation.Txt(CLASS_NAME, "ReportLateral", "Lateral");

            // Report titles, one field per report type. The lookup uses the key string, not the
            // field name, and the two can differ. ReportTitle_ProjectInfomation, for instance, is
            // read with the key "ReportProjectInformation", so renaming a field leaves its
            // translation untouched.
            ReportTitle_CoverPage = Core.Translation.Txt(CLASS_NAME, "ReportCoverPage", "Cover Page");
            ReportTitle_TableOfContents = Core.Translation.Txt(CLASS_NAME, "ReportTableOfContents", "Table of Contents");
            ReportTitle_ProjectInfomation = Core.Translation.Txt(CLASS_NAME, "ReportProjectInformation", "Project Information");
            ReportTitle_ProjectPictures = Core.Translation.Txt(CLASS_NAME, "ReportProjectPictures", "Project Pictures");
            ReportTitle_LegendSection = Core.Translation.Txt(CLASS_NAME, "ReportLegendOfClassificationSection", "Legend of Classification (Section)");
            ReportTitle_LegendNode = Core.Translation.Txt(CLASS_NAME, "ReportLegendOfClassificationNode", "Legend of Classification (Node)");
            ReportTitle_LegendLateral = Core.Translation.Txt(CLASS_NAME, "ReportLegendOfClassificationLateral", "Legend of Classification (Lateral)");
            // The profile titles are read in the order section, lateral, node, while the field
            // names follow the same pattern as the keys. Only the key decides which text a field
            // gets, so the order of these lines has no effect on the result.
            ReportTitle_ProfileSection = Core.Translation.Txt(CLASS_NAME, "ReportProfileSection", "Section Profile");
            ReportTitle_ProfileLateral = Core.Translation.Txt(CLASS_NAME, "ReportProfileLateral", "Lateral Profile");
            ReportTitle_ProfileNode = Core.Translation.Txt(CLASS_NAME, "ReportProfileNode", "Node Profile");
            ReportTitle_SectionSummary = Core.Translation.Txt(CLASS_NAME, "ReportSectionSummary", "Section Summary");
            ReportTitle_ProjectSummary = Core.Translation.Txt(CLASS_NAME, "ReportProjectSummary", "Project Summary");
            ReportTitle_CleaningSummary = Core.Translation.Txt(CLASS_NAME, "ReportCleaningSummary", "Cleaning Summary");
            ReportTitle_LateralSummary = Core.Translation.Txt(CLASS_NAME, "ReportLateralSummary", "Lateral Summary");
            ReportTitle_SectionInspection = Core.Translation.Txt(CLASS_NAME, "ReportSectionInspection", "Section Inspection");
            ReportTitle_SectionPictures = Core.Translation.Txt(CLASS_NAME, "ReportSectionPictures", "Section Pictures");
            ReportTitle_SectionDrawings = Core.Translation.Txt(CLASS_NAME, "ReportSectionDrawings", "Section Drawings");

            // Titles for measurement-based section reports. Their keys do not all follow one
            // pattern: inclination and Z profile use "ReportSection...", while deformation and
            // temperature use "Report..." directly. A translation entry must match the key exactly
            // as written here.
            ReportTitle_Inclination = Core.Translation.Txt(CLASS_NAME, "ReportSectionInclination", "Section Inclination");
            ReportTitle_ZProfile = Core.Translation.Txt(CLASS_NAME, "ReportSectionZProfile", "Section Z Profile");
            ReportTitle_Deformation = Core.Translation.Txt(CLASS_NAME, "ReportDeformation", "Section Deformation");
            ReportTitle_Temperature = Core.Translation.Txt(CLASS_NAME, "ReportTemperature", "Section Temperature");

            // The third argument for the 3D title is kept exactly as written. A translation entry
            // for "Report3D" decides what is shown in other languages.
            ReportTitle_SectionScanEx = Core.Translation.Txt(CLASS_NAME, "ReportSectionScanEx", "ScanExplorer Overview");
            ReportTitle_3D = Core.Translation.Txt(CLASS_NAME, "Report3D", "AlnoLor");

            // Titles for the remaining section reports and then the node reports. Each line sets
            // one field independently, so a missing translation for one key affects only that
            // caption.
            ReportTitle_SectionSonarPictures = Core.Translation.Txt(CLASS_NAME, "ReportSectionSonarPictures", "Sonar Pictures");
            ReportTitle_SectionDocuments = Core.Translation.Txt(CLASS_NAME, "ReportSectionDocuments", "Section Documents");
            ReportTitle_SectionPlannedMethod = Core.Translation.Txt(CLASS_NAME, "ReportSectionPlannedMethod", "Planned Method");
            ReportTitle_SectionRehab = Core.Translation.Txt(CLASS_NAME, "ReportSectionRehab", "Section Rehab");
            ReportTitle_NodeInspection = Core.Translation.Txt(CLASS_NAME, "ReportNodeInspection", "Node Inspection");
            ReportTitle_Node2DSketch = Core.Translation.Txt(CLASS_NAME, "ReportNode2DSketch", "Node 2D Sketch");
            ReportTitle_NodePictures = Core.Translation.Txt(CLASS_NAME, "ReportNodePictures", "Node Pictures");
            ReportTitle_NodeDrawings = Core.Translation.Txt(CLASS_NAME, "ReportNodeDrawings", "Node Drawings");
            ReportTitle_NodeDocuments = Core.Translation.Txt(CLASS_NAME, "ReportNodeDocuments", "Node Documents");
            // This key is "NodeUnfoldedView", without the "Report" prefix its neighbours use. The
            // same is true of "LateralRehab" a few lines below. Translation tables must carry
            // these keys exactly as written, or the lookup for them will not match.
            ReportTitle_NodeUnfoldedView = Core.Translation.Txt(CLASS_NAME, "NodeUnfoldedView", "Unfolded View");
            ReportTitle_LateralInspection = Core.Translation.Txt(CLASS_NAME, "ReportLateralInspection", "Lateral Inspection");
            // The field ReportTitle_LateralPictues is read with the correctly spelled key
            // "ReportLateralPictures", so translations are stored under the key's spelling.
            ReportTitle_LateralPictues = Core.Translation.Txt(CLASS_NAME, "ReportLateralPictures", "Lateral Pictures");
            ReportTitle_LateralDrawings = Core.Translation.Txt(CLASS_NAME, "ReportLateralDrawings", "Lateral Drawings");
            ReportTitle_LateralRehab = Core.Translation.Txt(CLASS_NAME, "LateralRehab", "Lateral Rehab");

            // The lateral counterparts of the section inclination and Z profile titles use their
            // own keys, so section and lateral titles can be translated differently.
            ReportTitle_LateralInclination = Core.Translation.Txt(CLASS_NAME, "ReportLateralInclination", "Lateral Inclination");
            ReportTitle_LateralZProfile = Core.Translation.Txt(CLASS_NAME, "ReportLateralZProfile", "Lateral Z Profile");

            ReportTitle_LateralDocuments = Core.Translation.Txt(CLASS_NAME, "ReportLateralDocuments", "Lateral Documents");

            // Titles for the statistical reports. Every key in this block starts with
            // "ReportStatistics", including the two synthesis titles at the end, even though their
            // fields are named ReportTitle_Synthesis and ReportTitle_SynthesisSection.
            ReportTitle_Statistics = Core.Translation.Txt(CLASS_NAME, "ReportStatistics", "Statistical");
            ReportTitle_StatMaterial = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsMaterial", "Material Distribution");
            ReportTitle_StatInspected = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsInspected", "Inspection status");
            ReportTitle_StatWaterProtectionZone = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsWaterProtectionZone", "Water Protection Zone Distribution");
            ReportTitle_StatProfile = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsProfile", "Profile Distribution");
            ReportTitle_StatClassification = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsClassification", "Defect Classification Statistics");
            ReportTitle_StatSectionType = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsSectionType", "Section Type Distribution");
            ReportTitle_StatWasteWaterType = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsWasteWaterType", "Statistics on Waste Water Type");
            ReportTitle_StatConstructionYear = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsConstructionYear", "Construction Year Decades");
            ReportTitle_StatInfiltration = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsInfiltration", "Infiltration");
            ReportTitle_Synthesis = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsSynthesis", "Synthesis report");
            ReportTitle_SynthesisSection = Core.Translation.Txt(CLASS_NAME, "ReportStatisticsSectionSynthesis", "Section Synthesis report");

            // Titles for the work-order reports. Most keys here end in "WorkOrder";
            // ReportProjectSummaryPerVariant and ReportWorkLog sit in the same block but use plain
            // keys.
            ReportTitle_WorkOrderPlannedMethod = Core.Translation.Txt(CLASS_NAME, "ReportWorkOrderPlannedMethod", "Aufmassblatt");
            ReportTitle_ScoringSummary = Core.Translation.Txt(CLASS_NAME, "ReportScoringSummary", "Scoring Summary");
            ReportTitle_BoreholeInspection = Core.Translation.Txt(CLASS_NAME, "ReportBoreholeInspection", "Borehole Inspection");
            ReportTitle_OverviewWorkOrder = Core.Translation.Txt(CLASS_NAME, "ReportOverviewWorkOrder", "Overview");
            ReportTitle_SummaryPerMethodWorkOrder = Core.Translation.Txt(CLASS_NAME, "ReportSummaryPerMethodWorkOrder", "Summary Per Method");
            ReportTitle_ScheduleOfServicesWorkOrder = Core.Translation.Txt(CLASS_NAME, "ReportScheduleOfServicesWorkOrder", "Schedule of Services");
            ReportTitle_GroupsPerObjectWorkOrder = Core.Translation.Txt(CLASS_NAME, "ReportGroupsPerObjectWorkOrder", "Groups Per Object");
            ReportTitle_ProcessesPerObjectWorkOrder = Core.Translation.Txt(CLASS_NAME, "ReportProcessesPerObjectWorkOrder", "Processes Per Object");
            ReportTitle_VariantComparisonWorkOrder = Core.Translation.Txt(CLASS_NAME, "ReportVariantComparisonWorkOrder", "Variant Comparison");
            ReportTitle_VerfahrenWorkOrder = Core.Translation.Txt(CLASS_NAME, "ReportVerfahrenWorkOrder", "Method Report");
            ReportTitle_ProjectSummaryPerVariant = Core.Translation.Txt(CLASS_NAME, "ReportProjectSummaryPerVariant", "Project Summary Per Variant");
            ReportTitle_WorkLog = Core.Translation.Txt(CLASS_NAME, "ReportWorkLog", "Work Log");


            // Captions for the parts of a node, all read with keys in the "Report_Node_" form.
            // Fields are named "ReportNode_", so the key spelling has an extra underscore compared
            // with the field.
            ReportNode_Cover = Core.Translation.Txt(CLASS_NAME, "Report_Node_Cover", "Cover");
            ReportNode_Shaft = Core.Translation.Txt(CLASS_NAME, "Report_Node_Shaft", "Shaft");
            ReportNode_Chamber = Core.Translation.Txt(CLASS_NAME, "Report_Node_Chamber", "Chamber");
            ReportNode_Entries = Core.Translation.Txt(CLASS_NAME, "Report_Node_Entries", "Entries (In-Outlets)");
            ReportNode_Access = Core.Translation.Txt(CLASS_NAME, "Report_Node_Access", "Access");
            ReportNode_Benching = Core.Translation.Txt(CLASS_NAME, "Report_Node_Benching", "Benching");
            ReportNode_Channel = Core.Translation.Txt(CLASS_NAME, "Report_Node_Channel", "Channel");
            ReportNode_Taper = Core.Translation.Txt(CLASS_NAME, "Report_Node_Taper", "Taper");
            ReportNode_Invert = Core.Translation.Txt(CLASS_NAME, "Report_Node_Invert", "Invert");
            ReportNode_Observations = Core.Translation.Txt(CLASS_NAME, "Report_Node_Observations", "Observations");
            ReportNode_GeneralInformation = Core.Translation.Txt(CLASS_NAME, "Report_Node_GeneralInformation", "General Information");
            ReportNode_LowerZone = Core.Translation.Txt(CLASS_NAME, "Report_Node_LowerZone", "Lower Zone");
            ReportNode_TopRings = Core.Translation.Txt(CLASS_NAME, "Report_Node_TopRings", "Top Rings");
            ReportNode_Landing = Core.Translation.Txt(CLASS_NAME, "Report_Node_Landing", "Landing");
            ReportNode_ReducingSlab = Core.Translation.Txt(CLASS_NAME, "Report_Node_ReducingSlab", "Reducing Slab");
            ReportNode_Insert = Core.Translation.Txt(CLASS_NAME, "Report_Node_Insert", "Insert");
            ReportNode_Other = Core.Translation.Txt(CLASS_NAME, "Report_Node_Other", "Other");
            ReportNode_Seal = Core.Translation.Txt(CLASS_NAME, "Report_Node_Seal", "Seal");
            ReportNode_Valve = Core.Translation.Txt(CLASS_NAME, "Report_Node_Valve", "Valve");
            ReportNode_Trap = Core.Translation.Txt(CLASS_NAME, "Report_Node_Trap", "Trap");
            ReportNode_Bearing = Core.Translation.Txt(CLASS_NAME, "Report_Node_Bearing", "Bearing");
            ReportNode_GeneralInspectionInformation = Core.Translation.Txt(CLASS_NAME, "Report_Node_GeneralInspectionInformation", "General Inspection Information");
            ReportNode_Frame = Core.Translation.Txt(CLASS_NAME, "Report_Node_Frame", "Frame");
            ReportNode_Connections = Core.Translation.Txt(CLASS_NAME, "Report_Node_Connections", "Connections");
            // Project captions. The first six keys use "Report_Project_", while the last three use
            // "ReportProject_" without the underscore. This matters when adding entries to a
            // translation table.
            ReportProject_Project = Core.Translation.Txt(CLASS_NAME, "Report_Project_Project", "Project");
            ReportProject_Client = Core.Translation.Txt(CLASS_NAME, "Report_Project_Client", "Client");
            ReportProject_Contractor = Core.Translation.Txt(CLASS_NAME, "Report_Project_Contractor", "Contractor");
            ReportProject_Manager = Core.Translation.Txt(CLASS_NAME, "Report_Project_Manager", "Manager");
            ReportProject_Applicant = Core.Translation.Txt(CLASS_NAME, "Report_Project_Applicant", "Applicant");
            ReportProject_Authority = Core.Translation.Txt(CLASS_NAME, "Report_Project_Authority", "Entreprise T.P.");
            ReportProject_Study = Core.Translation.Txt(CLASS_NAME, "ReportProject_Study", "Study");
            ReportProject_Summary = Core.Translation.Txt(CLASS_NAME, "ReportProject_Summary", "Summary");
            ReportProject_DrawSymbolsLegend = Core.Translation.Txt(CLASS_NAME, "ReportProject_DrawSymbolsLegend", "ValvaRia Draw Symbols Legend");
            // Captions for the inclination report, read with keys in the "Report_Inclination_"
            // form that mirror the field names.
            ReportInclination_Measured_Inc = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Measured_Inc", "Measured Inc");
            ReportInclination_Required_Inc = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Required_Inc", "Required Inc");
            ReportInclination_Class_A = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Class_A", "Class A");
            ReportInclination_Class_B = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Class_B", "Class B");
            ReportInclination_Class_C = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Class_C", "Class C");
            ReportInclination_Fi = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Fi", "Fi");
            ReportInclination_Sack = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Sack", "Sack");
            ReportInclination_Start_altitude = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Start_altitude", "Start altitude");
            ReportInclination_End_altitude = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_End_altitude", "End altitude");
            ReportInclination_Measured_Distance = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Measured_Distance", "Measured Distance");
            ReportInclination_F_Pipe = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_F_Pipe", "F-pipe");
            ReportInclination_Pipe_Class = Core.Translation.Txt(CLASS_NAME, "Report_Inclination_Pipe_Class", "Pipe-class");
            // Captions for the network totals. Most come in sewer and lateral pairs, and some in a
            // third form for house connections. Each pair uses separate keys, so the sewer and
            // lateral wording can differ in a translation.
            ReportSection_All_Sections = Core.Translation.Txt(CLASS_NAME, "Report_Section_All_Sections", "All Sections");
            ReportSection_All_Laterals = Core.Translation.Txt(CLASS_NAME, "Report_Section_All_Laterals", "All Laterals");
            ReportSection_Sewer_Network_Total_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_Sewer_Network_Total_Length", "Total length of sewer network");
            ReportSection_Lateral_Network_Total_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_Lateral_Network_Total_Length", "Total length of lateral network");
            ReportSection_Sewer_Network_Inspected_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_Sewer_Network_Inspected_Length", "Inspected length of sewer network");
            ReportSection_Lateral_Network_Inspected_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_Lateral_Network_Inspected_Length", "Inspected length of lateral network");
            ReportSection_Sewer_Network_Not_Inspected_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_Sewer_Network_Not_Inspected_Length", "Not inspected length of sewer network");
            ReportSection_Lateral_Network_Not_Inspected_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_Lateral_Network_Not_Inspected_Length", "Not inspected length of lateral network");
            ReportSection_Total_Abandoned_Inspections = Core.Translation.Txt(CLASS_NAME, "Report_Section_Total_Abandoned_Inspections", "Total abandoned inspections");
            ReportSection_Total_Abandoned_Lateral_Inspections = Core.Translation.Txt(CLASS_NAME, "Report_Section_Total_Abandoned_Lateral_Inspections", "Total abandoned lateral inspections");
            ReportSection_Abandoned = Core.Translation.Txt(CLASS_NAME, "Report_Section_Abandoned", "(abandoned)");
            ReportSection_Lateral = Core.Translation.Txt(CLASS_NAME, "Report_Section_Lateral", "(lateral)");
            ReportSection_House_Connections_Total_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_House_Connections_Total_Length", "Total length of house connections");
            ReportSection_House_Connections_Inspected_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_House_Connections_Inspected_Length", "Inspected length of house connections");
            ReportSection_House_Connections_Not_Inspected_Length = Core.Translation.Txt(CLASS_NAME, "Report_Section_House_Connections_Not_Inspected_Length", "Not inspected length of house connections");
            // Count captions for sections, laterals, house connections, photos, videos, scans and
            // inclination measurements. The keys keep the spelling "Inspecion" used by their
            // fields, and a translation must use that spelling to match.
            ReportSection_Number_Of_Sections = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_Sections", "Number of sections");
            ReportSection_Number_Of_Laterals = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_Laterals", "Number of laterals");
            ReportSection_Number_Of_House_Connections = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_House_Connections", "Number of house connections");
            ReportSection_Number_Of_Photos = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_Photos", "Number of photos");
            ReportSection_Number_Of_SectionInspecion_Photos = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_SectionInspecion_Photos", "Number of section inspection photos");
            ReportSection_Number_Of_SectionInspecion_Videos = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_SectionInspecion_Videos", "Number of section inspection videos");
            ReportSection_Number_Of_LateralInspecion_Photos = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_LateralInspecion_Photos", "Number of lateral inspection photos");
            ReportSection_Number_Of_LateralInspecion_Videos = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_LateralInspecion_Videos", "Number of lateral inspection videos");
            ReportSection_Number_Of_SectionInspecion_Scans = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_SectionInspecion_Scans", "Number of section inspection scans");
            ReportSection_Number_Of_Section_Inclinations = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_Section_Inclinations", "Number of section inclination measurements");
            ReportSection_Number_Of_Lateral_Inclinations = Core.Translation.Txt(CLASS_NAME, "Report_Section_Number_Of_Lateral_Inclinations", "Number of lateral inclination measurements");
            // Captions used around laterals. They are read after the switch like all other report
            // captions, so they follow Language and Country.
            ReportLateral_Pieces = Core.Translation.Txt(CLASS_NAME, "Report_Lateral_Pieces", "Piece(s)");
            ReportLateral_MainSection = Core.Translation.Txt(CLASS_NAME, "Report_Lateral_MainSection", "Main Section");
            ReportLateral_MainNode = Core.Translation.Txt(CLASS_NAME, "Report_Lateral_MainNode", "Main Node");
            ReportLateral_Lateral = Core.Translation.Txt(CLASS_NAME, "Report_Lateral_Lateral", "Lateral");
            // Here the key ends in "_Label" while the field does not, another case where the key
            // and field name differ.
            ReportLateral_Clock_Position = Core.Translation.Txt(CLASS_NAME, "ReportLateral_Clock_Position_Label", "o'clock");
            ReportProfile_Total = Core.Translation.Txt(CLASS_NAME, "ReportProfile_Total", "Total");
            ReportObservation_Grade = Core.Translation.Txt(CLASS_NAME, "Report_Observation_Grade", "Grade");
            ReportPage = Core.Translation.Txt(CLASS_NAME, "Report_Page", "Page");
            // This statistics title is read here rather than in the statistics block above. It is
            // still read after the switch, so it gets the report language like the other titles.
            ReportTitle_StatObservationSynthesis = Core.Translation.Txt(CLASS_NAME, "ReportTitle_StatObservationSynthesis", "Synthesis");
            ReportAbortEndOfPipe = Core.Translation.Txt(CLASS_NAME, "Report_AbortEndOfPipe", "End of pipe");
            // Status captions come in three triplets, abandoned, completed and combined, each for
            // section, lateral and node inspections. Each one has its own key, so all nine can be
            // translated separately.
            ReportAbandonedInspectionsSec = Core.Translation.Txt(CLASS_NAME, "Report_Abandoned_SectionInspection", "Abandoned section inspection");
            ReportCompletedInspectionsSec = Core.Translation.Txt(CLASS_NAME, "Report_Completed_SectionInspection", "Completed section inspection");
            ReportCombinedInspectionsSec = Core.Translation.Txt(CLASS_NAME, "Report_Combined_SectionInspection", "Combined section inspection");
            ReportAbandonedInspectionsLat = Core.Translation.Txt(CLASS_NAME, "Report_Abandoned_LateralInspection", "Abandoned lateral inspection");
            ReportCompletedInspectionsLat = Core.Translation.Txt(CLASS_NAME, "Report_Completed_LateralInspection", "Completed lateral inspection");
            ReportCombinedInspectionsLat = Core.Translation.Txt(CLASS_NAME, "Report_Combined_LateralInspection", "Combined lateral inspection");
            ReportAbandonedInspectionsNode = Core.Translation.Txt(CLASS_NAME, "Report_Abandoned_NodeInspection", "Abandoned node inspection");
            ReportCompletedInspectionsNode = Core.Translation.Txt(CLASS_NAME, "Report_Completed_NodeInspection", "Completed node inspection");
            ReportCombinedInspectionsNode = Core.Translation.Txt(CLASS_NAME, "Report_Combined_NodeInspection", "Combined node inspection");
            RemarkCombined = Core.Translation.Txt(CLASS_NAME, "RemarkCombined", "Remark: ***** Combined *****");
            RemarkInspOtherSide = Core.Translation.Txt(CLASS_NAME, "RemarkInspOtherSide", "Remark: Inspection from the other side");
            // This caption is a composite format string, so whoever uses it must format it with
            // two arguments. A translated text must keep both placeholders. For example,
            // formatting it with 12.34 and "m" gives "Remark: Uninspected Length: 12.3m", because
            // "0.0" rounds the first argument to one decimal place.
            RemarkUninspected = Core.Translation.Txt(CLASS_NAME, "RemarkUninspected", "Remark: Uninspected Length: {0:0.0}{1}");

            // This restore checks both Language and Country, the same as the switch above, so it
            // runs only when a switch happened. Any caption loaded after
            // this point would fall back to the system language again, so new report captions
            // belong above this line.
            if(!String.IsNullOrEmpty(Language) && !String.IsNullOrEmpty(Country))
                Core.Translation.ChangeToWindowsSettings();
        }
    }
}
