/*
 * Builds and runs a List & Label profile report for a list of section or lateral inspections.
 * GenerateReport drives the whole flow. SetPrintingOptions reads the options first.
 * PrepareDataSet, followed by PrepareLateralDataSet for profile type 2, then fills a
 * project-plus-inspection DataSet and writes template column settings into the shared
 * PrintSettings. A ListLabel instance from LLMain is bound to that DataSet and given contact and
 * general variables. A template file is opened, adjusted and saved, and the report is then
 * designed, printed, or exported to a PDF snapshot whose page count and path are added to static
 * PrintSettings members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Odbc;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System.IO;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// Holds the state of one report run: the IDs, template file name, profile type, and the
    /// ListLabel objects and tables created inside GenerateReport, which each call overwrites.
    /// </summary>
    public class ProfileReport
    {
        #region Data Member

        /// <summary>
        /// Supplies databases, folders, paper choice and profile options, and PrepareDataSet writes
        /// template column lists back into it. It must be assigned through GeneralPrintSettings
        /// before GenerateReport runs.
        /// </summary>
        private PrintSettings m_generalPrintSettings;
        /// <summary>
        /// Template file name, joined to SourceReportPath (prefixed by the standard name when
        /// printing) and, with a random number prefix, to OutputReportPath.
        /// </summary>
        private string m_reportFile;
        private string m_URL;
        /// <summary>
        /// Value 2 selects the lateral path everywhere in this class; any other value selects the
        /// section path.
        /// </summary>
        private int m_profileType;
        private string m_reportTemplateFullPath;
        /// <summary>
        /// Inspection IDs to report on. The first entry also decides the template columns, the
        /// contact participants and the standard used to pick the template.
        /// </summary>
        private List<PrintSettings.SecInspXMLNode> m_listOfID;

        /*
          Listlabel section
        */
        LLMain m_LLMain;
        /// <summary>
        /// Taken from m_LLMain in GenerateReport. PrepareContacts and AddVariables write to its
        /// Variables, so they can only run after it is set.
        /// </summary>
        ListLabel m_LL;

        /// <summary>
        /// All three are rebuilt by each prepare call, and m_dsProfile holding both tables is the
        /// data source bound to ListLabel.
        /// </summary>
        DataTable m_tblProject;
        DataTable m_tblInspection;
        DataSet m_dsProfile;

        /// <summary>
        /// Filled by SetPrintingOptions; showAbandoned feeds the Show_Abandoned variable.
        /// </summary>
        private struct PrintOptions
        {
            public bool printA4;
            public bool showAbandoned;
        }

        private PrintOptions m_printOptions;

        #endregion

        #region Properties

        public PrintSettings GeneralPrintSettings
        {
            get { return m_generalPrintSettings; }
            set { m_generalPrintSettings = value; }
        }

        /// <summary>
        /// After GenerateReport this holds only the file name of the chosen template, taken from
        /// FileInfo.Name, without its folder.
        /// </summary>
        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }

        #endregion

        #region Construct/Init/Dispose

        public ProfileReport()
        {
        }

        /// <summary>
        /// profileType defaults to 1, which takes the section path. GeneralPrintSettings is not set
        /// here and must be assigned separately.
        /// </summary>
        public ProfileReport(List<PrintSettings.SecInspXMLNode> lstID, string reportFile,string sURL, int profileType = 1)
        {
            m_listOfID = lstID;
            m_reportFile = reportFile;
            m_URL = sURL;
            m_profileType = profileType;
        }

        #endregion

        #region Data Preparation

        /// <summary>
        /// Builds the project table and a section-inspection table, links them, and stores template
        /// column lists in the settings. Inspection rows come from joining the project's sections
        /// with the found SECINSP rows on the section key, so an inspection whose section is not in
        /// this project yields no row. The shown code returns true on every path.
        /// </summary>
        bool PrepareDataSet(bool designTemplate = false)
        {
            //project table
            PROJECT[] projects = m_generalPrintSettings.CommonUserDatabase.PROJECTS("Proj_PK = '" + m_generalPrintSettings.ProjectID + "'");

            if( projects == null || projects.Length == 0 )
            {
                projects = new PROJECT[0];
            }
            
            m_tblProject = projects.CopyEntityObjectToDataTable<PROJECT>(@"Project", "Proj_Rowid");

            
            //dummy table
            List<SECINSP> lstSecInsp = new List<SECINSP>();
            SECINSP[] secInsp = new SECINSP[m_listOfID.Count];

            for(int i = 0; i < m_listOfID.Count;i++)
            {
                // An ID with no SECINSP row is skipped.
                SECINSP[] sInspSet = m_generalPrintSettings.CommonUserDatabase.SECINSPS("Insp_PK = '" + m_listOfID[i].InspID + "'");
                if (sInspSet.Length > 0)
                {
                    lstSecInsp.Add(sInspSet[0]);
                }
            }

            // The list holds only rows that were found, so this array may be shorter than
            // m_listOfID.
            secInsp = lstSecInsp.ToArray();
            if (secInsp == null || secInsp.Length == 0)
            {
                secInsp = new SECINSP[0];
            }
            SECTION[] sections = m_generalPrintSettings.Project.SECTIONS();

            var vlstSecInsp = from sec in sections
                              join insp in secInsp on sec.OBJ_PK equals insp.INS_Section_FK
                              where sec.OBJ_PK == insp.INS_Section_FK
                              select new { sec = sec, insp = insp } into c
                              select new { sec = c.sec, insp = c.insp };

            m_tblInspection = vlstSecInsp.CopyEntityObjectToDataTable(@"INS_", "DEFDATA_REF", "OBJ_PK", "DEFRATE_REF");


            m_dsProfile = new DataSet();
            m_dsProfile.Tables.Add(m_tblProject);
            m_dsProfile.Tables.Add(m_tblInspection);

            // createConstraints is false, so no unique or foreign key constraints are added and
            // inspection rows without a matching Proj_PK raise no error.
            m_dsProfile.Relations.Add(new DataRelation("rel_proj_insp", m_tblProject.Columns["Proj_PK"], m_tblInspection.Columns["Proj_FK"], false));

            //common template

            if (designTemplate == true)
            {
                //opt/temPlate and options
                if (m_listOfID.Count == 0)
                {
                    //0- which standard
                    JOB job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();

                    // In design mode with no IDs, the job's default template for the profile type
                    // is used. If the JOB table is empty, the column settings stay as they were.
                    if (job != null)
                    {
                        if (m_profileType.Equals(2))
                        {
                            m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(job.JOB_DefLateralTpl_REF.Value,
                                m_generalPrintSettings.CommonUserDatabase);
                        }
                        else
                        {
                            m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(job.JOB_DefSectionTpl_REF.Value,
                                m_generalPrintSettings.CommonUserDatabase);
                        }
                    }
                }
                else
                {
                    // An empty Guid as the first ID is handled the same way as an empty list.
                    if (m_listOfID[0].InspID == default(Guid) || m_listOfID[0].InspID == null)
                    {
                        JOB job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();

                        if (job != null)
                        {
                            if (m_profileType.Equals(2))
                            {
                                m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(job.JOB_DefLateralTpl_REF.Value,
                                    m_generalPrintSettings.CommonUserDatabase);
                            }
                            else
                            {
                                m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(job.JOB_DefSectionTpl_REF.Value,
                                    m_generalPrintSettings.CommonUserDatabase);
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the template is looked up for the first inspection and the
                        // template report table.
                        if (m_profileType.Equals(2))
                        {
                            m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_listOfID[0].InspID, WCTableNames.TBL_TEMPLATEREPORT);
                        }
                        else
                        {
                            m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_listOfID[0].InspID, WCTableNames.TBL_TEMPLATEREPORT);
                        }
                    }
                }
            }
            else
            {
                // Outside design mode the first ID is read directly, so printing needs at least
                // one entry in m_listOfID.
                if (m_profileType.Equals(2))
                {
                    m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_listOfID[0].InspID, WCTableNames.TBL_TEMPLATEREPORT);
                }
                else
                {
                    m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_listOfID[0].InspID, WCTableNames.TBL_TEMPLATEREPORT);
                }
            }

            // The project key is read back from the first project row and parsed as a Guid. The
            // project template columns are set in every mode.
            Guid projectID = new Guid(m_tblProject.Rows[0]["Proj_PK"].ToString());

            m_generalPrintSettings.ProjectTemplateColumns = 
                m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(projectID, m_generalPrintSettings.CommonUserDatabase);

            return true;
        }

        /// <summary>
        /// Lateral counterpart of PrepareDataSet: it builds the same project table and relation,
        /// but its inspections are LSINSP rows joined to the project's lateral sections on
        /// INS_LateralSection_FK. It sets no template columns. Run after PrepareDataSet for profile
        /// type 2, it replaces m_tblProject, m_tblInspection and m_dsProfile, so the bound data is
        /// lateral while the template settings come from PrepareDataSet.
        /// </summary>
        bool PrepareLateralDataSet()
        {
            //project table
            PROJECT[] projects = m_generalPrintSettings.CommonUserDatabase.PROJECTS("Proj_PK = '" + m_generalPrintSettings.ProjectID + "'");

            if (projects == null)
            {
                projects = new PROJECT[0];
            }

            m_tblProject = projects.CopyEntityObjectToDataTable<PROJECT>(@"Project", "Proj_Rowid");


            //dummy table
            List<LSINSP> lstLatInsp = new List<LSINSP>();
            // Sized to the ID count so each found row keeps the index of its ID.
            LSINSP[] latInsp = new LSINSP[m_listOfID.Count];
            LSINSP[] latinspset = new LSINSP[0];
            for(int i=0;i<m_listOfID.Count ;i++)
            {
                // Missing lateral inspections are skipped, which leaves a null entry in latInsp
                // at that index.
                latinspset = m_generalPrintSettings.CommonUserDatabase.LSINSPS("Insp_PK = '" + m_listOfID[i].InspID + "'");
                if (latinspset.Count() > 0)
                {
                    LSINSP latInspRow = latinspset[0];
                    latInsp[i] = latInspRow;
                }
            }

            LS[] lss = m_generalPrintSettings.Project.LSS();

            // Null slots left for missing inspections are filtered out before the join.
            var vlatInsp = from ls in lss
                           join insp in latInsp.Where(x => x != null) on ls.OBJ_PK equals insp.INS_LateralSection_FK
                             where ls.OBJ_PK == insp.INS_LateralSection_FK
                             select new { ls = ls, insp = insp } into c
                             select new { ls = c.ls, insp = c.insp };

            m_tblInspection = vlatInsp.CopyEntityObjectToDataTable(@"INS_", "DEFDATA_REF", "OBJ_PK", "DEFRATE_REF");

            m_dsProfile = new DataSet();
            m_dsProfile.Tables.Add(m_tblProject);
            m_dsProfile.Tables.Add(m_tblInspection);

            m_dsProfile.Relations.Add(new DataRelation("rel_proj_insp", m_tblProject.Columns["Proj_PK"], m_tblInspection.Columns["Proj_FK"], false));

            return true;
        }

        /// <summary>
        /// Adds ListLabel variables for three participant roles: surveyor, requester and
        /// supervisor. For each role it takes the first SECPX link of the first inspection with
        /// that type and loads its participant. GetContactHeader then returns a table whose columns
        /// become variables named prefix_column. For example, prefix P with column Name gives the
        /// variable P_Name, holding the first row's value, or an empty string when the table has no
        /// rows.
        /// </summary>
        bool PrepareContacts()
        {
            string mtype = "";
            string mprefix = "";
            Guid participantRef = new Guid();
            for(int i=0;i<3;i++)
            {
                switch(i)
                {
                    case 0:
                        mtype = PartType.SURVEYOR;
                        mprefix = ControlsTypes.SURVEYOR;
                        break;
                    case 1:
                        mtype = PartType.REQUESTER;
                        mprefix = ControlsTypes.REQUESTER;
                        break;
                    case 2:
                        mtype = PartType.SUPERVISOR;
                        mprefix = ControlsTypes.SUPERVISOR;
                        break;
                }

                DataTable dtTable = new DataTable();
                PARTICIPANT[] participant = new PARTICIPANT[0];
                if (m_listOfID.Count > 0)
                {
                    // With no IDs, participantRef stays the empty Guid and the link query runs
                    // with that value.
                    participantRef = m_listOfID[0].InspID;
                }
                SECPX[] secButsinessPartner = m_generalPrintSettings.CommonUserDatabase.SECPXS("INS_FK = '" + participantRef + "' and OPPX_TYPE = '" + mtype + "'", "", 0, 1);
                // With no link, participant stays an empty array and GetContactHeader is still
                // called with it.
                if (secButsinessPartner.Length > 0)
                {
                    SECPX secpx = secButsinessPartner[0];
                    participant = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("Partner_PK = '" + secpx.OPX_Participant_REF + "'", "", 0, 1);

                }
                dtTable = m_generalPrintSettings.GetContactHeader(mtype, mprefix, participant);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        for (int iCol = 0; iCol < dtTable.Columns.Count; iCol++)
                        {
                            // Values are stored as strings through ToString, whatever the column
                            // type.
                            this.m_LL.Variables.Add(mprefix + "_" + dtTable.Columns[iCol].ColumnName, dtTable.Rows[0][iCol].ToString());
                        }
                    }
                    else
                    {
                        for (int iCol = 0; iCol < dtTable.Columns.Count; iCol++)
                        {
                            this.m_LL.Variables.Add(mprefix + "_" + dtTable.Columns[iCol].ColumnName, "");

                        }
                    }
                }
                else
                {
                    // dtTable is null in this branch, so an empty table stands in and no
                    // variable is added.
                    dtTable = new DataTable();
                    for (int iCol = 0; iCol < dtTable.Columns.Count; iCol++)
                    {
                        this.m_LL.Variables.Add(mprefix + "_" + dtTable.Columns[iCol].ColumnName, "");
                    }
                }
            }
            return true;
        }

        #endregion

        #region Report Generating

        /// <summary>
        /// 16/9/2012: AJOUT DE VARIABLES
        /// - ISDEMO
        /// </summary>
        void AddVariables()
        {

            // Template_Columns is true when the paper is not A4; it reads PaperA4 directly, not
            // m_printOptions.
            if (m_generalPrintSettings.PaperA4 == false)
            {
                this.m_LL.Variables.Add("Template_Columns", true);
            }
            else
            {
                this.m_LL.Variables.Add("Template_Columns", false);
            }
            // Relies on SetPrintingOptions having run, which GenerateReport ensures by calling it
            // first.
            this.m_LL.Variables.Add("Show_Abandoned", m_printOptions.showAbandoned);
            // Both folders are built with Path.Combine, so a data root R gives R\Projects and a
            // project root F gives F\Attachments.
            this.m_LL.Variables.Add("Project_Root", Path.Combine(m_generalPrintSettings.CommonDataRoot, @"Projects"));
            this.m_LL.Variables.Add("Project_Attachments", Path.Combine(m_generalPrintSettings.ProjectRootFolder, @"Attachments"));
            this.m_LL.Variables.Add("IsDemo", m_generalPrintSettings.IsDemoMode);
        }

        /// <summary>
        /// Copies the paper choice and the show-abandoned flag, taking the flag from the lateral
        /// profile options for type 2 and from the section options otherwise.
        /// </summary>
        public void SetPrintingOptions()
        {
            // A4 or maxi printing
            m_printOptions.printA4 = m_generalPrintSettings.PaperA4;

            // show abandoned
            if (m_profileType.Equals(2))
            {
                m_printOptions.showAbandoned = m_generalPrintSettings.OptLateralProfile.ShowAbandoned;
            }
            else
            {
                m_printOptions.showAbandoned = m_generalPrintSettings.OptSectionProfile.ShowAbandoned;
            }
            
        }

        /// <summary>
        /// Returns false when the standard-specific template file does not exist or printing throws
        /// a ListLabelException. A ListLabelException in the designer is caught and still yields
        /// true, and exceptions during preview propagate after m_LL is disposed.
        /// </summary>
        public bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {

            SetPrintingOptions();

            // For profile type 2 both prepare methods run in this order: PrepareDataSet sets the
            // template columns, then PrepareLateralDataSet replaces the DataSet with lateral data.
            if (PrepareDataSet(designTemplate) == false || (m_profileType.Equals(2) && PrepareLateralDataSet() == false))
            {
                return false;
            }

            m_LLMain = new LLMain(m_generalPrintSettings);
            m_LL = m_LLMain.LL;


            
            m_LL.SetDataBinding(m_dsProfile, "Project");

            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
            
            m_LL.AddVarsToFields = true;

            // Contacts and variables are added only now because both methods write to
            // m_LL.Variables.
            this.PrepareContacts();

            this.AddVariables();

            this.m_LL.Variables.Add("ReportTitle", reportTitle);

            // Print or design mode

            string filename = "", filenameResult = "";

            // generate random to max number
            int rand = PrintSettings.rand.Next();

            // rand gives the copied template and the snapshot a shared prefix. For example, 12345
            // with report file P.lst yields 12345_P.lst in OutputReportPath and Snapshot_12345.pdf
            // in OutputPreviewPath.
            using (ProjectList project = new ProjectList(m_LL))
            {
                if (designTemplate == true)
                {
                    // Design mode edits the template in SourceReportPath itself, with no standard
                    // prefix.
                    filename = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    filenameResult = Path.Combine(m_generalPrintSettings.OutputReportPath, String.Concat(rand, "_", m_reportFile));
                    
                }
                else
                {
                    /* 29/11/2012: FINALISATION - Récupérer le standard au niveau de l'inspection (SECINSP ou LSINSP
                    */
                    string standardType = "";
                    // Printing picks the template by the inspection's standard: for standard S and
                    // report file P.lst the source is S_P.lst. An empty standard name falls back
                    // to the default lateral or section standard.
                    if (m_profileType.Equals(2))
                    {
                        // Lateral Standard name
                        standardType = m_generalPrintSettings.GetStandardName(m_listOfID[0].InspID, DbObjectInspectionTypes.LATERAL);
                        if (standardType.Equals(""))
                        {
                            standardType = m_generalPrintSettings.GetDefaultLATStandard();
                        }
                    }
                    else
                    {
                        // default = SECTION
                        // Section Standard name
                        standardType = m_generalPrintSettings.GetStandardName(m_listOfID[0].InspID, DbObjectInspectionTypes.SECTION);
                        if (standardType.Equals(""))
                        {
                            standardType = m_generalPrintSettings.GetDefaultSECStandard();
                        }
                    }

                    // use of std defined at the inspection level (SECINSP or LSINSP)
                    filename = Path.Combine(m_generalPrintSettings.SourceReportPath, standardType + @"_" + m_reportFile);
                    filenameResult = Path.Combine(m_generalPrintSettings.OutputReportPath, String.Concat(rand, @"_", m_reportFile));
                }

                FileInfo fInfo = new FileInfo(filename);
                m_reportTemplateFullPath = fInfo.Name;

                FileAttributes attrs;

                // OPEN PROJECT AS TEMPLATE
                if (designTemplate == true)
                {
                    // The ReadOnly bit is cleared because the project is opened ReadWrite and
                    // saved below; in design mode this changes the attributes of the source file
                    // itself.
                    attrs = File.GetAttributes(filename);
                    if ((attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attrs = attrs & ~FileAttributes.ReadOnly;
                    }

                    File.SetAttributes(filename, attrs);
                    project.Open(filename, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    // AutoProjectFile points ListLabel at the same file the DOM project edits and
                    // saves, so Design and Print load the saved changes.
                    m_LL.AutoProjectFile = filename;

                }
                else
                {
                    // COPY TEMPLATE TO PRINT SETTING REPORT FOLDER
                    if (File.Exists(filename))
                    {
                        // create output folder
                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                        {
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
                        }
                        // copy template file
                        File.Copy(filename, filenameResult, true);
                        // Only the copy loses ReadOnly and is edited, so the source template in
                        // SourceReportPath stays unchanged.
                        attrs = File.GetAttributes(filenameResult);
                        if ((attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            attrs = attrs & ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(filenameResult, attrs);
                        project.Open(filenameResult, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        // A missing standard-specific template ends the report with false after
                        // disposing both objects.
                        project.Dispose();
                        m_LL.Dispose();
                        return false;
                    }

                    m_LL.AutoProjectFile = filenameResult;
                }

                // LEFT PART

                Region rLeft = project.Regions[0];
                
                // The first region gets a user paper format, chosen from PaperA4.
                rLeft.ForcePaperFormat = "User";

                if (m_generalPrintSettings.PaperA4 == false)

                {
                    rLeft.Paper.Format = "SemiA5";
                }
                else
                {
                    rLeft.Paper.Format = "VendorA4";
                }
           
                // PAGE NUMBER

                CollectionObjectBases objects = project.Objects;

                // The page number is added only outside design mode, so the save below does not
                // write it into the source template.
                if( ! designTemplate)
                {
                    this.m_LLMain.PrintPageNumber(objects, null);
                }

                // Writes the DOM changes back to the opened file before ListLabel loads it for
                // design or print.
                project.Save();

            }

            //Preview/Print/Design
            if (designTemplate == true)
            {
                // A ListLabelException from the designer is swallowed, so design mode returns true
                // even then; m_LL is disposed either way.
                try
                {
                    // not auto show selecting component
                    this.m_LL.AutoShowSelectFile = false;

                    this.m_LL.DesignerWorkspace.Caption = "ValvaRia Reporting Designer";

                    m_LL.Design();
                }
                catch (ListLabelException)
                {
                    // manage exception
                }
                finally
                {
                    m_LL.Dispose();
                }
            }
            else
            {
                if (createPreview == false)
                {
                    try
                    {
                        // not auto show selecting component
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;

                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "ODBC");

                        // A ListLabelException here makes the method return false, after finally
                        // has disposed m_LL.
                        m_LL.Print();
                    }
                    catch (ListLabelException)
                    {
                        // manage exception
                        return false;
                    }
                    finally
                    {
                        m_LL.Dispose();
                    }
                }
                else
                {
                    // This branch has no catch, so an exception propagates after disposal and
                    // skips the file cleanup below.
                    try
                    {
                        // ValvaRia storage path
                        string previewPath = m_generalPrintSettings.OutputPreviewPath;

                        // is exists
                        if (!Directory.Exists(previewPath))
                        {
                            Directory.CreateDirectory(previewPath);
                        }

                        string resultFile = "";

                        resultFile = @"Snapshot_" + rand + @".pdf";


                        // not auto show selecting component
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;

                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "ODBC");
                        // The print is exported quietly as Snapshot_<rand>.pdf into the preview
                        // folder, with no progress box.
                        m_LL.ExportOptions.Add(LlExportOption.ExportFile, resultFile);
                        m_LL.ExportOptions.Add(LlExportOption.ExportPath, previewPath);
                        m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "pdf");
                        m_LL.AutoBoxType = LlBoxType.None;

                        m_LL.Print();

                        // PreviewFile reads the snapshot so that its page Count can be added to
                        // the static running total. Its path is appended to both static lists,
                        // which are shared by all ProfileReport instances.
                        PreviewFile pFile = new PreviewFile(Path.Combine(previewPath, resultFile));
                        PrintSettings.previewPageNumber = PrintSettings.previewPageNumber + pFile.Count;
                        PrintSettings.previewFilesList.Add(pFile.Filename);
                        PrintSettings.previewFilesListPerObject.Add(pFile.Filename);
                        pFile.Dispose();

                    }
                    finally
                    {
                        m_LL.Dispose();
                    }

                    // DELETE FINAL FODLER
                    if (File.Exists(filenameResult))
                    {
                        // Only the preview branch removes the copied template and the .lpt, .lrv
                        // and .lbr companion files named by replacing .lst in its path; print mode
                        // leaves them in OutputReportPath.
                        File.Delete(filenameResult);
                    }

                    // DELETE lpt, lrv and lbr
                    if (File.Exists(filenameResult.Replace(".lst", ".lpt")))
                    {
                        File.Delete(filenameResult.Replace(".lst", ".lpt"));
                    }
                    if (File.Exists(filenameResult.Replace(".lst", ".lrv")))
                    {
                        File.Delete(filenameResult.Replace(".lst", ".lrv"));
                    }
                    if (File.Exists(filenameResult.Replace(".lst", ".lbr")))
                    {
                        File.Delete(filenameResult.Replace(".lst", ".lbr"));
                    }
                }
            }

            // Successful design, print and preview runs all end here with true.
            return true;
        }

        #endregion
    }
}
