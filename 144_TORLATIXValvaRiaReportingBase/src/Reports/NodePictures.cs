/*
 * Produces one of two node reports, chosen by the constructor flag: inspection photos, or
 * generated front and top drawings. In photo mode, observations are joined with their media files
 * whose type starts with "PI", copied into a table, and given key and path fields. They are
 * reordered for 4 or 6 pictures per page and related to the header table by inspection key. In
 * drawing mode, DrawDynamicItems sizes two metafiles from the cells of the template's tblDrawing
 * table and puts them into report variables. m_pictureCount is set in DrawDynamicItems and decides
 * through doCreateReport whether a report is produced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using combit.Reporting;
using combit.Reporting.Dom;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.GraphDrawing;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class NodePictures : NodeReportBase
    {
        /// <summary>
        /// Fixed at construction; selects data preparation, variables, drawing and preview file
        /// prefix.
        /// </summary>
        private bool m_isDrawing;
        /// <summary>
        /// Row count in photo mode, or number of drawings created in drawing mode; zero suppresses
        /// the report.
        /// </summary>
        private int m_pictureCount;
        /// <summary>
        /// One row per observation and picture pair; it stays null in drawing mode and is only read
        /// when pictures are printed.
        /// </summary>
        private DataTable m_tblNodeOBSMM;

        public NodePictures(string reportFile, ReportObjectAndInspection objectAndInspection, bool isDrawing)
            : base(reportFile, objectAndInspection)
        {
            m_isDrawing = isDrawing;
        }

        protected override void PrepareDataSet()
        {
            PrepareDataSet_tblNodeHeader(m_LLDataBindingDataMember);

            if (m_isDrawing)
            {
                PrepareDataSet_Drawings();
            }
            else
            {
                PrepareDataSet_Pictures();
            }
        }

        private void PrepareDataSet_Pictures()
        {
            var observations = m_objectAndInspection.m_nodeObservationList;

            // Media files are fetched separately for each observation and only picture types,
            // those starting with "PI", are kept.
            var obsMM = observations.ToList().SelectMany(obs => PrintingQueriesHelper.GetNodeMediaFilesForObservation(obs.OBS_PK, m_printSettings).Where(f => f.OMM_Type.StartsWith("PI"))).ToList();

            // Inner join: observations without pictures produce no row, and an observation with
            // three pictures produces three rows.
            var tblContactResults = from inspection in observations
                join obsMM_el in obsMM on inspection.OBS_PK equals obsMM_el.OMM_Observation_FK
                select new { obs = inspection, obsmm = obsMM_el };
            // The OBS_ and OMM_ prefixes choose the columns copied; the names keep their prefixes,
            // so the relation below finds the column OBS_Inspection_FK.
            m_tblNodeOBSMM = tblContactResults.CopyEntityObjectToDataTable("ObservationMM", prefixes: new[]{"OBS_", "OMM_"});
            // Key fields are filled before the reorder so that reordered rows carry complete
            // values.
            UpdatePicture_OMM_Key_Field(m_tblNodeHeader, m_tblNodeOBSMM, m_printSettings.OptNodePictures.PrintPictureFormat);
            UpdatePicture_OMM_FilePath_Field(m_tblNodeOBSMM);
            // Page layouts other than 4 or 6 keep the joined order.
            if (m_printSettings.OptNodePictures.PicturesPerPage == 4)
            {
                m_tblNodeOBSMM = ReorderPicturesForReport(m_tblNodeOBSMM);
            }
            else if (m_printSettings.OptNodePictures.PicturesPerPage == 6)
            {
                m_tblNodeOBSMM = Reorder6PicturesForReport(m_tblNodeOBSMM);
            }
            
            m_dataset.Tables.Add(m_tblNodeHeader);
            m_dataset.Tables.Add(m_tblNodeOBSMM);

            // The final false creates no constraints, so picture rows without a matching header
            // row are not rejected when the relation is added.
            m_dataset.Relations.Add(new DataRelation("SECHEADER2SECOBSMM", m_tblNodeHeader.Columns["INS_PK"], m_tblNodeOBSMM.Columns["OBS_Inspection_FK"], false));
            m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.NodeInspectionTemplatePK);
        }

        private void PrepareDataSet_Drawings()
        {
            m_dataset.Tables.Add(m_tblNodeHeader);
            m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.NodeInspectionTemplatePK);
        }

        /// <summary>
        /// Drawing mode uses the base variables, including placeholder images under the same
        /// Drawings.NodeFrontView and Drawings.NodeTopView names that DrawDynamicItems fills with
        /// metafiles.
        /// </summary>
        protected override void AddVariablesReport()
        {
            if (m_isDrawing)
            {
                base.AddVariablesReport();
            }
            else
            {
                m_LL.Variables.Add("Options.PrintPictureName", m_printSettings.OptNodePictures.PrintPictureName);
                m_LL.Variables.Add("CustomisedVariables.PrintRemarks", m_printSettings.OptNodePictures.ShowObsRemarks);
                m_LL.Variables.Add("Options.PicturesPerPage", m_printSettings.OptNodePictures.PicturesPerPage);
            }
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.NodeInspectionTemplatePK,
                m_objectAndInspection.NodeInspectionCatalogPK);
        }

        protected override void DrawDynamicItems(ProjectList projList)
        {
            if (!m_isDrawing)
            {
                // Photo mode only counts rows; it draws nothing.
                m_pictureCount = m_tblNodeOBSMM.Rows.Count;
                return;
            }

            ObjectReportContainer reportContainer = (ObjectReportContainer) projList.Objects["ReportContainer"];
            long destWidth = 0;
            long destHeight = 0;
            m_pictureCount = 0;
            // A template without ReportContainer or tblDrawing leaves the count at 0, so no report
            // is created.
            if (reportContainer == null) return;
            SubItemStaticTable tblDrawing = (SubItemStaticTable) reportContainer.SubItems["tblDrawing"];
            if (tblDrawing == null) return;
            TableFieldDrawing tlf1 =
                (TableFieldDrawing) tblDrawing.Lines.Data[0].Fields[0];

            // Field widths are in thousandths of a millimetre, converted to pixels at 96 DPI; a
            // width of 180000 gives 180 mm. The height is fixed at 112 mm on A4 and 103 mm
            // otherwise.
            destWidth = m_printSettings.ConvertMMToPixel(Convert.ToSingle(tlf1.Width) / 1000.0F, (int) 96);
            destHeight = m_printSettings.ConvertMMToPixel(Convert.ToSingle(m_printSettings.PaperA4 ? 112000 : 103000) / 1000.0F, (int) 96);

            ManholeDraw md = new ManholeDraw(null, s_projectUnit);
            GraphDataProvider graphDataProvider = new GraphDataProvider(m_printSettings.ProjectDatabase,
                m_printSettings.TemplateNodPk.Value, m_printSettings.HasGroup, m_printSettings.IsStrang);
            graphDataProvider.NorthUp = m_printSettings.OptNodeDrawings.NorthUp;


            TORLATIX.ValvaRia.GraphDrawing.Model.Node node1 = graphDataProvider.PrepareGraphNode(m_objectAndInspection.m_node, m_objectAndInspection.NodeInspectionID);
            node1.Observations = graphDataProvider.PrepareNodeObservations(m_objectAndInspection.m_nodeObservationList.ToList());
            Guid currentInspectionPk = m_objectAndInspection.NodeInspectionID;
            // When the current inspection is not found, it is null, and this turns taper off while
            // still passing null to DrawNodeEntriesFromBottom.
            NODINSP currentInspection = m_printSettings.ProjectDatabase.NODINSPS("", "", 0, 0)
                .FirstOrDefault(ins => ins.INS_PK == currentInspectionPk);
            var entryFromBottom = DrawNodeEntriesFromBottom(currentInspection);
            // Taper is allowed only when INS_InspectionDir equals 1; a null direction counts as 0.
            bool allowTaperForNode =
                currentInspection != null && currentInspection.INS_InspectionDir.GetValueOrDefault() == 1;
            // The front and top calls differ only in the two swapped boolean flags and the target
            // width.
            Metafile mfn1 = md.CreateNodeInspectionDrawingMetafile(node1, (int) destWidth, (int) destHeight, false, true, entryFromBottom, allowTaperForNode);
            if (mfn1 != null)
            {
                m_LL.Variables.Add("Drawings.NodeFrontView", (Image) mfn1);
                m_pictureCount++;
            }
            // The top view takes its width from the first field of the second data line and reuses
            // the front view's height.
            TableFieldDrawing tlf2 =
                (TableFieldDrawing) tblDrawing.Lines.Data[1].Fields[0];
            destWidth = m_printSettings.ConvertMMToPixel(Convert.ToSingle(tlf2.Width) / 1000.0F, (int) 96);
            Metafile mfn2 = md.CreateNodeInspectionDrawingMetafile(node1, (int) destWidth, (int) destHeight, true, false, entryFromBottom, allowTaperForNode);
            if (mfn2 != null)
            {
                m_LL.Variables.Add("Drawings.NodeTopView", (Image) mfn2);
                m_pictureCount++;
            }
        }

        protected override string GetPreviewFileStart()
        {
            return m_isDrawing ? "PreviewNodeDrawing" : "PreviewNodeInspPics";
        }

        /// <summary>
        /// Both modes skip report creation when nothing was counted.
        /// </summary>
        protected override bool doCreateReport()
        {
            return m_pictureCount > 0;
        }
    }
}
