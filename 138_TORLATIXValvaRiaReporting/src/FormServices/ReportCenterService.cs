using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using TORLATIX.Core;
using TORLATIX.Net;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;

namespace TORLATIX.ValvaRia.Reporting.FormServices
{
    /// <summary>
    /// UI-free business logic extracted from ReportCenter for testability.
    /// Handles license checks, title formatting, filtering, naming, and merge logic.
    /// </summary>
    public class ReportCenterService
    {
        #region Variables

        private readonly TORLATIX.Net.Net _lic;
        private PrintSettings _printSettings;
        private MediaRenamingFacade _renamingFacade;

        // Operation codes used by scoring logic
        private readonly string[] _gallonsOpCodes = { "GTFJ", "GTFL", "GRT" };
        private readonly string[] _jointsPassedOpCodes = { "GTPJ", "GTPL" };
        private readonly string[] _jointsFailedOpCodes = { "GTFJ", "GTFL" };

        private const string PROJECT_CONFIG_FILE = "ProjectSettings.xml";
        private const string PDF_EXT = ".pdf";
        #endregion

        #region Constructor

        public ReportCenterService(TORLATIX.Net.Net lic)
        {
            _lic = lic;
        }

        #endregion

        #region Settings

        public void SetPrintSettings(PrintSettings printSettings)
        {
            _printSettings = printSettings;
        }

        public void SetRenamingFacade(MediaRenamingFacade renamingFacade)
        {
            _renamingFacade = renamingFacade;
        }

        #endregion

        #region License

        /// <summary>
        /// Checks if the active license is valid.
        /// </summary>
        public bool LicenseValid()
        {
            return _lic.KeyMode == LicMode.Online;
        }

        /// <summary>
        /// Checks license module availability.
        /// </summary>
        public bool CheckLicenseModule(Modules module)
        {
            // No module counts as available unless the licence key is in online mode.
            return LicenseValid() && _lic.CheckModule(module).Value == LicResult.Activated;
        }

        #endregion

        /// <summary>
        /// Gets the current catalog type from print settings as uppercase string.
        /// </summary>
        /// <returns></returns>
        public string GetCatalogTypeToUpper()
        {
            return _printSettings.GetDefaultJobCatalogType().ToUpperInvariant();
        }

        /// <summary>
        /// Checks if the current catalog is a WRC or DDMS standard.
        /// </summary>
        /// <returns></returns>
        public bool IsWrcOrDdmsStandard()
        {
            string catalog = GetCatalogTypeToUpper();
            // StartsWith and Contains are used with their default culture-sensitive comparison on
            // an already upper-cased string.
            return catalog.StartsWith("WRC_") || catalog.Contains("DDMS");
        }

        /// <summary>
        /// Checks if the current catalog is WRC 4 or 5 Domestic.
        /// </summary>
        /// <returns></returns>
        public bool IsWrc_4_5_Domestic()
        {
            string catalogType = GetCatalogTypeToUpper();
            return catalogType == "WRC_MSCC-4-DOMESTIC-DRAIN-CODES" || catalogType == "WRC_MSCC-5-DOMESTIC-DRAIN-CODES";
        }

        /// <summary>
        /// Checks if scoring summary is allowed based on catalog type.
        /// </summary>
        /// <returns></returns>
        public bool AllowScoringSummary()
        {
            // The WRC MSCC 4 and 5 domestic catalogs pass the standard check but are excluded from
            // the scoring summary.
            return IsWrcOrDdmsStandard() && !IsWrc_4_5_Domestic();
        }

        /// <summary>
        /// Checks if project summary is allowed based on license.
        /// </summary>
        /// <returns></returns>
        public bool AllowSummaryProject()
        {
            return CheckLicenseModule(Modules.PrintSynthesisReport);
        }

        /// <summary>
        /// Checks if cleaning summary is allowed based on license.
        /// </summary>
        /// <returns></returns>
        public bool AllowCleaningSummary()
        {
            // Requires both the rehabilitation planning module and the synthesis report module,
            // and therefore an online licence.
            return CheckLicenseModule(Modules.RehabilitationPlanningBasic) && AllowSummaryProject();
        }

