/*
 * Builds the data a print run needs and assembles its output. It looks up entity rows by table
 * code, maps node symbols to bitmap paths, and builds template user columns and symbol lists. It
 * loads print options from an XML file or stream, along with the classification legend. It merges
 * preview files into one file, converts that to PDF, registers per-object reports as documents and
 * deletes the temporary files. The preview lists filled during printing feed the merge methods,
 * and DeletePreviewFiles empties them at the end.
 */
using combit.Reporting;
using TORLATIX.Core;
using TORLATIX.Core_VX;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Draw.Common;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing.Imaging;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.CommonBase.Extensions;

namespace TORLATIX.ValvaRia.Reporting.Base
{
    public partial class PrintSettings
    {
        #region Public Methods

        /// <summary>
        /// Maps a table code to its primary-key query and returns the first match, or null when
        /// nothing matches. Codes are matched exactly and are case-sensitive, so "Docu" or any
        /// unlisted code falls to the default branch and also returns null.
        /// </summary>
        public EntityObject GetEntityObjectByPK(Guid id, string sTable)
        {

            switch (sTable)
            {
                case "DOCU":
                    return PrintingQueriesHelper.QueryDocu(id, this).FirstOrDefault();
                case "EQUIPMENT":
                    return PrintingQueriesHelper.QueryEquipment(id, this).FirstOrDefault();
                case "JOB":
                    return PrintingQueriesHelper.QueryJob(id, this).FirstOrDefault();
                case "NODE":
                    return PrintingQueriesHelper.QueryNode(id, this).FirstOrDefault();
                case "NODINSP":
                    return PrintingQueriesHelper.QueryNodeInspByPK(id, this).FirstOrDefault();
                case "NODOBS":
                    return PrintingQueriesHelper.QueryNodeObsByPK(id, this).FirstOrDefault();
                case "NODOBSMM":
                    return PrintingQueriesHelper.QueryNodeObsMMByPK(id, this).FirstOrDefault();
                case "NODENTRY":
                    return PrintingQueriesHelper.QueryNodeEntryByPK(id, this).FirstOrDefault();
                case "NODPART":
                    return PrintingQueriesHelper.QueryNodePartByPK(id, this).FirstOrDefault();
                case "SECTION":
                    return PrintingQueriesHelper.QuerySection(id, this).FirstOrDefault();
                case "SECINSP":
                    return PrintingQueriesHelper.QuerySectionInspByPK(id, this).FirstOrDefault();
                case "SECOBS":
                    return PrintingQueriesHelper.QuerySecObsByPK(id, this).FirstOrDefault();
                case "SECOBSMM":
                    return PrintingQueriesHelper.QuerySecObsMMByPK(id, this).FirstOrDefault();
                case "SECMES":
                    return PrintingQueriesHelper.QuerySecMes(id, this).FirstOrDefault();
                case "SECMP":
                    return PrintingQueriesHelper.QuerySecMPByPK(id, this).FirstOrDefault();
                case "OPERATOR":
                    return PrintingQueriesHelper.QueryOperator(id, this).FirstOrDefault();
                case "PROJECT":
                    return PrintingQueriesHelper.QueryProject(id, this).FirstOrDefault();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Passes straight through to AssignNodeSymbolByField; opCode may be null.
        /// </summary>
        public int GetNodeSymbolNumber(Guid tplPK, Guid nodePK, string? opCode)
        {
            return AssignNodeSymbolByField(tplPK, nodePK, opCode);
        }

        /// <summary>
        /// Accepts only 1–7 and 11–25 and replaces anything else with 2. For example, 9, 0 or 30
        /// all become pic_2.bmp, while 12 gives pic_12.bmp in the Symbol folder under
        /// CommonResourcesPath.
        /// </summary>
        public string ConvertSymbolNumberToKey(int symbolNumber)
        {
            if (symbolNumber is not (> 0 and < 8 or > 10 and < 26))
            {
                symbolNumber = 2;
            }

            return Path.Combine(CommonResourcesPath, "Symbol", string.Format("pic_{0}.bmp", symbolNumber));
        }

        /// <summary>
        /// Create a USRCOL view per Template column.
        /// Don't add a root "USRCOL" view (WCR-7187)
        /// </summary>
        public USRCOL[] GetTemplateUSRCOL(Guid templatePK)
        {
            // The merged template is read through the project database's open connection.
            DbConnection connection = ProjectDatabase.Connector.Connector.Connection;
            var workingTemplate = TemplateConverter.GetMergedWcTemplate(connection, templatePK);

            // Flattens every view's columns into one array, one USRCOL per column converted with
            // its own view. No entry stands for a view as a whole.
            var columns = workingTemplate?.Views
                .Select(view => view.Columns.Select(col => col.ToUserColumn(workingTemplate, view)))
                .SelectMany(col => col)
                .ToArray();

            // A null template yields an empty array, so callers never receive null.
            if (columns == null) columns = new USRCOL[] { };

            return columns;
        }

        public void GetSymbolLists(Guid tplPK)
        {
            string obsNodeSymbolField = String.Empty;

            // Loads every working symbol for the template once and splits it into three arrays.
            // Node ("NOD") symbols are kept by bound field and by observation code, and section
            // ("SEC") symbols by observation code. Each array is sorted by the field it is matched
            // on. Each call replaces all three arrays.
            var allSymbols = SystemDatabase.GetWorkingSymbols(tplPK, this.ProjectDatabase);

            // Get Sym list for Node base on fields bounds conditions
            NodeSymbolListByField = allSymbols
                .Where(obscode => obscode.SYM_Type == "NOD"
                    && obscode.SYM_Bound_Column is not null and not ""
                    && obscode.SYM_Bound_Value is not null and not ""
                    && obscode.SYM_Bound_Column == obsNodeSymbolField
                )
                .OrderBy(obscode => obscode.SYM_Bound_Column)
                .ToArray();    // Get the one for obscde it's always a condition

            // Get Sym list for Node base on obsCode
            NodeSymbolListByObscode = allSymbols
                .Where(obscode => obscode.SYM_Type == "NOD"
                    && obscode.SYM_ObsCode_Value is not null and not ""
                )
                .OrderBy(obscode => obscode.SYM_ObsCode_Value)
                .ToArray();

            // Get Sym list for PipeObs base on obsCode
            ObsSymbolListByObscode = allSymbols
                .Where(obscode => obscode.SYM_Type == "SEC"
                    && obscode.SYM_ObsCode_Value is not null and not ""
                )
                .OrderBy(obscode => obscode.SYM_ObsCode_Value)
                .ToArray();    // Get the one for obscde it's always a condition
        }

        /// <summary>
        /// Resets the printing variables and reloads the classification legend before anything
        /// else. That way the legend option objects exist even if the XML file is then skipped.
        /// </summary>
        public void ReadXmlOptions( Func<int, bool> hasLicenseFor)
        {
            SetPrintingVariables();

            // Read Legend of classification from XML options
            ReadClassificationLegend();

            // Load general settings Xml for print
            var fileInfo = new FileInfo(XmlOptionsPath);
            // Leaves the options untouched when the file is missing or marked read-only. The reset
            // and legend load above have still run.
            if (fileInfo is not { Exists: true, IsReadOnly: false }) return;

            using FileStream fs = new FileStream(XmlOptionsPath, FileMode.Open, FileAccess.Read);
            // The stream overload calls SetPrintingVariables again before parsing.
            ReadXmlOptions(fs, hasLicenseFor);
        }
        /// <summary>
        /// Parses the options XML and rebuilds every option object from its named section. The
        /// legend option objects are not rebuilt here but updated in place, so
        /// ReadClassificationLegend must have created them first.
        /// </summary>
        public void ReadXmlOptions(Stream? stream, Func<int, bool> hasLicenseFor)
        {
            SetPrintingVariables();

            // Check null stream => If has no PrinSettingsOptions configured
            if (stream == Stream.Null) return;

            // Load general settings Xml for print
            stream.Seek(0, SeekOrigin.Begin);
            // A null XmlResolver stops the parser from resolving external entities or DTDs.
            XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
            // If parsing fails the method returns early, so the option objects keep whatever
            // values they had before.
            try
            {
                xmlDoc.Load(stream);
            }
            catch (Exception e)
            {
                return;
            }

            // Walks every GeneralSettings element. Only a child named PaperA4 is read here: text
            // "1" sets it true and any other text sets it false. If the element appears more than
            // once, the last one wins.
            foreach (var generalsRoot in xmlDoc.GetElementsByTagName("GeneralSettings"))
            {
                foreach (var generalOption in ((XmlNode)generalsRoot).ChildNodes.Cast<XmlNode>())
                {
                    var value = generalOption.InnerText == "1";
                    if (generalOption.Name == "PaperA4")
                    {
                        PaperA4 = value;
                    }
                }
            }

            // Each option class reads its own section by name. Several sections share a class,
            // such as the section, lateral and node profiles, which all use OptionProfileReport.
            OptGeneral = new OptionGeneral(xmlDoc, "GeneralSettings");
            OptCoverPage = new OptionCoverPage(xmlDoc, "CoverPage");
            OptTableOfContents = new OptionTableOfContents(xmlDoc, "TableOfContents");
            OptProjectInformation = new OptionProjectInformation(xmlDoc, "ProjectInformation");
            OptProjectPictures = new OptionProjectPictures(xmlDoc, "ProjectPictures");
            OptProfileSection = new OptionProfileReport(xmlDoc, "SectionProfile");
            OptProfileLateral = new OptionProfileReport(xmlDoc, "LateralProfile");
            OptProfileNode = new OptionProfileReport(xmlDoc, "NodeProfile");
            OptSectionSummary = new OptionSummary(xmlDoc, "SectionSummary");
            OptProjectSummary = new OptionProjectSummary(xmlDoc, "ProjectSummary");
            OptCleaningSummary = new OptionProjectSummary(xmlDoc, "CleaningSummary");
            OptLateralSummary = new OptionSummary(xmlDoc, "LateralSummary");
            OptInspectionCommon = new OptionInspectionCommon(xmlDoc, "InspectionCommon");
            OptSectionInspection = new OptionSectionInspection(xmlDoc, "SectionInspection");
            OptSectionPictures = new OptionSecLatNodPictures(xmlDoc, "SectionPictures");
            OptSectionRehab = new OptionSecLatRehab(xmlDoc, "SectionRehab");
            OptSectionDrawings = new OptionSecLatNodPictures(xmlDoc, "SectionDrawings");
            OptSectionInclination = new OptionInclination(xmlDoc, "SectionInclination");
            OptSectionZProfile = new OptionZProfile(xmlDoc, "SectionZProfile");
            OptSectionTemperature = new OptionTemperature(xmlDoc, "SectionTemperature");
            OptSectionScanEx = new OptionScanEx(xmlDoc, "SectionScanEx");
            OptSectionSonarPictures = new OptionSecSonarPictures(xmlDoc, "SectionSonarPictures");
            OptSectionDocuments = new OptionDocuments(xmlDoc, "SectionDocuments");
            OptNodeInspection = new OptionNodeInspection(xmlDoc, "NodeInspection");
            OptNode2DSketch = new OptionNode2DSketch(xmlDoc, "Node2DSketch");
            OptNodePictures = new OptionSecLatNodPictures(xmlDoc, "NodePictures");
            // NodeDrawings is the only section given the licence check callback.
            OptNodeDrawings = new OptionSecLatNodPictures(xmlDoc, "NodeDrawings", hasLicenseFor);
            OptNodeCleverScan = new OptionSecLatNodPictures(xmlDoc, "CleverScan");
            OptNodeDocuments = new OptionDocuments(xmlDoc, "NodeDocuments");
            OptLateralInspection = new OptionSectionInspection(xmlDoc, "LateralInspection");
            OptLateralPictures = new OptionSecLatNodPictures(xmlDoc, "LateralPictures");
            OptLateralRehab = new OptionSecLatRehab(xmlDoc, "LateralRehab");
            OptLateralInclination = new OptionInclination(xmlDoc, "LateralInclination");
            OptLateralZProfile = new OptionZProfile(xmlDoc, "LateralZProfile");
            OptLateralDrawings = new OptionSecLatNodPictures(xmlDoc, "LateralDrawings");
            OptLateralDocuments = new OptionDocuments(xmlDoc, "LateralDocuments");

            OptOverviewWorkOrder = new OptionWorkOrder(xmlDoc, "OverviewWorkOrder");
            OptSummaryPerMethodWorkOrder = new OptionWorkOrder(xmlDoc, "SummaryPerMethodWorkOrder");
            OptScheduleOfServicesWorkOrder = new OptionWorkOrder(xmlDoc, "ScheduleOfServicesWorkOrder");
            OptGroupsPerObjectWorkOrder = new OptionWorkOrder(xmlDoc, "GroupsPerObjectWorkOrder");
            OptProcessesPerObjectWorkOrder = new OptionWorkOrder(xmlDoc, "ProcessesPerObjectWorkOrder");
            OptVariantComparisonWorkOrder = new OptionWorkOrder(xmlDoc, "VariantComparisonWorkOrder");
            OptVerfahrenWorkOrder = new OptionWorkOrder(xmlDoc, "VerfahrenWorkOrder");

            OptStatisticsMaterial = new OptionStatistics(xmlDoc, "StatisticsMaterial");
            OptStatisticsInspected = new OptionStatistics(xmlDoc, "StatisticsInspected");
            OptStatisticsWaterProtectionZone = new OptionStatistics(xmlDoc, "StatisticsWaterProtectionZone");
            OptStatisticsProfile = new OptionStatistics(xmlDoc, "StatisticsProfile");
            OptStatisticsClassification = new OptionStatistics(xmlDoc, "StatisticsClassification");
            OptStatisticsSectionType = new OptionStatistics(xmlDoc, "StatisticsSectionType");
            OptStatisticsWasteWaterType = new OptionStatistics(xmlDoc, "StatisticsWasteWaterType");
            OptStatisticsConstructionYear = new OptionStatistics(xmlDoc, "StatisticsConstructionYear");
            OptStatisticsSynthesisReport = new OptionStatistics(xmlDoc, "StatisticsSynthesisReport");
            OptStatisticsInfiltration = new OptionStatistics(xmlDoc, "StatisticsInfiltration");
            OptScoringSummary = new OptionScoringSummary(xmlDoc, "ScoringSummary");

            // Applies the XML legend settings to the legend objects created by
            // ReadClassificationLegend, each keyed by its template.
            OptLegendOfClassificationSection.SetLegendOfClassificationFromPrintingSettings(
                xmlDoc, "SectionLegendOfClassification", TemplateSecPk);
            OptLegendOfClassificationNode.SetLegendOfClassificationFromPrintingSettings(
                xmlDoc, "NodeLegendOfClassification", TemplateNodPk);
            OptLegendOfClassificationLateral.SetLegendOfClassificationFromPrintingSettings(
                xmlDoc, "LateralLegendOfClassification", TemplateLatPk);
        }

        /// <summary>
        /// Read catalog classification legend settings 
        /// </summary>
        public void ReadClassificationLegend()
        {
            // Reads the legend settings file, then picks for section, node and lateral the entry
            // whose CatalogKey equals that template's key. If the settings are missing, a list is
            // absent or no key matches, the option is built from null.
            LegendOfClassificationSettings = ReportHelpers.LegendOfUserClassHelper.DeserializeLegendSettings(XmlLegendOptionsPath);

            var sectionLegend = LegendOfClassificationSettings?.SectionLegendOfClassification?.FirstOrDefault(lc => lc.CatalogKey == TemplateSecPk);
            var nodeLegend = LegendOfClassificationSettings?.NodeLegendOfClassification?.FirstOrDefault(lc => lc.CatalogKey == TemplateNodPk);
            var latLegend = LegendOfClassificationSettings?.LateralLegendOfClassification?.FirstOrDefault(lc => lc.CatalogKey == TemplateLatPk);

            OptLegendOfClassificationSection = new OptionLegendOfClassification(sectionLegend);
            OptLegendOfClassificationNode = new OptionLegendOfClassification(nodeLegend);
            OptLegendOfClassificationLateral = new OptionLegendOfClassification(latLegend);
        }


        /// <summary>
        /// The end date counts as a whole day. With an end of 2 at midnight, a date on day 2 at
        /// 18:30 passes because it lies before day 3 at midnight, while the start bound is
        /// inclusive to the exact time.
        /// </summary>
        public bool IsInRangeDateInspection(DateTime date)
        {
            return DateInspectionStart <= date && date < DateInspectionEnd.AddDays(1);
        }

        /// <summary>
        /// Runs the merge with no progress reporting and no cancellation.
        /// </summary>
        public string MergePreviewFiles(string destFile = "")
        {
            return MergePreviewFiles(null, null, destFile);
        }


        /// <summary>
        /// Merges cover files and then preview files into one file, in that order. Files are merged
        /// in rounds of groups of 50, where the rest of each group is appended into its first file.
        /// For example, 120 files become groups of 50, 50 and 20, leaving 3 files, and a second
        /// round leaves 1. The path returned is the original first file, now holding everything. It
        /// returns null if cancelled and an empty string if there are no files.
        /// </summary>
        public string MergePreviewFiles(BackgroundWorker? worker, DoWorkEventArgs? e, string destFile = "")
        {
            var prewFilesList = new List<string>();
            prewFilesList.AddRange(CoverFilesList);
            prewFilesList.AddRange(PreviewFilesList);

            if (prewFilesList.Count == 0) return "";

            int progressCounter = 0;
            worker?.ReportProgress(0, MergeReportFiles);
            while (prewFilesList.Count > 1)
            {
                List<string> mediateReports = new List<string>();
                // Progress is scaled to 1000 over the files in the current round. With 120 files
                // each append adds about 8.3, and the counter restarts every round.
                var percent = 1000d / prewFilesList.Count;
                foreach (var subGroup in PartitionList(prewFilesList, 50))
                {
                    // The first file of the group becomes the target and stays in the next round's
                    // list.
                    var firstFileName = subGroup[0];
                    mediateReports.Add(firstFileName);
                    using PreviewFile destinationFile = new(firstFileName, false);
                    foreach (var itemReport in subGroup.Skip(1))
                    {
                        progressCounter += 1;
                        if (worker != null)
                        {
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                // Cancellation sets e.Cancel, so e must be supplied whenever a
                                // worker is.
                                return null; // cancelled
                            }
                            worker.ReportProgress((int)(progressCounter * percent));
                        }

                        using PreviewFile subFile = new(itemReport);
                        destinationFile.Append(subFile);
                    }
                }
                progressCounter = 0;
                prewFilesList = mediateReports;
            }

            if (worker != null) {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return null; // cancelled
                }

                worker.ReportProgress(0, CreatePDF);
            }

            // After the loop exactly one file remains, the merged result.
            var prevFileToConvert = prewFilesList[0];
            using (PreviewFile prevFile = new(prevFileToConvert))
            {

                // With PDFperJob, the merged file is converted to the general output path.
                if (PDFperJob)
                {
                    ConvertToFile(prevFile, OptGeneral.OutputFilePath);
                }

                if (!String.IsNullOrWhiteSpace(destFile))
                {
                    // A given destFile receives its own conversion. If it differs from the general
                    // output path, that path is queued in PreviewFilesList so DeletePreviewFiles
                    // removes it later.
                    ConvertToFile(prevFile, destFile);
                    if (!destFile.Equals(OptGeneral.OutputFilePath))
                    {
                        PreviewFilesList.Add(OptGeneral.OutputFilePath); // Add Files to be deleted after process is completed
                    }
                }
            }

            return prevFileToConvert;
        }

