/*
 * Fills the data set shared by cover-page reports. It holds a project table and five participant
 * tables, read from the default job by role code, plus variables from the first inspected section,
 * its first inspection and its two end locations. Each participant table gets a P_Project_FK
 * column set to the project ID and is tied to the project row by a DataRelation. PrepareDataSet
 * must run before AddVariablesReport, which reads the participant tables' row counts. The logo
 * path comes from a fixed template check, then a CoverPageLogo.jpg file, then the
 * ClientHeader.P_LogoFile variable, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using combit.Reporting;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    /// <inheritdoc />
    public abstract class CoverPageBase : BaseReportPrefix
    {
        // Project datatables
        protected DataTable m_tblProject;
        /// <summary>
        /// Each participant table is replaced, not filled in place, through the ref parameters of
        /// PrepareDataSet and AddFakeParticipant.
        /// </summary>
        protected DataTable m_tblPartManager;
        protected DataTable m_tblPartContractor;
        protected DataTable m_tblPartClient;
        protected DataTable m_tblPartAuthority;
        protected DataTable m_tblPartApplicant;

        /// <summary>
        ///     Erstellt eine neue Instanz dieser Klasse
        /// </summary>
        /// <param name="reportFile">Pfad zur LL Reportdatei</param>
        public CoverPageBase(string reportFile) : base(reportFile, null)
        {

        }

        /// <summary>
        /// Setup the DataSet for the report
        /// </summary>
        /// <param name="cType"></param>
        /// <param name="partName"></param>
        /// <param name="tblPart"></param>
        protected void PrepareDataSet(string cType, string partName, ref DataTable tblPart)
        {
            // With no default job the table is built empty.
            Guid jobId = GetDefaultJobId();

            // cType is the role code passed on to GetParticipants_JOBPXS, such as MAN or AUT.
            var participants = jobId == Guid.Empty ? new PARTICIPANT[0] : GetParticipants_JOBPXS(jobId, cType);
            tblPart = participants.CopyEntityObjectToDataTable(partName, ValvaRiaExtensions.ExportContext.None, "P_");
            // P_Project_FK is added after the copy and set to the project ID in every row, so the
            // PROJECT2PART relations can link each participant to the project row.
            tblPart.Columns.Add("P_Project_FK", typeof(Guid));
            foreach (DataRow row in tblPart.Rows)
            {
                row["P_Project_FK"] = m_printSettings.ProjectID;
            }
        }

        protected override void PrepareDataSet()
        {
            m_tblProject = GetProject().CopyProjectToDataTable(m_LLDataBindingDataMember, default(ValvaRiaExtensions.ExportContext), "PRJ_", "V_");

            PrepareDataSet("MAN", "ParticipantManager", ref m_tblPartManager);
            PrepareDataSet("CLI", "ParticipantClient", ref m_tblPartClient);
            PrepareDataSet("CON", "ParticipantContractor", ref m_tblPartContractor);
            PrepareDataSet("APP", "ParticipantApplicant", ref m_tblPartApplicant);
            PrepareDataSet("AUT", "ParticipantAuthority", ref m_tblPartAuthority);

            // Applicant and authority tables get one placeholder row when they are empty, so these
            // two always hold at least one row.
            if (m_tblPartApplicant.Rows.Count == 0)
            {
                AddFakeParticipant("ParticipantApplicant", ref m_tblPartApplicant);
            }

            if (m_tblPartAuthority.Rows.Count == 0)
            {
                AddFakeParticipant("ParticipantAuthority", ref m_tblPartAuthority);
            }

            //variables used for file name placeholders
            var firstSection = GetFirstSection();
            // GetFirstSection returns a new SECTION when no match exists, so the calls below
            // receive an object rather than null, and the variables take that empty object's
            // values.
            PropertiesAsVariables("Section", firstSection, true);

            var firstInspection = GetFirstInspectionOfSection(firstSection);
            PropertiesAsVariables("SectionInspection", firstInspection, true);

            // The location is found by the section's from-location reference; when none matches, a
            // new LOCATION is used.
            var location = GetLocationByRef(firstSection.OBJ_FromLocation_REF.DataField());
            PropertiesAsVariables("SectionFromLocation", location, true);

            location = GetLocationByRef(firstSection.OBJ_ToLocation_REF.DataField());
            PropertiesAsVariables("SectionToLocation", location, true);

            // The tables are added only now, after AddFakeParticipant may have swapped in a new
            // table object; adding them earlier would leave the replaced empty table in the data
            // set.
            m_dataset.Tables.AddRange(new[]
            {
                m_tblProject,
                m_tblPartManager,
                m_tblPartContractor,
                m_tblPartClient,
                m_tblPartApplicant,
                m_tblPartAuthority
            });

            // Passing false creates no constraints, so PRJ_PK needs no unique constraint and child
            // rows need no matching parent.
            m_dataset.Relations.Add(new DataRelation("PROJECT2PARTMANAGER", m_tblProject.Columns["PRJ_PK"],
                m_tblPartManager.Columns["P_Project_FK"], false));

            m_dataset.Relations.Add(new DataRelation("PROJECT2PARTCONTRACTOR", m_tblProject.Columns["PRJ_PK"],
                m_tblPartContractor.Columns["P_Project_FK"], false));

            m_dataset.Relations.Add(new DataRelation("PROJECT2PARTCLIENT", m_tblProject.Columns["PRJ_PK"],
                m_tblPartClient.Columns["P_Project_FK"], false));

            m_dataset.Relations.Add(new DataRelation("PROJECT2PARTAPPLICANT", m_tblProject.Columns["PRJ_PK"],
                m_tblPartApplicant.Columns["P_Project_FK"], false));

            m_dataset.Relations.Add(new DataRelation("PROJECT2PARTAUTHORITY", m_tblProject.Columns["PRJ_PK"],
                m_tblPartAuthority.Columns["P_Project_FK"], false));

            // Assumes the project table has at least one row; the project template columns are set
            // only when it has a default template reference.
            if (m_tblProject.Rows[0]["PRJ_DefTemplate_REF"] is Guid templateguid)
            {
                m_printSettings.ProjectTemplateColumns = m_printSettings.GetTemplateUSRCOL(templateguid);
            }
        }

        private void AddFakeParticipant(string partName, ref DataTable tblPart)
        {
            // A single PARTICIPANT built with its constructor's defaults becomes the placeholder
            // row, and P_Project_FK is set as in PrepareDataSet so the relation still finds it.
            var participant = new PARTICIPANT();
            var p = new[] {participant};
            tblPart = p.CopyEntityObjectToDataTable(partName, ValvaRiaExtensions.ExportContext.None, "P_");
            tblPart.Columns.Add("P_Project_FK", typeof(Guid));
            foreach (DataRow row in tblPart.Rows)
            {
                row["P_Project_FK"] = m_printSettings.ProjectID;
            }
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override void AddVariablesReport()
        {
            // These read the participant table fields, so PrepareDataSet must have run first;
            // client, manager and contractor counts include every row.
            m_LL.Variables.Add("RecordCount.PartClient", m_tblPartClient.Rows.Count);
            m_LL.Variables.Add("RecordCount.PartManager", m_tblPartManager.Rows.Count);
            m_LL.Variables.Add("RecordCount.PartContractor", m_tblPartContractor.Rows.Count);
            // Rows whose P_PK equals Guid.Empty are not counted, so a placeholder row with an
            // empty key leaves the count at 0.
            m_LL.Variables.Add("RecordCount.PartApplicant", m_tblPartApplicant.AsEnumerable().Count(x => !Guid.Empty.Equals(x["P_PK"])));
            m_LL.Variables.Add("RecordCount.PartAuthority", m_tblPartAuthority.AsEnumerable().Count(x => !Guid.Empty.Equals(x["P_PK"])));
            m_LL.Variables.Add("CustomisedVariables.Logo", GetLogoPath());
            m_LL.Variables.Add("CustomisedVariables.ClientHeader", GetClientHeaderLogoPath());
        }

        protected SECTION GetFirstSection()
        {
            // The join keeps only sections with at least one inspection, and both section and
            // inspection must be undeleted. No ordering is given, so the first row the query
            // returns is taken.
            return (from sec in m_printSettings.ProjectDatabase.Entity.SECTION
                    join insp in m_printSettings.ProjectDatabase.Entity.SECINSP on sec.OBJ_PK equals insp.INS_Section_FK
                    where sec.OBJ_Deleted == null && insp.INS_Deleted == null
                    select sec).FirstOrDefault() ?? new SECTION();
        }

        protected SECINSP GetFirstInspectionOfSection(SECTION section)
        {
            // When no undeleted inspection of the section matches, a new SECINSP is returned
            // instead of null.
            return m_printSettings.ProjectDatabase.Entity.SECINSP.FirstOrDefault(
                x => x.INS_Section_FK == section.OBJ_PK && x.INS_Deleted == null) ?? new SECINSP();
        }

        protected LOCATION GetLocationByRef(Guid locationPK)
        {
            return m_printSettings.ProjectDatabase.Entity.LOCATION.FirstOrDefault(
                x => x.LOC_PK == locationPK) ?? new LOCATION();
        }

        protected string GetLogoPath()
        {
            Guid? defaultTemplateId = GetProject().PRJ_DefTemplate_REF;
            // Two fixed template ids select a logo file from the common resources Symbol folder;
            // any other template falls through to the checks below.
            Guid gkkTemplateId = Guid.Parse("54147c93-1dbc-4eee-ada1-e1d246126b36");
            Guid gkkTemplateIdOld = Guid.Parse("04a3f412-2d83-4ed5-ac48-4d7ce4a07afc");
            if (defaultTemplateId == gkkTemplateId || defaultTemplateId == gkkTemplateIdOld)
            {
                string logo =
                    Path.Combine(m_printSettings.CommonResourcesPath, "Symbol", "Riverbank_Sewer_Ltd.jpg");
                return logo;
            }


            // The second choice is CoverPageLogo.jpg in the environment's logo folder, used only
            // if it exists. Otherwise the client header logo path is returned, and that path is
            // not checked for existence.
            var fileName = Path.Combine(TORLATIXCommon.Application.Environment.LogoPath, "CoverPageLogo.jpg");
            if (File.Exists(fileName))
            {
                return fileName;
            }

            return GetClientHeaderLogoPath();
        }

        protected string GetClientHeaderLogoPath()
        {
            // UNC-Pfad kommt mit | im Anfang
            // Without a default job no ClientHeader variable is set, and no logo file is named.
            var logoFileName = m_LL.Variables["ClientHeader.P_LogoFile"] as string ?? "";
            // Every | character is removed, not only a leading one, before the name is joined
            // under ProjectRootFolder, Misc and Logo; a null root folder is treated as empty.
            logoFileName = logoFileName.Replace("|", "");
            string fileName = Path.Combine(m_printSettings.ProjectRootFolder ?? "", "Misc", "Logo", logoFileName);
            // The extension check is case-sensitive, so only .svg, not .SVG, is turned into an EMF
            // file path by SvgHelper.
            if (Path.GetExtension(fileName) == ".svg")
            {
                return SvgHelper.GetEmfFilePath(fileName);
            }
            else
            {
                return fileName;
            }
        }
    }
}
