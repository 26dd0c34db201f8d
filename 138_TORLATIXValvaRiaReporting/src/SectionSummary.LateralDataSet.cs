/*
 * Builds the data behind a lateral section summary report and registers contact variables on the
 * report object m_LL. PrepareLateralDataSet looks up the project, the selected inspections and
 * their observations, and turns them into linked DataTables in m_dsSummary. It also builds a class
 * colour table, picks the lateral, project and master-inspection template data, and hands the
 * plain and master record sets to CalculateSummaryLateral. PrepareContacts reads the first listed
 * inspection's inspector, client and contractor links and adds one variable per header column for
 * each. Both methods share m_listOfID and m_generalPrintSettings, and both always return true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using combit.ListLabel18.DataProviders;

using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;

using TORLATIX.ValvaRia.Inclination;

namespace TORLATIX.ValvaRia.Reporting
{
  public partial class SectionSummary
  {
    #region private methodes

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool PrepareLateralDataSet(bool designTemplate = false)
    {
      #region PROJECT

      // A null result becomes an empty array, so the copy below always gets a non-null source.
      PROJECT[] project = m_generalPrintSettings.CommonUserDatabase.PROJECTS("PROJECT_PK = '" + m_generalPrintSettings.ProjectID.ToString() +"'", "", 0, 0);

      if (project == null)
      {
        project = new PROJECT[0];
      }

      m_tblProject = TORLATIX.ValvaRia.Database.ValvaRiaExtensions.CopyEntityObjectToDataTable<PROJECT>(project, "loc", new string[] { "COD_PROJECTID" });

      #endregion
      // Slot i lines up with m_listOfID[i]. A slot stays null when no inspection matches its ID,
      // and the queries below drop null slots with Where(x => x != null).
      SECINSP[] sectionInspection = new SECINSP[m_listOfID.Count];

      SECINSP[] os = new SECINSP[0];
      for (int i = 0; i < m_listOfID.Count; i++)
      {
        os = m_generalPrintSettings.CommonUserDatabase.SECINSPS("SECINSP_PK = '" + m_listOfID[i].InspID + "'", "", 0, 0);
        if (os.Count() > 0)
        {
          SECINSP t = os[0];
          sectionInspection[i] = t;
        }
      }
      #region SECTIONINSPECTION

      SECTION[] sections = m_generalPrintSettings.Project.SECTIONS();

      // Joins sections to the found inspections and skips proxy inspections, where SIN_INS_PROXY
      // is true. The sort key is the start meter, negated unless the direction is "US". For
      // example, a US start of 12 gives 12 and any other direction gives -12, so non-US rows come
      // first in falling meter order. A null start meter gives a null key, and nulls sort first.
      var allInsps = from section in sections
                     join inspection in sectionInspection.Where(x => x != null) on section.SECTION_PK equals inspection.SIN_SEC_REF
                     select new { section, inspection } into sectionNInspection
                     where (sectionNInspection.inspection.SIN_INS_PROXY == null) || (sectionNInspection.inspection.SIN_INS_PROXY == false)
                     select new { section = sectionNInspection.section, inspection = sectionNInspection.inspection } into withWeight
                     orderby ((withWeight.section.SEC_USDIRECTION == "US" ? 1 : -1) * (int?)withWeight.inspection.SIN_STARTMETER)
                     select withWeight;

      m_tblInspection = TORLATIX.ValvaRia.Database.ValvaRiaExtensions.CopyEntityObjectToDataTable(allInsps, "loc", new string[] { "SEC_SECTIONID", "SIN_SEC_REF", "SIN_INS_PROXY" });

      #endregion

      #region SECOBS

      // Every observation is loaded, and the join below keeps only those belonging to the found
      // inspections. Proxy observations are dropped.
      SECOBS[] observations = m_generalPrintSettings.CommonUserDatabase.SECOBSS("");
      if (observations == null)
      {
        observations = new SECOBS[0];
      }

      var allObs = from inspection in sectionInspection.Where(x => x != null)
                   join observation in observations on inspection.SECINSP_PK equals observation.SOB_SIN_REF
                   select new { inspection, observation } into withInspAndObservation
                   where (withInspAndObservation.observation.SOB_INS_PROXY == null) || (withInspAndObservation.observation.SOB_INS_PROXY == false)
                   select new { inspection = withInspAndObservation.inspection, observation = withInspAndObservation.observation };


      m_tblObservations = ValvaRiaExtensions.CopyEntityObjectToDataTable(allObs, "loc", new string[] { "SOB_INS_PROXY" });

      #endregion
      // The tables must join the DataSet before the relations are added, because a DataRelation
      // can only link columns of tables in the same set.
      m_dsSummary = new DataSet();
      m_dsSummary.Tables.Add(m_tblProject);
      m_dsSummary.Tables.Add(m_tblInspection);
      m_dsSummary.Tables.Add(m_tblObservations);

      // createConstraints is false, so rows whose reference has no matching parent do not raise
      // constraint errors.
      m_dsSummary.Relations.Add(new DataRelation("fProject", m_tblProject.Columns["PROJECT_PK"], m_tblInspection.Columns["PRO_SEC_REF"], false));
      m_dsSummary.Relations.Add(new DataRelation("fSection", m_tblInspection.Columns["SECINSP_PK"], m_tblObservations.Columns["SOB_SIN_REF"], false));
      #region Class Table
      // class colours

      Guid templateRef = Guid.Empty;

      // The class matrix template comes from the first inspection only. It falls back to
      // Guid.Empty when there is no inspection or no template reference.
      if (sectionInspection.Length > 0 && sectionInspection[0] != null)
      {
        templateRef = ((sectionInspection[0].INS_Template_REF != null) ? new Guid(sectionInspection[0].INS_Template_REF.ToString()) : Guid.Empty);
      }

      SysTemplate template = m_generalPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(templateRef);

      // "Businessmap" is used unless a valid template supplies a non-empty default class name.
      string classMatrix = "Businessmap";
      if (TORLATIX.ValvaRia.Business.BaseObjects.IsValid(template))
      {
        if (!string.IsNullOrEmpty(template.Data.TPL_DefaultSecClassName))
        {
          classMatrix = template.Data.TPL_DefaultSecClassName;
        }
      }

      var workingClasses = m_generalPrintSettings.CommonSystemDatabase.GetWorkingClasses(templateRef, m_generalPrintSettings.CommonUserDatabase, classMatrix);

      // m_classColours and m_tblClass use the same filter and order: non-negative classes, sorted
      // by UCL_VALUE with null treated as 0.
      m_classColours = (from a in workingClasses
                        where a.UCL_NEGATIVE == false
                        orderby (a.UCL_VALUE == null ? 0 : a.UCL_VALUE)
                        select a).ToArray();


      var allClasses = from cl in workingClasses
                       where cl.UCL_NEGATIVE == false
                       orderby ((cl.UCL_VALUE == null) ? 0 : cl.UCL_VALUE)
                       select new { cl };

      m_tblClass = ValvaRiaExtensions.CopyEntityObjectToDataTable(allClasses, "loc", new string[] { "USC_UCMX_REF" });

      // The extra column holds each class colour repacked with red in the low byte, green in the
      // middle byte and blue in the high byte, with alpha dropped.
      DataColumn dc = new DataColumn();
      dc.ColumnName = "Display codes Colour";
      dc.DataType = Type.GetType("System.UInt32");

      m_tblClass.Columns.Add(dc);

      for (int i = 0; i < m_tblClass.Rows.Count; i++)
      {
        if (m_tblClass.Rows[i]["UCL_COLOR"] != null && m_tblClass.Rows[i]["UCL_COLOR"] != DBNull.Value)
        {
          int colorRef = (int)m_tblClass.Rows[i]["UCL_COLOR"];

          // White is replaced by black before packing, so a white class becomes 0. As other
          // examples, ARGB 0xFFFF0000 gives R=255 and packs to 255, while 0xFF0000FF gives B=255
          // and packs to 0xFF0000.
          if (colorRef == Color.White.ToArgb())
          {
            colorRef = Color.Black.ToArgb();

            Color colorTest = Color.FromArgb(colorRef);
            int withoutRed = colorTest.R + colorTest.G * 0x100 + colorTest.B * 0x100 * 0x100;

            m_tblClass.Rows[i]["Display codes Colour"] = withoutRed;
          }
          else
          {
            Color colorTest = Color.FromArgb(colorRef);
            int withoutRed = colorTest.R + colorTest.G * 0x100 + colorTest.B * 0x100 * 0x100;

            m_tblClass.Rows[i]["Display codes Colour"] = withoutRed;
          }
        }
        else
        {
          // A missing or DBNull colour is stored as 0, the same value that black packs to.
          m_tblClass.Rows[i]["Display codes Colour"] = 0x0;
        }
      }
      #endregion

      m_generalPrintSettings.TblClass = m_tblClass;

      // In design mode with no IDs, the job default lateral template is used. Otherwise the first
      // ID decides: a non-empty InspID selects the SECINSP template for that inspection, and an
      // empty one falls back to the first JOB row's default. When there is no JOB row,
      // LateralTemplateColumns is left as it was.
      if (designTemplate)
      {
        if (m_listOfID.Count == 0)
        {
          var job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();

          if (job != null)
          {
            m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports((Guid)(job.JOB_DefLateralTpl_REF), m_generalPrintSettings.CommonUserDatabase);
          }
        }
        else
        {
          if (m_listOfID[0].InspID != Guid.Empty)
          {
            m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_listOfID[0].InspID, "SECINSP");
          }
          else
          {
            var job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();

            if (job != null)
            {
              m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports((Guid)(job.JOB_DefLateralTpl_REF), m_generalPrintSettings.CommonUserDatabase);
            }
          }
        }
      }
      else
      {
        // Outside design mode m_listOfID[0] is read directly, so at least one ID is expected here.
        if (m_listOfID[0].InspID != Guid.Empty)
        {
          m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_listOfID[0].InspID, "SECINSP");
        }
        else
        {
          var job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();

          if (job != null)
          {
            m_generalPrintSettings.LateralTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports((Guid)(job.JOB_DefLateralTpl_REF), m_generalPrintSettings.CommonUserDatabase);
          }
        }
      }
      // The first project row's PRO_JOB_REF is parsed as a Guid and selects the project template
      // columns.
      Guid templateID = new Guid(m_tblProject.Rows[0]["PRO_JOB_REF"].ToString());
      m_generalPrintSettings.ProjectTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(templateID, m_generalPrintSettings.CommonUserDatabase);

      #region Master Inspection Section

      // Gathers the distinct parent IDs whose parent type is "MASTERINSP", compared ignoring case.
      // Empty parent IDs are skipped.
      List<Guid> masterInsp = new List<Guid>();
      for (int i = 0; i < m_listOfID.Count; i++)
      {
        if (m_listOfID[i].ParentInspID != Guid.Empty)
        {
          if (m_generalPrintSettings.GetParentType(m_listOfID[i].ParentInspID).Equals("MASTERINSP", StringComparison.InvariantCultureIgnoreCase))
          {
            if (!masterInsp.Contains(m_listOfID[i].ParentInspID))
            {
              masterInsp.Add(m_listOfID[i].ParentInspID);
            }
          }
        }
      }

      // As with sectionInspection, a slot stays null when its master ID finds no inspection.
      SECINSP[] masterInspection = new SECINSP[masterInsp.Count];

      SECINSP[] masterInspections = new SECINSP[0];
      for (int i = 0; i < masterInsp.Count; i++)
      {
        masterInspections = m_generalPrintSettings.CommonUserDatabase.SECINSPS("SECINSP_PK = '" + masterInsp[i] + "'", "", 0, 0);
        if (masterInspections.Count() > 0)
        {
          SECINSP t = masterInspections[0];
          masterInspection[i] = t;
        }
      }

      SECTION[] masterSections = m_generalPrintSettings.Project.SECTIONS();

      SECOBS[] masterObservations = m_generalPrintSettings.CommonUserDatabase.SECOBSS("");
      if (masterObservations == null)
      {
        masterObservations = new SECOBS[0];
      }

      #endregion

      // Passes the master record set first and then the plain record set that was built above.
      CalculateSummaryLateral(masterSections, masterInspection, masterObservations, sections, sectionInspection, observations);

      return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool PrepareContacts()
    {
      #region CONTACT
      string contactTypeCode = "";
      string contactVarName = "";

      // Each pass sets one type code and the prefix for its variables. Case -0 is the integer 0,
      // so the first pass handles the inspector.
      for (int i = 0; i < 3; i++)
      {
        switch (i)
        {
          case -0:
            contactTypeCode = "INSP";
            contactVarName = "INSPECTOR";
            break;
          case 1:
            contactTypeCode = "CLIENT";
            contactVarName = "CLIENT";
            break;
          case 2:
            contactTypeCode = "CONTR";
            contactVarName = "CONTRACTOR";
            break;
        }

        DataTable contactHeader = new DataTable();

        PARTICIPANT[] participant = new PARTICIPANT[0];

        Guid masterInsp = Guid.Empty;

        // The link lookup uses the first listed inspection's InspID, or Guid.Empty when the list
        // is empty or that ID is empty.
        if (m_listOfID.Count > 0)
        {
          if (m_listOfID[0].InspID != Guid.Empty)
          {
            masterInsp = m_listOfID[0].InspID;
          }
        }

        var insPx = "SEC_INS_REF = '" + masterInsp + "' and PXT_TYPECODE = '" + contactTypeCode + "'";
        var allSecPx = m_generalPrintSettings.CommonUserDatabase.SECPXS(insPx, "", 0, 1);

        // Only the first matching link is used. When there is none, participant stays an empty
        // array and GetContactHeader receives no participant.
        if (allSecPx.Length > 0)
        {
          var secPx = allSecPx[0];
          var allParticipant = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("PART_PK = '" + secPx.OPX_Participant_REF + "'", "PXT_TYPECODE desc", 0, 1);

          participant = allParticipant;
        }

        contactHeader = m_generalPrintSettings.GetContactHeader(contactTypeCode, contactVarName, participant);

        if (contactHeader != null)
        {
          if ((contactHeader.Rows.Count > 0))
          {
            for (int j = 0; j < contactHeader.Columns.Count; j++)
            {
              // Variable names join the prefix and the column name, so a column NAME for the
              // client becomes "CLIENT_NAME". Values come from the first header row only.
              m_LL.Variables.Add(contactVarName + "_" + contactHeader.Columns[j].ColumnName, contactHeader.Rows[0][j].ToString());
            }
          }
          else
          {
            // When the header has columns but no rows, the same variables are added with empty
            // values, so each one still exists.
            for (int j = 0; j < contactHeader.Columns.Count; j++)
            {
              m_LL.Variables.Add(contactVarName + "_" + contactHeader.Columns[j].ColumnName, "");
            }
          }
        }
        else
        {
          // This branch runs only when the header is null, so the loop condition is false at once
          // and no variables are added for that contact type.
          for (int j = 0; contactHeader != null && j < contactHeader.Columns.Count; j++)
          {
            m_LL.Variables.Add(contactVarName + "_" + contactHeader.Columns[j].ColumnName, "");
          }
        }
      }
      #endregion

      return true;
    }

    #endregion
  }
}
