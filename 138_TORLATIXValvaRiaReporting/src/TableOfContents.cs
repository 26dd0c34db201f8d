/*
 * Builds and outputs a table-of-contents report from a list of content items through the ListLabel
 * reporting component. GenerateReport drives the steps in order. First it loads the current
 * project and the items into a DataSet and binds it to ListLabel. It then adds contact and layout
 * variables and picks a template, which it opens in the designer or copies to the output folder.
 * After adjusting paper and page numbers in the template, it prints the report to PDF or exports
 * it as a preview. The temporary template copy and its companion files are deleted afterwards.
 * GeneralPrintSettings supplies every path, database and paper choice and must be set before
 * GenerateReport runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Reporting
{
  /// <summary>
  /// Contains the content table and its variables
  /// </summary>
  public class TableOfContents
  {
    /// <summary>
    /// Holds only the A4 flag that SetPrintingOptions copies from GeneralPrintSettings.
    /// </summary>
    private struct PrintOptions
    {
      public bool printA4;
    }
    #region members

    private PrintSettings m_generalPrintSettings;
    private List<ContentPageItem> m_contentItemList;
    private string m_reportFile;
    private string m_URL;
    private string m_reportTemplateFullPath;
    private LLMain m_LLMain;
    private ListLabel m_LL;
    private DataTable m_tblProject;
    private DataTable m_tblContentItem;
    private DataSet m_dsCONTENT;
    private PrintOptions m_printOptions;
    #endregion

    #region properties

    public PrintSettings GeneralPrintSettings
    {
      get { return m_generalPrintSettings; }
      set { m_generalPrintSettings = value; }

    }
    public string ReportTemplateFullPath
    {
      get { return m_reportTemplateFullPath; }
      set { m_reportTemplateFullPath = value; }

    }
    #endregion

    /// <summary>
    /// GeneralPrintSettings is not set here; SetPrintingOptions and PrepareDataSet dereference it,
    /// so it must be assigned before GenerateReport. PrepareDataSet replaces the DataSet created
    /// here.
    /// </summary>
    public TableOfContents(List<ContentPageItem> itemList, string reportFile, string sURL)
    {
      m_dsCONTENT = new DataSet();
      m_contentItemList = itemList;
      m_reportFile = reportFile;
      m_URL = sURL;
    }

    /// <summary>
    /// Takes the print options from the general print settings
    /// </summary>
    public void SetPrintingOptions()
    {
      m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
    }


    #region Report

    /// <summary>
    /// Generates the content table report
    /// </summary>
    /// 
    /// <param name="designTemplate">If true opens report in designer</param>
    /// <param name="createPreview">If true exports the report to a preview file</param>
    /// <param name="reportTitle">Title of the report</param>
    /// 
    /// <returns>returns True if the report could be generated</returns>
    public bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
    {
      // The DataSet must exist before SetDataBinding, and m_LL must exist before PrepareContacts
      // and AddVariables, because they add variables to that instance.
      SetPrintingOptions();

      // create Data Model
      PrepareDataSet();

      m_LLMain = new LLMain(m_generalPrintSettings);
      m_LL = m_LLMain.LL;

      // *************************************************************
      // Use LL for data binding
      // *************************************************************
      m_LL.SetDataBinding(m_dsCONTENT, "PROJECT");
      m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;

      PrepareContacts();

      AddVariables();

      m_LL.Variables.Add("ReportTitle", reportTitle);
      //Report Print
      string sFileToExecute, sPreviewFile;
      // The random counter prefixes both the preview template copy and the exported .lma file, so
      // separate runs get distinct file names in the shared output folders unless the random
      // values repeat.
      int iCounter = PrintSettings.rand.Next();

      ProjectList project = new ProjectList(m_LL);

      // If any step in this block throws, m_LL is disposed and the exception is rethrown, while
      // finally disposes the project DOM object in every case.
      try
      {

        if (designTemplate)
        {
          sFileToExecute = System.IO.Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
          sPreviewFile = System.IO.Path.Combine(m_generalPrintSettings.OutputReportPath, iCounter + "_" + m_reportFile);
        }
        else
        {
          string secstandard = m_generalPrintSettings.GetDefaultSECStandard();
          // Outside design mode the template name gets the default SEC standard as a prefix. For
          // example, with report file Contents.lst, standard S and counter 42, the source is
          // S_Contents.lst and the copy is 42_Contents.lst.
          sFileToExecute = System.IO.Path.Combine(m_generalPrintSettings.SourceReportPath, secstandard + "_" + m_reportFile);
          sPreviewFile = System.IO.Path.Combine(m_generalPrintSettings.OutputReportPath, iCounter + "_" + m_reportFile);
        }


        FileInfo fiReportFile = new FileInfo(sFileToExecute);
        // Despite the field name, this stores only the file-name part of the chosen template, such
        // as S_Contents.lst.
        m_reportTemplateFullPath = fiReportFile.Name;

        if (designTemplate)
        {
          FileAttributes fileatts = File.GetAttributes(sFileToExecute);
          // XOR runs only when the flag is set, so it clears ReadOnly and keeps the other bits.
          // For example, ReadOnly|Archive becomes Archive.
          if ((fileatts & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) fileatts = fileatts ^ FileAttributes.ReadOnly;
          File.SetAttributes(sFileToExecute, fileatts);
          // The designer edits the source template in place, so the changes made below are saved
          // into the template itself.
          project.Open(sFileToExecute, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
          m_LL.AutoProjectFile = sFileToExecute;
        }
        else
        {
          // Printing works on a copy in the output folder, which leaves the source template
          // unchanged. A missing template returns false instead of throwing.
          if (File.Exists(sFileToExecute))
          {
            if (!Directory.Exists(m_generalPrintSettings.OutputReportPath)) Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
            File.Copy(sFileToExecute, sPreviewFile, true);
            FileAttributes fileatts = File.GetAttributes(sPreviewFile);
            if ((fileatts & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) fileatts = fileatts ^ FileAttributes.ReadOnly;
            File.SetAttributes(sPreviewFile, fileatts);
            project.Open(sPreviewFile, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
          }
          else
          {
            project.Dispose();
            m_LL.Dispose();
            return false;
          }

          m_LL.AutoProjectFile = sPreviewFile;
        }
        // Only the first region is changed. The paper format is chosen from PaperA4 and forced
        // onto the region.
        Region region = project.Regions[0];

        region.ForcePaperFormat = "True";
        if (!m_generalPrintSettings.PaperA4)
        {
          region.Paper.Format = "1";
        }
        else
        {
          region.Paper.Format = "9";
        }

        CollectionObjectBases projObjects = project.Objects;
        // Page numbers are added only to the printing copy, so a template saved from design mode
        // does not receive them.
        if (!designTemplate)
        {
          m_LLMain.PrintPageNumber(projObjects, null);
        }

        // Saving writes the DOM changes to disk before ListLabel loads the file through
        // AutoProjectFile.
        project.Save();
      }
      catch { m_LL.Dispose(); throw; }
      finally { if (project != null) project.Dispose(); }

      if (designTemplate)
      {
        // A ListLabelException from the designer is ignored, so design mode still returns true.
        try
        {
          m_LL.AutoShowSelectFile = false;
          m_LL.DesignerWorkspace.Caption = "Content Table";
          m_LL.Design();
        }
        catch (ListLabelException)
        {
        }
        finally { m_LL.Dispose(); }
      }
      else
      {
        if (!createPreview)
        {
          // Prints straight to PDF without dialogs. A ListLabelException returns false, but the
          // finally block still disposes m_LL and deletes the copy.
          try
          {
            m_LL.AutoShowSelectFile = false;
            m_LL.AutoShowPrintOptions = false;
            m_LL.ExportOptions.Add(LlExportOption.ExportTarget, "PDF (Acrobat);");
            m_LL.Print();


          }
          catch (ListLabelException)
          {
            return false;
          }
          finally
          {
            m_LL.Dispose();
            // The companion files are found by swapping the extension. For example,
            // 42_Contents.lst gives 42_Contents.lpd, .lpt and .lpr. A name without .lst leaves the
            // path unchanged, so these checks then test the copy again.
            if (File.Exists(sPreviewFile)) File.Delete(sPreviewFile);
            if (File.Exists(sPreviewFile.Replace(".lst", ".lpd"))) File.Delete(sPreviewFile.Replace(".lst", ".lpd"));
            if (File.Exists(sPreviewFile.Replace(".lst", ".lpt"))) File.Delete(sPreviewFile.Replace(".lst", ".lpt"));
            if (File.Exists(sPreviewFile.Replace(".lst", ".lpr"))) File.Delete(sPreviewFile.Replace(".lst", ".lpr"));
          }
        }
        else
        {
          // There is no catch here, so an export failure propagates after m_LL is disposed, and
          // the file deletions after this block are skipped.
          try
          {
            string pageDirectory = m_generalPrintSettings.OutputPreviewPath;
            if (!Directory.Exists(pageDirectory)) Directory.CreateDirectory(pageDirectory);
            string adjustedFilename = "Contents_" + iCounter + ".lma";
            m_LL.AutoShowSelectFile = false;
            m_LL.AutoShowPrintOptions = false;
            m_LL.ExportOptions.Add(LlExportOption.ExportTarget, "PDF (Acrobat);");
            m_LL.ExportOptions.Add(LlExportOption.ExportFile, adjustedFilename);
            m_LL.ExportOptions.Add(LlExportOption.ExportPath, pageDirectory);
            m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "1");
            m_LL.AutoBoxType = LlBoxType.None;
            m_LL.Print();
            PreviewFile previewFile = new PreviewFile(Path.Combine(pageDirectory, adjustedFilename));
            // The exported file name is recorded in the static PrintSettings.coverFilesList, which
            // is shared across reports.
            PrintSettings.coverFilesList.Add(previewFile.Filename);
            previewFile.Dispose();
          }
          finally
          {
            m_LL.Dispose();
          }
          if (File.Exists(sPreviewFile)) File.Delete(sPreviewFile);
          if (File.Exists(sPreviewFile.Replace(".lst", ".lpd"))) File.Delete(sPreviewFile.Replace(".lst", ".lpd"));
          if (File.Exists(sPreviewFile.Replace(".lst", ".lpt"))) File.Delete(sPreviewFile.Replace(".lst", ".lpt"));
          if (File.Exists(sPreviewFile.Replace(".lst", ".lpr"))) File.Delete(sPreviewFile.Replace(".lst", ".lpr"));
        }
      }
      return true;
    }

    #endregion

    #region privateMethods

    /// <summary>
    /// This function copies the PROJECT table and the content items to the dataset
    /// </summary>
    private void PrepareDataSet()
    {

      // Loads the project whose PK matches ProjectID. The PK of its first row is read again below.
      PROJECT[] tabProj = m_generalPrintSettings.CommonUserDatabase.PROJECTS("PROJ_PK=" + m_generalPrintSettings.ProjectID + "L", "", 0, 0);
      if (tabProj.Length == 0)
        tabProj = new PROJECT[0];

      m_tblProject = tabProj.CopyEntityObjectToDataTable<PROJECT>("PROJECT", new string[] { "PROJ_Occupation", "PROJ_Occupation1" });

      m_tblContentItem = m_contentItemList.CopyEntityObjectToDataTable<ContentPageItem>("CONTENTITEM", null);

      // Every content row gets the current ProjectID so that all items relate to the one project
      // row. The relation is created without constraints (false), so no key checks are enforced.
      DataColumn fkProjID = new DataColumn("ProjID", typeof(Guid));
      m_tblContentItem.Columns.Add(fkProjID);
      foreach (DataRow r in m_tblContentItem.Rows)
      {
        r["ProjID"] = m_generalPrintSettings.ProjectID;
      }
      

      m_dsCONTENT = new DataSet();
      m_dsCONTENT.Tables.Add(m_tblProject);
      m_dsCONTENT.Tables.Add(m_tblContentItem);
      m_dsCONTENT.Relations.Add(new DataRelation("PROJECT2CONTENTITEM", m_tblProject.Columns["PK"], m_tblContentItem.Columns["ProjID"], false));

      // Working template columns for the reports are fetched using the project PK, parsed from its
      // string form.
      Guid projID = new Guid(m_tblProject.Rows[0]["PK"].ToString());
      m_generalPrintSettings.ProjectTemplateColumns =
        m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(projID, m_generalPrintSettings.CommonUserDatabase);
    }

    /// <summary>
    /// Adds contact variables for three roles: client (CLT), operator (OPE) and contractor (CON).
    /// For each role it looks up the job, finds the participant linked by the matching JPX_Type,
    /// and turns the header table from GetContactHeader into ListLabel variables.
    /// </summary>
    private bool PrepareContacts()
    {
      string sJPXType = "";
      string sParticipantRole = "";
      for (int i = 0; i < 3; i++)
      {
        switch (i)
        {
          case 0:
            sJPXType = "CLIENT";
            sParticipantRole = "CLT";
            break;
          case 1:
            sJPXType = "OPERATOR";
            sParticipantRole = "OPE";
            break;
          case 2:
            sJPXType = "CONTRACTOR";
            sParticipantRole = "CON";
            break;
          default:
            break;
        }
        JOB job = null;
        // The job with the highest SEQU is used, falling back to the first JOB entity. Without any
        // job, no variables are added for that role.
        JOB[] jobs = m_generalPrintSettings.CommonUserDatabase.JOBS("SEQU DESC", "", 0, 1);
        if (jobs.Length > 0)
          job = jobs[0];
        else
          job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
        PARTICIPANT[] tabParticipant = new PARTICIPANT[0];
        if (job != null)
        {
          // If no link of this type exists, tabParticipant stays empty and GetContactHeader is
          // still called with the empty array.
          JOBPX[] tabJPX = m_generalPrintSettings.CommonUserDatabase.JOBPXS("FK_Job=" + job.JOB_PK + "L AND JPX_Type='" + sJPXType + "'", "", 0, 1);
          JOBPX jpx;
          if (tabJPX.Length > 0)
          {
            jpx = tabJPX[0];
            tabParticipant = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("PART_PK=" + jpx.JPX_Participant_REF + "L", "", 0, 1);
          }

          DataTable dtTempClient = m_generalPrintSettings.GetContactHeader(sJPXType, sParticipantRole, tabParticipant);

          if (dtTempClient != null)
          {
            if (dtTempClient.Rows.Count > 0)
            {
              for (int j = 0; j < dtTempClient.Columns.Count; j++)
              {
                // Variable names join the role prefix and the column name; for example, a column
                // Name under the client role becomes CLT_Name. Only the first row is used.
                m_LL.Variables.Add(sParticipantRole + "_" + dtTempClient.Columns[j].ColumnName, dtTempClient.Rows[0][j].ToString());
              }
            }
            else
            {
              // With no rows, each column still gets an empty variable so templates referring to
              // it keep resolving. A null table adds nothing.
              for (int j = 0; j < dtTempClient.Columns.Count; j++)
              {
                m_LL.Variables.Add(sParticipantRole + "_" + dtTempClient.Columns[j].ColumnName, "");
              }
            }
          }
        }
      }
      // Always true, and GenerateReport ignores the result.
      return true;
    }
    private void AddVariables()
    {
      // Letter is the inverse of PaperA4. The media roots join each base folder with
      // Media\Project.
      if (!m_generalPrintSettings.PaperA4)
      {
        m_LL.Variables.Add("Letter", true);
      }
      else
      {
        m_LL.Variables.Add("Letter", false);
      }
      m_LL.Variables.Add("CommonMediaRoot", Path.Combine(m_generalPrintSettings.CommonDataRoot, "Media", "Project"));
      m_LL.Variables.Add("ProjectMediaRoot", Path.Combine(m_generalPrintSettings.ProjectRootFolder, "Media", "Project"));
      m_LL.Variables.Add("IsDemoVersion", m_generalPrintSettings.IsDemoMode);
    }

    #endregion
  }
}