        /// <summary>
        /// Get inspection status.
        /// </summary>
        /// <param name="inspection"></param>
        /// <param name="isLateral"></param>
        /// <returns></returns>
        public string GetInspectionStatus(object inspection, bool isLateral = false)
        {
            // Returns an empty string when status titles are disabled, so FormatReportTitle then
            // falls back to the header.
            if (!_printSettings.OptSectionInspection.ShowInspectionsStatusInReportTitle)
                return "";

            if (inspection is SECINSP secInspection)
            {
                if (!isLateral)
                {
                    // The order of checks decides the result when several flags are set: combined
                    // wins over abandoned, and abandoned wins over completed.
                    if (secInspection.V_INS_Combined)
                        return _printSettings.ReportCombinedInspectionsSec;

                    if (secInspection.V_INS_Abandoned)
                        return _printSettings.ReportAbandonedInspectionsSec;

                    if (secInspection.V_INS_Completed)
                        return _printSettings.ReportCompletedInspectionsSec;
                }
                else
                {
                    if (secInspection.V_INS_Combined)
                        return _printSettings.ReportCombinedInspectionsLat;

                    if (secInspection.V_INS_Abandoned)
                        return _printSettings.ReportAbandonedInspectionsLat;

                    if (secInspection.V_INS_Completed)
                        return _printSettings.ReportCompletedInspectionsLat;
                }
            }
            else if (inspection is NODINSP nodInspection)
            {
                if (nodInspection.V_INS_Combined)
                    return _printSettings.ReportCombinedInspectionsNode;

                if (nodInspection.V_INS_Abandoned)
                    return _printSettings.ReportAbandonedInspectionsNode;

                if (nodInspection.V_INS_Completed)
                    return _printSettings.ReportCompletedInspectionsNode;
            }

            return "";
        }

        /// <summary>
        /// Gets the report title for a section inspection.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="objectAndInspection"></param>
        /// <param name="inspStatus"></param>
        /// <returns></returns>
        public string GetSectionReportTitle(string header, ReportObjectAndInspection objectAndInspection, string inspStatus = "")
        {
            return FormatReportTitle(header, objectAndInspection.m_sectionInspection.INS_StartDate, objectAndInspection.SectionKey, inspStatus);
        }

        /// <summary>
        /// Gets the report title for a node inspection.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="objectAndInspection"></param>
        /// <param name="inspStatus"></param>
        /// <returns></returns>
        public string GetNodeReportTitle(string header, ReportObjectAndInspection objectAndInspection, string inspStatus = "")
        {
            return FormatReportTitle(header, objectAndInspection.m_nodeInspection.INS_StartDate, objectAndInspection.NodeKey, inspStatus);
        }

        /// <summary>
        /// Formats a report title from header or status, inspection date and object key.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="inspStartDate"></param>
        /// <param name="objKey"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public string FormatReportTitle(string header, DateTime? inspStartDate, string objKey, string status)
        {

            // The status replaces the header only when status titles are enabled and a status is
            // given; otherwise the header is used.
            string titlePDF = _printSettings.OptSectionInspection.ShowInspectionsStatusInReportTitle && !string.IsNullOrEmpty(status) ? status : header;
            // With neither date nor object name enabled, the title is returned without any suffix.
            if (!_printSettings.OptGeneral.PrintDate && !_printSettings.OptGeneral.PrintObjectName)
                return titlePDF;

            // The date is appended only when both PrintDate and PrintDateAndTimeFields are set and
            // a start date exists. Example: "Report - 01/02/2020 - S1" when the object name is
            // also printed.
            if (_printSettings.OptGeneral.PrintDate && _printSettings.OptGeneral.PrintDateAndTimeFields && inspStartDate.HasValue)
                titlePDF += " - " + inspStartDate.DataField().ToShortDateString();

            if (_printSettings.OptGeneral.PrintObjectName && !string.IsNullOrEmpty(objKey))
                titlePDF += " - " + objKey;

            return titlePDF;
        }

        /// <summary>
        /// Creates a new report object and inspection for section.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="secInspection"></param>
        /// <returns></returns>
        public ReportObjectAndInspection NewReportObject(SECTION section, SECINSP secInspection)
        {
            var report = new ReportObjectAndInspection
            {
                m_section = section,
                m_nodeFrom = PrintingQueriesHelper.GetNodeByPK(section.OBJ_FromNode_REF.DataField(), _printSettings),
                m_nodeTo = PrintingQueriesHelper.GetNodeByPK(section.OBJ_ToNode_REF.DataField(), _printSettings),
                m_isStrang = _printSettings.IsStrang
            };

            if (secInspection != null)
            {
                report.m_sectionInspection = secInspection;
                report.m_sectionObservationList = PrintingQueriesHelper.GetSectionInspectionObservations(secInspection.INS_PK, _printSettings);
            }

            return report;
        }

