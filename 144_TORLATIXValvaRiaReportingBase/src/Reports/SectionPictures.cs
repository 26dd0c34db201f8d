/*
 * Builds a report of either the pictures or the drawings attached to a section inspection.
 * PrepareDataSet first turns the project, section and inspection into a one-row header table. It
 * then fills a second table with observation pictures or section drawings and links both tables in
 * a new DataSet through a named relation. The picture path also updates keys and file paths and
 * reorders rows for 4 or 6 pictures per page. m_printOptions is set by SetPrintingOptions, which
 * InitializeReportSettings calls, and is read by PrepareDataSet_Pictures and AddVariablesReport.
 */
using System;
using System.Linq;
using System.Data;
using TORLATIX.ValvaRia.Data.EF;
using combit.Reporting.Dom;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class SectionPictures : BaseReport
    {
        #region Variables
        /// <summary>
        /// Selects the drawing or picture data path in PrepareDataSet and the preview file prefix.
        /// </summary>
        protected bool m_isDrawing;

        /// <summary>
        /// Row count of the final picture or drawing table; HasContent treats zero as nothing to
        /// print.
        /// </summary>
        protected int m_pictureCount;
        /// <summary>
        /// Section or lateral picture options chosen by SetPrintingOptions, read for the picture
        /// format, pictures per page and report variables.
        /// </summary>
        protected PrintSettings.OptionSecLatNodPictures m_printOptions;

        // Membervariablen für das Einfügen der Pictures
        protected DataTable m_tblSectionInspection;
        /// <summary>
        /// Child table that holds either observation pictures (named "ObservationMM") or drawings
        /// (named "Drawing"), depending on m_isDrawing.
        /// </summary>
        protected DataTable m_tblSec_Picture_Drawing;

        #endregion

        #region Initialisation of report

        public SectionPictures(string reportFile, ReportObjectAndInspection objectAndInspection, bool isDrawing)
            : base(reportFile, objectAndInspection)
        {
            m_isDrawing = isDrawing;
            // The header table is created under this name, so the report binds to the table built
            // by PrepareDataSet_tblSectionInspection.
            m_LLDataBindingDataMember = "SectionInspectionHeader";
        }

        #endregion Initialisation of report

        #region Data Initialisation procedures

        protected override void PrepareDataSet()
        {
            PrepareDataSet_tblSectionInspection(m_LLDataBindingDataMember);

            if (m_isDrawing)
            {
                PrepareDataSet_Drawings("SECHEADER2DRAWING");
            }
            else
            {
                PrepareDataSet_Pictures("SECHEADER2SECOBSMM");
            }
            
            // load section columns
            m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
        }

        /// <summary>
        /// Copies one anonymous record of project, section and inspection into a single-row table
        /// using the PRJ_, OBJ_, INS_ and V_ prefixes. The relations built later look up its INS_PK
        /// and OBJ_PK columns.
        /// </summary>
        protected void PrepareDataSet_tblSectionInspection(string tableName)
        {
            var records = new[] { new  { project = GetProject(), section = m_objectAndInspection.m_section, secInsp = m_objectAndInspection.m_sectionInspection }};
            m_tblSectionInspection = records.CopyEntityObjectToDataTable(tableName: tableName, exportContext: ValvaRiaExtensions.ExportContext.ReportGenerator, prefixes: new[] { "PRJ_", "OBJ_", "INS_", "V_" });
        }
        
        protected void PrepareDataSet_Pictures(string relationName)
        {
            var observations = m_objectAndInspection.m_sectionObservationList;
            
            // Loads the media files of each observation through the helper and keeps only those
            // whose OMM_Type starts with "PI".
            var sectionMediaFiles = observations.ToList().SelectMany(obs => PrintingQueriesHelper.GetSectionMediaFilesForObservation(obs.OBS_PK, m_printSettings).Where(f => f.OMM_Type.StartsWith("PI"))).ToList();

            // Inner join on the observation key, so observations without pictures drop out. An
            // observation with three pictures yields three rows.
            var observationAndMediaFiles = observations.Join(sectionMediaFiles,
                                                                  obs => obs.OBS_PK,
                                                                  obsmm => obsmm.OMM_Observation_FK,
                                                                  (obs, obsmm) => new
                                                                                      {
                                                                                          Observation = obs,
                                                                                          MediaFile = obsmm
                                                                                      });

            m_tblSec_Picture_Drawing = observationAndMediaFiles.CopyEntityObjectToDataTable(tableName: "ObservationMM", exportContext: ValvaRiaExtensions.ExportContext.ReportGenerator, prefixes: new[] { "OBS_", "OMM_" });

            // The key field is rewritten only for formats that CanUpdateOMM_Key accepts. The
            // header table is passed along with the picture table.
            if (CanUpdateOMM_Key(m_printOptions.PrintPictureFormat))
                UpdatePicture_OMM_Key_Field(tblInspection: m_tblSectionInspection, tblOBSMM: m_tblSec_Picture_Drawing, format: m_printOptions.PrintPictureFormat);


            // also to get picture in report
            UpdatePicture_OMM_FilePath_Field(tblOBSMM: m_tblSec_Picture_Drawing);


            // Rows are reordered only for 4 or 6 pictures per page. For 6, a report file name
            // containing "_Landscape" (matched case-sensitively) selects the landscape order, and
            // any other name selects the standard order.
            if (m_printOptions.PicturesPerPage == 4)
                m_tblSec_Picture_Drawing = ReorderPicturesForReport(picturesTable: m_tblSec_Picture_Drawing);

            if (m_printOptions.PicturesPerPage == 6)
            {
                if (m_reportFile.Contains("_Landscape"))
                    m_tblSec_Picture_Drawing = Reorder6PicturesForReport_Landscape(picturesTable: m_tblSec_Picture_Drawing);
                else
                    m_tblSec_Picture_Drawing = Reorder6PicturesForReport(picturesTable: m_tblSec_Picture_Drawing);
            }

            // Counted on the final table, after any reordering.
            m_pictureCount = m_tblSec_Picture_Drawing.Rows.Count;

            // A new DataSet is built with the header table added first. The relation links INS_PK
            // to OBS_Inspection_FK with its last argument false, so no constraints are created
            // between the tables.
            m_dataset = new DataSet();
            m_dataset.Tables.Add(m_tblSectionInspection);
            m_dataset.Tables.Add(m_tblSec_Picture_Drawing);
            m_dataset.Relations.Add(new DataRelation(relationName, m_tblSectionInspection.Columns["INS_PK"], m_tblSec_Picture_Drawing.Columns["OBS_Inspection_FK"], false));

            
        }

        /// <summary>
        /// Finds document links from the SECTION table entry to this section and joins them with
        /// documents of type "DRA". The result is related to the header through OBJ_PK and
        /// DX_Record_REF.
        /// </summary>
        protected void PrepareDataSet_Drawings(string relationName)
        {
            var tableID = m_printSettings.SystemDatabase.FindTableDirByKey("SECTION").Data.TDIR_PK;
            var sectionID = m_objectAndInspection.SectionID;

            // A null result from either query becomes an empty array, so the join below yields no
            // rows instead of working on null.
            var docuxList = m_printSettings.ProjectDatabase.DOCUXS(string.Format("T0.DX_TableDir_REF = GUID'{0}' AND T0.DX_Record_REF = GUID'{1}'", tableID, sectionID));
            if (docuxList == null)
                docuxList = new DOCUX[] { };

            var docList = m_printSettings.ProjectDatabase.DOCUS("T0.DOC_Type = 'DRA'");
            if (docList == null)
                docList = new DOCU[] { };

            // Keeps link rows whose DX_Docu_FK matches a drawing document. The Where then checks
            // the document type and section ID in memory.
            var records = docuxList.Join(docList,
                                            x => x.DX_Docu_FK,
                                            doc => doc.DOC_PK,
                                            (x, doc) => new
                                            {
                                                x,
                                                doc
                                            })
                                    .Where(d => d.doc.DOC_Type == "DRA" && d.x.DX_Record_REF == sectionID)
                                    .Select(d => new
                                    {
                                                    d.x,
                                                    d.doc
                                    });

            m_tblSec_Picture_Drawing = records.CopyEntityObjectToDataTable(tableName: "Drawing", exportContext: ValvaRiaExtensions.ExportContext.ReportGenerator, prefixes: new[] { "DX_", "DOC_" });
            
            m_pictureCount = m_tblSec_Picture_Drawing.Rows.Count;

            m_dataset = new DataSet();
            m_dataset.Tables.Add(m_tblSectionInspection);
            m_dataset.Tables.Add(m_tblSec_Picture_Drawing);
            m_dataset.Relations.Add(new DataRelation(relationName, m_tblSectionInspection.Columns["OBJ_PK"], m_tblSec_Picture_Drawing.Columns["DX_Record_REF"], false));
        }

        /// <summary>
        /// Participants always come from GetParticipantsJob, with the same type and table name
        /// passed through.
        /// </summary>
        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override void AddVariablesReport()
        {
            // Exposes the picture-name, remarks and pictures-per-page options as report variables,
            // which requires m_printOptions to be set already.
            m_LL.Variables.Add("CustomisedVariables.PrintPictureName", m_printOptions.PrintPictureName);
            m_LL.Variables.Add("CustomisedVariables.PrintRemarks", m_printOptions.ShowObsRemarks);
            m_LL.Variables.Add("Options.PicturesPerPage", m_printOptions.PicturesPerPage);
        }

        protected override bool HasContent()
        {
            return m_pictureCount > 0;
        }

        protected override void InitializeReportSettings()
        {
            SetPrintingOptions();
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
        }

        /// <summary>
        /// The prefix differs by mode, so drawing and picture previews get separate file names.
        /// </summary>
        protected override string GetPreviewFileStart()
        {
            if (m_isDrawing)
                return "PreviewSecDrawing";
            return "PreviewSecInspPics";
        }

        protected override void ClearDates()
        {
            ReportHelpers.DatesClearingHelper.ClearDatesInDataSet(dataset: m_dataset);
        }

        #endregion

        public void SetPrintingOptions(bool callFromLAT = false)
        {
            // Uses the lateral picture options when called for a lateral and the section picture
            // options otherwise.
            m_printOptions = callFromLAT == true ? m_printSettings.OptLateralPictures : m_printSettings.OptSectionPictures;
        }
    }
}
