/*
 * Builds one project's cover page with the ListLabel report engine. GenerateReport drives the
 * work: it copies the paper-size flag from the shared PrintSettings and fills m_dsCONTACT with the
 * project row plus participant and contact tables for three roles, taken from the first job's
 * JOBPX links. It then binds that DataSet to a new ListLabel instance, adds header and count
 * variables, and edits the template through the DOM to set paper format and page numbers. Finally
 * it opens the designer, prints to PDF, or exports a preview PDF whose name goes into
 * PrintSettings.coverFilesList. GeneralPrintSettings must be set before GenerateReport, because
 * every step reads it.
 */
using System;
using System.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using combit.ListLabel18;
using System.IO;
using System.Linq;
using combit.ListLabel18.Dom;

namespace TORLATIX.ValvaRia.Reporting
{
  public class CoverPage
  {
    #region Variables
    /// <summary>
    /// Optional; when set, PrepareDataSet takes the project's template columns from it instead of
    /// querying the system database.
    /// </summary>
    private ICache m_cache; //konkretni cache
    /// <summary>
    /// Supplies the databases, folders, ProjectID, paper flag and country used throughout; it is
    /// never created here and must be assigned through GeneralPrintSettings.
    /// </summary>
    private PrintSettings m_generalPrintSettings;
    /// <summary>
    /// Template file name. It is joined to SourceReportPath, gets the default SEC standard ID as a
    /// prefix in print mode, and gets a random-number prefix for the working copy.
    /// </summary>
    private String m_reportFile = "";
    private string m_URL = "";
    /// <summary>
    /// After GenerateReport this holds only the template's file name (FileInfo.Name), without its
    /// folder.
    /// </summary>
    private string m_reportTemplateFullPath;

    /// <summary>
    /// Wrapper built from the settings in GenerateReport; m_LL is its ListLabel instance, disposed
    /// on every path that leaves GenerateReport normally.
    /// </summary>
    private LLMain m_LLMain = null;
    private ListLabel m_LL = null;    
    private DataTable m_tblProject;
    private DataTable m_tblPartManager;
    private DataTable m_tblPartContractor;
    private DataTable m_tblPartClient;
    private DataTable m_tblManager;
    private DataTable m_tblContractor;
    private DataTable m_tblClient;
    /// <summary>
    /// Bound to ListLabel with PROJECT as the root table; created once per instance, so its fixed
    /// table and relation names make a second GenerateReport on the same object fail when they are
    /// added again.
    /// </summary>
    private DataSet m_dsCONTACT;
    /// <summary>
    /// A struct field, so it needs no allocation; SetPrintingOptions fills its only member.
    /// </summary>
    private PrintOptions m_printOptions;
    #endregion

    #region Constructor, properties
    public PrintSettings GeneralPrintSettings
    { get { return m_generalPrintSettings; } set { m_generalPrintSettings = value; } }

    public string ReportTemplateFullPath
    { get { return m_reportTemplateFullPath; } set { m_reportTemplateFullPath = value; } }

    public CoverPage()
    {
      m_cache = null;
      m_dsCONTACT = new DataSet();
    }

    /// <summary>
    /// A null cache means PrepareDataSet reads template columns from CommonSystemDatabase instead.
    /// </summary>
    public CoverPage(String reportFile, string sURL, ICache cache = null)
    {
      m_cache = null;
      m_dsCONTACT = new DataSet();
      m_reportFile = reportFile;
      m_URL = sURL;
      m_cache = cache;
    }
    #endregion