        /// <summary>
        /// Creates a new report object and inspection for node.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="nodInspection"></param>
        /// <returns></returns>
        public ReportObjectAndInspection NewReportObject(NODE node, NODINSP nodInspection)
        {
            var report = new ReportObjectAndInspection
            {
                m_node = node,
                m_isStrang = _printSettings.IsStrang
            };

            if (nodInspection != null)
            {
                report.m_nodeInspection = nodInspection;
                report.m_nodeObservationList = PrintingQueriesHelper.GetNodeInspectionObservations(nodInspection.INS_PK, _printSettings);
            }

            return report;
        }
        #region Scoring Logic

        /// <summary>
        /// Updates joints and gallons used for the given section inspection.
        /// Behavior and return values must remain unchanged (legacy parity).
        /// </summary>
        /// <param name="secinsp">The section inspection to update.</param>
        public void UpdateJointsAndGallonsUsed(SECINSP secinsp)
        {
            var observations = PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                from x in ctx.SECOBS
                where x.OBS_Inspection_FK == secinsp.INS_PK
                   && _gallonsOpCodes.Contains(x.OBS_OpCode)
                select x.OBS_Q1_Value, _printSettings);

            var jointsPassed = PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                from x in ctx.SECOBS
                where x.OBS_Inspection_FK == secinsp.INS_PK
                   && _jointsPassedOpCodes.Contains(x.OBS_OpCode)
                select x.OBS_PK, _printSettings);

