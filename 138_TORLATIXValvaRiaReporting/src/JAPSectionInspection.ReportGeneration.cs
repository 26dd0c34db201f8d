using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class JAPSectionInspection : SectionInspectionReport
    {
        #region Protected member
        /// <summary>
        /// Groups the observations that belong to one pipe, with the symbols and codes shown for
        /// it; a new instance starts with both the division line and the pipe number turned on, and
        /// with empty lists and strings rather than null.
        /// </summary>
        protected class PipeStructure
        {
            private int m_pipeNumber ;
            private string m_Q3Value ;
            private int m_noOfObsPerPipe ;
            private List<ReportObservation> m_observationList ;
            private List<TORLATIX.ValvaRia.Data.EF.SECOBS> m_SECOBSList ;

            private bool m_withDivisionLine ;
            private bool m_withPipeNumber ;

            private string m_typeSymbol ;
            private string m_defectSymbol ;
            private string m_opCode ;
            private string m_O1Value ;

            
            public int PipeNumber { get { return m_pipeNumber; } set { m_pipeNumber = value; } }
            public string Q3Value { get { return m_Q3Value; } set { m_Q3Value = value; } }
            public int NoOfObsPerPipe { get { return m_noOfObsPerPipe; } set { m_noOfObsPerPipe = value; } }
            public List<ReportObservation> ObservationList { get { return m_observationList; } set { m_observationList = value; } }
            public List<TORLATIX.ValvaRia.Data.EF.SECOBS> SECOBSList { get { return m_SECOBSList; } set { m_SECOBSList = value; } }

            public bool WithDivisionLine  {get { return m_withDivisionLine; }  set { m_withDivisionLine = value; } }
            public bool WithPipeNumber { get { return m_withPipeNumber; } set { m_withPipeNumber = value; } }

            public string TypeSymbol { get { return m_typeSymbol; } set { m_typeSymbol = value; } }
            public string DefectSymbol { get { return m_defectSymbol; } set { m_defectSymbol = value; } }
            public string OpCode { get { return m_opCode; } set { m_opCode = value; } }
            public string O1Value { get { return m_O1Value; } set { m_O1Value = value; } }

            public PipeStructure()
            {
                m_pipeNumber = 0;
                m_Q3Value = "";
                m_noOfObsPerPipe = 0;
                m_observationList = new List<ReportObservation>();
                m_SECOBSList = new List<TORLATIX.ValvaRia.Data.EF.SECOBS>();
                m_withDivisionLine = true;
                m_withPipeNumber = true;
                m_typeSymbol = "";
                m_defectSymbol = "";
                m_opCode = "";
                m_O1Value = "";
            }
        }

        /// <summary>
        /// Places one observation on the graphic: its original position, the adjusted position used
        /// for drawing, and the page it falls on.
        /// </summary>
        public class GraphicObs
        {
            private int m_obsIndex;
            private decimal m_originalPos;
            private decimal m_calculatedPos;
            private int m_symbolNumber;
            private int m_pageNumber;
            public int ObsIndex { get { return m_obsIndex; } set { m_obsIndex = value; } }
            public decimal OriginalPos { get { return m_originalPos; } set { m_originalPos = value; } }
            public decimal CalculatedPos { get { return m_calculatedPos; } set { m_calculatedPos = value; } }
            public int SymbolNumber { get { return m_symbolNumber; } set { m_symbolNumber = value; } }
            public int PageNumber { get { return m_pageNumber; } set { m_pageNumber = value; } }
        }

        /// <summary>
        /// The range of observation indexes, from first to last, that are shown on one graphic
        /// page.
        /// </summary>
        public class GraphicPage
        {
            private int m_pageNumber;
            private int m_fromIndex;
            private int m_toIndex;
            public int PageNumber { get { return m_pageNumber; } set { m_pageNumber = value; } }
            public int FromIndex { get { return m_fromIndex; } set { m_fromIndex = value; } }
            public int ToIndex { get { return m_toIndex; } set { m_toIndex = value; } }
        }

        #endregion

        #region Public method

        /// <summary>
        /// Returns false only when the template for the inspection's standard is missing in print
        /// or preview mode; in every other case it returns true, and the LL object is disposed on
        /// every path.
        /// </summary>
        public override bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            SetPrintingOptions();
            SetPrintingVariables();
            PrepareDataSet();
            m_noOfJoints = GetNumberOfJoints();
            m_noOfDefectedPipes = GetNumberOfDefectedPipes();
            m_noOfLaterals = GetNumberOfLaterals();

            // Create the LL main class object, and get the Listlabel LL object.
            m_LLMain = new LLMain(GeneralPrintSettings);
            m_LL = m_LLMain.LL;

            // Set the dataset for binding
            m_LL.SetDataBinding(m_dsSECINSP, "data");
            m_LL.AutoMasterMode = combit.ListLabel18.LlAutoMasterMode.AsFields;

            // Add additonal variables into LL.
            AddVariables();
            m_LL.Variables.Add("REPORTTITLE", reportTitle);

            // Declare variables to prepare to move the template.
            string sourceTemplate;
            string destTemplate;
            string standardName;

            // In order to create random file name, we don't want to use guid.
            // The limitation of using guid is the file name must begin with 
            // a character instead of the numeric charater.
            
            // Instead, we use random number as per below:
            int randomNo;
            // Both the copied template name and the preview file name carry this same number, so
            // one report run produces one matching pair of files.
            randomNo = PrintSettings.rand.Next();

            // Create a project list object
            combit.ListLabel18.Dom.ProjectList projectList;
            projectList = new combit.ListLabel18.Dom.ProjectList(m_LL);

            try
            {
                // Constructing the source, destination template path and filename

                if (designTemplate)
                {
                    // Designing edits the source template in place, while printing works on a copy
                    // in the output folder, so design changes persist and print runs leave the
                    // source untouched.
                    sourceTemplate = System.IO.Path.Combine(GeneralPrintSettings.SourceReportPath, m_reportFile);
                    destTemplate = System.IO.Path.Combine(GeneralPrintSettings.OutputReportPath, randomNo.ToString() + "_" + m_reportFile);
                }
                else
                {
                    standardName = GeneralPrintSettings.GetStandardName(m_inspID, "C");
                    // An inspection without its own standard falls back to the default standard,
                    // so the template looked up is always "<standard>_<report file>".
                    if (standardName.Equals(string.Empty)) standardName = GeneralPrintSettings.GetDefaultSECStandard();
                    sourceTemplate = System.IO.Path.Combine(GeneralPrintSettings.SourceReportPath, standardName + "_" + m_reportFile);
                    destTemplate = System.IO.Path.Combine(GeneralPrintSettings.OutputReportPath, randomNo.ToString() + "_" + m_reportFile);
                }


                // Create a general File Info object
                System.IO.FileInfo fileInfo;
                fileInfo = new System.IO.FileInfo(sourceTemplate);

                // Assign the template filename into ReportTemplateFullPath for dynamic caption for report viewer purpose.
                ReportTemplateFullPath = fileInfo.Name;

                if (designTemplate)
                {
                    // Get an attribute of the template specified and apply the value that false to readonly attribute (turn off read-only attribute)
                    // so that the template can be design modified.
                    System.IO.FileAttributes fAttr;
                    fAttr = System.IO.File.GetAttributes(sourceTemplate);
                    if ((fAttr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                    {
                        //unset bit to make read-only off
                        fAttr = fAttr & ~(System.IO.FileAttributes.ReadOnly);
                    }
                    // Written back whether or not the read-only bit was set; in that case the
                    // attributes are only rewritten unchanged.
                    System.IO.File.SetAttributes(sourceTemplate, fAttr);


                    projectList.Open(sourceTemplate, combit.ListLabel18.Dom.LlDomFileMode.Open,
                        combit.ListLabel18.Dom.LlDomAccessMode.ReadWrite);

                    // Assign the report template to the LL object
                    m_LL.AutoProjectFile = sourceTemplate;

                }
                else
                {
                    // If the template is found, copy the template file from reports folder to output folder for being access by LL.
                    if (System.IO.File.Exists(sourceTemplate))
                    {
                        // Determine whether the output report path directory exists.
                        if (!System.IO.Directory.Exists(GeneralPrintSettings.OutputReportPath))
                        {
                            System.IO.Directory.CreateDirectory(GeneralPrintSettings.OutputReportPath);
                        }

                        // Overwrites any earlier copy with the same random name, so a repeated
                        // number replaces the older file rather than failing.
                        System.IO.File.Copy(sourceTemplate, destTemplate, true);

                        // Get an attribute of the template specified and apply the value that false to readonly attribute (turn off read-only attribute)
                        // so that the template can be design modified.
                        System.IO.FileAttributes fAttr;
                        fAttr = System.IO.File.GetAttributes(destTemplate);
                        if ((fAttr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                        {
                            //unset bit to make read-only off
                            fAttr = fAttr & ~(System.IO.FileAttributes.ReadOnly);
                        }
                        System.IO.File.SetAttributes(destTemplate, fAttr);


                        projectList.Open(destTemplate, combit.ListLabel18.Dom.LlDomFileMode.Open,
                            combit.ListLabel18.Dom.LlDomAccessMode.ReadWrite);


                    }
                    else
                    {
                        // Dipose the projectList
                        projectList.Dispose();

                        // Dispose the LL component
                        m_LL.Dispose();

                        // Return false, if the user-defined section inspection report template is not found.
                        return false;
                    }

                    // Assign the report template to the LL object
                    m_LL.AutoProjectFile = destTemplate;

                }

                // Data is only gathered and laid out for print and preview; the designer gets the
                // bare template.
                if (!designTemplate)    // prepare to display the data
                {
                    // Observation rows are read before the pipe collections are filled for each of
                    // the joint ("J"), pipe ("M") and lateral ("L") groups.
                    m_observationListJ = GetObservations(m_tblObservationsJ);
                    m_observationListM = GetObservations(m_tblObservationsM);
                    m_observationListL = GetObservations(m_tblObservationsL);

                    FillJointCollection(m_secobsListJ, ref m_pipeListJ, "J");
                    FillJointCollection(m_secobsListM, ref m_pipeListM, "M");
                    FillJointCollection(m_secobsListL, ref m_pipeListL, "L");

                    // Totals are taken from the filled joint, pipe and lateral collections, so
                    // this call has to follow all three fills and come before the split.
                    CalculateTotalPipe();

                    SplitPipeCollection(m_pipeListM, ref m_splitPipeListM, "M");
                    SplitPipeCollection(m_pipeListL, ref m_splitPipeListL, "L");
                    SplitPipeCollection(m_pipeListJ, ref m_splitPipeListJ, "J");


                    m_pageList = FillPageCollection();

                    // Lays out the observation block on the copied template; this must run after
                    // the pipe lists are split and the page list is filled, since those are what
                    // it draws from.
                    PrintObservationBlock(projectList, 32.5, 102);

                }

                // Saved on every path, design or not; when not designing, this writes the
                // observation block added just above into the copied template before it is
                // printed.
                projectList.Save();
            }
            catch
            {
                // Dispose the LL component
                m_LL.Dispose();
                throw;
            }
            finally
            {
                // Dispose the projectList
                if (projectList != null) projectList.Dispose();
            }

            // Things to do if designing the report template
            if (designTemplate)
            {
                // List & Label errors raised by the designer are swallowed, so design mode always
                // reports true.
                try
                {

                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "Section Inspection";
                    m_LL.Design();

                }
                catch (combit.ListLabel18.ListLabelException)
                {
                }
                finally
                {
                    // Dispose the m_LL
                    m_LL.Dispose();
                }

                // Return as normal, if everything is good.
                return true;
            }

            // Things to do when preview is not true
            if (!createPreview)
            {
                // Print errors are swallowed as well, so a failed direct print still returns true.
                try
                {
                    m_LL.AutoShowSelectFile = false;
                    m_LL.AutoShowPrintOptions = false;
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportQuiet, "1");   // Mute the display device in the first render command
                    m_LL.Print();

                }
                catch (combit.ListLabel18.ListLabelException)
                {
                }
                finally
                {
                    // Dispose the m_LL
                    m_LL.Dispose();

                    // Remove the temp file (if needed)
                    if (System.IO.File.Exists(destTemplate))
                    {
                        System.IO.File.Delete(destTemplate);
                    }
                }
            }
            else // Otherwise...
            {
                // Things to do when createPreview = true
                try
                {
                    string previewPath = GeneralPrintSettings.OutputPreviewPath;

                    if (!System.IO.Directory.Exists(previewPath))
                    {
                        System.IO.Directory.CreateDirectory(previewPath);
                    }

                    string previewFile = "";
                    // The ".lsts" preview is written to the preview folder and kept for display
                    // after the temporary template is removed.
                    previewFile = "TORLATIX_PREVIEW_" + randomNo.ToString() + ".lsts";

                    m_LL.AutoShowSelectFile = false;
                    m_LL.AutoShowPrintOptions = false;
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportQuiet, "1");   // Mute the display device in the first render command
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportFile, previewFile);
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportPath, previewPath);
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportTarget, "Internal");
                    // With no dialog box and quiet export, the preview is rendered straight to
                    // file with no user prompts.
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.PreviewOnlyExport, "100");
                    m_LL.AutoBoxType = combit.ListLabel18.LlBoxType.None;
                    m_LL.Print();

                    // Options are cleared before the preview file is opened, so they do not carry
                    // over to later use of this object.
                    m_LL.ExportOptions.Clear();

                    combit.ListLabel18.PreviewFile pf = new combit.ListLabel18.PreviewFile(System.IO.Path.Combine(previewPath, previewFile));
                    try
                    {
                        // Running totals are kept on shared print settings, so several reports in one
                        // session add their pages and files to one list for display.
                        PrintSettings.previewPageNumber = PrintSettings.previewPageNumber + pf.Count;

                        PrintSettings.previewFilesList.Add(pf.Filename);
                        PrintSettings.previewFilesListPerObject.Add(pf.Filename);
                    }
                    finally
                    {
                        pf.Dispose();
                    }
                }
                finally
                {
                    // Dispose the m_LL
                    m_LL.Dispose();


                    // Remove the temp file (if needed)
                    if (System.IO.File.Exists(destTemplate))
                    {
                        System.IO.File.Delete(destTemplate);
                    }

                    // Remove the action file (if needed)
                    if (System.IO.File.Exists(destTemplate.Replace(".lst", ".acc")))
                    {
                        System.IO.File.Delete(destTemplate.Replace(".lst", ".acc"));
                    }

                    // Remove the preview template file (if needed)
                    if (System.IO.File.Exists(destTemplate.Replace(".lst", ".lle")))
                    {
                        System.IO.File.Delete(destTemplate.Replace(".lst", ".lle"));
                    }

                    // Remove the preview template file (if needed)
                    if (System.IO.File.Exists(destTemplate.Replace(".lst", ".ini")))
                    {
                        System.IO.File.Delete(destTemplate.Replace(".lst", ".ini"));
                    }
                }



            }

            // Return normally, if everything is good.
            return true;
        }

        /// <summary>
        /// Paper size and the option for pipes starting at the node centre come from the general
        /// print settings and must be set before the data set is prepared.
        /// </summary>
        public void SetPrintingOptions()
        {
            
            m_printOptions.printA4 = GeneralPrintSettings.PaperA4;
            m_printOptions.printPipeStartAtNodeCentre = GeneralPrintSettings.OptSectionInspection.PipeStatAtNodeCenter;
        }


        #endregion
    }

}