    #region Main functions
    /// <summary>
    /// Loads the PROJECT row for ProjectID, then builds a participant table and a contact table for
    /// each of PMR, CLR and CRR. It adds all seven tables to m_dsCONTACT, links them with six
    /// relations and finally stores the project's template columns in the settings.
    /// </summary>
    private void PrepareDataSet()
    {
      // zaznamy stranky "project"
      PROJECT[] prj = m_generalPrintSettings.CommonUserDatabase.PROJECTS("PROJECT_PK = " + m_generalPrintSettings.ProjectID + " ", "", 0, 0);
      if (prj.Length == 0)
        prj = new PROJECT[0];
      m_tblProject = prj.CopyEntityObjectToDataTable("PROJECT", new String[] { "PROJECT_PK", "INTERNALNUMBER" });

      // Each role code maps to a participant table name and a contact table name; for example,
      // "CLR" yields tables PART_CLIENT and CLIENT, and "PMR" keeps its own code as the
      // participant table name.
      String[] projectParticipantsFromYellow = new String[] { "PMR", "CLR", "CRR" };
      PARTICIPANT[] participants;

      // participants is declared outside the loop and reset to the empty array for each role, so
      // a role with no JOBPX row gets no participants.
      participants = new PARTICIPANT[0];

      foreach (string participant in projectParticipantsFromYellow)
      {
        participants = new PARTICIPANT[0];
        DataTable tblPartDynamic = new DataTable();
        DataTable tblDynamic = new DataTable();

        String participantTitle = "";
        String participant_formated = "";
        String contactTitle = "";

        switch (participant)
        {
          case "PMR":
            participantTitle = "PMR";
            participant_formated = participantTitle;
            contactTitle = "PROJECT_MANAGER";
            break;
          case "CLR":
            participantTitle = "CLR";
            participant_formated = "PART_CLIENT";
            contactTitle = "CLIENT";
            break;
          case "CRR":
            participantTitle = "CRR";
            participant_formated = "PART_CONTRACTOR";
            contactTitle = "CONTRACTOR";
            break;
          default:
            break;
        }

        JOB firstJob = null;
        // The first job is looked up again for every role. JOBS is asked for one row, and
        // Entity.JOB.FirstOrDefault is the fallback when that returns nothing.
        JOB[] firstJobs = m_generalPrintSettings.CommonUserDatabase.JOBS("", "", 0, 1);
        if (firstJobs.Length > 0)
        {
          firstJob = firstJobs[0]; 
        }
        else
        {
          firstJob = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
        }

        // With no job at all no JOBPX rows are read, so the manager, client and contractor tables
        // are built empty.
        JOBPX[] jobpx = new JOBPX[0];
        if (firstJob != null)
        {
          // At most one JOBPX row of this role on the first job is read, excluding rows whose
          // OBNOVA_FLAG is 4; its participant reference then selects at most one PARTICIPANT.
          jobpx = m_generalPrintSettings.CommonUserDatabase.JOBPXS("JPX_Job_REF = " + firstJob.JOB_PK + " AND WIN_JPX_PK = '" + participantTitle + "' AND OBNOVA_FLAG <> 4 ", "", 0, 1);
        }
        {
          if (jobpx.Length > 0)
          {
            JOBPX currentJobPx = jobpx[0];
            participants = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("P_PK = " + currentJobPx.JPX_Participant_REF + " ", "*", 0, 1);
          }
          tblPartDynamic = participants.CopyEntityObjectToDataTable(participant_formated, new[] { "P_PK" });
          // PROJECT_REF is filled with ProjectID on every participant row so the PART, PART_PAR
          // and PART_PEND relations can join it to the project row.
          tblPartDynamic.Columns.Add("PROJECT_REF", Type.GetType("System.Guid"));
          for (int j = 0; j < tblPartDynamic.Rows.Count; j++)
          {
            tblPartDynamic.Rows[j]["PROJECT_REF"] = m_generalPrintSettings.ProjectID;
          }

          CONTACT[] cont = new CONTACT[0];
          if (participants.Length > 0)
          {
            // Every contact whose P_Contact_REF equals the participant's P_PK is read, with no row
            // limit, so one participant can yield several contact rows.
            cont = m_generalPrintSettings.CommonUserDatabase.CONTACTS("P_Contact_REF = " + participants[0].P_PK + " ", "", 0, 0);
          }

          tblDynamic = cont.CopyEntityObjectToDataTable(contactTitle, new[] { "CONTACT_PK" });

          // Each role's switch case assigns both of its fields, so all six role tables are set
          // before they are added below, even when they are empty.
          switch (participant)
          {
            case "PMR":
              m_tblPartManager = tblPartDynamic;
              m_tblManager = tblDynamic;
              break;
            case "CLR":
              m_tblPartClient = tblPartDynamic;
              m_tblClient = tblDynamic;
              break;
            case "CRR":
              m_tblPartContractor = tblPartDynamic;
              m_tblContractor = tblDynamic;
              break;
            default:
              break;
          }

          tblPartDynamic = null;
          tblDynamic = null;
        }
      }
      m_dsCONTACT.Tables.Add(m_tblProject);
      m_dsCONTACT.Tables.Add(m_tblPartManager);
      m_dsCONTACT.Tables.Add(m_tblPartContractor);
      m_dsCONTACT.Tables.Add(m_tblPartClient);
      m_dsCONTACT.Tables.Add(m_tblManager);
      m_dsCONTACT.Tables.Add(m_tblContractor);
      m_dsCONTACT.Tables.Add(m_tblClient);

      // Relations are created without constraints (false), so child rows need no matching parent
      // and empty tables are accepted.
      m_dsCONTACT.Relations.Add(new DataRelation("PART", m_tblProject.Columns["PROJECT_PK"], m_tblPartManager.Columns["PROJECT_REF"], false));
      m_dsCONTACT.Relations.Add(new DataRelation("PART_PAR", m_tblProject.Columns["PROJECT_PK"], m_tblPartContractor.Columns["PROJECT_REF"], false));
      m_dsCONTACT.Relations.Add(new DataRelation("PART_PEND", m_tblProject.Columns["PROJECT_PK"], m_tblPartClient.Columns["PROJECT_REF"], false));
      m_dsCONTACT.Relations.Add(new DataRelation("CONT", m_tblPartManager.Columns["P_PK"], m_tblManager.Columns["P_Contact_REF"], false));
      m_dsCONTACT.Relations.Add(new DataRelation("CONT_PAR", m_tblPartContractor.Columns["P_PK"], m_tblContractor.Columns["P_Contact_REF"], false));
      m_dsCONTACT.Relations.Add(new DataRelation("CONT_PEND", m_tblPartClient.Columns["P_PK"], m_tblClient.Columns["P_Contact_REF"], false));

      // The project table must hold at least one row here; its PROJECT_PK text is parsed back into
      // the Guid used for the template lookup.
      Guid projectID = new Guid(m_tblProject.Rows[0]["PROJECT_PK"].ToString());

      if (m_cache != null)
      {
        m_generalPrintSettings.ProjectTemplateColumns = m_cache.GetTemplateUSRCOL(projectID);
      }
      else
      {
        m_generalPrintSettings.ProjectTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(projectID, m_generalPrintSettings.CommonUserDatabase);
      }
    }