        /// <summary>
        /// Yields consecutive chunks of at most maxCount items in their original order, each as a
        /// new list, so a chunk already handed out is never changed. 120 items at 50 give 50, 50
        /// and 20, and an empty list yields nothing.
        /// </summary>
        private IEnumerable<List<T>> PartitionList<T>(List<T> list, int maxCount)
        {

            List<T> subList = new List<T>(maxCount);
            foreach (T item in list)
            {
                if (subList.Count == maxCount)
                {
                    yield return subList;
                    subList = new List<T>(maxCount);
                }

                subList.Add(item);
            }

            if (subList.Count > 0) yield return subList;
        }


        /// <summary>
        /// Merges the current object's preview files into destFile. Unless the application is in
        /// viewer mode, it also records the result as a "REP" document of the owner. Nothing
        /// happens when the list is empty, and an existing destFile is deleted first.
        /// </summary>
        public void MergePreviewFilesPerObject(string destFile, string tableName, Guid? ownerId)
        {
            if (PreviewFilesListPerObject.Count == 0) return;

            if (File.Exists(destFile))
            {
                CoreLib.DeleteFile(destFile);
            }

            var sourceFile = PreviewFilesListPerObject[0];
            // Appending writes into the first file, so a copy takes that role and the source stays
            // unchanged. "rep.ll" becomes "rep_copy.ll".
            var copyfileName = sourceFile.Replace(".ll", "_copy.ll");
            File.WriteAllBytes(copyfileName, File.ReadAllBytes(sourceFile));
            // Waits until the copy can be opened and read before it is used as the target.
            WaitTillFileExist(copyfileName);
            using (PreviewFile firstFile = new(copyfileName, false))
            {
                foreach (var itemReport in PreviewFilesListPerObject.Skip(1))
                {
                    using PreviewFile subFile = new(itemReport);
                    firstFile.Append(subFile);
                }

                ConvertToFile(firstFile, destFile);
            }

            if (!Core.Core.Application.ViewerMode)
            {
                // A null owner is stored as Guid.Empty. The document is saved before the owner's
                // document change is announced.
                ProjectDatabase.ExecuteAction((context) =>
                {
                    VxDocumentHelpers.AddDocumentToDb(destFile, tableName, context, ownerId ?? Guid.Empty, null, "REP");
                    context.SaveChanges(false);

                    VxDocumentHelpers.NotifyMainObjectDocumentsChanges(tableName, context, ownerId ?? Guid.Empty);
                });
            }

            CoreLib.DeleteFile(copyfileName); //Delete the tmp file

            // The merged sources move to the All list so DeletePreviewFiles can delete them, and
            // the per-object list is cleared for the next object.
            PreviewFilesListPerObjectAll.AddRange(PreviewFilesListPerObject);
            PreviewFilesListPerObject.Clear();
        }