            // The failed-joint codes are also in the gallons code list, so those observations
            // count both as failed joints and towards gallons.
            var jointsFailed = PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                from x in ctx.SECOBS
                where x.OBS_Inspection_FK == secinsp.INS_PK
                   && _jointsFailedOpCodes.Contains(x.OBS_OpCode)
                select x.OBS_PK, _printSettings);

            // Each Q1 value goes through Convert.ToDecimal before summing; a value that cannot be
            // converted throws. With no matching observations the total is 0.
            secinsp.INS_TotalGallonsUsed = Convert.ToDecimal(observations.Sum(t => Convert.ToDecimal(t)));
            secinsp.INS_JointsPassed = jointsPassed.Count();
            secinsp.INS_JointsFailed = jointsFailed.Count();

            // In viewer mode the totals are set only on the passed object and are not written to
            // the database.
            if (!Core.Core.Application.ViewerMode)
            {
                PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                {
                    // FirstOrDefault returns null when the inspection row is absent, and the
                    // assignment that follows then throws.
                    var insp = ctx.SECINSP.FirstOrDefault(t => t.INS_PK == secinsp.INS_PK);
                    insp.INS_TotalGallonsUsed = secinsp.INS_TotalGallonsUsed;
                    insp.INS_JointsPassed = secinsp.INS_JointsPassed;
                    insp.INS_JointsFailed = secinsp.INS_JointsFailed;
                    // SaveChanges(false) is called with the argument the other saves in this class
                    // also pass.
                    ctx.SaveChanges(false);
                }, _printSettings);
            }
        }

        #endregion

        #region Inspection Filtering


        public ReadOnlyCollection<Guid> GetAllowedInspections(SECTION section, MainObjectType sectionType)
        {
            IVxFilter filter = VxFilterProvider.VxFilter;
            VxFilterQuery<SECINSP> query = null;
            // Returns null, not an empty list, when no matching filter is active; callers must
            // treat null as "no restriction" rather than "nothing allowed".
            if (sectionType == MainObjectType.Section && (filter.IsSectionFilterActive || filter.IsAnyConnectedFilterActive()))
                query = filter.PrepareQuery<SECINSP>("SECTION", filter.SectionActiveFilter);
            else if (sectionType == MainObjectType.Lateral && (filter.IsLateralFilterActive || filter.IsAnyConnectedFilterActive()))
                query = filter.PrepareQuery<SECINSP>("SECTION", filter.LateralActiveFilter);
            else
                return null;

            return query.ExecuteQuery()
                .Where(x => !x.INS_Deleted.HasValue && x.INS_Section_FK == section.OBJ_PK)
                .Select(x => x.INS_PK)
                .ToList()
                .AsReadOnly();
        }
        #endregion

        #region Project and Folder Operations

        /// <summary>
        /// Attaches a printed PDF to the section inspection if the setting is enabled.
        /// </summary>
        /// <param name="mergedFilePath">The path to the merged PDF file.</param>
        /// <param name="insp">The section inspection to attach the document to.</param>
        public static void AttachPrintedPdf(string mergedFilePath, SECINSP insp)
        {
            if (!string.IsNullOrEmpty(mergedFilePath) && TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_AttachPrintedPdf"))
            {
                WCProjectHelper.AddDocument(mergedFilePath, "SECINSP", insp.INS_PK, "PRE");
            }
        }

        /// <summary>
        /// Changes the default color settings configured in the report template
        /// </summary>
        /// <param name="colors">new default color</param>
        /// <param name="legendType">The section type (section or lateral)</param>
        public void SwitchObservationColorOnTemplate(ObservationColors colors, MainObjectType legendType)
        {
            if (colors == ObservationColors.NoColors)
                return;

            // Any type other than Section uses the lateral template.
            var id = legendType == MainObjectType.Section
                ? WCProject.CurrentProject.CurrentTemplateSection.Id()
                : WCProject.CurrentProject.CurrentTemplateLateral.Id();
            var template = _printSettings.ProjectDatabase.Entity.USRTPL.FirstOrDefault(x => x.TPL_PK == id);
            if (template == null)
                return;

            // Determine the DefaultColorField and assign the new value
            var defaultColorField = legendType == MainObjectType.Section ? template.TPL_DefaultSecColorField : template.TPL_DefaultLatColorField;
            if (string.IsNullOrEmpty(defaultColorField))
                return;

            var values = defaultColorField.Split(';');
            // String.Split always returns at least one element, so an empty array cannot reach
            // this point.
            if (values.Length == 0)
                return;

            // Only the last semicolon-separated entry is overwritten, with "true" for ObsColors
            // and "false" for any other non-None value. Example: "a;b;false" becomes "a;b;true". A
            // value without a semicolon is replaced entirely.
            values[values.Length - 1] = (colors == ObservationColors.GradedColors).ToString().ToLower();

            if (legendType == MainObjectType.Section)
                template.TPL_DefaultSecColorField = string.Join(";", values);
            else
                template.TPL_DefaultLatColorField = string.Join(";", values);

            _printSettings.ProjectDatabase.Entity.SaveChanges(false);
        }

        /// <summary>
        /// Initializes the synthesis report configuration service and tries to copy the shared configuration file if it doesn't exist locally.
        /// </summary>
        public void InitializeSynthesisReportConfiguration()
        {
            PROJECT currentProject = _printSettings.ProjectDatabase.Entity.PROJECT.FirstOrDefault();
            string projectRootFolder = currentProject != null ? currentProject.PRJ_Path : string.Empty;
            var svc = new CatalogGroupConfigurationService(_printSettings.GetDefaultJobCatalogType(), 
                projectRootFolder, _printSettings.CommonReportsPath);
            svc.TryCopySharedConfigurationFileIfLocalNotExists();
        }

        /// <summary>
        /// Returns the folder nabour ValvaRia.mdb, where ProjectSettings.xml is stored
        /// </summary>
        /// <returns></returns>
        public string ProjectConfigFolder()
        {
            // Returns empty when settings or root folder are missing.
            // DefaultProjectReportDestination then combines "" with the file name, giving a
            // relative path.
            if (_printSettings == null || string.IsNullOrWhiteSpace(_printSettings.ProjectRootFolder))
                return string.Empty;
            return Path.Combine(_printSettings.ProjectRootFolder, "ValvaRiaVX", "Config");
        }

        /// <summary>
        /// Returns the DefaultReportDestination from `ProjectSettings.xml`, for the current project
        /// returns empty when nothing is found 
        /// </summary>
        /// <returns></returns>
        public string DefaultProjectReportDestination()
        {
            string projectSettingsFile = Path.Combine(ProjectConfigFolder(), PROJECT_CONFIG_FILE);
            if (!File.Exists(projectSettingsFile))
                return string.Empty;

            XmlDocument projectXML = new XmlDocument();
            // A null resolver stops external entities and DTDs from being fetched while the
            // settings file loads.
            projectXML.XmlResolver = null;
            projectXML.Load(projectSettingsFile);
            // This is an absolute XPath, so the root element must be named ProjectSettings. A
            // missing node yields an empty string, while a malformed file throws from Load.
            var node = projectXML.DocumentElement.SelectSingleNode("/ProjectSettings/GeneralSettings/DefaultReportDestination");
            return node != null ? node.InnerText : string.Empty;
        }

        /// <summary>
        /// Gets the project name.
        /// </summary>
        /// <returns>The project name or default "ValvaRiaVX" if empty.</returns>
        public static string ProjectName()
        {
            string projectName = WCProject.CurrentProject.ThisProject.PRJ_Key;
            // Control characters are stripped from the project key. A key made only of control
            // characters becomes empty and falls back to the default name. A null key throws at
            // ToCharArray.
            projectName = new string(projectName.ToCharArray().Where(c => !char.IsControl(c)).ToArray());
            return !string.IsNullOrEmpty(projectName) ? projectName : "ValvaRiaVX";
        }

        /// <summary>
        /// Misc-Folder
        /// </summary>
        /// <returns></returns>
        public string MiscDocuFolder()
        {
            return System.IO.Path.Combine(_printSettings.ProjectRootFolder, "Misc", "Docu");
        }

        #endregion

        #region Report Generation Logic

        /// <summary>
        /// Checks if work order report should be printed for section or lateral.
        /// </summary>
        /// <returns>True if work order report should be printed.</returns>
        public bool IsWorkOrderReportPrinted()
        {
            return (_printSettings.OptSectionInspection.Selected && _printSettings.OptSectionInspection.ShowWorkorders) ||
                   (_printSettings.OptLateralInspection.Selected && _printSettings.OptLateralInspection.ShowWorkorders);
        }
        /// <summary>
        /// Executes the media renaming logic depending on the UI settings
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="sectionType"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public string ExecuteMediaRenamingIfRequired(object entity, MainObjectType sectionType)
        {
            // None has no report type; other unlisted values get an empty type prefix in
            // BuildDefaultReportName.
            if (sectionType == MainObjectType.Unknown)
                throw new ArgumentOutOfRangeException(nameof(sectionType), sectionType, null);

            // media renaming settings enabled
            string fileName;
            if (_printSettings.OptGeneral.ExecuteDocumentRenaming)  
            {
                // When renaming is enabled the facade's name is returned as is, even if it is
                // empty, and the default naming is never used.
                fileName = _printSettings.ProjectDatabase.ExecuteFunc(ctx  =>
                {
                    return _renamingFacade.GetNameForPDF(entity, ctx, _printSettings.MetaDatabase.Entity);
                });
                return fileName;
            }


            // default naming convention
            if (entity is IMainSewerObject section)
            {
                fileName = BuildDefaultReportName(sectionType, section);
                return fileName;
            }
            if (entity is IObjectInspection objIns)
            {
                fileName = BuildDefaultReportName(sectionType, objIns);
                return fileName;
            }
            return string.Empty;
        }
        /// <summary>
        /// Constructs report name based on section type, sort order, object key, and optional inspection number.
        /// </summary>
        /// <returns></returns>
        public static string BuildDefaultReportName(MainObjectType sectionType, object entity)
        {
            string type = string.Empty;
            string prefix = string.Empty;
            switch (sectionType)
            {
                case MainObjectType.Section:
                    type = "Section";
                    break;
                case MainObjectType.Lateral:
                    type = "Lateral";
                    break;
                case MainObjectType.Node:
                    type = "Node";
                    break;
            }
            IMainSewerObject section;
            string objName;
            if (entity is IObjectInspection objIns)
            {
                // Baut aus Section / Node Typ, Sortierreihenfolge, OBJ_Key und ggf Haltungsnummer den Dateinamen für den Report
                if (objIns.Type == ObjectType.Node)
                    section = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.NODE.FirstOrDefault(nod => nod.OBJ_PK == objIns.MainObjectFk));
                else
                    section = WCProject.CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.SECTION.FirstOrDefault(sec => sec.OBJ_PK == objIns.MainObjectFk));
                // The inspection sort order is appended to the name. Example: "Section_3_S12_2"
                // for object sort order 3, key S12 and inspection sort order 2.
                prefix = $"_{objIns.INS_SortOrder}";
            }
            else if (entity is IMainSewerObject mb)
            {
                section = mb;
            }
            else
            {
                return string.Empty;
            }

            // In strand mode the name is built from group and asset number, e.g. "G1_A7";
            // otherwise the object key is used. A null section from the lookup throws here.
            objName = WCProject.CurrentProject.IsStrang ? section.OBJ_Group + "_" + section.OBJ_AssetNumber : section.OBJ_Key;

            return $"{type}_{section.OBJ_SortOrder}_{objName}{prefix}";
        }

        /// <summary>
        /// Replaces illegal characters in a filename.
        /// </summary>
        /// <param name="fileName">The original filename.</param>
        /// <returns>The filename with illegal characters replaced.</returns>
        public static string ReplaceIllegalFileNameCharacters(string fileName)
        {
            char[] illegalCharacters = Path.GetInvalidFileNameChars();

            foreach (char c in illegalCharacters)
            {
                // Every invalid file-name character becomes an underscore, so "A/B:C" becomes
                // "A_B_C". Distinct names can collide after replacement.
                fileName = fileName.Replace(c, '_');
            }

            return fileName;
        }

        /// <summary>
        /// Generates a unique file path by appending a counter if the file already exists.
        /// </summary>
        /// <param name="filePath">The original file path.</param>
        /// <returns>A unique file path.</returns>
        public static string MakeUniqueFilePath(string filePath)
        {
            var count = 0;
            var newFilePath = filePath;

            while (true)
            {
                if (!File.Exists(newFilePath))
                {
                    return newFilePath;
                }

                count++;
                // The counter always derives from the original name, giving "r_1.pdf", "r_2.pdf",
                // and so on, not "r_1_1.pdf". The check and the later write are not atomic, so
                // another process can take the name in between.
                var incrementedFile = Path.GetFileNameWithoutExtension(filePath) + "_" + count + Path.GetExtension(filePath);
                newFilePath = Path.Combine(Path.GetDirectoryName(filePath), incrementedFile);
            }
        }

        #endregion

        #region Report Destination Computation

        /// <summary>
        /// Computes the report output folder and the output PDF path based on the current UI state.
        /// Preserves legacy behavior:
        /// - optional -Rehab suffix when rehab/aggregated report selected for Section/Lateral
        /// - project name as file name when no file name is given
        /// </summary>
        /// <param name="currentFolder">Fallback folder when destination is empty.</param>
        /// <param name="destination">UI editable destination value (txtReportDestination.Text).</param>
        /// <param name="filename"></param>
        /// <returns>(destinationFolder, outputFileAbsolutePath)</returns>
        public (string destinationFolder, string outputFile) ComputeReportDestination(string currentFolder, string destination, string filename = "")
        {
            // The -Rehab suffix is added whenever a section or lateral work order report is
            // selected. Example: project "P1" with rehab gives "P1-Rehab.pdf".
            string rehabSuffix = IsWorkOrderReportPrinted() ? "-Rehab" : "";
            // A whitespace-only destination counts as empty and falls back to currentFolder.
            var outputFolder = string.IsNullOrWhiteSpace(destination) ? currentFolder : destination;

            var safeFileName = string.IsNullOrWhiteSpace(filename) ? ProjectName() : filename;
            var outputFile = Path.Combine(outputFolder, safeFileName + rehabSuffix + PDF_EXT);

            return (outputFolder, outputFile);
        }
        #endregion

        #region multi report methods

        /// <summary>
        /// Merges PDF preview files per object and returns the output file path
        /// </summary>
        /// <param name="subFolder"></param>
        /// <param name="objName"></param>
        /// <param name="tableName"></param>
        /// <param name="ownerId"></param>
        /// <param name="isWorkOrderReportPrinted"></param>
        /// <returns></returns>
        public string MergePreviewFilesPerObject(string subFolder, string objName, string tableName, 
            Guid? ownerId, bool isWorkOrderReportPrinted)
        {
            // The suffix is appended after sanitising, and the subfolder is sanitised as a single
            // name, so a path separator in it becomes an underscore rather than a nested folder.
            objName = ReplaceIllegalFileNameCharacters(objName) + (isWorkOrderReportPrinted ? "-Rehab" : string.Empty);
            subFolder = ReplaceIllegalFileNameCharacters(subFolder);
            string mergedFilePath = Path.Combine(_printSettings.OptGeneral.OutputFolderPath, subFolder, objName + PDF_EXT);
            _printSettings.MergePreviewFilesPerObject(mergedFilePath, tableName, ownerId);
            return mergedFilePath;
        }

        /// <summary>
        /// Filters out abandoned inspections based on print settings.
        /// </summary>
        public IEnumerable<SECINSP> FilterAbandonedInspections(IEnumerable<SECINSP> secInspList, MainObjectType sectionType)
        {
            // Old inspections are always dropped, before the abandoned and combined settings are
            // applied.
            var secInspList2 = secInspList.Where(x => !x.V_INS_Old);
            // Any type other than Section, including None, reads the lateral settings.
            var showAbandoned = sectionType == MainObjectType.Section ? _printSettings.OptSectionInspection.ShowAbandoned
                                                                        : _printSettings.OptLateralInspection.ShowAbandoned;
            var showCombined = sectionType == MainObjectType.Section ? _printSettings.OptSectionInspection.ShowCombinedInspections
                                                                        : _printSettings.OptLateralInspection.ShowCombinedInspections;

            // An inspection passes if it is neither combined nor abandoned, if it is abandoned but
            // not combined while abandoned ones are shown, or if it is combined while combined
            // ones are shown. An inspection that is both abandoned and combined therefore follows
            // only the combined setting.
            return secInspList2.Where(x => !(x.V_INS_Combined || x.V_INS_Abandoned) ||
                    showAbandoned && x.V_INS_Abandoned && !x.V_INS_Combined ||
                    showCombined && x.V_INS_Combined);
        }

        /// <summary>
        /// Filters section inspections for a specific section.
        /// </summary>
        public IEnumerable<SECINSP> FilterSectionInspections(Guid sectionPK, MainObjectType sectionType)
        {
            var obsSecInsList = PrintingQueriesHelper.QuerySecInsp(sectionPK, _printSettings).ToList();
            return FilterInspections(obsSecInsList, sectionType);
        }

        /// <summary>
        /// Filters cleaning inspections for a specific section.
        /// </summary>
        public IEnumerable<SECINSP> FilterCleaningInspections(Guid sectionPK, MainObjectType sectionType)
        {
            var obsSecInsList = PrintingQueriesHelper.QueryCleaningInsp(sectionPK, _printSettings).ToList();
            return FilterInspections(obsSecInsList, sectionType);
        }

        /// <summary>
        /// Filters and orders inspections based on print settings.
        /// </summary>
        /// <param name="inspList"><see cref="IEnumerable{SECINSP}"/> to filter.</param>
        /// <param name="sectionType">sectionType</param>
        /// <returns>Filtered and ordered list of inspections.</returns>
        public IEnumerable<SECINSP> FilterInspections(IEnumerable<SECINSP> inspList, MainObjectType sectionType)
        {
            var obsSecInsList = FilterAbandonedInspections(inspList, sectionType);

            // Applied after the abandoned and combined filtering, so an abandoned or combined
            // inspection that is not completed is removed here even if the settings show it.
            if (_printSettings.OptInspectionCommon.PrintInspectedOnly)
                obsSecInsList = obsSecInsList.Where(x => x.V_INS_Completed);
            if (!_printSettings.OptInspectionCommon.PrintInspectionsWithNoObservations)
                obsSecInsList = obsSecInsList.Where(insp => PrintingQueriesHelper.HasSectionInspectionObservations(insp.INS_PK, _printSettings)).ToList();

            return FilterAndOrderInspectionsByDate(obsSecInsList);
        }

        /// <summary>
        /// Filters node inspections for a specific node.
        /// </summary>
        public List<NODINSP> FilterNodeInspections(IEnumerable<NODINSP> inspections, Guid nodePK)
        {
            var ok = true;
            // With this option on, a node that has no parts or no entries sets ok to false, which
            // skips the inspected-only branch and falls through to the observation check. A node
            // missing from the query leaves ok true.
            if (_printSettings.OptInspectionCommon.PrintNodesWithNoPartsOrEntries)
            {
                var nodeObj = PrintingQueriesHelper.QueryNode(nodePK, _printSettings).FirstOrDefault();
                if (nodeObj != null)
                {
                    ok = nodeObj.NODPART.Any() && nodeObj.NODENTRY.Any();
                }
            }

            // PrintInspectedOnly keeps completed inspections plus abandoned ones without
            // observations. When it applies, the no-observations setting below is not checked at
            // all.
            if (ok && _printSettings.OptInspectionCommon.PrintInspectedOnly)
                inspections = inspections.Where(insp => insp.V_INS_Completed || (insp.V_INS_Abandoned && !PrintingQueriesHelper.HasNodeInspectionObservations(insp.INS_PK, _printSettings)));
            else if (!_printSettings.OptInspectionCommon.PrintInspectionsWithNoObservations)
                inspections = inspections.Where(insp => PrintingQueriesHelper.HasNodeInspectionObservations(insp.INS_PK, _printSettings)).ToList();

            return FilterAndOrderInspectionsByDate(inspections);
        }

        /// <summary>
        /// Filters and orders inspections by date, applying settings for most recent and oldest first.
        /// </summary>
        public List<T> FilterAndOrderInspectionsByDate<T>(IEnumerable<T> inspections) where T : class, IObjectInspection
        {
            // A null input yields null rather than an empty list, so callers that enumerate the
            // result must check for null.
            if (inspections == null)
                return null;

            // Sorts newest first by start date, then start time; when OldestInspectionsFirst is
            // set the whole sequence is reversed, so inspections sharing the same date and time
            // also come out in reversed relative order.
            inspections = inspections.OrderByDescending(x => x.V_INS_DateOfStart).ThenByDescending(x => x.V_INS_TimeOfStart);

            if (_printSettings.OptInspectionCommon.OldestInspectionsFirst)
                inspections = inspections.Reverse();

            var result = inspections.ToList();

            // Only one inspection is returned. It is taken from the group with the latest date and
            // time, regardless of the OldestInspectionsFirst ordering above, so both ordering
            // settings yield the same single inspection.
            if (_printSettings.OptInspectionCommon.OnlyMostRecentInspection && result.Any())
            {
                var groupOfInsp = result.GroupBy(ins => new { Date = ins.V_INS_DateOfStart, Time = ins.V_INS_TimeOfStart })
                                        .OrderByDescending(ins => ins.Key.Date)
                                        .ThenByDescending(ins => ins.Key.Time)
                                        .FirstOrDefault();
                var firstInspection = groupOfInsp?.FirstOrDefault();

                // When several inspections share the latest date and time, a combined one is
                // preferred. Otherwise the first of the group is kept, which depends on the order
                // produced above.
                if (groupOfInsp != null && groupOfInsp.Count() > 1)
                {
                    firstInspection = groupOfInsp.FirstOrDefault(ins => ins.V_INS_Combined) ?? firstInspection;
                }

                // Returns a one-element list; an empty input skips this branch and returns an
                // empty list instead.
                return new List<T> { firstInspection };
            }

            return result;
        }

        /// <summary>
        /// Determines if a section or lateral should be skipped based on the checkPrintOnce flag.
        /// </summary>
        public static bool SkipPrintingSection(MainObjectType sectionType, bool checkPrintOnce, Guid objectPk,
            ConcurrentDictionary<Guid, int> printedSectionList,
            ConcurrentDictionary<Guid, int> printedLateralList)
        {
            if (!checkPrintOnce)
                return false;

            // Sections are looked up only in the section list; every other type, including None,
            // is looked up in the lateral list.
            if (sectionType == MainObjectType.Section && printedSectionList.ContainsKey(objectPk))
                return true;

            return sectionType != MainObjectType.Section && printedLateralList.ContainsKey(objectPk);
        }

        /// <summary>
        /// Gets <see cref="MainObjectType"/> for the specified section from db
        /// </summary>
        /// <param name="section">Section to query.</param>
        public static MainObjectType GetSectionType(SECTION section)
        {
            if (section == null)
                return MainObjectType.Unknown;

            return GetSectionType(section.OBJ_Type);
        }

        /// <summary>
        /// Gets a <see cref="MainObjectType"/> from the given string
        /// </summary>
        /// <param name="sectionType"></param>
        public static MainObjectType GetSectionType(string sectionType)
        {
            // The comparison is exact and case-sensitive; "sec" or a null value yields None.
            if (sectionType == "SEC")
                return MainObjectType.Section;
            if (sectionType == "LAT")
                return MainObjectType.Lateral;

            return MainObjectType.Unknown;
        }

        /// <summary>
        /// Filters from a List of SectionReport type and returns lists of type MainObjectID
        /// </summary>
        /// <param name="list"></param>
        /// <param name="type"></param>

        public static List<MainObjectID> FilterType(List<SectionReport> list, string type)
        {
            return list.Where(spt => spt.Type == type)
                 .Select(spt => new MainObjectID
                 {
                     ID = spt.PK
                 })
                 .ToList();
        }
        /// <summary>
        /// Filter used to skip printing of specific sections.
        /// </summary>
        public class GuidFilter
        {
            protected bool m_filter;
            protected Dictionary<Guid, bool> m_allowed = new Dictionary<Guid, bool>();

            /// <summary>
            /// Creates new filter.
            /// </summary>
            /// <param name="filter"></param>
            public GuidFilter(bool filter = false)
            {
                m_filter = filter;
            }
            /// <summary>
            /// Marks section or lateral as allowed.
            /// </summary>
            /// <param name="pk"></param>
            public void allow(Guid pk)
            {
                m_allowed[pk] = true;
            }
            /// <summary>
            /// Checks if pk is allowed.
            /// </summary>
            /// <param name="pk"></param>
            /// <returns></returns>
            public bool isAllowed(Guid pk)
            {
                // A filter constructed with false allows every key; with true, only keys passed to
                // allow are accepted. Clear keeps the mode, so an active filter then rejects
                // everything.
                return !m_filter || m_allowed.ContainsKey(pk);
            }
            /// <summary>
            /// Clears filter.
            /// </summary>
            public void Clear()
            {
                m_allowed.Clear();
            }
        }
        #endregion
    }
}