    /// <summary>
    /// For CRR, CLR and PMR it repeats the first-job and JOBPX lookup and asks GetContactHeader for
    /// a header table. It then adds one ListLabel variable per column named prefix_column; a column
    /// CITY under CONTRACTOR becomes CONTRACTOR_CITY. Must run after m_LL exists, and it always
    /// returns true.
    /// </summary>
    private bool PrepareContacts()
    {
      string participantName = "";
      string prefix = "";
      for (int i = 0; i < 3; i++)
      {
        switch (i)
        {
          case 0:
            participantName = "CRR";
            prefix = "CONTRACTOR";
            break;
          case 1:
            participantName = "CLR";
            prefix = "CLIENT";
            break;
          case 2:
            participantName = "PMR";
            prefix = "PROJECT_MANAGER";
            break;
          default:
            break;
        }

        JOB firstJob = null;
        JOB[] firstJobs = m_generalPrintSettings.CommonUserDatabase.JOBS("", "", 0, 1);
        if (firstJobs.Length > 0)
        {
          firstJob = firstJobs[0];
        }
        else
        {
          firstJob = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
        }

        PARTICIPANT[] participants = new PARTICIPANT[0];
        // With no job at all, no header variables are added for the role.
        if (firstJob != null)
        {
          JOBPX[] jobpx = m_generalPrintSettings.CommonUserDatabase.JOBPXS("JPX_Job_REF = " + firstJob.JOB_PK + " AND WIN_JPX_PK = '" + participantName + "' AND OBNOVA_FLAG <> 4 ", "", 0, 1);

          if (jobpx.Length > 0)
          {
            JOBPX currentJobPx = jobpx[0];
            participants = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("P_PK = " + currentJobPx.JPX_Participant_REF + " ", "*", 0, 1);
          }

          DataTable tblLongHeader = m_generalPrintSettings.GetContactHeader(participantName, prefix, participants);
          if (tblLongHeader != null)
          {
            if (tblLongHeader.Rows.Count > 0)
            {
              for (int j = 0; j < tblLongHeader.Columns.Count; j++)
              {
                m_LL.Variables.Add(prefix + "_" + tblLongHeader.Columns[j].ColumnName, tblLongHeader.Rows[0][j].ToString());
              }
            }
            else
            {
              // An empty header table still declares every variable, with empty text, so the
              // template sees the same variable names either way.
              for (int j = 0; j < tblLongHeader.Columns.Count; j++)
              {
                m_LL.Variables.Add(prefix + "_" + tblLongHeader.Columns[j].ColumnName, "");
              }
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Publishes row counts of the six role tables so the template can test whether a role has
    /// data, plus the demo flag, the paper choice and two image paths.
    /// </summary>
    private void AddVariables()
    {

      int rowsPartClient = m_tblPartClient.Rows.Count;
      int rowsPartManager = m_tblPartManager.Rows.Count;
      int rowsPartContractor = m_tblPartContractor.Rows.Count;
      int rowsClient = m_tblClient.Rows.Count;
      int rowsManager = m_tblManager.Rows.Count;
      int rowsContractor = m_tblContractor.Rows.Count;

      m_LL.Variables.Add("CLIENT_PART_ROWS", rowsPartClient);
      m_LL.Variables.Add("MANAGER_PART_ROWS", rowsPartManager);
      m_LL.Variables.Add("CONTRACTOR_PART_ROWS", rowsPartContractor);
      m_LL.Variables.Add("CLIENT_ROWS", rowsClient);
      m_LL.Variables.Add("MANAGER_ROWS", rowsManager);
      m_LL.Variables.Add("CONTRACTOR_ROWS", rowsContractor);
      m_LL.Variables.Add("isDemoMode", m_generalPrintSettings.IsDemoMode);

      // picture3cm is the inverse of the A4 flag: true for the non-A4 format.
      if (!m_printOptions.printA4)
      {
        m_LL.Variables.Add("picture3cm", true);
      }
      else
      {
        m_LL.Variables.Add("picture3cm", false);
      }

      // Only the paths are passed; whether the image files exist is not checked here.
      m_LL.Variables.Add("SC_Symbbol_4", Path.Combine(new string[] { m_generalPrintSettings.CommonDataRoot, "PIC", "SC_Symbol_4.PNG" }));
      m_LL.Variables.Add("ProjectPic", Path.Combine(new string[] { m_generalPrintSettings.ProjectRootFolder, "LOGO", "EXTERNAL.PNG" }));
    }
    #endregion

    #region Creation
    public void SetPrintingOptions()
    {
      m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
    }
    
    /// <summary>
    /// Steps must run in this order: the paper flag and data set are ready before binding, and m_LL
    /// exists before contacts and variables are added. Returns false when the print-mode template
    /// file is missing or printing raises ListLabelException; otherwise true.
    /// </summary>
    public bool GenerateReport(Boolean designTemplate, Boolean createPreview, string reportTitle)
    {
      SetPrintingOptions();
      PrepareDataSet();
      m_LLMain = new LLMain(m_generalPrintSettings);
      m_LL = m_LLMain.LL;

      m_LL.SetDataBinding(m_dsCONTACT, "PROJECT");
      // Exposes the PROJECT row's columns as fields for the sub-tables reached through the
      // relations.
      m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;

      //naplni se daty a "ocisti" formulare u nepredanych dat
      PrepareContacts();

      //status tisku "from cover page"
      AddVariables();
      m_LL.Variables.Add("reportTitle", reportTitle);

      string reportTemplatePath;
      string generatedReportPath;

      // The random prefix keeps the working copy and preview PDF names of separate runs apart.
      int rndNumber = PrintSettings.rand.Next();

      using (var projectList = new ProjectList(m_LL))
      {
        if (designTemplate)
        {
          reportTemplatePath = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
        }
        else
        {
          String defaultSecStandardID = m_generalPrintSettings.GetDefaultSECStandard();
          // For example, standard ID S1 and report file cover.lst select template S1_cover.lst.
          reportTemplatePath = Path.Combine(m_generalPrintSettings.SourceReportPath, defaultSecStandardID + "_" + m_reportFile);
        }
        generatedReportPath = Path.Combine(m_generalPrintSettings.OutputReportPath, rndNumber + "_" + m_reportFile);

        FileInfo templateFile = new FileInfo(reportTemplatePath);
        m_reportTemplateFullPath = templateFile.Name;

        if (designTemplate)
        {
          // Read-only is cleared because the DOM opens the file ReadWrite and Save writes back
          // into it.
          FileAttributes attributes = File.GetAttributes(reportTemplatePath);

          if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
          attributes &= ~FileAttributes.ReadOnly;

          File.SetAttributes(reportTemplatePath, attributes);

          projectList.Open(reportTemplatePath, LlDomFileMode.Open, LlDomAccessMode.ReadWrite); /* open "real" project directly */
          m_LL.AutoProjectFile = reportTemplatePath;
        }
        else
        {
          if (File.Exists(reportTemplatePath))
          {
            //kvuli chybam s jmennyma predlohama surovky
            if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
            {
              Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
            }
            

            // Print and preview work on a copy, so the source template is never changed; an
            // existing copy is overwritten.
            File.Copy(reportTemplatePath, generatedReportPath, true);

            FileAttributes attributes = File.GetAttributes(generatedReportPath);

            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            attributes &= ~FileAttributes.ReadOnly;

            File.SetAttributes(generatedReportPath, attributes);

            projectList.Open(generatedReportPath, LlDomFileMode.Open, LlDomAccessMode.ReadWrite); /* open "real" project directly */
          }
          else
          {
            // The missing-template path disposes both objects before returning false; the using
            // block's own Dispose then runs on the already disposed list.
            projectList.Dispose();            
            m_LL.Dispose();
            return false;
          }

          m_LL.AutoProjectFile = generatedReportPath;            
        }
        
        Region r;
        // Only the first region is changed: its forced format is always PAGE_APP0, while its paper
        // format follows the A4 flag.
        r = projectList.Regions[0];
        r.ForcePaperFormat = "PAGE_APP0";

        if (m_printOptions.printA4)
        {
          r.Paper.Format = "PAGE_A4";
        }
        else
        {
          r.Paper.Format = "PAGE_APP0";
        }

        var objectList = projectList.Objects;

        if (!designTemplate)
        {
          // Page numbers are written only into the working copy, never into a template opened in
          // the designer.
          m_LLMain.PrintPageNumber(objectList, null);
        }

        // Saves into the file named by AutoProjectFile, so Design or Print below uses the edited
        // project.
        projectList.Save();
      }


      if (designTemplate)
      {
        try
        {
          m_LL.AutoShowSelectFile = false;
          m_LL.DesignerWorkspace.Caption = "Cover designer";

          // The designer edits the source template in place; a ListLabelException from it is
          // swallowed and the method still returns true.
          m_LL.Design();
        }
        catch (ListLabelException)
        { }
        finally
        {         
          m_LL.Dispose();
        }
      }
      else //isn't design selected - create preview or create print
      {
        if (!createPreview)
        {
          try
          {
            m_LL.AutoShowSelectFile = false;
            m_LL.AutoShowPrintOptions = false;
            // Print mode exports quietly to the general PDF target and shows no result; no output
            // path is set here.
            m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "ll18System:GeneralPrintToPdf");
            m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, ""); //ne tisk na tiskarnu (nejde expert fout tak v podstate narazime jen v tomto pripade, jinak pokracuje dal, az ke creater general outoutu)
            m_LL.AutoBoxType = LlBoxType.None;

            m_LL.Print();
          }
          catch (ListLabelException)
          {
            // Returning from the catch still runs the finally, so m_LL is disposed.
            return false;
          }
          finally
          {
            m_LL.Dispose();
          }
        }
        else
        {
          //Create preview, use again "test" pfd output and pass info for preview creating.
          //1) cover page pdf file name
          //2) generate preview file?
          //3) preview output folder
          //4) "print output" folder
          
          try
          {
            string previewOutputFolder = m_generalPrintSettings.OutputPreviewPath;

            if (!Directory.Exists(previewOutputFolder))
            {
              Directory.CreateDirectory(previewOutputFolder);
            }


            String outFile = "CoverPage_Test_" + rndNumber + ".pdf"; //jmeno nelze menit! - je ve VB

            m_LL.AutoShowSelectFile = false;
            m_LL.AutoShowPrintOptions = false;
            m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "ll18System:GeneralPrintToPdf");
            m_LL.ExportOptions.Add(LlExportOption.ExportFile, outFile);
            m_LL.ExportOptions.Add(LlExportOption.ExportPath, previewOutputFolder);
            m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, ""); //ne tisk na tiskarnu (nyni "cached druha" tiskarna)
            // The JobPasses value depends only on whether Country equals "CZ", ignoring case.
            if (m_generalPrintSettings.Country.ToUpper().Equals("CZ"))
            {
              m_LL.ExportOptions.Add(LlExportOption.JobPasses, "2,2,1");
            }
            else
            {
              m_LL.ExportOptions.Add(LlExportOption.JobPasses, "1,1,1");
            }
            
            m_LL.AutoBoxType = LlBoxType.None;

            m_LL.Print();

            // The export options are cleared after printing; the finished PDF's name is recorded
            // in the shared static coverFilesList and the PreviewFile is released.
            m_LL.ExportOptions.Clear();
            PreviewFile pf = new PreviewFile(Path.Combine(previewOutputFolder, outFile));
            PrintSettings.coverFilesList.Add(pf.Filename);
            pf.Dispose();
          }
          finally
          {
            // The preview path has no catch, so a ListLabelException propagates after disposal and
            // skips the temporary-file deletion below.
            m_LL.Dispose();
          }

          //odstraneni docasnychsouboru -hlavne contr a cli. 
          if (File.Exists(generatedReportPath))
          {
            File.Delete(generatedReportPath);
          }

          // Replace changes every ".lst" in the path; if there is none, the path is unchanged and
          // File.Exists is already false after the first delete.
          if (File.Exists(generatedReportPath.Replace(".lst", ".ldf")))
          {
            File.Delete(generatedReportPath.Replace(".lst", ".ldf"));
          }

          if (File.Exists(generatedReportPath.Replace(".lst", ".lsp")))
          {
            File.Delete(generatedReportPath.Replace(".lst", ".lsp"));
          }

          if (File.Exists(generatedReportPath.Replace(".lst", ".lsv")))
          {
            File.Delete(generatedReportPath.Replace(".lst", ".lsv"));
          }

        }
      }

      return true;
    }
    #endregion

    #region Structures
    /// <summary>
    /// Holds only the A4 flag copied from PrintSettings.PaperA4.
    /// </summary>
    struct PrintOptions
    {
      public bool printA4;
    }
    #endregion
  }
}
