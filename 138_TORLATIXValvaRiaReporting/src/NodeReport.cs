/*
 * Builds a List & Label report for one node inspection. PrepareDataSet reads the project, node,
 * inspection, observations, entries and thirteen named node parts into a DataSet of sixteen tables
 * joined by fifteen relations. GenerateReport then binds that DataSet to a ListLabel instance
 * supplied by LLMain and adds contact and picture variables. In print mode it works on a randomly
 * prefixed copy of the template and either prints or exports a preview file; in design mode it
 * opens the source template itself in the designer. GeneralPrintSettings must be assigned before
 * GenerateReport, because every step reads it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DrawGraph;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// One instance covers one inspection; its DataSet, table fields and ListLabel reference are
    /// replaced on each GenerateReport call.
    /// </summary>
    public class NodeReport
    {
        PrintSettings m_generalPrintSettings = null;
        /// <summary>
        /// Derived in PrepareDataSet from the inspection's INS_Node_FK, or newly generated for a
        /// design template; it stays Guid.Empty when the inspection is not found.
        /// </summary>
        Guid m_nodeID = Guid.Empty;
        Guid m_nodeinspID = Guid.Empty;
        /// <summary>
        /// Base template file name; the source path puts the standard name and an underscore in
        /// front of it, and the working copy puts the random number and an underscore in front of
        /// it.
        /// </summary>
        private string m_reportFile;
        private string m_URL;
        /// <summary>
        /// Filled by SetPrintingOptions from the general settings; GenerateReport reads paper size
        /// from the settings directly.
        /// </summary>
        private struct PrintOptions
        {
            public bool printA4;
            public bool printPortrait;
        }

        private string m_reportTemplateFullPath = null;

        public PrintSettings GeneralPrintSettings
        {
            get { return m_generalPrintSettings; }
            set { m_generalPrintSettings = value; }
        }
        /// <summary>
        /// After GenerateReport this holds only the file name part of the source template, not a
        /// directory.
        /// </summary>
        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }

        /// <summary>
        /// Both are created anew in GenerateReport; m_LL is the ListLabel object taken from
        /// m_LLMain and is disposed at the end of each run.
        /// </summary>
        LLMain m_LLMain = null;
        combit.ListLabel18.ListLabel m_LL = null;

        /// <summary>
        /// One table per data source: header, observations, entries and one table per named node
        /// part, all rebuilt by PrepareDataSet.
        /// </summary>
        System.Data.DataTable m_tblNodeObs = null;
        System.Data.DataTable m_tblNodeCover = null;
        System.Data.DataTable m_tblNodeEntry = null;
        System.Data.DataTable m_tblNodeHeader = null;
        System.Data.DataTable m_tblNodeChamber = null;
        System.Data.DataTable m_tblNodeChannel = null;
        System.Data.DataTable m_tblNodeShaft = null;
        System.Data.DataTable m_tblNodeTapeCone = null;
        System.Data.DataTable m_tblNodeAccess = null;
        System.Data.DataTable m_tblNodeInvert = null;
        System.Data.DataTable m_tblNodeLanding = null;
        System.Data.DataTable m_tblNodeBenching = null;
        System.Data.DataTable m_tblNodeReducingSlab = null;
        System.Data.DataTable m_tblNodeTopRings = null;
        System.Data.DataTable m_tblNodeGround = null;
        System.Data.DataTable m_tblNodeUnknown = null;

        /// <summary>
        /// Fresh DataSet per run; the header table is its master and every other table hangs off it
        /// through a non-constrained relation.
        /// </summary>
        System.Data.DataSet m_dsNODE = null;

        PrintOptions m_printOptions;

        /// <summary>
        /// Leaves the inspection id empty, so a design run synthesizes a placeholder node and
        /// inspection.
        /// </summary>
        public NodeReport()
        {
        }
        /// <summary>
        /// The URL is only stored here.
        /// </summary>
        public NodeReport(Guid inspID, string reportFile, string sURL)
        {
            m_nodeinspID = inspID;
            m_reportFile = reportFile;
            m_URL = sURL;
        }
        /// <summary>
        /// Loads all report data for m_nodeinspID into m_dsNODE and sets NodeTemplateColumns; in
        /// the code shown it always returns true.
        /// </summary>
        private bool PrepareDataSet(bool designTemplate = false)
        {
            // The project is filtered by ProjectID; if it is not found, the header join yields no
            // rows.
            PROJECT[] projects = m_generalPrintSettings.CommonUserDatabase.PROJECTS("PRJ_PK = '" + m_generalPrintSettings.ProjectID + "'", "");
            if (projects.Length == 0)
                projects = new PROJECT[0];
           
            NODINSP[] theNODINSP;
            NODE[] theNODE;
            // Design mode with no inspection id builds an in-memory node and inspection so the
            // designer has a row to show field names against.
            if (designTemplate)
            {
                if (m_nodeinspID == System.Guid.Empty)
                {
                    // The new ids are written to the fields, so a later call on the same instance
                    // takes the lookup branch with them.
                    m_nodeinspID = Guid.NewGuid();
                    m_nodeID = Guid.NewGuid();
                    // we don't have a structure object --> We will add one artificialy
                    NODE tmpNODE = new NODE();
                    tmpNODE.OBJ_PK = m_nodeID;
                    tmpNODE.OBJ_Project_FK = m_generalPrintSettings.ProjectID;
                    theNODE = new NODE[] { tmpNODE };

                    NODINSP tmpNODEINSP = new NODINSP();
                    tmpNODEINSP.INS_PK = m_nodeinspID;
                    tmpNODEINSP.INS_Node_FK = m_nodeID;
                    // Set a standard value:
                    var defaultjob = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    if (defaultjob != null)
                    {
                        tmpNODEINSP.INS_Template_REF = defaultjob.JOB_DefNodeTpl_REF;
                    }
                    theNODINSP = new NODINSP[] { tmpNODEINSP };
                }
                else
                {
                    // Only the first matching inspection is used; its node foreign key becomes
                    // m_nodeID for every later query.
                    theNODINSP = m_generalPrintSettings.CommonUserDatabase.NODINSPS("INS_PK = '" + m_nodeinspID + "'", "");
                    if (theNODINSP.Length == 0)
                    {
                        // With no inspection, Guid.Empty is used for the node queries below.
                        m_nodeID = System.Guid.Empty;
                        theNODINSP = new NODINSP[0];
                    }
                    else
                        m_nodeID = new Guid(theNODINSP[0].INS_Node_FK.ToString());
                    theNODE = m_generalPrintSettings.Project.NODES("OBJ_PK = '" + m_nodeID + "'", null);
                    if (theNODE.Length == 0)
                        theNODE = new NODE[0];
                }
            }
            else
            {
                // Same lookup as the design branch with an existing id; the difference is only
                // which empty-result check follows the node query.
                theNODINSP = m_generalPrintSettings.CommonUserDatabase.NODINSPS("INS_PK = '" + m_nodeinspID + "'", "");
                if (theNODINSP.Length == 0)
                {
                    m_nodeID = System.Guid.Empty;
                    theNODINSP = new NODINSP[0];
                }
                else
                    m_nodeID = new Guid(theNODINSP[0].INS_Node_FK.ToString());
                theNODE = m_generalPrintSettings.Project.NODES("OBJ_PK = '" + m_nodeID + "'", null);
                if (theNODE == null)
                    theNODE = new NODE[0];
            }
        #region Database
            // Inner joins: a header row exists only when project, node and inspection all match
            // and the node is m_nodeID, so at most one row per inspection of that node.
            var result = from proj in projects join n in theNODE on proj.PRJ_PK equals n.OBJ_Project_FK join i in theNODINSP on n.OBJ_PK equals i.INS_Node_FK where n.OBJ_PK == m_nodeID select new { proj, n, i };
            // Table name "NODE" matches the data member passed to SetDataBinding in
            // GenerateReport.
            m_tblNodeHeader = result.CopyEntityObjectToDataTable("NODE", new string[] { "proj", "n", "FK_DATABASE_PROJECT", "EntityKey" });
            // Observations are read in order of NOB_Start, then NOB_RankValvaRia. That order
            // becomes the row order of the observation table.
            NODOBS[] theNODOBS = m_generalPrintSettings.CommonUserDatabase.NODOBSS("NOB_NODINSP_FK = '" + m_nodeinspID + "'", "NOB_Start,NOB_RankValvaRia");
             
                if (theNODOBS == null)
                    theNODOBS = new NODOBS[0];

                m_tblNodeObs = theNODOBS.CopyEntityObjectToDataTable<NODOBS>("OBS_PK", new string[] { "NODINSP", "EntityKey" });
          
            // Entries are keyed by the node, not the inspection, and ordered by NEY_Type_REF.
            NODENTRY[] theNODEENTRY = m_generalPrintSettings.CommonUserDatabase.NODENTRYS("NEY_Node_FK = '" + m_nodeID + "'", "NEY_Type_REF");
                if (theNODEENTRY == null)
                    theNODEENTRY = new NODENTRY[0];

                m_tblNodeEntry = theNODEENTRY.CopyEntityObjectToDataTable<NODENTRY>("ENY_PK", new string[] { "NODE" });
                m_tblNodeEntry.PrimaryKey = new DataColumn[] { m_tblNodeHeader.Columns["INS_Node_FK"] };

                // Each part table uses the same query with a different NPA_PartName, so a part is
                // reported only when its stored name matches one of these literals exactly,
                // including case and spacing as in "Tape / Cone".
                NODPART[] theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Cover Level'", "");
                
                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeCover = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK",new string[]{"NPA_NODE_FK","NPA_PartName"});
                m_tblNodeCover.PrimaryKey = new DataColumn[] { m_tblNodeHeader.Columns["INS_Node_FK"] };
           
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Chamber'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeChamber = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK",new string[]{"NPA_NODE_FK","NPA_PartName"});
           
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Channel'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeChannel = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Shaft'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeShaft = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Tape / Cone'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeTapeCone = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
           theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Access'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeAccess = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Invert'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeInvert = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Landing'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeLanding = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Benching'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeBenching = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Reducing Slab'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeReducingSlab = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Top Rings'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeTopRings = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
                theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Ground'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeGround = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
          theNODEPART = m_generalPrintSettings.CommonUserDatabase.NODPARTS("NPA_NODE_FK = '" + m_nodeID + "' AND NPA_PartName = 'Unknown'", "");

                if (theNODEPART == null)
                    theNODEPART = new NODPART[0];

                m_tblNodeUnknown = theNODEPART.CopyEntityObjectToDataTable<NODPART>("PAR_PK", new string[] { "NPA_NODE_FK", "NPA_PartName" });
           
#endregion
            // Tables are added in a fixed order; the header table comes first as the master.
            m_dsNODE = new System.Data.DataSet();
            m_dsNODE.Tables.Add(m_tblNodeHeader);
            m_dsNODE.Tables.Add(m_tblNodeObs);
            m_dsNODE.Tables.Add(m_tblNodeCover);
            m_dsNODE.Tables.Add(m_tblNodeEntry);
            m_dsNODE.Tables.Add(m_tblNodeChamber);
            m_dsNODE.Tables.Add(m_tblNodeChannel);
            m_dsNODE.Tables.Add(m_tblNodeShaft);
            m_dsNODE.Tables.Add(m_tblNodeTapeCone);
            m_dsNODE.Tables.Add(m_tblNodeAccess);
            m_dsNODE.Tables.Add(m_tblNodeInvert);
            m_dsNODE.Tables.Add(m_tblNodeLanding);
            m_dsNODE.Tables.Add(m_tblNodeBenching);
            m_dsNODE.Tables.Add(m_tblNodeReducingSlab);
            m_dsNODE.Tables.Add(m_tblNodeTopRings);
            m_dsNODE.Tables.Add(m_tblNodeGround);
            m_dsNODE.Tables.Add(m_tblNodeUnknown);

            // The last argument false means no unique or foreign key constraints are created, so
            // observation rows whose key has no header row do not raise errors.
            m_dsNODE.Relations.Add(new DataRelation("RELATION1", m_tblNodeHeader.Columns["INS_PK"], m_tblNodeObs.Columns["NOB_NODINSP_FK"], false));
            // Every part table and the entry table relate to the header through OBJ_PK; only
            // observations relate through INS_PK.
            m_dsNODE.Relations.Add(new DataRelation("RELATION2", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeCover.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION3", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeEntry.Columns["NEY_Node_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION4", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeChamber.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION5", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeChannel.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION6", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeShaft.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION7", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeTapeCone.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION8", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeAccess.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION9", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeInvert.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION10", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeLanding.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION11", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeBenching.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION12", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeReducingSlab.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION13", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeTopRings.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION14", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeGround.Columns["NPA_NODE_FK"], false));
            m_dsNODE.Relations.Add(new DataRelation("RELATION15", m_tblNodeHeader.Columns["OBJ_PK"], m_tblNodeUnknown.Columns["NPA_NODE_FK"], false));

            // Runs after the header is built; in design mode this uses the generated inspection
            // id.
            m_generalPrintSettings.NodeTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_nodeinspID, "FK_DATABASE_PROJECT");
            return true;
        }

        /// <summary>
        /// Adds variables for three contact roles to m_LL, so it must run after m_LL is assigned in
        /// GenerateReport.
        /// </summary>
        private bool PrepareContacts()
        {
            string contactName = "";
            string contactVarName = "";
            // Each pass picks a role name used in the database filter and a variable prefix used
            // in the report.
            for (int cs = 0; cs < 3; cs++)                 // Client, Surveyor and Contractor
            {
                switch (cs)
                {
                    case 0:
                        contactName = "Client";
                        contactVarName = "fcCTRL";
                        break;
                    case 1:
                        contactName = "Surveyor";
                        contactVarName = "fcPOS";
                        break;
                    case 2:
                        contactName = "Contractor";
                        contactVarName = "fcWKN";
                        break;
                }

            System.Data.DataTable tblContact = new System.Data.DataTable();
            PARTICIPANT[] theContact = new PARTICIPANT[0];

            // Looks up the link for this role on the inspection; when several exist, only the
            // first returned one is used below.
            NODPX[] theNODEXPS = m_generalPrintSettings.CommonUserDatabase.NODPXS("OPX_NODINSP_FK = '" + m_nodeinspID + "' AND OPX_Type = '"+contactName+"'", "", 0, 1);

           
                if (theNODEXPS.Length > 0)
                {
                    // The participant is looked up through the link's OPX_Participant_REF; with no
                    // link theContact stays empty.
                    NODPX tmpNODEXP = theNODEXPS[0];
                    theContact = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("PCP_PK = '" + tmpNODEXP.OPX_Participant_REF + "'", "PCP_Name", 0, 1);
                }

            // For example a column X in the Surveyor table becomes the variable "fcPOS_X", taking
            // the value from the first row.
            tblContact = m_generalPrintSettings.GetContactHeader(contactName,contactVarName, theContact);

            if (tblContact != null)
            {
                if (tblContact.Rows.Count > 0)
                {
                    for (int j = 0; j < tblContact.Columns.Count; j++)
                        m_LL.Variables.Add(contactVarName + "_" + tblContact.Columns[j].ColumnName, tblContact.Rows[0][j].ToString());
                }
                else
                {
                    // With no contact row each column still gets a variable with an empty value;
                    // when tblContact is null no variables are added for that role.
                    for (int j = 0; j < tblContact.Columns.Count; j++)
                        m_LL.Variables.Add(contactVarName + "_" + tblContact.Columns[j].ColumnName, "");
                }
            }
        }
        return true;
    }
        /// <summary>
        /// Sets defaults and global variables; it must run before the drawing step in
        /// GenerateReport, which replaces the two picture variables only when a metafile is
        /// produced.
        /// </summary>
        private void AddVariables()
        {
            string bitmapPath = System.IO.Path.Combine(m_generalPrintSettings.CommonDataRoot, @"Images");
            string emptyBitmapPath = System.IO.Path.Combine(bitmapPath, "FieldNoPicture.gif");
            // The same placeholder bitmap is shared by both picture variables.
            Bitmap bmp = new Bitmap(emptyBitmapPath);
            m_LL.Variables.Add("picAllObstacles", bmp);
            m_LL.Variables.Add("picAllEntries", bmp);
            // IsLetterFormat is the inverse of PaperA4: true when PaperA4 is false.
            if (m_generalPrintSettings.PaperA4 == false)
                m_LL.Variables.Add("IsLetterFormat", true);
            else
                m_LL.Variables.Add("IsLetterFormat", false);
            // These two variables carry logo file paths as strings, one under the common data root
            // and one under the project root.
            m_LL.Variables.Add("DirCommonData", System.IO.Path.Combine(m_generalPrintSettings.CommonDataRoot, @"Images", "ValvaRiaLogo.bmp"));
            m_LL.Variables.Add("DirProject", System.IO.Path.Combine(m_generalPrintSettings.ProjectRootFolder, @"Images", "ValvaRiaLogo.bmp"));
            m_LL.Variables.Add("ShowDemo", m_generalPrintSettings.IsDemoMode);


        }
        /// <summary>
        /// Sets the print options to be used in the report
        /// </summary>
        public void SetPrintingOptions()
        {
            m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
            m_printOptions.printPortrait = m_generalPrintSettings.OptNodeInspection.Portrait;
        }

        /// <summary>
        /// Returns false when the source template is missing in print mode or when List &amp; Label
        /// throws during design or plain print; exceptions in the preview branch are not caught
        /// here, though the finally block still disposes m_LL.
        /// </summary>
        public bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            // Data is loaded before the ListLabel object exists, because SetDataBinding below
            // needs the finished DataSet.
            SetPrintingOptions();
            if (!PrepareDataSet(designTemplate))
                return false;
            // The binding, auto-master mode and AddVarsToFields are set before any variables are
            // added by PrepareContacts and AddVariables.
            m_LLMain = new LLMain(m_generalPrintSettings);
            m_LL = m_LLMain.LL;
            m_LL.SetDataBinding(m_dsNODE, "NODE");
            // The header table is exposed as fields rather than as a master table, and
            // AddVarsToFields makes variables also available as fields.
            m_LL.AutoMasterMode = combit.ListLabel18.LlAutoMasterMode.AsFields;
            m_LL.AddVarsToFields = true;
            PrepareContacts();
            AddVariables();
            m_LL.Variables.Add("ReportTitle", reportTitle);
            string sourceReport = "";
            string destReport = "";
            // Taken from a static Random shared through PrintSettings; it prefixes the working
            // copy and names the preview file, so names differ between runs, e.g. 12345 gives
            // "12345_" plus the report file name.
            int rand = PrintSettings.rand.Next();

            using (combit.ListLabel18.Dom.ProjectList prjList = new combit.ListLabel18.Dom.ProjectList(m_LL))
            {
                if (designTemplate)
                {
                    // Design mode edits the source template in place; the destination name is
                    // computed but no copy is made.
                    sourceReport = System.IO.Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    destReport = System.IO.Path.Combine(m_generalPrintSettings.OutputReportPath, rand + "_" + m_reportFile);
                }
                else
                {
                    // The template is chosen per standard: an empty standard name falls back to
                    // the default node standard, so with standard S the source file is "S_" plus
                    // the report file name.
                    string sStandardName = m_generalPrintSettings.GetStandardName(m_nodeinspID, "FK_DATABASE_PROJECT");

                    if (sStandardName.Equals(""))
                        sStandardName = m_generalPrintSettings.GetDefaultNODStandard();

                    sourceReport = System.IO.Path.Combine(m_generalPrintSettings.SourceReportPath, sStandardName + "_" + m_reportFile);


                    destReport = System.IO.Path.Combine(m_generalPrintSettings.OutputReportPath, rand + "_" + m_reportFile);
                }

                // FileInfo here is used only to take the file name from the path.
                FileInfo fi = new FileInfo(sourceReport);
                m_reportTemplateFullPath = fi.Name;

                if (designTemplate)
                {
                    // Clears a read-only flag so the designer can save; other attributes are kept,
                    // e.g. ReadOnly|Archive becomes Archive.
                    FileAttributes fa = File.GetAttributes(sourceReport);
                    if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fa = fa & ~FileAttributes.ReadOnly;
                    }
                    File.SetAttributes(sourceReport, fa);
                    // OpenOrCreate lets the designer start from an empty project when the template
                    // file does not yet exist.
                    prjList.Open(sourceReport, combit.ListLabel18.Dom.LlDomFileMode.OpenOrCreate, combit.ListLabel18.Dom.LlDomAccessMode.ReadWrite);

                    m_LL.AutoProjectFile = sourceReport;
                }
                else
                {
                    if (File.Exists(sourceReport))
                    {

                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                        {
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
                        }
                        // Print mode works on a copy, so the paper format and page number edits
                        // saved below do not change the source template.
                        File.Copy(sourceReport, destReport, true);
                        FileAttributes fa = File.GetAttributes(destReport);
                        if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            fa = fa & ~FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(destReport, fa);
                        prjList.Open(destReport, combit.ListLabel18.Dom.LlDomFileMode.Open, combit.ListLabel18.Dom.LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        // A missing template ends the run with false before any report is printed.
                        prjList.Dispose();
                        m_LL.Dispose();
                        return false;
                    }
                    m_LL.AutoProjectFile = destReport;
                }

                // The first region must exist; both the forced paper format and the paper format
                // are set from PaperA4.
                combit.ListLabel18.Dom.Region oRegion = prjList.Regions[0];
                if (m_generalPrintSettings.PaperA4 == false)
                    oRegion.ForcePaperFormat = "Letter";
                else
                    oRegion.ForcePaperFormat = "ISO A4";
                if (m_generalPrintSettings.PaperA4 == false)
                    oRegion.Paper.Format = "Letter";
                else
                    oRegion.Paper.Format = "ISO A4";

                combit.ListLabel18.Dom.CollectionObjectBases ReportObjects = prjList.Objects;
                if (designTemplate == false)
                {
                    // The drawings are sized from the first data row of "Table2" inside
                    // "Reportcontainer2"; if either object is missing the placeholder pictures
                    // remain.
                    combit.ListLabel18.Dom.ObjectReportContainer oTable2Container = (combit.ListLabel18.Dom.ObjectReportContainer)ReportObjects["Reportcontainer2"];
                    long Width = 0;
                    long Height = 0;

                    if (oTable2Container != null)
                    {
                        combit.ListLabel18.Dom.SubItemStaticTable oSubItm2Table1 = (combit.ListLabel18.Dom.SubItemStaticTable)oTable2Container.SubItems["Table2"];
                        if (oSubItm2Table1 != null)
                        {
                            // Fields 0 and 1 of that row are cast to drawing fields, so the
                            // template must keep drawing fields in both positions.
                            combit.ListLabel18.Dom.TableLineData oRow1 = oSubItm2Table1.Lines.Data[0];
                            combit.ListLabel18.Dom.TableFieldDrawing oField1Row1 = (combit.ListLabel18.Dom.TableFieldDrawing)oRow1.Fields[0];
                            // The field width is divided by 1000 before ConvertMMToPixel at 96
                            // DPI; a width of 50000 is passed as 50.
                            Width = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(oField1Row1.Width) / 1000f, 96);
                            Height = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(oField1Row1.Height) / 1000f, 96);
                            // One metafile builder, loaded once with this inspection, produces
                            // both drawings with opposite flag pairs.
                            ManholeMetafile otmpMHMetafile = new ManholeMetafile();
                            otmpMHMetafile.AddSingleManhole(m_generalPrintSettings.CommonUserDatabase, m_nodeinspID);
                            Metafile aMetaFile1 = otmpMHMetafile.CreateNodeInspectionDrawing(m_nodeinspID, Width, Height, false, true);
                            combit.ListLabel18.Dom.TableFieldDrawing oField2Row1 = (combit.ListLabel18.Dom.TableFieldDrawing)oRow1.Fields[1];
                            Width = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(oField2Row1.Width) / 1000f, 96);
                            Height = m_generalPrintSettings.ConvertMMToPixel(Convert.ToSingle(oField2Row1.Height) / 1000f, 96);
                            Metafile aMetaFile2 = otmpMHMetafile.CreateNodeInspectionDrawing(m_nodeinspID, Width, Height, true, false);
                            // if a metafile couldn't be created, the variable keeps the nothing icon
                            if (aMetaFile1 != null)
                            {
                                m_LL.Variables.Add("picAllObstacles", aMetaFile1);
                            }
                            if (aMetaFile2 != null)
                            {
                                m_LL.Variables.Add("picAllEntries", aMetaFile2);
                            }
                        }
                    }
                    // Runs only in print mode, after the drawings, on the project objects before
                    // saving.
                    m_LLMain.PrintPageNumber(ReportObjects, null);
                }

                // Saves the DOM edits to whichever file was opened: the source template in design
                // mode or the working copy in print mode.
                prjList.Save();
            }

            if (designTemplate)
            {
                try
                {
                    // The file dialog is skipped because AutoProjectFile was already set to the
                    // file just saved.
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "ListLabel Designer";

                    // Design mode opens the designer on the data and variables prepared above, and
                    // m_LL is disposed afterwards whether or not it fails.
                    m_LL.Design();
                }
                catch (combit.ListLabel18.ListLabelException)
                {
                    return false;

                }
                finally
                {
                    m_LL.Dispose();
                }
            }
            else
            {
                // The direct print branch and the preview branch both set the export target to
                // "PRV"; only the preview branch also sets a file, a path and quiet mode.
                if (createPreview == false)
                {
                        try
                        {
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportTarget, "PRV");
                            m_LL.Print();
                        }
                        catch (combit.ListLabel18.ListLabelException)
                        {
                            return false;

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
                    string outputPath = m_generalPrintSettings.OutputPreviewPath;

                    if (!Directory.Exists(outputPath))
                    {

                        Directory.CreateDirectory(outputPath);
                    }

                    // The preview file name carries the same random number as the working copy.
                    string previewFile = "PreviewFile" + rand + ".yll";

                    m_LL.AutoShowSelectFile = false;
                    m_LL.AutoShowPrintOptions = false;
                    // The export options write the preview to outputPath without dialogs or a
                    // progress box.
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportTarget, "PRV");
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportFile, previewFile);
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportPath, outputPath);
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.ExportQuiet, "");

                    m_LL.AutoBoxType = combit.ListLabel18.LlBoxType.None;
                    m_LL.Print();


                    // The finished preview file is reopened to count its pages; the static totals
                    // accumulate across every report run in the process, e.g. 4 earlier pages plus
                    // 3 here gives 7.
                    combit.ListLabel18.PreviewFile pf = new combit.ListLabel18.PreviewFile(System.IO.Path.Combine(outputPath, previewFile));
                    PrintSettings.previewPageNumber += pf.Count;
                    PrintSettings.previewFilesList.Add(pf.Filename);
                    PrintSettings.previewFilesListPerObject.Add(pf.Filename);
                    pf.Dispose();


                    }
                    finally
                    {
                        m_LL.Dispose();
                    }

                    // Temporary files are deleted only in the preview branch, after m_LL is
                    // disposed.
                    if (File.Exists(destReport))
                        File.Delete(destReport);
                    // Replace leaves the path unchanged when it does not contain ".rtf", so each
                    // check then tests the working copy path again.
                    if (File.Exists(destReport.Replace(".rtf", ".dfm")))
                        File.Delete(destReport.Replace(".rtf", ".dfm"));
                    if (File.Exists(destReport.Replace(".rtf", ".dbf")))
                        File.Delete(destReport.Replace(".rtf", ".dbf"));
                    if (File.Exists(destReport.Replace(".rtf", ".yll")))
                        File.Delete(destReport.Replace(".rtf", ".yll"));
                }
            }
            return true;
        }
    }
}
