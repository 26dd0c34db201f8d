/*
 * Base for reports that print one measurement as a graph plus a small data set. PrepareDataSet
 * drives the flow: it turns the project and the section/inspection pair into tables, renders the
 * graph into m_graphBitmap (first asking the subclass to load the measurement through
 * CreateMeasurement when none is set), then builds a one-row measurement table and links the three
 * tables by relations. AddVariablesReport later hands the bitmap to the report engine, and
 * HasContent treats a missing bitmap as an empty report, so the graph must be rendered before
 * either is used.
 */
using System;
using System.Data;
using System.Drawing;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Inclination.ZedGraphVisualization;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using ZedGraph;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.Measurements
{
    public abstract class MeasurementReport : BaseReport
    {
        #region Objects

        protected ValvaRiaMeasurement m_measurement;

        #endregion

        #region Properties

        protected Bitmap m_graphBitmap;
        protected DataTable m_tblProject;
        protected DataTable m_tblSectionInspection;
        protected DataTable m_tblMeasurement;

        #endregion

        /// <summary>
        /// Names of the relation, the measurement table and the report variable that holds the
        /// graph, read by PrepareDataSet, CreateMeasurementTable and AddVariablesReport.
        /// </summary>
        protected string m_measurementRelationName;
        protected string m_measurementTableName;
        protected string m_measurementDrawingName;

        protected Type m_type_guid = Type.GetType("System.Guid");
        protected Type m_type_string = Type.GetType("System.String");
        protected Type m_type_double = Type.GetType("System.Double");

        public MeasurementReport(string reportFile, ReportObjectAndInspection objectAndInspection)
      : base(reportFile, objectAndInspection)
        {
            m_measurementRelationName = "SECTIONHEADER2MEASUREMENT";
            m_measurementTableName = "Measurement";
            m_measurementDrawingName = "Drawings.Graph";

        }

        #region Methods

        protected override void PrepareDataSet()
        {

            m_tblProject = GetProject().CopyProjectToDataTable(m_LLDataBindingDataMember, default(ValvaRiaExtensions.ExportContext), new[] { "PRJ_" });

            var tupleSectionArray = new[]
           {
              new Tuple<SECTION, SECINSP>(m_objectAndInspection.m_section, m_objectAndInspection.m_sectionInspection)
          };

            //add sectionheader table
            m_tblSectionInspection = tupleSectionArray.CopyEntityObjectToDataTable("SectionInspectionHeader",
                  default(ValvaRiaExtensions.ExportContext), new[] { "OBJ_", "INS_", "V_" });

            // Runs before CreateMeasurementTable because that step reads m_measurement, which
            // CreateMetaFile may load first.
            CreateMetaFile();

            CreateMeasurementTable();

            m_dataset.Tables.Add(m_tblProject);
            m_dataset.Tables.Add(m_tblSectionInspection);
            m_dataset.Tables.Add(m_tblMeasurement);

            // The final false builds the relation without constraints, so child rows whose keys
            // have no matching parent do not make Add throw.
            m_dataset.Relations.Add(new DataRelation("PROJECT2SECTIONHEADER", m_tblProject.Columns["PRJ_PK"], m_tblSectionInspection.Columns["OBJ_Project_FK"], false));
            m_dataset.Relations.Add(new DataRelation(m_measurementRelationName, m_tblSectionInspection.Columns["INS_PK"], m_tblMeasurement.Columns["InspPK"], false));

            //load undocumented fields
            m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);

        }

        private void CreateMetaFile()
        {
            //create grapf in specific size for wmf
            if (m_measurement == null)
            {
                // On false, no graph is drawn and m_graphBitmap keeps its earlier value, which
                // HasContent and AddVariablesReport then act on.
                if (!CreateMeasurement())
                {
                    return;
                }
            }


            // The control is disposed when the block ends; only the bitmap taken from its
            // MasterPane is kept.
            using (ZedGraphControl zedGraph = new ZedGraphControl())
            {
                var mmHeight = 256; //in mm
                // 256 / 10.0 gives 25.6. Then 25.6 / 2.54 * 300 = 3023.6,
                // truncated to 3023 pixels at 300 dpi.
                var mmWidth = (int)(mmHeight / 10.0 / 2.54 * 300);

                var heightMm = 138;  //in mm
                // In the same way, 138 / 10.0 gives 13.8, and 13.8 / 2.54 * 300 = 1629 pixels.
                var widthMm = (int)(heightMm / 10.0 / 2.54 * 300);

                // Both variables already hold pixel counts (3023 by 1629), and the same pair goes
                // to GetImage below, so the bitmap is 3023 by 1629 pixels at 300 dpi.
                zedGraph.Width = mmWidth;
                zedGraph.Height = widthMm;

                var visual = MeasurementZedGraphVisualizerFactory.CreateZedGraphVisualizer(m_measurement, zedGraph);
                visual.CreateGraph();

                //create bitmap from graph for wmf
                m_graphBitmap = zedGraph.MasterPane.GetImage(mmWidth, widthMm, 300.0f);
            }
        }

        protected void AddColumnAndValue(DataTable table, DataRow row, string colName, Type type, object value)
        {
            // Adding a name the table already has throws, so each column can be added only once
            // per table; the row already belongs to the table, so it gains the column before its
            // value is set.
            table.Columns.Add(colName, type);
            row[colName] = value;
        }

        /// <summary>
        /// Create a measurement table with one row filled from the measurement.
        /// </summary>
        private void CreateMeasurementTable()
        {
            m_tblMeasurement = new DataTable(m_measurementTableName);

            // Add one row, 
            DataRow dr;
            dr = m_tblMeasurement.NewRow();
            // The row joins the table before any column exists; columns that FillMeasurementTable
            // adds afterwards extend this row too.
            m_tblMeasurement.Rows.Add(dr);

            FillMeasurementTable(dr);
        }

        /// <summary>
        /// Overrides add further columns and call this first, so InspPK, the key the relation in
        /// PrepareDataSet joins on, is present.
        /// </summary>
        protected virtual void FillMeasurementTable(DataRow row)
        {
            AddColumnAndValue(m_tblMeasurement, row, "InspPK", m_type_guid, m_measurement.SecInspPK);
            AddColumnAndValue(m_tblMeasurement, row, "StartNode", m_type_string, m_measurement.FromNodeKey);
            AddColumnAndValue(m_tblMeasurement, row, "EndNode", m_type_string, m_measurement.ToNodeKey);
            AddColumnAndValue(m_tblMeasurement, row, "StartDist", m_type_double, m_measurement.StartDist);
            AddColumnAndValue(m_tblMeasurement, row, "EndDist", m_type_double, m_measurement.EndDist);
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            //has its own project, no need for participants
            return GetParticipantsJob(cType, tblName);
        }


        protected override void AddVariablesReport()
        {
            if (m_graphBitmap == null)
            {
                // A blank 100 by 100 bitmap keeps the report variable defined even when no graph
                // was drawn.
                Bitmap emptyBitmap = new Bitmap(100, 100);
                m_LL.Variables.Add(m_measurementDrawingName, emptyBitmap);
                return;
            }
            m_LL.Variables.Add(m_measurementDrawingName, m_graphBitmap);
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
        }


        #endregion

        #region Validation

        protected override bool HasContent()
        {
            return m_graphBitmap != null;
        }




        #endregion


        protected abstract bool CreateMeasurement();


    }
}
