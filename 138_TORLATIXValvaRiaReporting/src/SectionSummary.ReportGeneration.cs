/*
 * Builds and outputs a List & Label section summary report. It prepares either the lateral or the
 * section dataset, binds it, and picks a template. It then opens the designer, prints without
 * dialogs, or exports a preview file. For printing and preview, the standard template is copied
 * under a random-number prefix into the output folder. The copy is edited through the DOM (paper
 * format, page numbers), saved, and used as the project file. The copy and its helper files are
 * deleted afterwards, and preview results are added to the static PrintSettings counters and
 * lists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using combit.ListLabel18;
using combit.ListLabel18.Dom;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SectionSummary
    {
        /// <summary>
        /// Returns false if dataset preparation fails, if the standard template file is missing, or
        /// if a silent print throws ListLabelException. A ListLabelException in the designer is
        /// caught and the method still returns true.
        /// </summary>
        public bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            SetPrintingOptions();

            // Summary type 2 is the lateral summary, which pairs with the "LAT" standard below;
            // every other value uses the section dataset and the "SEC" standard.
            if (m_summaryType.Equals(2))
            {
                if (!PrepareLateralDataSet(designTemplate)) return false;
            }
            else
            {
                if (!PrepareDataSet(designTemplate)) return false;
            }

            // The engine is created only after the dataset exists, because the binding on the next
            // lines needs m_dsSummary. AddVarsToFields also exposes the variables, ReportTitle
            // included, as fields.
            m_LLMain = new LLMain(m_generalPrintSettings);
            m_LL = m_LLMain.LL;

            m_LL.SetDataBinding(m_dsSummary, "SectionSummary");
            m_LL.AutoMasterMode = combit.ListLabel18.LlAutoMasterMode.AsFields;
            m_LL.AddVarsToFields = true;
            PrepareContacts();

            AddVariables();
            m_LL.Variables.Add("ReportTitle", reportTitle);

            string srcReport, projFile;
            // The random number keeps the working copy's name apart from the source template. For
            // example, a draw of 12345 gives the output file "12345#" followed by m_reportFile.
            int reportGuid = PrintSettings.rand.Next();
            combit.ListLabel18.Dom.ProjectList projectList = new combit.ListLabel18.Dom.ProjectList(m_LL);
            try
            {
                if (designTemplate)
                {
                    srcReport = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    projFile = Path.Combine(m_generalPrintSettings.OutputReportPath, reportGuid.ToString() + "#" + m_reportFile);
                }
                else
                {
                    string standardName = "";

                    if (m_summaryType.Equals(2))
                    {
                        // Only the first entry's InspID picks the standard, so m_listOfID must
                        // hold at least one item. An empty result falls back to the default LAT
                        // standard.
                        standardName = m_generalPrintSettings.GetStandardName(m_listOfID[0].InspID, "LAT");
                        if (standardName.Equals(""))
                            standardName = m_generalPrintSettings.GetDefaultLATStandard();
                    }
                    else
                    {
                        standardName = m_generalPrintSettings.GetStandardName(m_listOfID[0].InspID, "SEC");
                        if (standardName.Equals(""))
                            standardName = m_generalPrintSettings.GetDefaultSECStandard();
                    }

                    // The source template name is the standard name, a '#', then m_reportFile; a
                    // standard "X" looks for "X#" followed by m_reportFile in SourceReportPath.
                    srcReport = Path.Combine(m_generalPrintSettings.SourceReportPath, standardName + "#" + m_reportFile);
                    projFile = Path.Combine(m_generalPrintSettings.OutputReportPath, reportGuid.ToString() + "#" + m_reportFile);
                }

                FileInfo reportFile = new FileInfo(srcReport);
                // FileInfo.Name keeps only the file name part, so no directory is stored here.
                m_reportTemplateFullPath = reportFile.Name;
                if (designTemplate)
                {
                    // In design mode the source template itself is opened ReadWrite and saved, so
                    // its read-only flag is cleared first.
                    FileAttributes attributes = File.GetAttributes(srcReport);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attributes = attributes & ~FileAttributes.ReadOnly;
                    }
                    File.SetAttributes(srcReport, attributes);

                    projectList.Open(srcReport, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    m_LL.AutoProjectFile = srcReport;
                }
                else
                {
                    // Without the standard template, both objects are disposed and the method
                    // returns false before anything is printed.
                    if (File.Exists(srcReport))
                    {
                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);

                        // The copy overwrites any existing file of that name and leaves the source
                        // template unchanged.
                        File.Copy(srcReport, projFile, true);

                        FileAttributes attributes = File.GetAttributes(projFile);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            attributes = attributes & ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(projFile, attributes);

                        projectList.Open(projFile, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        projectList.Dispose();
                        m_LL.Dispose();
                        return false;
                    }
                    m_LL.AutoProjectFile = projFile;
                }

                // Only the first region is changed. Its paper becomes "ISO A4" when printA4 is
                // set, otherwise "CustomNonCommitted", and the forced format is set to "MS - A4"
                // in both cases.
                Region region = projectList.Regions[0];
                region.ForcePaperFormat = "MS - A4";
                if (!m_printOptions.printA4)
                {
                    region.Paper.Format = "CustomNonCommitted";
                }
                else
                {
                    region.Paper.Format = "ISO A4";
                }

                CollectionObjectBases sections = projectList.Objects;

                // Page numbers go into the working copy only, so a template saved from the
                // designer keeps none.
                if (!designTemplate)
                    m_LLMain.PrintPageNumber(sections, null);
                // Save writes to whichever file was opened: the source template when designing,
                // the copy otherwise.
                projectList.Save();
            }
            finally
            {
                // Releases the DOM handle on the project even if opening or saving throws, before
                // the engine uses the file.
                if (projectList != null)
                    ((IDisposable)projectList).Dispose();
            }

            if (designTemplate)
            {
                try
                {
                    // A ListLabelException from the designer is ignored, and the engine is always
                    // disposed afterwards.
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "Design Section Summary";
                    m_LL.Design();
                }
                catch (combit.ListLabel18.ListLabelException)
                {
                }
                finally
                {
                    m_LL.Dispose();
                }
            }
            else // either preview or directly print
            {
                // A silent print turns off the file and option dialogs. The working copy is
                // deleted in finally whether or not printing succeeds.
                if (!createPreview)
                {
                    try
                    {
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "true");
                        m_LL.Print();
                    }
                    catch (combit.ListLabel18.ListLabelException)
                    {
                        return false;
                    }
                    finally
                    {
                        m_LL.Dispose();
                        if (File.Exists(projFile))
                            File.Delete(projFile);
                    }
                }
                else
                {
                    try
                    {
                        // The preview is exported as "Summary" plus the same random number with a
                        // .wlp extension into OutputPreviewPath. ExportShowResult "0" stops the
                        // viewer from opening.
                        string outputPath = m_generalPrintSettings.OutputPreviewPath;
                        if (!Directory.Exists(outputPath))
                            Directory.CreateDirectory(outputPath);

                        string outputFile = "";

                        outputFile = "Summary" + reportGuid + ".wlp";

                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "true");
                        m_LL.ExportOptions.Add(LlExportOption.ExportFile, outputFile);
                        m_LL.ExportOptions.Add(LlExportOption.ExportPath, outputPath);
                        m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "0");

                        // With no box type, the progress box is not shown during the export.
                        m_LL.AutoBoxType = LlBoxType.None;

                        m_LL.Print();

                        // The page count and file name are added to the static PrintSettings
                        // totals, so they build up across every report previewed in the run.
                        using (PreviewFile wl = new PreviewFile(Path.Combine(outputPath, outputFile)))
                        {
                            PrintSettings.previewPageNumber += wl.Count;
                            PrintSettings.previewFilesList.Add(wl.Filename);
                            PrintSettings.previewFilesListPerObject.Add(wl.Filename);
                        }
                    }
                    finally
                    {
                        m_LL.Dispose();
                    }

                    // delete report file
                    if (File.Exists(projFile))
                        File.Delete(projFile);

                    // delete design and report map files
                    if (File.Exists(Path.Combine(Path.GetDirectoryName(projFile), "DES! " + Path.GetFileName(projFile))))
                        File.Delete(Path.Combine(Path.GetDirectoryName(projFile), "DES! " + Path.GetFileName(projFile)));
                    // List & Label keeps helper files next to the project, named with a prefix
                    // before the file name. The prefix is added to the file name only.
                    if (File.Exists(Path.Combine(Path.GetDirectoryName(projFile), "INF! " + Path.GetFileName(projFile))))
                        File.Delete(Path.Combine(Path.GetDirectoryName(projFile), "INF! " + Path.GetFileName(projFile)));
                    // Unlike the silent print path, the preview path also removes these prefixed
                    // helper files after deleting the working copy.
                    if (File.Exists(Path.Combine(Path.GetDirectoryName(projFile), "LBL! " + Path.GetFileName(projFile))))
                        File.Delete(Path.Combine(Path.GetDirectoryName(projFile), "LBL! " + Path.GetFileName(projFile)));
                }
            }

            // Reached after a design session, a successful silent print, or a completed preview
            // export.
            return true;
        }
    }
}
