/*
 * Builds a List & Label report of a node inspection, either as observation pictures or as node
 * drawings, and then opens it in the designer, prints it quietly, or exports it as a preview PDF.
 * GenerateReport drives the whole run. It snapshots the paper options, loads project, node and
 * inspection data into DataTables, creates the ListLabel instance, binds the data, and registers
 * contact and layout variables. It then opens a template through the DOM ProjectList and hands
 * that file to the designer or the printer. GeneralPrintSettings must be assigned before
 * GenerateReport, since almost every step reads databases, paths and options from it. Preview runs
 * add their PDF to static lists and counters held on PrintSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TORLATIX.ValvaRia.Data.EF;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using TORLATIX.ValvaRia.Database;
using System.IO;
using TORLATIX.ValvaRia.DrawGraph;
using Dom = combit.ListLabel18.Dom;

namespace TORLATIX.ValvaRia.Reporting
{
    public class NodePictures
    {
        /// <summary>
        /// One media file to place in the report: where the file is and its type, plus the
        /// distance, text and video timecode of its observation. GetPictures fills every field
        /// except FileNo, while GetDrawings fills only the three file fields.
        /// </summary>
        private class ReportPicture
        {
            public Guid ID { get; set; }
            public int FileNo { get; set; }
            public string FileName { get; set; }
            public string FilePath { get; set; }
            public string FileType { get; set; }
            public decimal ObsDistance { get; set; }
            public string ObsText { get; set; }
            public string ObsTimecode { get; set; }
        }

        /// <summary>
        /// Snapshot of the paper setting and pictures-per-page, taken by SetPrintingOptions.
        /// printA4 picks the drawing cell height, and printNoOfPictures picks the preview file
        /// name.
        /// </summary>
        protected struct PrintOptions
        {
            public bool printA4;
            public int printNoOfPictures;
        }

        /// <summary>
        /// Shared source of databases, folders and options; it must be set through
        /// GeneralPrintSettings before any prepare or generate call.
        /// </summary>
        private PrintSettings m_generalPrintSettings; 
        /// <summary>
        /// Derived by the prepare methods: the inspection's INS_Node_FK, Guid.Empty when the
        /// inspection is not found, or a fresh Guid for a design dummy. GetDrawings relies on it,
        /// so a prepare method must run first.
        /// </summary>
        private Guid m_nodeID;
        /// <summary>
        /// Set by the constructor. When designing with Guid.Empty, the prepare methods replace it
        /// with a new Guid, and all later queries, drawings and template lookups use that value.
        /// </summary>
        private Guid m_nodeinspID;
        /// <summary>
        /// Bare template file name. It is combined with SourceReportPath (prefixed by the standard
        /// name when printing), and with OutputReportPath prefixed by the run's random id.
        /// </summary>
        private string m_reportFile;
        private string m_URL;
        private string m_reportTemplateFullPath;
        /// <summary>
        /// Switches between drawing mode and picture mode for data preparation, data binding,
        /// variables, the source of observationCount and preview file names.
        /// </summary>
        private bool m_isDrawing;

        private LLMain m_LLMain;
        private ListLabel m_LL;
        /// <summary>
        /// Placeholder image loaded by AddVariables in drawing mode. It is disposed next to m_LL in
        /// the design, print, preview and missing-template exits of GenerateReport.
        /// </summary>
        private System.Drawing.Bitmap m_placeholderBitmap;

        /// <summary>
        /// One row per project/node/inspection match; it is the master table in both modes.
        /// </summary>
        private DataTable m_tblNodeHeader;
        /// <summary>
        /// One row per observation/media pair of the inspection; filled only in picture mode.
        /// </summary>
        private DataTable m_tblNodeOBSMM;
        /// <summary>
        /// Holds the header and observation tables linked by the ACTOBSMM relation; bound to
        /// ListLabel in picture mode only.
        /// </summary>
        private DataSet m_dsOBSMM;

        private PrintOptions m_printOptions;


        public PrintSettings GeneralPrintSettings
        {
            get { return m_generalPrintSettings; }
            set { m_generalPrintSettings = value; }
        }

        /// <summary>
        /// GenerateReport stores only the file name part (FileInfo.Name) of the resolved template
        /// path here, without its folder.
        /// </summary>
        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }

        /// <summary>
        /// Leaves the inspection ID as Guid.Empty, so a design run with this instance builds dummy
        /// records.
        /// </summary>
        public NodePictures() 
        {}

        public NodePictures(Guid inspID, string reportFile, string sURL, bool isDrawing)
        {
            m_nodeinspID = inspID;
            m_reportFile = reportFile;
            m_URL = sURL;
            m_isDrawing = isDrawing;
        }

        /// <summary>
        /// Loads the data for picture mode and returns false only when the project query returns
        /// null. The header table receives a row only when the project, the node and the inspection
        /// all match through the two joins. The observation table pairs each observation of the
        /// inspection with its media rows. Both tables go into m_dsOBSMM under one relation, and
        /// the node template columns are looked up last.
        /// </summary>
        private bool PrepareDataSet(bool designTemplate = false)
        {
            // A null result stops the whole report, because GenerateReport returns false when this
            // method does.
            PROJECT[] prj = m_generalPrintSettings.CommonUserDatabase.PROJECTS("[PRJ_PK] = '" + m_generalPrintSettings.ProjectID + "'", "");
            if (prj == null)
                return false;

            NODINSP[] ins = new NODINSP[0];
            NODE[] node = new NODE[0];
         
            if (designTemplate)
            {
                // Design run without an inspection: a node and an inspection are fabricated with
                // fresh Guids, so the designer gets one header row to display.
                if (m_nodeinspID == Guid.Empty)	//dummy template
	            {
                    m_nodeinspID = Guid.NewGuid();
                    m_nodeID = Guid.NewGuid();
		
	                // Werte für die Anzeige im Designer
	                NODE dummyNode = new NODE();  
	                dummyNode.OBJ_PK = m_nodeID; 
	                dummyNode.OBJ_Project_FK = m_generalPrintSettings.ProjectID;
	                node = new NODE[] { dummyNode };
		
	                NODINSP dummyInsp = new NODINSP();  
	                dummyInsp.INS_PK = m_nodeinspID; 
	                dummyInsp.INS_Node_FK = m_nodeID; 
	                // The template reference comes from the first JOB's default node template; it
	                // stays unset when no job exists.
	                JOB dummyJob = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
	                if (dummyJob != null)
	                    dummyInsp.INS_Template_REF = dummyJob.JOB_DefNodeTpl_REF; 
	                ins = new NODINSP[] { dummyInsp };
	            }
	            else
	            {
	                //echte Node-Inspektion
                    ins = m_generalPrintSettings.CommonUserDatabase.NODINSPS("[INS_PK] = '" + m_nodeinspID + "'", "");
	                // Not found: m_nodeID becomes Guid.Empty, so the node query below searches for
	                // an empty key and the joins then yield no header row.
	                if (ins.Length == 0)
	                {
	                    m_nodeID = Guid.Empty;
	                    ins = new NODINSP[0];
	                }
                    else
                        m_nodeID = new Guid(ins[0].INS_Node_FK.ToString());

                    // Nodes are looked up through the Project object, not through
                    // CommonUserDatabase.
                    node = m_generalPrintSettings.Project.NODES("[OBJ_PK] = '" + m_nodeID + "'");
	                if (node.Length == 0)
	                    node = new NODE[0];
	            }
            }
            else
            {
	            // designTemplate = false
	            //echte Node-Inspektion
	            ins = m_generalPrintSettings.CommonUserDatabase.NODINSPS("[INS_PK] = '" + m_nodeinspID + "'", "");

	            if (ins.Length == 0)
	            {
		            m_nodeID = Guid.Empty;
		            ins = new NODINSP[0];
	            }
	            else
		            m_nodeID = new Guid(ins[0].INS_Node_FK.ToString());

	            node = m_generalPrintSettings.Project.NODES("[OBJ_PK] = '" + m_nodeID + "'");
	            if (node == null)
		            node = new NODE[0];
            }

            // Matches nodes to the single project by OBJ_Project_FK. A node whose foreign key
            // points to another project produces no row, so join2 and the header stay empty.
            var join1 = from proj in prj
                        join n in node
                        on proj.PRJ_PK equals n.OBJ_Project_FK
                        select new { proj, n };

            // The where clause keeps only the current inspection, even if a node has several
            // inspections in ins.
            var join2 = from c  in join1
                        join i in ins
                        on c.n.OBJ_PK equals i.INS_Node_FK
                        where (i.INS_PK == m_nodeinspID)
                        select new { c.proj, c.n, i };


            // The same name string is passed as data member to SetDataBinding in GenerateReport.
            m_tblNodeHeader = join2.CopyEntityObjectToDataTable("PROJECT, NODE, NODINSP",
                new string[] { "PRJ_Code", "OBJ_DisplayName", "OBJ_ReferenceNo", "INS_NodeReferenceNo"} );


            // Sorted by OBS_Distance ascending, so the inner join below keeps observations in
            // distance order.
            NODOBS[] o = m_generalPrintSettings.CommonUserDatabase.NODOBSS("[OBS_Inspection_FK] = '" + m_nodeinspID + "'",
                "[OBS_Distance] ASC");

            if (o == null)
                o = new NODOBS[0];


            // The empty filter loads all NODOBSMM rows, and join3 narrows them in memory to the
            // current inspection's observations.
            NODOBSMM[] m = m_generalPrintSettings.CommonUserDatabase.NODOBSMMS("", "");

            if (m == null)
                m = new NODOBSMM[0];

            // Inner join: an observation without media drops out, and one with three media files
            // yields three rows. This row count later becomes observationCount, which decides
            // whether anything is printed.
            var join3 = from obs in o
                        join obsmm in m
                        on obs.OBS_PK equals obsmm.OMM_Observation_FK
                        where (obs.OBS_Inspection_FK == m_nodeinspID)
                        select new { obs, obsmm };

            m_tblNodeOBSMM = join3.CopyEntityObjectToDataTable("NODOBS, NODOBSMM", new string[] { "OBS_MediaNo" } );


            m_dsOBSMM = new DataSet();

            m_dsOBSMM.Tables.Add(m_tblNodeHeader);
            m_dsOBSMM.Tables.Add(m_tblNodeOBSMM);

            // The last argument turns off constraint creation, so observation rows need no
            // matching header row. Both tables must carry the named columns for the relation to be
            // built.
            m_dsOBSMM.Relations.Add(new DataRelation("ACTOBSMM", m_tblNodeHeader.Columns["INS_PK"], m_tblNodeOBSMM.Columns["OBS_Inspection_FK"], false));

            //Templates
            m_generalPrintSettings.NodeTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_nodeinspID, "TORLATIX.VALVARIA_NODE");

            // Also reached when no header or observation rows were found; callers then depend on
            // observationCount to skip output.
            return true;
        }

        /// <summary>
        /// Drawing-mode counterpart of PrepareDataSet with the same project, node and inspection
        /// lookup. It fills only m_tblNodeHeader: it builds no observation table, no DataSet and no
        /// template columns, and GenerateReport binds the header table directly.
        /// </summary>
        private bool PrepareDrawingDataSet(bool designTemplate = false)
        {
            PROJECT[] prj = m_generalPrintSettings.CommonUserDatabase.PROJECTS("[PRJ_PK] = '" + m_generalPrintSettings.ProjectID + "'", "");
            if (prj == null)
                return false;

            NODINSP[] ins = new NODINSP[0];
            NODE[] node = new NODE[0];

            if (designTemplate)
            {
                // Same dummy records as in picture mode, so the designer shows one header row.
                if (m_nodeinspID == Guid.Empty)	//dummy template
                {
                    m_nodeinspID = Guid.NewGuid();
                    m_nodeID = Guid.NewGuid();

                    // Werte für die Anzeige im Designer
                    NODE dummyNode = new NODE();
                    dummyNode.OBJ_PK = m_nodeID;
                    dummyNode.OBJ_Project_FK = m_generalPrintSettings.ProjectID;
                    node = new NODE[] { dummyNode };

                    NODINSP dummyInsp = new NODINSP();
                    dummyInsp.INS_PK = m_nodeinspID;
                    dummyInsp.INS_Node_FK = m_nodeID;
                    JOB dummyJob = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    if (dummyJob != null)
                        dummyInsp.INS_Template_REF = dummyJob.JOB_DefNodeTpl_REF;
                    ins = new NODINSP[] { dummyInsp };
                }
                else
                {
                    //echte Node-Inspektion
                    ins = m_generalPrintSettings.CommonUserDatabase.NODINSPS("[INS_PK] = '" + m_nodeinspID + "'", "");
                    // Missing inspection leaves m_nodeID empty, which also leaves GetDrawings
                    // without matches.
                    if (ins.Length == 0)
                    {
                        m_nodeID = Guid.Empty;
                        ins = new NODINSP[0];
                    }
                    else
                        m_nodeID = new Guid(ins[0].INS_Node_FK.ToString());

                    node = m_generalPrintSettings.Project.NODES("[OBJ_PK] = '" + m_nodeID + "'");
                    if (node.Length == 0)
                        node = new NODE[0];
                }
            }
            else
            {
                // designTemplate = false
                //echte Node-Inspektion
                ins = m_generalPrintSettings.CommonUserDatabase.NODINSPS("[INS_PK] = '" + m_nodeinspID + "'", "");

                if (ins.Length == 0)
                {
                    m_nodeID = Guid.Empty;
                    ins = new NODINSP[0];
                }
                else
                    m_nodeID = new Guid(ins[0].INS_Node_FK.ToString());

                node = m_generalPrintSettings.Project.NODES("[OBJ_PK] = '" + m_nodeID + "'");
                if (node == null)
                    node = new NODE[0];
            }

            var join1 = from proj in prj
                        join n in node
                        on proj.PRJ_PK equals n.OBJ_Project_FK
                        select new { proj, n };

            var join2 = from c in join1
                        join i in ins
                        on c.n.OBJ_PK equals i.INS_Node_FK
                        where (i.INS_PK == m_nodeinspID)
                        select new { c.proj, c.n, i };


            m_tblNodeHeader = join2.CopyEntityObjectToDataTable("PROJECT, NODE, NODINSP",
                new string[] { "PRJ_Code", "OBJ_DisplayName", "OBJ_ReferenceNo", "INS_NodeReferenceNo" });

            return true;
        }

        
        /// <summary>
        /// Adds three groups of contact variables, for the surveyor, QA and client roles of the
        /// inspection. For each role it finds the first participant link of that context, loads the
        /// participant, and lets GetContactHeader shape a table. Each column becomes a variable
        /// named prefix + "_" + column; for example, a column Name under QA becomes QA_Name. m_LL
        /// must already exist. The method returns true in every case.
        /// </summary>
        private bool PrepareContacts()
        {
            string sContactType = "";
            string sResult = "";
            // Each pass maps i to one link context and the variable prefix used for that role.
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        sContactType = "OPX_SurveyedBy_FK";
                        sResult = "surveyedBy";
                        break;
                    case 1:
                        sContactType = "OPX_QA_FK";
                        sResult = "QA";
                        break;
                    case 2:
                        sContactType = "OPX_CS_FK";
                        sResult = "client";
                        break;
                }

                DataTable tblContacts = new DataTable();
                PARTICIPANT[] part = new PARTICIPANT[0];
                NODPX[] nodOPX = m_generalPrintSettings.CommonUserDatabase.NODPXS("[OPX_Inspection_FK] = '" + m_nodeinspID 
                    + "' AND [OPX_Context_REF] = '" + sContactType + "'", "", 0, 1);

                // Only the first returned link is used; with no link, part stays an empty array.
                if (nodOPX.Length > 0)
                {
                    NODPX opx = nodOPX[0];
                    part = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("[PRT_PK] = '" + opx.OPX_Participant_REF  + "'", "PRT_DisplayName", 0, 1);
                }

                // GetContactHeader receives the possibly empty participant array and decides the
                // columns.
                tblContacts = m_generalPrintSettings.GetContactHeader(sContactType, sResult, part);

                if (tblContacts != null)
                {
                    // The first row supplies the values; further rows are ignored.
                    if (tblContacts.Rows.Count > 0)
                    {
                        for (int c = 0; c < tblContacts.Columns.Count; c++)
                            m_LL.Variables.Add(sResult + "_" + tblContacts.Columns[c].ColumnName, tblContacts.Rows[0][c].ToString());
                    }
                    else
                    {
                        // With no rows the same variable names are registered with empty strings,
                        // so templates see the same variable set in both cases.
                        for (int c = 0; c < tblContacts.Columns.Count; c++)
                            m_LL.Variables.Add(sResult + "_" + tblContacts.Columns[c].ColumnName, "");
                    }
                }
                else
                {
                    tblContacts = new DataTable();
                    for (int c = 0; c < tblContacts.Columns.Count; c++)
                        m_LL.Variables.Add(sResult + "_" + tblContacts.Columns[c].ColumnName, "");
                }

            }

            return true;
        }

        /// <summary>
        /// Registers layout variables that do not come from the bound tables. In picture mode this
        /// is the configured picture name. In drawing mode a placeholder image goes under both
        /// drawing variable names, and GenerateReport later adds those names again with the
        /// generated metafiles.
        /// </summary>
        private void AddVariables()
        {
            if (!m_isDrawing)
                m_LL.Variables.Add("pic_NoDrawing", m_generalPrintSettings.OptNodeInspectionPictures.PictureName);
            else
            {
                string drawingDir = Path.Combine(m_generalPrintSettings.CommonDataRoot, "Symbole", "Drawings");
                string filePath = Path.Combine(drawingDir, "valvaria1.jpg");
                // The Bitmap constructor throws when the file cannot be loaded, and GenerateReport
                // has no catch around this call.
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(filePath);
                m_placeholderBitmap = bmp;

                m_LL.Variables.Add("pic_Drawing1", bmp);
                m_LL.Variables.Add("pic_Drawing2", bmp);
            }

            if (!m_generalPrintSettings.PaperA4)
                m_LL.Variables.Add("printA4", true);
            else
                m_LL.Variables.Add("printA4", false);

            // Fallback image paths: the first comes from the common data root, the second from the
            // project's Templates folder.
            m_LL.Variables.Add("noImageFile", Path.Combine(m_generalPrintSettings.CommonDataRoot, "Symbole", "noImageFileAvailable.jpg"));
            m_LL.Variables.Add("noDrawingImage", Path.Combine(m_generalPrintSettings.ProjectRootFolder, "Templates", "noImageFileAvailable.jpg"));
            m_LL.Variables.Add("DemoMode", m_generalPrintSettings.IsDemoMode); 	
        }

        /// <summary>
        /// Turns each observation row into one ReportPicture per section media record found for it,
        /// copying the observation's distance, text and timecode onto every picture. The rows must
        /// carry OBS_PK, OBS_Distance, OBS_RefText and OBS_VideoTCode. A DBNull distance makes
        /// Convert.ToDecimal throw.
        /// </summary>
        private List<ReportPicture> GetPictures(DataTable tblObs)
        {
            List<ReportPicture> list = new List<ReportPicture>();

            for (int j = 0; j < tblObs.Rows.Count; j++)
            {
                Guid id = new Guid(tblObs.Rows[j]["OBS_PK"].ToString());

                SECOBSMM[] m = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS
                               ("[OMM_Observation_FK] = '" + id + "'", "");
                foreach (SECOBSMM obsMM in m)
                {
                    ReportPicture reportPicture = new ReportPicture();


                    // The Cast call turns the raw record into the SecObsMM object whose Data
                    // supplies the file fields.
                    TORLATIX.ValvaRia.Business.SecObsMM om = m_generalPrintSettings.CommonUserDatabase.Cast(obsMM);
                    reportPicture.ID = om.Data.OMM_PK;
                    reportPicture.FilePath = om.Data.OMM_FilePath;
                    reportPicture.FileName = om.Data.OMM_FileName;
                    reportPicture.FileType = om.Data.OMM_FileType;
                    reportPicture.ObsDistance = Convert.ToDecimal(tblObs.Rows[j]["OBS_Distance"]);
                    reportPicture.ObsText = tblObs.Rows[j]["OBS_RefText"].ToString();
                    reportPicture.ObsTimecode = tblObs.Rows[j]["OBS_VideoTCode"].ToString();

                    list.Add(reportPicture);
                }
            }

            return list;
        }

        /// <summary>
        /// In drawing mode, collects the documents linked to the node record whose DOC_Type is
        /// DRAWING. It finds the node table's directory key first and then the links for m_nodeID.
        /// In picture mode it returns an empty list.
        /// </summary>
        private List<ReportPicture> GetDrawings()
        {
            List<ReportPicture> list = new List<ReportPicture>();

            if (m_isDrawing)
            {
                Guid tableNodePK = m_generalPrintSettings.CommonSystemDatabase.FindTableDirByKey("TORLATIX.VALVARIA_NODE").Data.TDIR_PK;

                DOCUX[] dx = m_generalPrintSettings.CommonUserDatabase.DOCUXS("[DX_Table_REF] = '" + tableNodePK +
                                                                              "' AND [DX_Record_FK] = '" + m_nodeID + "'", "");

                foreach (DOCUX docux in dx)
                {
                    TORLATIX.ValvaRia.Business.Docu docu = m_generalPrintSettings.CommonUserDatabase.FindDocuByPK(docux.DX_Docu_FK);

                    if (docu.Data.DOC_Type == "DRAWING")
                    {
                        ReportPicture reportPicture = new ReportPicture();
                        reportPicture.FilePath = docu.Data.DOC_FilePath;
                        reportPicture.FileName = docu.Data.DOC_FileName;
                        reportPicture.FileType = docu.Data.DOC_FileType;
                        list.Add(reportPicture);
                    }

                }
            }

            return list;
        }

        /// <summary>
        /// GenerateReport calls this first, so m_printOptions reflects the settings at the start of
        /// each run.
        /// </summary>
        public void SetPrintingOptions()
        {
            m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
            m_printOptions.printNoOfPictures = m_generalPrintSettings.OptNodeInspectionPictures.PicturesPerPage;
        }

        /// <summary>
        /// Returns false when the project query fails, when the template file is missing outside
        /// design mode, or when printing throws. Otherwise it returns true, including when nothing
        /// was printed because observationCount stayed 0.
        /// </summary>
        public bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            SetPrintingOptions();

            if (m_isDrawing)
            {
                if (PrepareDrawingDataSet(designTemplate) == false)
                    return false;
            }
            else
            {
                if (PrepareDataSet(designTemplate) == false)
                    return false;
            }  

            // Created only after data preparation succeeds, and before PrepareContacts and
            // AddVariables, which both write into m_LL.
            m_LLMain = new LLMain(m_generalPrintSettings);
            m_LL = m_LLMain.LL;


            // Drawing mode binds only the header table; picture mode binds the DataSet so the
            // ACTOBSMM relation is available to the report.
            if (m_isDrawing)
                m_LL.SetDataBinding(m_tblNodeHeader, "PROJECT, NODE, NODINSP");
            else
                m_LL.SetDataBinding(m_dsOBSMM, "PROJECT, NODE, NODINSP");
            
            // AsFields passes the master table's current row as fields instead of variables.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;

            //Contacts erzeugen und eintragen
            PrepareContacts();
            AddVariables();

            //Titel versenden
            m_LL.Variables.Add("ReportTitle", reportTitle);



            // id comes from the shared PrintSettings.rand and makes the output file names of a run
            // distinct; for example, id 123 with m_reportFile r.lst gives 123_r.lst.
            // observationCount decides later whether anything is printed or previewed.
            string reportFile = "";
            string generatedFile = "";
            int id = PrintSettings.rand.Next();
            int observationCount = 0;

            using (ProjectList list = new ProjectList(m_LL))
            {
                if (designTemplate)
                {
                    // Design runs edit the source template directly, not a copy.
                    reportFile = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    generatedFile = Path.Combine(m_generalPrintSettings.OutputReportPath, id + "_" + m_reportFile);
                }
                else
                {    
                    // The template is chosen per standard; for example, standard X with r.lst
                    // resolves to X_r.lst. An empty standard name falls back to the default node
                    // standard.
                    string sStandard = m_generalPrintSettings.GetStandardName(m_nodeinspID, "TORLATIX.VALVARIA_NODE");
                    if (sStandard.Equals(""))
                        sStandard = m_generalPrintSettings.GetDefaultNODStandard();
                    reportFile = Path.Combine(m_generalPrintSettings.SourceReportPath, sStandard + "_" + m_reportFile);
                    generatedFile = Path.Combine(m_generalPrintSettings.OutputReportPath, id + "_" + m_reportFile);
                }

                FileInfo fi = new FileInfo(reportFile);
                m_reportTemplateFullPath = fi.Name;

                if (designTemplate == true)	
                {
                    // The read-only flag is cleared so the designer and list.Save can write to the
                    // source template.
                    if (File.Exists(reportFile))
                    {
                        FileAttributes attributes = File.GetAttributes(reportFile);

                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            attributes &= ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(reportFile, attributes);
                    }

                    // OpenOrCreate lets the designer start a new template when none exists yet.
                    list.Open(reportFile, LlDomFileMode.OpenOrCreate, LlDomAccessMode.ReadWrite);
                    m_LL.AutoProjectFile = reportFile;
                }
                else
                {    
                    // Print and preview runs work on a copy in the output folder, so the DOM edits
                    // and Save below never change the source template.
                    if (File.Exists(reportFile) == true)
                    {
                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);

                        File.Copy(reportFile, generatedFile, true);

                        FileAttributes attributes = File.GetAttributes(generatedFile);
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            attributes &= ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(generatedFile, attributes);

                        list.Open(generatedFile, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        // Missing template: ListLabel and the placeholder are released before
                        // returning, because the normal disposal further down is not reached.
                        list.Dispose();
                        m_LL.Dispose();
                        if (m_placeholderBitmap != null)
                            m_placeholderBitmap.Dispose();
                        return false; //report cannot be generated
                    }
                    m_LL.AutoProjectFile = generatedFile;
                }

                // Only the first region is changed. Its paper format becomes A6 when PaperA4 is
                // false and A4 otherwise.
                Dom.Region region = list.Regions[0];
                region.ForcePaperFormat = "A4";

                if (!m_generalPrintSettings.PaperA4)
                    region.Paper.Format = "A6";
                else
                    region.Paper.Format = "A4";


                Dom.CollectionObjectBases rpt = list.Objects;

                if (!designTemplate)
                {
                    // In picture mode every observation/media row counts, so an inspection without
                    // media produces no output.
                    if (m_isDrawing == false)
                        observationCount = m_tblNodeOBSMM.Rows.Count;


                    if (m_isDrawing)
                    {
                        // The drawing cells' sizes come from the template. Field width is divided
                        // by 1000 and converted as millimetres at 96 dpi. The height is fixed:
                        // 103000/1000 = 103 mm without A4, or 112 mm with A4.
                        Dom.ObjectReportContainer container = (Dom.ObjectReportContainer)rpt["CONTAINER_Drawings"];
                        long width = 0;
                        long height = 0;
                        int objectCount = 0;
                        if (container != null)
                        {
                            Dom.SubItemStaticTable table = (Dom.SubItemStaticTable)container.SubItems["ST_Drawings"];
                            if (table != null)
                            {
                                Dom.TableLineData td = table.Lines.Data[0];
                                Dom.TableFieldDrawing tfd = (Dom.TableFieldDrawing)td.Fields[0];
                                width = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(tfd.Width) / 1000f, 96);
                                if (!m_printOptions.printA4)
                                    height = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(103000) / 1000f, 96);
                                else
                                    height = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(112000) / 1000f, 96);



                                //create manhole drawing
                                ManholeMetafile mh = new ManholeMetafile();
                                // The manhole is loaded once and then drawn twice with different
                                // flag pairs for the two cells.
                                mh.AddSingleManhole(m_generalPrintSettings.CommonUserDatabase, m_nodeinspID);
                                System.Drawing.Imaging.Metafile metafile = mh.CreateNodeInspectionDrawing(m_nodeinspID, width, height, false, true);


                                // The static table must have at least two data lines, each with a
                                // drawing field as its first field.
                                td = table.Lines.Data[1];
                                Dom.TableFieldDrawing tfd2 = (Dom.TableFieldDrawing)td.Fields[0];
                                width = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(tfd2.Width) / 1000f, 96);
                                if (!m_printOptions.printA4)
                                    height = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(103000) / 1000f, 96);
                                else
                                    height = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(112000) / 1000f, 96);

                                System.Drawing.Imaging.Metafile metafile2 = mh.CreateNodeInspectionDrawing(m_nodeinspID, width, height, true, false);


                                // Only non-null metafiles are registered and counted, so
                                // objectCount ranges from 0 to 2. A missing container or table
                                // keeps it at 0, and nothing is printed.
                                if (metafile != null)
                                {
                                    m_LL.Variables.Add("pic_Drawing1", metafile);
                                    objectCount++;
                                }
                                if (metafile2 != null)
                                {
                                    m_LL.Variables.Add("pic_Drawing2", metafile2);
                                    objectCount++;
                                }

                            }
                        }
                        observationCount = objectCount;
                    }

                    // Page numbering is applied to the DOM objects only for print and preview
                    // runs.
                    m_LLMain.PrintPageNumber(rpt, null);
                }

                // Writes the DOM changes into the opened file (the source template when designing,
                // the copy otherwise) before ListLabel uses it through AutoProjectFile.
                list.Save();
            }

            //Report gleich je nach Auswahl in verschiedenen Versionen erzeugen
            if (designTemplate)
            {
                // A ListLabelException from the designer is swallowed, and the method still
                // returns true.
                try
                {
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "NodePictures Report";
                    m_LL.Design();
                }
                catch (ListLabelException)
                {
                }
                finally
                {
                    m_LL.Dispose();
                    if (m_placeholderBitmap != null)
                        m_placeholderBitmap.Dispose();
                }
            }
            else
            {
                // Direct output: quiet export with no file or option dialogs. An exception returns
                // false after the finally block has released ListLabel.
                if (createPreview == false)
                {
                    //Report drucken (als pdf)
                    if (observationCount > 0)
                    {
                        try
                        {
                            m_LL.AutoShowSelectFile = false;
                            m_LL.AutoShowPrintOptions = false;
                            m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "true");
                            m_LL.Print();
                        }
                        catch (ListLabelException)
                        {
                            return false;
                        }
                        finally
                        {
                            m_LL.Dispose();
                            if (m_placeholderBitmap != null)
                                m_placeholderBitmap.Dispose();
                        }
                    }
                    else
                    {
                        // Nothing to print: resources are only released.
                        m_LL.Dispose();
                        if (m_placeholderBitmap != null)
                            m_placeholderBitmap.Dispose();
                    }
                }
                else
                {
                    //Preview generieren und anzeigen
                    try
                    {
                        // Preview runs export a PDF into OutputPreviewPath. The name depends on
                        // the mode; for example, id 42 with two pictures per page gives
                        // ZP_2OBS_42.pdf, and a drawing report gives ZP_DRAWING_42.pdf.
                        if (observationCount > 0)
                        {
                            string previewFolder = m_generalPrintSettings.OutputPreviewPath;
                            if (!Directory.Exists(previewFolder))
                                Directory.CreateDirectory(previewFolder);

                            string filename = "";

                            m_LL.AutoShowSelectFile = false;
                            m_LL.AutoShowPrintOptions = false;
                            m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "true");

                            if (!m_isDrawing)
                            {
                                if (m_printOptions.printNoOfPictures == 2)
                                {
                                    filename = @"ZP_2OBS_" + id + ".pdf";
                                    m_LL.ExportOptions.Add(LlExportOption.ExportFile, filename);
                                }
                                else
                                {
                                    filename = @"ZP_1OBS_" + id + ".pdf";
                                    m_LL.ExportOptions.Add(LlExportOption.ExportFile, filename);

                                }
                            }
                            else
                            {
                                filename = @"ZP_DRAWING_" + id + ".pdf";
                                m_LL.ExportOptions.Add(LlExportOption.ExportFile, filename);
                            }


                            m_LL.ExportOptions.Add(LlExportOption.ExportPath, previewFolder);

                            m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "A6");

                            m_LL.AutoBoxType = LlBoxType.None;

                            m_LL.Print();

                            // PreviewFile reads the exported PDF; its page count and name are
                            // added to static PrintSettings lists that grow across reports.
                            PreviewFile pf = new PreviewFile(Path.Combine(previewFolder, filename));
                            PrintSettings.previewPageNumber += pf.Count;
                            PrintSettings.previewFilesList.Add(pf.Filename);
                            PrintSettings.previewFilesListPerObject.Add(pf.Filename);

                            pf.Dispose();
                        }
                    }
                    finally
                    {
                        // Runs even when export throws, but the exception still leaves the method
                        // after this block.
                        m_LL.Dispose();
                        if (m_placeholderBitmap != null)
                            m_placeholderBitmap.Dispose();
                    }

                    // Removes the generated template copy and companion files that share its base
                    // name. These files are found by swapping the .lst extension, so a name
                    // without .lst re-tests only the copy itself.
                    if (File.Exists(generatedFile) == true)
                        File.Delete(generatedFile);

                    if (File.Exists(generatedFile.Replace(".lst", ".lld")) == true)
                        File.Delete(generatedFile.Replace(".lst", ".lld"));

                    if (File.Exists(generatedFile.Replace(".lst", ".llx")) == true)
                        File.Delete(generatedFile.Replace(".lst", ".llx"));

                    if (File.Exists(generatedFile.Replace(".lst", ".ll5")) == true)
                        File.Delete(generatedFile.Replace(".lst", ".ll5"));
                }
            }

            return true;
        }
    }
}
