/*
 * Builds a project information report with List & Label, either opening its template in the
 * designer, printing it, or exporting it to a preview file. PrepareDataSet loads the project row
 * and, for each of three qualifiers, one participant with its contacts into linked tables of a
 * single DataSet. GenerateReport then binds that set, adds variables through PrepareContacts and
 * AddVariables, and adjusts paper settings and page numbers in the template via the DOM. Finally
 * it runs the designer or the print engine. GeneralPrintSettings must be assigned before
 * GenerateReport, because every step reads its databases, paths and paper flag.
 */
#region Using directives

using System;
using System.IO;
using System.Data;
using System.Linq;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Business;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;

#endregion

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// Holds the state of one report run, from the loaded tables through to the List &amp; Label
    /// engine that is disposed at the end of GenerateReport.
    /// </summary>
    public class ProjectInformation
    {
        #region " Members "

        /// <summary>
        /// When set, the project's template columns come from this cache instead of the system
        /// database.
        /// </summary>
        private ICache m_cache;

        /// <summary>
        /// Supplies the databases, project ID, folders, paper size and country used throughout; it
        /// is read before any report step runs.
        /// </summary>
        private PrintSettings m_generalPrintSettings;

        /// <summary>
        /// Template file name, combined with the source and output report folders and, for
        /// printing, prefixed by the default standard.
        /// </summary>
        private string m_reportFile;
        private string m_URL;
        /// <summary>
        /// After GenerateReport this holds only the file name of the source template, not a full
        /// path.
        /// </summary>
        private string m_reportTemplateFullPath;

        /// <summary>
        /// Created fresh in each GenerateReport call; its LL engine is copied into m_LL.
        /// </summary>
        private LLMain m_LLMain;
        /// <summary>
        /// Receives the data binding and variables, and is disposed on every exit of GenerateReport
        /// after it is created.
        /// </summary>
        private ListLabel m_LL;

        /// <summary>
        /// Value-type field, so assigning a member in SetPrintingOptions changes this stored copy
        /// directly.
        /// </summary>
        private PrintOptions m_printOptions;

        /// <summary>
        /// Root table of the binding, named Project_Table; an empty table makes GenerateReport
        /// return false.
        /// </summary>
        private DataTable m_tblProject;
        /// <summary>
        /// Participant table for qualifier 0, with a PROJECT_REF column that links it to the
        /// project row.
        /// </summary>
        private DataTable m_tblPartManager;
        private DataTable m_tblPartContractor;
        private DataTable m_tblPartClient;
        /// <summary>
        /// Contact rows of the qualifier 0 participant, linked to m_tblPartManager through
        /// CONTACT_PARTICIPANT.
        /// </summary>
        private DataTable m_tblManager;
        private DataTable m_tblContractor;
        private DataTable m_tblClient;
        /// <summary>
        /// Created once per instance, and PrepareDataSet adds its tables and relations to it, so
        /// the table names must not already be present when that method runs.
        /// </summary>
        private DataSet m_dsCONTACT;

        #endregion

        #region " Properties "

        /// <summary>
        /// Must be assigned before SetPrintingOptions or GenerateReport, which dereference it right
        /// away.
        /// </summary>
        public PrintSettings GeneralPrintSettings
        {
            get { return m_generalPrintSettings; }
            set { m_generalPrintSettings = value; }
        }

        /// <summary>
        /// GenerateReport overwrites this with the template's file name each time it runs.
        /// </summary>
        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }

        #endregion

        #region " Constructors "

        /// <summary>
        /// Leaves the report file name empty, so GenerateReport would build its paths from the
        /// folders alone.
        /// </summary>
        public ProjectInformation()
        {
            m_cache = null;
            m_dsCONTACT = new DataSet();
        }

        /// <summary>
        /// Prepare all necessities for printing project information
        /// </summary>
        /// <param name="reportFile">Report file</param>
        /// <param name="sURL">URL to standard converter</param>
        public ProjectInformation(string reportFile, string sURL, ICache cache = null)
        {
            m_cache = null;
            m_dsCONTACT = new DataSet();

            // The cache argument replaces the null assigned above; a null cache sends the template
            // column lookup to the system database.
            m_reportFile = reportFile;
            m_URL = sURL;
            m_cache = cache;
        }

        #endregion

        #region " Functions "

        /// <summary>
        /// Fills the seven tables and the six relations of m_dsCONTACT, then sets the project's
        /// template columns. GenerateReport checks m_tblProject right after this call, so the
        /// project table must be assigned even when no row matches.
        /// </summary>
        private void PrepareDataSet()
        {
            // Only projects of type 0, 7 or 8 with the configured ID are read; the ID is joined
            // into the filter text as it stands.
            PROJECT[] project = m_generalPrintSettings.CommonUserDatabase.PROJECTS("PROJECT_ID = " + m_generalPrintSettings.ProjectID + " AND PROJECT_TYPE IN (0,7,8)", "", 0, 0);
            if (project.Length == 0)
            {
                project = new PROJECT[0];
            }
            // The table name Project_Table must match the root table name that GenerateReport
            // passes to SetDataBinding.
            m_tblProject = project.CopyEntityObjectToDataTable("Project_Table", new string[] { "PROJECT_TVD", "PROJECT_OPTIONS" });

            // Each code is both the JOBPX qualifier text and the key used below to choose the
            // table names and the fields that receive the result.
            var profiles = new string[] {
                "0",
                "1",
                "2"
            };

            // This is declared outside the loop and reset for each profile, so a profile whose
            // JOBPX lookup finds no row starts from an empty array.
            PARTICIPANT[] participants = new PARTICIPANT[0];

            for (int i = 0; i < profiles.Length; i++)
            {
                participants = new PARTICIPANT[0];
            
                DataTable tableParticipant = new DataTable();
                DataTable tableParticipantPers = new DataTable();
                
                string profileValue = "";
                string profileValuePers = "";
                string manager_access = "";
                switch (profiles[i])
                {
                    case "0" :
                        profileValue = "0";
                        profileValuePers = "Common";
                        manager_access = "PROJECT_MANAGER";
                        break;
                    case "1" :
                        profileValue = "1";
                        profileValuePers = "Offtaker";
                        manager_access = "PROJECT_CLIENT";
                        break;
                    case "2" :
                        profileValue = "2";
                        profileValuePers = "Contractor";
                        manager_access = "PROJECT_CONTRACTOR";
                        break;
                }

                JOB job = null;
                JOB[] jobs = m_generalPrintSettings.CommonUserDatabase.JOBS("1=1", "", 0, 1);
                // The user database query is tried first. If it returns nothing, the first JOB
                // from the entity context is used. When neither gives a job, the JOBPX lookup is
                // skipped and the profile gets empty member tables.
                if (jobs.Length > 0) { job = jobs[0]; } else { job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault(); }
                {
                    // Takes the first JOBPX whose qualifier equals the profile code, for example
                    // qualifier 2 when loading the contractor.
                    JOBPX[] participantRevs = job != null ? m_generalPrintSettings.CommonUserDatabase.JOBPXS("JOB_REF=" + job.JOB_PK + " AND JPX_QualifierText = " + profileValue, "", 0, 1) : new JOBPX[0];
                    if (participantRevs.Length > 0)
                    {
                        JOBPX participantRev = participantRevs[0];
                        // Reads the single participant the JOBPX row points to, so each profile
                        // table has at most one row.
                        participants = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("PARTICIPANT_PK=" + participantRev.JPX_Participant_REF, "PARTICIPANT_ID", 0, 1);
                    }
                    // The table is named after the profile, so the three participant tables are
                    // Common, Offtaker and Contractor in the data set.
                    tableParticipant = participants.CopyEntityObjectToDataTable(profileValuePers, new string[] { "PARTICIPANT_OPTIONS" });
                    // PROJECT_REF is the child key of the Project_* relations; each row gets the
                    // current project ID, for example 42, so it joins to the project row whose
                    // PROJECT_ID is 42.
                    tableParticipant.Columns.Add("PROJECT_REF",Type.GetType("System.Int32"));
                    for(int j = 0; j < tableParticipant.Rows.Count ; j++)
                    {
                        tableParticipant.Rows[j]["PROJECT_REF"] = m_generalPrintSettings.ProjectID;
                    }

                    //Fill contacts
                    CONTACT[] contacts = new CONTACT[0];
                    if (participants.Length > 0)
                    {
                        // Appending an empty string turns a null reference into "", so a missing
                        // first responsible person moves the choice on to the second.
                        if (!string.IsNullOrEmpty(participants[0].P_Responsible1_REF + ""))
                        {
                            // Contacts are chosen by priority: the first responsible person, else
                            // the second, else every contact of the participant. For example, with
                            // only the second responsible set to 5, the filter is
                            // CONTACT_PARTICIPANT=P_PK AND CONTACT_PK=5.
                            contacts = m_generalPrintSettings.CommonUserDatabase.CONTACTS("CONTACT_PARTICIPANT=" + participants[0].P_PK + " AND CONTACT_PK=" + participants[0].P_Responsible1_REF, "", 0, 0);
                        }
                        else if (!string.IsNullOrEmpty(participants[0].P_Responsible2_REF + ""))
                        {
                            contacts = m_generalPrintSettings.CommonUserDatabase.CONTACTS("CONTACT_PARTICIPANT=" + participants[0].P_PK + " AND CONTACT_PK=" + participants[0].P_Responsible2_REF, "", 0, 0);
                        }
                        else
                        {
                            contacts = m_generalPrintSettings.CommonUserDatabase.CONTACTS("CONTACT_PARTICIPANT=" + participants[0].P_PK, "", 0, 0);
                        }
                       
                       
                    }

                    // The contact table takes the PROJECT_MANAGER, PROJECT_CLIENT or
                    // PROJECT_CONTRACTOR name chosen in the first switch.
                    DataTable tableContact = contacts.CopyEntityObjectToDataTable(manager_access, "CONTACT_PARTICIPANT");
                    // Code 0 fills the manager fields, 1 the client fields and 2 the contractor
                    // fields, which AddVariables later counts.
                    switch (profiles[i])
                    {
                        case "0" :
                            m_tblPartManager = tableParticipant;
                            m_tblManager = tableContact;
                            break;
                        case "1" :
                            m_tblPartClient = tableParticipant;
                            m_tblClient = tableContact;
                            break;
                        case "2" :
                            m_tblPartContractor = tableParticipant;
                            m_tblContractor = tableContact;
                            break;
                    }
                    tableParticipant = null;
                    tableContact = null;
                }
            }

            // The member tables are assigned for every profile, and are empty when no job exists.
            m_dsCONTACT.Tables.Add(m_tblProject);
            m_dsCONTACT.Tables.Add(m_tblPartManager);
            m_dsCONTACT.Tables.Add(m_tblPartContractor);
            m_dsCONTACT.Tables.Add(m_tblPartClient);
            m_dsCONTACT.Tables.Add(m_tblManager);
            m_dsCONTACT.Tables.Add(m_tblContractor);
            m_dsCONTACT.Tables.Add(m_tblClient);

            // Passing false for createConstraints adds no unique or foreign key constraints, so
            // participant rows without a matching project row are still accepted.
            m_dsCONTACT.Relations.Add(new DataRelation("Project_Manager", m_tblProject.Columns["PROJECT_ID"], m_tblPartManager.Columns["PROJECT_REF"], false));
            m_dsCONTACT.Relations.Add(new DataRelation("Project_Contractor", m_tblProject.Columns["PROJECT_ID"], m_tblPartContractor.Columns["PROJECT_REF"], false));
            m_dsCONTACT.Relations.Add(new DataRelation("Project_Client", m_tblProject.Columns["PROJECT_ID"], m_tblPartClient.Columns["PROJECT_REF"], false));
            
            // These relations join contacts to their participant by P_PK, nesting them under the
            // participant tables in the binding.
            m_dsCONTACT.Relations.Add(new DataRelation("Participant_Manager", m_tblPartManager.Columns["P_PK"], m_tblManager.Columns["CONTACT_PARTICIPANT"], false));
            m_dsCONTACT.Relations.Add(new DataRelation("Participant_Contractor", m_tblPartContractor.Columns["P_PK"], m_tblContractor.Columns["CONTACT_PARTICIPANT"], false));
            m_dsCONTACT.Relations.Add(new DataRelation("Participant_Client", m_tblPartClient.Columns["P_PK"], m_tblClient.Columns["CONTACT_PARTICIPANT"], false));

            // A project ID that matches no PROJECT row with type 0, 7 or 8 leaves the table empty,
            // so the options are not set and GenerateReport stops. The empty array from the filter
            // still yields a table with columns, so the relations above do not fail first.
            if (m_tblProject.Rows.Count == 0)
            {
                return;
            }
            // The GUID is parsed from the column's text, and a value that is not a valid GUID
            // throws here.
            Guid projectGUID = new Guid(m_tblProject.Rows[0]["PROJECT_GUID"].ToString());

            #region Set Options

            // The cached template is preferred; the system database lookup also receives the user
            // database.
            if (m_cache != null)
            {
                m_generalPrintSettings.ProjectTemplateColumns = m_cache.GetTemplateUSRCOL(projectGUID);
            }
            else
            {
                m_generalPrintSettings.ProjectTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(projectGUID, m_generalPrintSettings.CommonUserDatabase);
            }

            #endregion
        }

        /// <summary>
        /// The qualifier-to-prefix mapping here matches PrepareDataSet: qualifier 0 is
        /// exposed as Common and 2 as Contractor. Each participant column becomes a variable named
        /// Prefix.Part_Column, holding the first row's value or an empty string when there are no
        /// rows.
        /// </summary>
        private bool PrepareContacts()
        {
            string profileValue="";
            string profileValuePers="";
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0 :
                        profileValue = "0";
                        profileValuePers = "Common";
                        break;
                    case 1 :
                        profileValue = "1";
                        profileValuePers = "Offtaker";
                        break;
                    case 2 :
                        profileValue = "2";
                        profileValuePers = "Contractor";
                        break;
                }
                JOB job = null;
                // The job lookup repeats the one in PrepareDataSet, so both methods resolve the
                // same first job.
                JOB[] jobs = m_generalPrintSettings.CommonUserDatabase.JOBS("1=1", "", 0, 1);
                if (jobs.Length > 0) { job = jobs[0]; } else { job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault(); }
                // As in PrepareDataSet, this array is reset for each profile, so one profile's
                // participant never carries into the next.
                PARTICIPANT[] participants = new PARTICIPANT[0];
                // Without a job, no participant variables are added for any profile.
                if (job != null)
                {

                    JOBPX[] participantRevs = m_generalPrintSettings.CommonUserDatabase.JOBPXS("JOB_REF=" + job.JOB_PK + " AND JPX_QualifierText = " + profileValue, "", 0, 1);
                    if (participantRevs.Length > 0)
                    {
                        JOBPX participantRev = participantRevs[0];
                        participants = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("PARTICIPANT_PK=" + participantRev.JPX_Participant_REF, "PARTICIPANT_ID", 0, 1);
                    }

                    // The same qualifier and prefix pair as in PrepareDataSet is passed, with the
                    // participant array that may be empty.
                    DataTable tableParticipant = m_generalPrintSettings.GetContactHeader(profileValue, profileValuePers, participants);
                    if (tableParticipant != null)
                    {
                        if (tableParticipant.Rows.Count > 0)
                        {
                            for (int j = 0; j < tableParticipant.Columns.Count; j++)
                            {
                                m_LL.Variables.Add(profileValuePers + ".Part_" + tableParticipant.Columns[j].ColumnName, tableParticipant.Rows[0][j].ToString());
                            }
                        }
                        else
                        {
                            for (int j = 0; j < tableParticipant.Columns.Count; j++)
                            {
                                m_LL.Variables.Add(profileValuePers + ".Part_" + tableParticipant.Columns[j].ColumnName, "");
                            }
                        }
                    }
                    else
                    {
                        // This branch runs only when tableParticipant is null, so an empty table
                        // is used and no participant variables are added for this profile.
                        tableParticipant = new DataTable();
                        for (int j = 0; j < tableParticipant.Columns.Count; j++)
                        {
                            m_LL.Variables.Add(profileValuePers + ".Part_" + tableParticipant.Columns[j].ColumnName, "");
                        }
                    }
                }
            }
            // The result is always true, and GenerateReport ignores it.
            return true;
        }

        /// <summary>
        /// Needs PrepareDataSet to have assigned all six member tables and GenerateReport to have
        /// created m_LL, otherwise it dereferences null.
        /// </summary>
        private void AddVariables()
        {
            // The Project*Count variables count participant rows, at most one per profile, while
            // the Pers*Count variables below count contact rows.
            int registeredClients = m_tblPartClient.Rows.Count;
            int registeredManagers = m_tblPartManager.Rows.Count;
            int registeredContractors = m_tblPartContractor.Rows.Count;

            int clientsCount = m_tblClient.Rows.Count;
            int managerCount = m_tblManager.Rows.Count;
            int contractorCount = m_tblContractor.Rows.Count;

            m_LL.Variables.Add("ProjectClientCount", registeredClients);
            m_LL.Variables.Add("ProjectManagerCount", registeredManagers);
            m_LL.Variables.Add("ProjectContractorCount", registeredContractors);

            m_LL.Variables.Add("PersClientCount", clientsCount);
            m_LL.Variables.Add("PersManagerCount", managerCount);
            m_LL.Variables.Add("PersContractorCount", contractorCount);

            m_LL.Variables.Add("IsDemoMode", m_generalPrintSettings.IsDemoMode);
            // IsLetterSize is the inverse of PaperA4, so the template sees Letter whenever A4 is
            // off.
            if (!m_generalPrintSettings.PaperA4)
            {
                m_LL.Variables.Add("IsLetterSize", true);
            }
            else
            {
                m_LL.Variables.Add("IsLetterSize", false);
            }
            // A trailing backslash is appended so the template can join a file name directly.
            // Images come from the common data root and styles from the project folder.
            m_LL.Variables.Add("ImagesPath", Path.Combine(m_generalPrintSettings.CommonDataRoot, @"Reports") + @"\");
            m_LL.Variables.Add("StylesPath", Path.Combine(m_generalPrintSettings.ProjectRootFolder, @"Reports") + @"\");
        }

        /// <summary>
        /// Copies the paper flag into m_printOptions; GenerateReport calls this first.
        /// </summary>
        public void SetPrintingOptions()
        {
            m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
        }

        /// <summary>
        /// Returns false when no project row is found or the non-design template file is missing. List &amp; Label
        /// exceptions raised while designing or printing are swallowed and still return true. The
        /// order matters: the data set must be bound before variables are added and before the
        /// template is opened.
        /// </summary>
        public bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            // Must run before the tables are checked, because PrepareDataSet is what assigns
            // m_tblProject.
            SetPrintingOptions();
            PrepareDataSet();
            if (m_tblProject.Rows.Count == 0)
            {
                return false;
            }
            // A new engine is made per call, so an earlier run's disposed engine is never reused.
            m_LLMain = new LLMain(m_generalPrintSettings);
            m_LL = m_LLMain.LL;

            // The random number keeps output names apart. For example, uid 12345 and report file
            // Project.llx give 12345-Project.llx, and the preview becomes
            // ProjectInformation-12345.llp.
            int uid = PrintSettings.rand.Next();
            string reportPath;
            string sourcePath;
            try
            {

            // Binds with Project_Table as the root, so the relations added in PrepareDataSet lead
            // from the project to participants and their contacts.
            m_LL.SetDataBinding(m_dsCONTACT, "Project_Table");
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
            PrepareContacts();

            AddVariables();
            m_LL.Variables.Add("ReportTitle", reportTitle);

            // The DOM project works on m_LL and is disposed when this block ends, after Save has
            // written the edits.
            using (var lldesign = new ProjectList(m_LL))
            {

                if (designTemplate)
                {
                    // Design mode edits the source template in place, while printing uses a copy
                    // of the standard-prefixed template. For example, standard S and Project.llx
                    // select S-Project.llx.
                    sourcePath = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    reportPath = Path.Combine(m_generalPrintSettings.OutputReportPath, uid + "-" + m_reportFile);
                }
                else
                {
                    string sec = m_generalPrintSettings.GetDefaultSECStandard();
                    sourcePath = Path.Combine(m_generalPrintSettings.SourceReportPath, sec + "-" + m_reportFile);
                    reportPath = Path.Combine(m_generalPrintSettings.OutputReportPath, uid + "-" + m_reportFile);
                }

                FileInfo fi = new FileInfo(sourcePath);
                m_reportTemplateFullPath = fi.Name;

                if (designTemplate)
                {
                    // The read-only flag is cleared so the template can be opened with read-write
                    // access and saved.
                    FileAttributes currentAttributes = File.GetAttributes(sourcePath);
                    if ((currentAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        currentAttributes = currentAttributes & ~FileAttributes.ReadOnly;
                    }
                    File.SetAttributes(sourcePath, currentAttributes);

                    //Open report
                    lldesign.Open(sourcePath, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    // The designer opens AutoProjectFile, so it points at the source template that
                    // was just changed.
                    m_LL.AutoProjectFile = sourcePath;
                }
                else
                {
                    if (File.Exists(sourcePath))
                    {
                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                        {
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
                        }

                        // The copy overwrites any earlier file with the same uid name, and its
                        // read-only flag is cleared next because the copy can keep that attribute.
                        File.Copy(sourcePath, reportPath, true);

                        FileAttributes currentAttributes = File.GetAttributes(reportPath);
                        if ((currentAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            currentAttributes = currentAttributes & ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(reportPath, currentAttributes);


                        lldesign.Open(reportPath, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        lldesign.Dispose();
                        m_LL.Dispose();
                        return false;
                    }
                    m_LL.AutoProjectFile = reportPath;
                }
                // Only the first region is adjusted; its paper format follows PaperA4, as the
                // IsLetterSize variable does.
                var region = lldesign.Regions[0];


                region.ForcePaperFormat = PrintSettings.fit.w + " " + PrintSettings.fit.h;
                if (!m_generalPrintSettings.PaperA4)
                {
                    region.Paper.Format = "Letter";
                }
                else
                {
                    region.Paper.Format = "A4";
                }

                var objs = lldesign.Objects;
                if (!designTemplate)
                {
                    // Page number objects are added only for printing, so the template opened in
                    // the designer stays unchanged.
                    m_LLMain.PrintPageNumber(objs, null);
                }

                // Saving writes the DOM changes to the opened file before Design or Print loads it
                // through AutoProjectFile.
                lldesign.Save();

            }
            }
            catch
            {
                // Any failure during binding or template preparation disposes the engine and
                // passes the exception on to the caller.
                m_LL.Dispose();
                throw;
            }

            if (designTemplate)
            {
                try
                {
                    // The file selection dialog is turned off so the designer opens
                    // AutoProjectFile directly.
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "Project information template report";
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
                if (!createPreview)
                {
                    try
                    {
                        // Quiet export with no options dialog and no box prints without asking the
                        // user anything.
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "1");
                        m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "9.9");
                        m_LL.AutoBoxType = LlBoxType.None;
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
                        // Preview output goes to a file in the preview folder, which is created
                        // first if it does not exist.
                        string outputPreviewPath = m_generalPrintSettings.OutputPreviewPath;
                        if (!Directory.Exists(outputPreviewPath))
                        {
                            Directory.CreateDirectory(outputPreviewPath);
                        }
                        
                        string previewFileProjectInformation = "ProjectInformation-" + uid + ".llp";
                        
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "1");
                        m_LL.ExportOptions.Add(LlExportOption.ExportFile, previewFileProjectInformation);
                        m_LL.ExportOptions.Add(LlExportOption.ExportPath, outputPreviewPath);
                        m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "9.9");

                        // The country is upper-cased before comparing, so any casing of Poland
                        // selects code page 852; every other country gets 1252.
                        if (m_generalPrintSettings.Country.ToUpper().Equals("POLAND"))
                        {
                            m_LL.ExportOptions.Add(LlExportOption.PlainTextCodepageCustom, "852");
                        }
                        else
                        {
                            m_LL.ExportOptions.Add(LlExportOption.PlainTextCodepageCustom, "1252");
                        }
                       
                        m_LL.AutoBoxType = LlBoxType.None;
                        m_LL.Print();

                        // The options are cleared after printing so they do not carry into later
                        // use of the engine.
                        m_LL.ExportOptions.Clear();

                        // The exported preview is opened only to read its page count and file
                        // name.
                        using (var previewDoc = new PreviewFile(Path.Combine(outputPreviewPath, previewFileProjectInformation)))
                        {

                            // The shared page counter adds this preview's pages, for example 10
                            // earlier pages plus 3 gives 13, and the file name is added to both
                            // shared lists.
                            PrintSettings.previewPageNumber += previewDoc.Count;
                            PrintSettings.previewFilesList.Add(previewDoc.Filename);
                            PrintSettings.previewFilesListPerObject.Add(previewDoc.Filename);
                        }

                    }
                    finally
                    {
                        m_LL.Dispose();
                    }
                    // After the preview, the copied template and its sibling files are deleted.
                    // Their names come from replacing .llx, so those siblings are found only when
                    // the copy's name contains .llx.
                    if (File.Exists(reportPath))
                    {
                        File.Delete(reportPath);
                    }
                    if (File.Exists(reportPath.Replace(".llx", ".lbl")))
                    {
                        File.Delete(reportPath.Replace(".llx", ".lbl"));
                    }
                    if (File.Exists(reportPath.Replace(".llx", ".lla")))
                    {
                        File.Delete(reportPath.Replace(".llx", ".lla"));
                    }
                    if (File.Exists(reportPath.Replace(".llx", ".llr")))
                    {
                        File.Delete(reportPath.Replace(".llx", ".llr"));
                    }
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Holds the paper flag set by SetPrintingOptions.
        /// </summary>
        private struct PrintOptions
        {
            public bool printA4;
        }
    }

}