        /// <summary>
        /// Polls up to 10 times, 100 ms apart, for the file to appear, then tries up to 10 times to
        /// open it and read bufferSize bytes. Errors are swallowed, so it returns silently after
        /// about two seconds even if the file never becomes readable.
        /// </summary>
        private void WaitTillFileExist(string filePath, int bufferSize = 100)
        {
            for (int i = 0; i < 10; i++)
            {
                if (File.Exists(filePath)) break;

                Thread.Sleep(100);
            }

            byte[]? buffer = new byte[bufferSize];
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    using var fileStreamToRead = File.OpenRead(filePath);
                    fileStreamToRead.Read(buffer, 0, buffer.Length);
                    break;
                }
                catch (Exception) { /* ignore */ }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Returns the pdf font mode for List&Label, based on hte country.
        /// </summary>
        /// <returns>Pdf font mode as string</returns>
        public string LL_PdfFontMode()
        {
            // Countries listed in m_pdfMode6Countries get font mode "6", and all others get "5".
            if(m_pdfMode6Countries.Contains(Country))
            {
                return "6";
            }
            return "5";
        }

        /// <summary>
        /// Returns the target format for listlabel, combined with the font mode.
        /// </summary>
        /// <returns>Target format for List&Label.</returns>
        public string LL_PdfTargetFormat()
        {
            // Produces for example "PDF;PDF.FontMode=5".
            return "PDF;PDF.FontMode="+ LL_PdfFontMode();
        }

