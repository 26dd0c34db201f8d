/*
 * Builds and runs a List & Label report for one inclination measurement of one inspection.
 * GenerateReport drives the whole sequence: it snapshots the paper option, PrepareDataSet loads
 * the project, the section joined to the inspection and a one-row inclination table into a DataSet
 * linked by two relations, then a fresh ListLabel from LLMain is bound to that set and
 * PrepareContacts and AddVariables register header variables. A template chosen by mode and
 * standard name is opened, its paper format set and saved, and then the designer, a direct preview
 * print or a file export runs. GeneralPrintSettings must be assigned before GenerateReport,
 * because every step reads it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.IO;

using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// One instance reports one inspection; the data and ListLabel fields are rebuilt on each
    /// GenerateReport call.
    /// </summary>
    public class InclinationReport
    {
        /// <summary>
        /// Shared settings object supplying database access, project keys, folders, paper choice
        /// and demo flag; it is null until the property is set, and GenerateReport dereferences it
        /// in its first call.
        /// </summary>
        private PrintSettings m_generalPrintSettings;
        public PrintSettings GeneralPrintSettings { get { return m_generalPrintSettings; } set { m_generalPrintSettings = value; } }

        #region Private variabes

        /// <summary>
        /// Snapshot taken by SetPrintingOptions; printA4 false selects A3 both in the PrintA3
        /// variable and in the region paper format.
        /// </summary>
        private struct PrintOptions
        {
            public bool printA4;
        }

        private PrintOptions m_printOptions; // printing options

        /// <summary>
        /// Section key read in PrepareDataSet from the inspection's INS_Section_FK; it is set to
        /// new Guid() when no inspection row is found.
        /// </summary>
        private Guid m_secID;
        private Guid m_inspID;

        /// <summary>
        /// Template file name only; GenerateReport joins it with folder paths and, outside design
        /// mode, prefixes it with the standard name.
        /// </summary>
        private String m_reportFile;
        private ValvaRiaInclination m_inc;
        private string m_URL;
        /// <summary>
        /// GenerateReport stores only the file-name part of the source template path here, not a
        /// directory.
        /// </summary>
        private string m_reportTemplateFullPath;

        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }

        /// <summary>
        /// Both are created anew in each GenerateReport call and m_LL is disposed at the end of
        /// every branch.
        /// </summary>
        private LLMain m_LLMain;
        private ListLabel m_LL;
        /// <summary>
        /// data tables
        /// </summary>
        private DataTable m_tblProject;
        private DataTable m_tblSectionInspection;
        private DataTable m_tblInclination;
        /// <summary>
        ///  master or main data table
        /// </summary>
        private DataSet m_dsInclination;

        #endregion Private variables

        /// <summary>
        /// Stores the inputs only; no database or file access happens until GenerateReport.
        /// </summary>
        public InclinationReport(Guid inspID, string reportFile, ValvaRiaInclination inc, string sURL)
        {
            m_inspID = inspID;
            m_reportFile = reportFile;
            m_inc = inc;
            m_URL = sURL;
        }

        #region Fill data sets

        #region PrepareDataSet
        /// <summary>
        /// creates data sets containing project, inspection and inclination data
        /// </summary>
        private bool PrepareDataSet()
        {
            // The filter is built by string concatenation from ProjectID; the resulting table is
            // named "PROJECT", which is the binding root used in GenerateReport.
            PROJECT[] projectList = m_generalPrintSettings.CommonUserDatabase.PROJECTS("Project_PK = " + m_generalPrintSettings.ProjectID + @"", "", 0, 0);
            if (projectList.Length == 0) projectList = new PROJECT[] { };

            m_tblProject = projectList.CopyEntityObjectToDataTable("PROJECT", "Project_PK");

            // Looks up the inspection by m_inspID; only the first returned row is used to find the
            // section key.
            SECINSP[] tempInspList = m_generalPrintSettings.CommonUserDatabase.SECINSPS("INS_PK = " + m_inspID + @"", "", 0, 0);
            if (tempInspList.Length == 0)
            {
                m_secID = new Guid();
                tempInspList = new SECINSP[] { }; // avoid errors in LINQ operations warning === null
            }
            else m_secID = new Guid(tempInspList[0].INS_Section_FK.ToString());

            // LINQ join SECTION and SECINSP tables
            SECTION[] secList = m_generalPrintSettings.Project.SECTIONS("SEC_PK = " + m_secID + @"", null, 0, 0);
            if (secList.Length == 0) secList = new SECTION[] { }; // avoid errors in LINQ operations warning === null
            // Pairs each section with each inspection whose INS_Section_FK equals its OBJ_PK and
            // whose key is m_inspID; if either array is empty the result is empty and the table
            // gets no rows.
            var secInspList = from sec in secList
                              join insp in tempInspList on sec.OBJ_PK equals insp.INS_Section_FK
                              where insp.INS_PK == m_inspID
                              select new { sec = sec, insp = insp };

            // The relations below look up Project_FK and INS_PK in this flattened table, so it
            // must carry those columns.
            m_tblSectionInspection = secInspList.CopyEntityObjectToDataTable("SECTION", "SECINSP", "OBJ_Common_REF", "OBJ_PK");

            // Builds m_tblInclination; it must run before the table is added to the DataSet below.
            CreateInclinationTable();

            // creates DataSet for LL 
            m_dsInclination = new DataSet();
            // Tables are added before the relations because a DataRelation can only join tables
            // that belong to the same DataSet.
            m_dsInclination.Tables.Add(m_tblProject);
            m_dsInclination.Tables.Add(m_tblSectionInspection);
            m_dsInclination.Tables.Add(m_tblInclination);

            // Both relations pass false for createConstraints, so no unique or foreign-key
            // constraints are created and child rows without a parent do not throw; rel_secinspinc
            // matches INS_PK against LatID, which CreateInclinationTable fills from m_inc.InspPK.
            m_dsInclination.Relations.Add(new DataRelation("rel_projectinspection", m_tblProject.Columns["Project_PK"], m_tblSectionInspection.Columns["Project_FK"], false));
            m_dsInclination.Relations.Add(new DataRelation("rel_secinspinc", m_tblSectionInspection.Columns["INS_PK"], m_tblInclination.Columns["LatID"], false));

            // The result is stored on the shared PrintSettings, so any code holding the same
            // settings object sees it.
            m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_inspID, "SEC");

            // Always returns true; GenerateReport does not read the result.
            return true;
        }
        #endregion

        #region PrepareContacts
        /// <summary>
        /// For each of three contact roles, finds the inspection's participant link with that role,
        /// loads the participant and adds every column of the header table from GetContactHeader as
        /// a variable "visualName.Column". It writes to m_LL, so it must run after GenerateReport
        /// has created the ListLabel instance.
        /// </summary>
        private bool PrepareContacts()
        {
            string ownerType = "";
            string visualName = "";
            // Indices 0 to 2 each map to one role and one variable prefix, so the default case is
            // not reached.
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        ownerType = "WCN-OWNER";
                        visualName = "wcnOwner";
                        break;
                    case 1:
                        ownerType = "WCN-DNO";
                        visualName = "wcnOperator";
                        break;
                    case 2:
                        ownerType = "WCN-CLIENT";
                        visualName = "wcnClient";
                        break;
                    default:
                        break;

                }

                DataTable contactTypeList = new DataTable();
                PARTICIPANT[] temppartList = new PARTICIPANT[] { }; // avoid errors in LINQ operations warning === null
                // Selects links whose object key is the inspection and whose role matches; only
                // the first returned link, secPX[0], is used.
                SECPX[] secPX = m_generalPrintSettings.CommonUserDatabase.SECPXS("PXO_Object_FK = " + m_inspID + @" 
                                                                            AND PXO_Participant_ROLE = '" + ownerType + "'", "", 0, 1);
                if (secPX.Length > 0)
                {
                    SECPX projectXParticipants = secPX[0];
                    temppartList = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("Part_PK = " + projectXParticipants.OPX_Participant_REF + @"", "PARTICIPANT", 0, 1);
                }
                // GetContactHeader is still called with an empty participant array when no link
                // exists.
                contactTypeList = m_generalPrintSettings.GetContactHeader(ownerType, visualName, temppartList);

                if (contactTypeList != null)
                {
                    // With no rows the variables are still registered, with empty strings; for
                    // example role WCN-DNO with a header column Name yields the variable
                    // "wcnOperator.Name" either way.
                    if (contactTypeList.Rows.Count > 0)
                    {
                        for (int j = 0; j < contactTypeList.Columns.Count; j++)
                        {
                            m_LL.Variables.Add(visualName + "." + contactTypeList.Columns[j].ColumnName, contactTypeList.Rows[0][j].ToString());
                        }
                    }
                    else // -- add empty strings
                    {
                        for (int j = 0; j < contactTypeList.Columns.Count; j++)
                        {
                            m_LL.Variables.Add(visualName + "." + contactTypeList.Columns[j].ColumnName, "");
                        }
                    }
                }
                else // something was missing fill with empty strings
                {
                    contactTypeList = new DataTable();
                    for (int j = 0; j < contactTypeList.Columns.Count; j++)
                    {
                        m_LL.Variables.Add(visualName + "." + contactTypeList.Columns[j].ColumnName, "");
                    }
                }
            }
            return true;
        }
        #endregion
        #endregion


        /// <summary>
        /// Registers page-size, image-folder and demo-mode variables; PrintA3 is the inverse of
        /// printA4, so SetPrintingOptions must have run first.
        /// </summary>
        private void AddVariables()
        {

            if (m_printOptions.printA4)
            {
                m_LL.Variables.Add("PrintA3", false);
            }
            else
            {
                m_LL.Variables.Add("PrintA3", true);
            }
            // Each folder is the settings root joined with Images and geometry, e.g. a root
            // "C:\Data" gives "C:\Data\Images\geometry" on Windows.
            m_LL.Variables.Add("DataFolder", Path.Combine(m_generalPrintSettings.CommonDataRoot, "Images", "geometry"));
            m_LL.Variables.Add("ProjectData", Path.Combine(m_generalPrintSettings.ProjectRootFolder, "Images", @"geometry"));

            m_LL.Variables.Add("IsDemoMode", m_generalPrintSettings.IsDemoMode);
        }
        #region CreateInclinationTable
        /// <summary>
        /// Builds the "INCLINATION" table with 17 columns, seven of them strings and the rest
        /// doubles, and adds one row filled from m_inc; the column names are the field names the
        /// report template sees.
        /// </summary>
        private void CreateInclinationTable()
        {
            this.m_tblInclination = new DataTable("INCLINATION");
            DataColumn columnX = new DataColumn();

            columnX.ColumnName = "LatID";
            columnX.DataType = System.Type.GetType("System.String");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "DeltaAlt";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "CalcInc";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "ReqInc";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "StartNode";
            columnX.DataType = System.Type.GetType("System.String");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "EndNode";
            columnX.DataType = System.Type.GetType("System.String");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "StartAlt";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "EndAlt";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "StartDist";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "EndDist";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "Fi";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "Fpipe";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "SagSum";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "Class";
            columnX.DataType = System.Type.GetType("System.String");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "ClassATolerance";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "ClassBTolerance";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            columnX = new DataColumn();
            columnX.ColumnName = "ClassCTolerance";
            columnX.DataType = System.Type.GetType("System.Double");
            this.m_tblInclination.Columns.Add(columnX);

            DataRow dataRow = this.m_tblInclination.NewRow();
            // This value is the key rel_secinspinc matches against INS_PK of the
            // section-inspection table.
            dataRow["LatID"] = m_inc.InspPK;
            dataRow["DeltaAlt"] = m_inc.DeltaAlt;
            dataRow["CalcInc"] = m_inc.CalcInc;
            dataRow["ReqInc"] = m_inc.ReqInc;
            dataRow["StartNode"] = m_inc.StartNode;
            dataRow["EndNode"] = m_inc.EndNode;
            dataRow["StartAlt"] = m_inc.StartAlt;
            dataRow["EndAlt"] = m_inc.EndAlt;
            dataRow["StartDist"] = m_inc.StartDist;
            dataRow["EndDist"] = m_inc.EndDist;
            dataRow["Fi"] = m_inc.Fi;
            dataRow["Fpipe"] = m_inc.FPipe;
            dataRow["SagSum"] = m_inc.SagSum;

            // Maps the class to a short label: A, B and C map to their letter, out of tolerance to
            // "Out", and any other value to an empty string.
            switch (m_inc.PClass)
            {
                case InclinationClass.CLASS_A:
                    dataRow["Class"] = "A";
                    break;
                case InclinationClass.CLASS_B:
                    dataRow["Class"] = "B";
                    break;
                case InclinationClass.CLASS_C:
                    dataRow["Class"] = "C";
                    break;
                case InclinationClass.CLASS_NC_OUT_OF_TOLERANCE:
                    dataRow["Class"] = "Out";
                    break;
                default:
                    dataRow["Class"] = "";
                    break;
            }
            dataRow["ClassATolerance"] = m_inc.ClassATolerance;
            dataRow["ClassBTolerance"] = m_inc.ClassBTolerance;
            dataRow["ClassCTolerance"] = m_inc.ClassCTolerance;
            this.m_tblInclination.Rows.Add(dataRow);
        }
        #endregion

        /// <summary>
        /// Copies PaperA4 into the local snapshot; GenerateReport calls it first, so a change to
        /// PaperA4 takes effect on the next GenerateReport.
        /// </summary>
        public void SetPrintingOptions()
        {
            m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
        }

        #region ConfigureReport and showLLPreview
        /// <param name="createPreview">false=print report, true=Preview Report</param>
        public bool GenerateReport(bool designTemplate, bool createPreview, Metafile incGraph, string reportTitle)
        {
            // Order matters: options and data come first, the ListLabel instance must exist before
            // binding, and PrepareContacts and AddVariables write into that instance.
            SetPrintingOptions();
            PrepareDataSet();

            m_LLMain = new LLMain(m_generalPrintSettings);
            m_LL = m_LLMain.LL;

            // Binds the DataSet with PROJECT as root; AsVariables exposes the root table's fields
            // as variables rather than as a table.
            m_LL.SetDataBinding(m_dsInclination, "PROJECT");
            m_LL.AutoMasterMode = LlAutoMasterMode.AsVariables;

            PrepareContacts();

            AddVariables();

            m_LL.Variables.Add("ReportTitle", reportTitle);
            // A typed null Bitmap is added when no graph is given, so the "incGraph" variable is
            // still declared for the template.
            System.Drawing.Bitmap incGraphic = null;
            if (incGraph == null)
            {
                m_LL.Variables.Add("incGraph", incGraphic);
            }
            else
            {
                m_LL.Variables.Add("incGraph", incGraph);
            }

            // file generation
            string sourceReportRegionFullPath;
            string outputReportRegionFullPath;
            // A random number from the shared PrintSettings.rand prefixes the output copy and the
            // preview file, e.g. 123456 and "inc.rpl" give "123456_inc.rpl"; a repeated number
            // would overwrite, since the copy below passes overwrite true.
            Int32 randomFileName = PrintSettings.rand.Next();

            using (ProjectList project = new ProjectList(m_LL))
            {
                // Design mode opens the source template itself; otherwise the template is chosen
                // by standard name, e.g. standard "X" gives "X_" plus the file name, and an empty
                // standard falls back to the default SEC standard.
                if (designTemplate)
                {
                    sourceReportRegionFullPath = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    outputReportRegionFullPath = Path.Combine(m_generalPrintSettings.OutputReportPath, randomFileName.ToString() + "_" + m_reportFile);
                }
                else
                {
                    string standard = m_generalPrintSettings.GetStandardName(m_inspID, "SEC");
                    if (standard.Equals(""))
                    {
                        standard = m_generalPrintSettings.GetDefaultSECStandard();
                    }
                    sourceReportRegionFullPath = Path.Combine(m_generalPrintSettings.SourceReportPath, standard + "_" + m_reportFile);
                    outputReportRegionFullPath = Path.Combine(m_generalPrintSettings.OutputReportPath, randomFileName.ToString() + "_" + m_reportFile);
                }

                FileInfo fiSourceReportPath = new FileInfo(sourceReportRegionFullPath);
                m_reportTemplateFullPath = fiSourceReportPath.Name;

                if (designTemplate)
                {
                    // Clears read-only on the source so the designer and project.Save can write to
                    // it.
                    FileAttributes attributes = File.GetAttributes(sourceReportRegionFullPath);

                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        attributes &= ~FileAttributes.ReadOnly;

                    File.SetAttributes(sourceReportRegionFullPath, attributes);
                    project.Open(sourceReportRegionFullPath, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    m_LL.AutoProjectFile = sourceReportRegionFullPath;
                }
                else
                {
                    //copies Report to output subdirectory
                    if (File.Exists(sourceReportRegionFullPath))
                    {
                        // The output folder is created on demand before the template is copied
                        // into it.
                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                        {
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
                        }
                        File.Copy(sourceReportRegionFullPath, outputReportRegionFullPath, true);

                        // File.Copy keeps the source attributes, so a read-only template gives a
                        // read-only copy; the flag is cleared before the copy is opened
                        // read-write.
                        FileAttributes attributes = File.GetAttributes(outputReportRegionFullPath);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            attributes &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(outputReportRegionFullPath, attributes);
                        // open file
                        project.Open(outputReportRegionFullPath, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        // A missing template is the only case that returns false; the instances
                        // are disposed first.
                        project.Dispose();
                        m_LL.Dispose();
                        return false;
                    }
                    m_LL.AutoProjectFile = outputReportRegionFullPath;
                }

                // Define paper
                Region region0 = project.Regions[0];
                // ForcePaperFormat is always "A4", while the region paper is A3 unless printA4 is
                // set.
                region0.ForcePaperFormat = "A4";
                if (!m_printOptions.printA4)
                {
                    region0.Paper.Format = "A3";
                }
                else
                {
                    region0.Paper.Format = "A4";
                }
                CollectionObjectBases objX = project.Objects;
                if (!designTemplate)
                {
                    // Page numbering is added only outside design mode; in design mode the save
                    // below writes to the source template, so anything added there would persist.
                    m_LLMain.PrintPageNumber(objX, null);
                }

                // Writes the paper settings and any page-number objects into whichever file was
                // opened: the source in design mode, the copy otherwise.
                project.Save();
            }
            if (designTemplate)
            {
                try
                {
                    // With the file dialog off, the designer opens AutoProjectFile directly; a
                    // ListLabelException is swallowed and the instance is always disposed.
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "Inclination Report Form";
                    m_LL.Design();
                }
                catch (ListLabelException)
                {
                }
                finally
                {
                    m_LL.Dispose();
                }
            }
            else
            {
                // Not creating a preview file means printing quietly to the Preview destination
                // with file and printer dialogs hidden.
                if (!createPreview)
                {
                    try
                    {
                        m_LL.AutoShowSelectFile = false; // hides file dialog
                        m_LL.AutoShowPrintOptions = false; // hides printer dialog
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "Preview");
                        m_LL.AutoDestination = LlPrintMode.Preview;
                        m_LL.Print();
                    }
                    catch (ListLabelException)
                    {
                    }
                    finally
                    {
                        m_LL.Dispose();
                    }
                }
                else
                {
                    try
                    {
                        // Exports quietly to a .llpack file in OutputPreviewPath, creating the
                        // folder first if needed, with the progress box turned off.
                        string outputPreviewRegionFullPath = m_generalPrintSettings.OutputPreviewPath;
                        String previewFile = "PreviewTempFile" + randomFileName + ".llpack";

                        if (!Directory.Exists(outputPreviewRegionFullPath))
                        {
                            Directory.CreateDirectory(outputPreviewRegionFullPath);
                        }

                        m_LL.AutoShowSelectFile = false; // hides file dialog
                        m_LL.AutoShowPrintOptions = false; // hides printer dialog
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "Preview");            // no dialog
                        m_LL.ExportOptions.Add(LlExportOption.ExportFile, previewFile);
                        m_LL.ExportOptions.Add(LlExportOption.ExportPath, outputPreviewRegionFullPath);
                        m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "Export");
                        m_LL.AutoBoxType = LlBoxType.None;
                        m_LL.Print();
                        // Reopens the exported file to count its pages; the count is added to the
                        // static running page total and the file name to both static lists, so
                        // these accumulate across calls. There is no catch here, so an exception
                        // propagates after Dispose and the cleanup below is skipped.
                        PreviewFile preview = new PreviewFile(Path.Combine(outputPreviewRegionFullPath, previewFile));
                        PrintSettings.previewPageNumber = PrintSettings.previewPageNumber + preview.Count;
                        PrintSettings.previewFilesList.Add(preview.Filename);
                        PrintSettings.previewFilesListPerObject.Add(preview.Filename);
                        preview.Dispose();

                    }
                    finally
                    {
                        m_LL.Dispose();
                    }
                    #region delete temp file
                    // delete tempFile
                    if (File.Exists(outputReportRegionFullPath))
                    {
                        File.Delete(outputReportRegionFullPath);
                    }

                    // delete tempFile WD
                    if (File.Exists(outputReportRegionFullPath.Replace(".rpl", ".WD")))
                    {
                        File.Delete(outputReportRegionFullPath.Replace(".rpl", ".WD"));
                    }

                    // delete tempFile lstprint
                    if (File.Exists(outputReportRegionFullPath.Replace(".rpl", ".lstprint")))
                    {
                        File.Delete(outputReportRegionFullPath.Replace(".rpl", ".lstprint"));
                    }

                    // delete TempFile lstsave
                    if (File.Exists(outputReportRegionFullPath.Replace(".rpl", ".12.0.lstsave")))
                    {
                        File.Delete(outputReportRegionFullPath.Replace(".rpl", ".12.0.lstsave"));
                    }

                    #endregion delete temp file
                }
            }
            // Returns true after every branch that reaches here, including when the designer or
            // print raised a swallowed ListLabelException.
            return true;
        }
        #endregion
    }
}
