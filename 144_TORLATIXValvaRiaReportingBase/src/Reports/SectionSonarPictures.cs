/*
 * Builds the data for a sonar picture report on one section inspection. PrepareDataSet creates the
 * inspection header table. Prepare_Pictures then finds the sonar media attached to the
 * inspection's observations, lists the files in its reporting/pictures folder into a SonarPictures
 * table, and replaces m_dataset with one holding both tables. The chart path and picture count
 * recorded there feed AddVariablesReport and HasContent. m_printOptions is set by
 * SetPrintingOptions through InitializeReportSettings and is read while pictures are listed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;


using TORLATIX.Core;

using combit.Reporting;

using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;


namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class SectionSonarPictures : BaseReport
    {
        protected int m_pictureCount;
        protected PrintSettings.OptionSecSonarPictures m_printOptions;
        protected string m_sonarPicturesPath;
        protected string m_sonarChartPath;

        protected DataTable m_tblSectionInspection;

        public SectionSonarPictures(string reportFile, ReportObjectAndInspection objectAndInspection) : base(reportFile, objectAndInspection)
        {
            m_LLDataBindingDataMember = "SectionInspectionHeader";

            m_pictureCount = 0;
            m_sonarPicturesPath = null;
            m_sonarChartPath = null;
        }

        protected override void PrepareDataSet()
        {
            PrepareDataSet_tblSectionInspection(m_LLDataBindingDataMember);
            Prepare_Pictures("SECHEADER2SECOBSMM");

            m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
        }

        protected void PrepareDataSet_tblSectionInspection(string tableName)
        {
            var _TableList = new[] { new { PROJECT = GetProject(), Section = m_objectAndInspection.m_section, Inspection = m_objectAndInspection.m_sectionInspection } };
            m_tblSectionInspection = _TableList.CopyEntityObjectToDataTable(tableName, default(ValvaRiaExtensions.ExportContext), new string[] { "PRJ_", "OBJ_", "INS_", "V_" });
        }

        protected void Prepare_Pictures(string relationName)
        {
            // A null observation list yields no IDs, so the query finds no media and the method
            // returns before building any table.
            var obsIds = m_objectAndInspection.m_sectionObservationList?.Select(obs => obs.OBS_PK) ?? Enumerable.Empty<Guid>();
            var observationMedias = m_printSettings.ProjectDatabase.ExecuteFunc(context => context.SECOBSMM
                .Where(obsmm => obsmm.OMM_Deleted == null && obsIds.Contains(obsmm.OMM_Observation_FK) && obsmm.OMM_Type == "SON").ToList());

            // observationMedias can be no, one or more than one... (if you had multiple sonar inspections on one pipe)
            // but you only can have 1 per video inspection (is also not linked 1 to 1... (reply directory is per section per part))
            string sonarPath = null;
            var sonarModulePath = m_printSettings.FileStructure.ModuleSonarPath;
            if (observationMedias != null && observationMedias.Count > 0)
            {
                // When several records match, the first one returned supplies the folder; the
                // query applies no ordering.
                sonarPath = Path.Combine(sonarModulePath, observationMedias[0].OMM_FilePath);
            }
            if (sonarPath == null)
            {
                // Without sonar media m_dataset is left as it was, and the header table is not
                // added to it. m_pictureCount stays 0 and m_sonarChartPath stays null, so
                // HasContent returns false.
                return;
            }

            var _TblSectionObservationPicture = new DataTable("SonarPictures");
            _TblSectionObservationPicture.Columns.Add("OBS_Inspection_FK", typeof(Guid));
            _TblSectionObservationPicture.Columns.Add("OBS_PK", typeof(Guid));
            _TblSectionObservationPicture.Columns.Add("OMM_FileName");
            // Rows below fill only the first three columns, with the full file path going into
            // OMM_FileName, so OMM_FilePath stays empty.
            _TblSectionObservationPicture.Columns.Add("OMM_FilePath");

            Guid obsId = Guid.Empty; // important for the joins to also make this Guid.Empty as EF wont allow nullable GUIDs in a lot of the queries
            // All picture rows share the first observation's PK, or Guid.Empty when there are no
            // observations.
            if (m_objectAndInspection.m_sectionObservationList != null && m_objectAndInspection.m_sectionObservationList.Length > 0)
            {
                obsId = m_objectAndInspection.m_sectionObservationList[0].OBS_PK;
            }

            Guid insId = m_objectAndInspection.SectionInspectionID;
            var sonarhReportingPath = Path.Combine(sonarPath, "reporting");

            m_sonarPicturesPath = Path.Combine(sonarhReportingPath, "pictures");
            // Whether the chart file exists is checked only when variables are added and in
            // HasContent.
            m_sonarChartPath = Path.Combine(sonarhReportingPath, "chart/debrisData.png");

            if (Directory.Exists(m_sonarPicturesPath))
            {
                string[] files = Directory.GetFiles(m_sonarPicturesPath);
                // Every file in the folder is taken regardless of extension, sorted by full path
                // so the report order follows the file names.
                Array.Sort(files);
                for (int idx = 0; idx < files.Length; idx++)
                {
                    _TblSectionObservationPicture.Rows.Add(insId, obsId, files[idx]);
                }
            }
            // With six pictures per page the rows are reordered by Reorder6PicturesForReport.
            // m_pictureCount is taken after that, so it counts the table the report receives.
            if (m_printOptions.PicturesPerPage == 6)
            {
                _TblSectionObservationPicture = Reorder6PicturesForReport(_TblSectionObservationPicture);
            }
            m_pictureCount = _TblSectionObservationPicture.Rows.Count;

            // A new DataSet replaces any earlier one. The relation is added without constraints so
            // that unmatched keys do not throw.
            m_dataset = new DataSet();
            m_dataset.Tables.Add(m_tblSectionInspection);
            m_dataset.Tables.Add(_TblSectionObservationPicture);
            m_dataset.Relations.Add(new DataRelation(relationName, m_tblSectionInspection.Columns["INS_PK"],
                _TblSectionObservationPicture.Columns["OBS_Inspection_FK"], false));
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override void AddVariablesReport()
        {
            // The chart is shown only when it is enabled in the options and the file exists;
            // File.Exists returns false for a null path.
            m_LL.Variables.Add("CustomisedVariables.ShowSonarChart", m_printOptions.ShowSonarChart && File.Exists(m_sonarChartPath));
            m_LL.Variables.Add("CustomisedVariables.SonarChartPath", m_sonarChartPath);
            m_LL.Variables.Add("CustomisedVariables.SonarPictureCount", m_pictureCount);
            m_LL.Variables.Add("Options.PicturesPerPage", m_printOptions.PicturesPerPage);
        }

        protected override bool HasContent()
        {
            // An existing chart file alone is enough for content, even with no pictures.
            return m_pictureCount > 0 || (m_sonarChartPath != null && File.Exists(m_sonarChartPath));
        }

        protected override void InitializeReportSettings()
        {
            SetPrintingOptions();
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
        }
        protected override string GetPreviewFileStart()
        {
            return "PreviewSecSonarPics";
        }

        public void SetPrintingOptions()
        {
            m_printOptions = m_printSettings.OptSectionSonarPictures;
        }
    }
}