        /// <summary>
        /// Writes the preview as PDF to filename, first creating its folder and deleting any file
        /// already there. Failures show an error box instead of throwing, so callers carry on as if
        /// the conversion had worked.
        /// </summary>
        public void ConvertToFile(PreviewFile file, string filename)
        {
            // Create the directory for file export even if it already exists
            Directory.CreateDirectory(Path.GetDirectoryName(filename));

            try
            {
                // WCR-4749 Override File on Existing
                BaseReport.DeleteFile(filename);
                file.ConvertTo(filename, LL_PdfTargetFormat());

            }
            catch (Exception ex)
            {
                HandleErrorBox("ConvertToFile_ErrorCreating", "ValvaRia VX cannot save this file name in this location because another application is using it", ex);
            }

        }

        /// <summary>
        /// Deletes each listed file, then clears the list. If one delete throws, the later files
        /// are not deleted and the list keeps all its entries.
        /// </summary>
        protected void DeleteFiles(List<string> fileNameList)
        {
            foreach (string fileName in fileNameList)
                File.Delete(fileName);
            fileNameList.Clear();
        }

        /// <summary>
        /// Removes every file gathered during printing, plus the temporary pictures. The current
        /// per-object list is only cleared, because its files are deleted through the All list once
        /// MergePreviewFilesPerObject has moved them there.
        /// </summary>
        public void DeletePreviewFiles()
        {
            DeleteFiles(this.CoverFilesList);
            DeleteFiles(this.PreviewFilesList);
            DeleteFiles(this.PreviewFilesListPerObjectAll);
            PreviewFilesListPerObject.Clear();
            BaseReport.DeleteTemporaryPictures(this);
        }

        /// <summary>
        /// Converts mm in a pixel number
        /// </summary>
        public int ConvertMMToPixel(float mm, int dpi)
        {
            // Converts mm to inches and scales by dpi, then truncates. For example, 25.4 mm at 300
            // dpi gives 300, and 10 mm at 96 dpi gives 37.79, which becomes 37.
            var value = mm / 10f / 2.54 * dpi;
            return (int)value;
        }

        /// <summary>
        /// Get Property from property settings.
        /// </summary>
        /// <returns>Settings from the property settings.</returns>
        public string GetPropertiesSettings()
        {
            // Returns the stored report options XML from the application settings.
            return TORLATIX.ValvaRia.Reporting.Base.Properties.Settings.Default.reportOptionsXML;
        }

        /// <summary>
        /// Sets property from the property settings.
        /// </summary>
        public void SetPropertiesSettings(string newSettings)
        {
            // Sets the setting and saves it at once, so the new value is kept across runs.
            TORLATIX.ValvaRia.Reporting.Base.Properties.Settings.Default.reportOptionsXML = newSettings;
            TORLATIX.ValvaRia.Reporting.Base.Properties.Settings.Default.Save();
        }


        #endregion Public Methods
    }
}
