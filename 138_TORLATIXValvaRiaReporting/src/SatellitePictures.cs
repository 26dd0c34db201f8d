/*
 * Builds and runs a ListLabel report for one section inspection, listing either its observation
 * media or the drawings attached to its section. GenerateReport is the entry point. It fills a
 * DataSet with PrepareDataSet or PrepareDrawingDataSet, depending on m_isDrawing, creates the
 * engine, and binds that DataSet with INSPECTION as the root table. It then adds contact and
 * setting variables through PrepareContacts and AddVariables. Outside design mode the chosen
 * template is copied to a key-prefixed file in the output folder; in design mode the source
 * template is opened directly. The paper format is set through the DOM and the file is saved, then
 * the method opens the designer, prints silently or exports a preview file, and deletes the
 * temporary files. The prepare step must run before binding, and PrepareContacts and AddVariables
 * need the engine that GenerateReport creates first.
 */
#region Using directives


using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Data;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Business;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;


#endregion
// //////////////////////////////////////////////////////////////

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// Each GenerateReport call rebuilds the engine, tables and DataSets held in these fields, so
    /// one instance prepares one report at a time.
    /// </summary>
    public class SatellitePictures : SectionPictures
    {
        /// <summary>
        /// Section primary key. It is taken from the loaded inspection's INS_Section_FK, is set to
        /// Guid.Empty when no inspection is found, and is a fresh random Guid for a placeholder
        /// design record. The drawing queries filter on it.
        /// </summary>
        private Guid m_lsID;

        /// <summary>
        /// Inspection primary key that every query here filters on; a value of Guid.Empty makes
        /// design mode create a placeholder record.
        /// </summary>
        Guid m_lsInspID;

        /// <summary>
        /// Template file name only; GenerateReport combines it with the source and output report
        /// folders.
        /// </summary>
        string m_reportFile;
        
		string m_URL;
		
        /// <summary>
        /// Selects the drawing data set and template handling instead of the observation-media data
        /// set.
        /// </summary>
        bool m_isDrawing;
        private LLMain m_LLMain;
        /// <summary>
        /// Engine instance owned by the current GenerateReport call and disposed on each of its
        /// exit paths after creation.
        /// </summary>
        private combit.ListLabel18.ListLabel m_LL;
        /// <summary>
        /// Filled with the joined project, section and inspection rows; it becomes the parent table
        /// of whichever DataSet is built.
        /// </summary>
        private DataTable m_tblLsInspection;
        private DataTable m_tblLsOBSMM;
        private DataSet m_dsLSOBSMM;
        private DataTable m_tblLsDrawing;
        private DataSet m_dsLsDrawing;


        /// <summary>
        /// Leaves the inspection id as Guid.Empty, so GenerateReport in design mode works on a
        /// generated placeholder section and inspection.
        /// </summary>
        public SatellitePictures()
        {
            
        }

        public SatellitePictures(Guid inspID, string reportFile, string sURL, bool isDrawing)
        {
            m_lsInspID = inspID;
            m_reportFile = reportFile;
			m_URL = sURL;
            m_isDrawing = isDrawing;
        }

        /// <summary>
        /// Loads the project, section and inspection, plus every media record of the inspection's
        /// observations, into m_dsLSOBSMM. It always returns true, so the failure check in
        /// GenerateReport never fires for this step.
        /// </summary>
        private bool PrepareDataSet(bool designTemplate = false)
        {

            
            PROJECT[] projects = GeneralPrintSettings.CommonUserDatabase.PROJECTS("PRJ_PK = '" + GeneralPrintSettings.ProjectID + "'", "", 0, 0);
            if (projects.Length == 0)
            {
                projects = new PROJECT[0];
            }

            SECINSP[] inspection = new SECINSP[0];
            SECTION[] sections = new SECTION[0];
            // In design mode with no inspection id, a section and an inspection are built in
            // memory with linked new Guids, so the join below still yields one row for the
            // designer to show fields against.
            if (designTemplate)
            {
                if (m_lsInspID == default(Guid))
                {
                    m_lsInspID = Guid.NewGuid();
                    m_lsID = Guid.NewGuid();

                    SECTION sec = new SECTION();

                    sec.OBJ_PK = m_lsID;
                    sec.OBJ_Project_FK = GeneralPrintSettings.ProjectID;

                    sections = new SECTION[] { sec };

                    SECINSP insp = new SECINSP();
                    insp.INS_PK = m_lsInspID;
                    insp.INS_Section_FK = m_lsID;

                    // Takes the first JOB record, if any, so the placeholder inspection carries
                    // that job's default section template reference.
                    JOB job = GeneralPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    if (job != null)
                    {
                        insp.INS_Template_REF = job.JOB_DefSectionTpl_REF;
                    }

                    inspection = new SECINSP[] { insp };
                }
                else
                {
                    // With a real id, the design path loads data the same way as the print path in
                    // the else branch below.
                    inspection = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK = '" + m_lsInspID + "'", "", 0, 0);
                    if (inspection.Length == 0)
                    {
                        // new Guid() is Guid.Empty, so the section query then filters on the empty
                        // key.
                        m_lsID = new Guid();
                        inspection = new SECINSP[0];
                    }
                    else
                        m_lsID = new Guid(inspection[0].INS_Section_FK.ToString());
                    sections = GeneralPrintSettings.Project.SECTIONS("OBJ_PK = '" + m_lsID + "'", null, 0, 0);

                    if (sections.Length == 0)
                    {
                        sections = new SECTION[0];
                    }
                }
            }
            else
            {
                inspection = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK = '" + m_lsInspID + "'", "", 0, 0);
                if (inspection.Length == 0)
                {
                    m_lsID = new Guid();
                    inspection = new SECINSP[0];
                }
                else
                    m_lsID = new Guid(inspection[0].INS_Section_FK.ToString());
                sections = GeneralPrintSettings.Project.SECTIONS("OBJ_PK = '" + m_lsID + "'", null, 0, 0);

                if (sections.Length == 0)
                {
                    sections = new SECTION[0];
                }
            }
          

            // The inner joins require project, section and inspection to match, so a missing
            // record at any level leaves m_tblLsInspection with no rows.
            var lsInspectionSer = from proj in projects
                                  join sec in sections on proj.PRJ_PK equals sec.OBJ_Project_FK
                                  join insp in inspection on sec.OBJ_PK equals insp.INS_Section_FK
                                  where insp.INS_PK == m_lsInspID
                                  select new { proj, sec, insp };

            // The extra "LS_" argument is given only here and not in the drawing variant.
            m_tblLsInspection = lsInspectionSer.CopyEntityObjectToDataTable("INSPECTION", "proj." + "PRJ_", "sec." + "OBJ_", "insp." + "INS_", "LS_");

            // Observations come back ordered by OBS_FromPosition, which sets the row order of the
            // media table built from them.
            SECOBS[] obss = GeneralPrintSettings.CommonUserDatabase.SECOBSS("OBS_Inspection_FK = '" + m_lsInspID + "'", "OBS_FromPosition", 0, 0);
            if (obss == null)
            {
                obss = new SECOBS[0];
            }


            // The "1 <> 2" filter matches every media record; the in-memory join below keeps only
            // those whose observation belongs to this inspection.
            SECOBSMM[] obsmmCmn = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("1 <> 2", "", 0, 0);
            if (obsmmCmn == null)
            {
                obsmmCmn = new SECOBSMM[0];
            }

            // One row per observation and media pair: an observation with three media yields three
            // rows, and one with none yields no row.
            var obsmmSer = from obs in obss
                           join obsmm in obsmmCmn on obs.OBS_PK equals obsmm.OMM_Observation_FK
                           where obs.OBS_Inspection_FK == m_lsInspID
                           select new { obs, obsmm };



            m_tblLsOBSMM = obsmmSer.CopyEntityObjectToDataTable("OBSMM", "obs." + "OBS_", "obsmm." + "OMM_");

            // Reads the first inspection row when the project, section and inspection join
            // produced one. Otherwise the prefix is left empty.
            string repairStr = m_tblLsInspection.Rows.Count == 0 ? "" : m_tblLsInspection.Rows[0]["INS_Reinspect"] + "/" + m_tblLsInspection.Rows[0]["INS_ReInspect_CNT"] + "/";

            // The loop writes into "comblpostimer", so the media table must contain that column.
            // Example: INS_Reinspect "1", INS_ReInspect_CNT "2", obs_NormCode "BAB" and
            // OMM_MediaType "0" give "1/2/BAB INS"; any other media type gives the suffix " KLR".
            for (int i = 0; i < m_tblLsOBSMM.Rows.Count; i++)
            {
                DataRow dr = m_tblLsOBSMM.Rows[i];
                dr["comblpostimer"] = repairStr + dr["obs_NormCode"] + (dr["OMM_MediaType"].ToString() == "0" ? " INS" : " KLR");
            }

            m_dsLSOBSMM = new DataSet();

            m_dsLSOBSMM.Tables.Add(m_tblLsInspection);
            m_dsLSOBSMM.Tables.Add(m_tblLsOBSMM);


            // Links media rows to their inspection row through INS_PK and OBS_Inspection_FK.
            // Passing false creates no constraints, so a child row without a matching parent does
            // not throw.
            m_dsLSOBSMM.Relations.Add("INS_OBSMM", m_tblLsInspection.Columns["INS_PK"], m_tblLsOBSMM.Columns["OBS_Inspection_FK"], false);

            // Stores the template columns on the shared settings object, where code outside this
            // class reads them.
            GeneralPrintSettings.LateralTemplateColumns = GeneralPrintSettings.GetTemplatePerObjectType(m_lsInspID, "SectionLateralTpl");



            return true;
        }
        /// <summary>
        /// Prepares and creates a dataset witch could be used for drawing preview and print
        /// </summary>
        /// <returns></returns>
        private bool PrepareDrawingDataSet(bool designTemplate = false)
        {
            PROJECT[] projects = GeneralPrintSettings.CommonUserDatabase.PROJECTS("PRJ_PK = '" + GeneralPrintSettings.ProjectID + "'", "", 0, 0);
            if (projects.Length == 0)
            {
                projects = new PROJECT[0];
            }

            SECINSP[] inspection = new SECINSP[0];
            SECTION[] sections = new SECTION[0];
            if (designTemplate)
            {
                if (m_lsInspID == default(Guid))
                {
                    m_lsInspID = Guid.NewGuid();
                    m_lsID = Guid.NewGuid();

                    SECTION sec = new SECTION();

                    sec.OBJ_PK = m_lsID;
                    sec.OBJ_Project_FK = GeneralPrintSettings.ProjectID;

                    sections = new SECTION[] { sec };

                    SECINSP insp = new SECINSP();
                    insp.INS_PK = m_lsInspID;
                    insp.INS_Section_FK = m_lsID;

                    JOB job = GeneralPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    if (job != null)
                    {
                        insp.INS_Template_REF = job.JOB_DefSectionTpl_REF;
                    }
                    inspection = new SECINSP[] { insp };

                }
                else
                {
                    inspection = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK = '" + m_lsInspID + "'", "", 0, 0);
                    if (inspection.Length == 0)
                    {
                        m_lsID = new Guid();
                        inspection = new SECINSP[0];
                    }
                    else
                        m_lsID = new Guid(inspection[0].INS_Section_FK.ToString());
                    sections = GeneralPrintSettings.Project.SECTIONS("OBJ_PK = '" + m_lsID + "'", null, 0, 0);

                    if (sections.Length == 0)
                    {
                        sections = new SECTION[0];
                    }
                }
            }
            else
            {
                inspection = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK = '" + m_lsInspID + "'", "", 0, 0);
                if (inspection.Length == 0)
                {
                    m_lsID = new Guid();
                    inspection = new SECINSP[0];
                }
                else
                    m_lsID = new Guid(inspection[0].INS_Section_FK.ToString());
                sections = GeneralPrintSettings.Project.SECTIONS("OBJ_PK = '" + m_lsID + "'", null, 0, 0);

                if (sections.Length == 0)
                {
                    sections = new SECTION[0];
                }
            }

            var lsInspectionSer = from proj in projects
                                  join sec in sections on proj.PRJ_PK equals sec.OBJ_Project_FK
                                  join insp in inspection on sec.OBJ_PK equals insp.INS_Section_FK
                                  where insp.INS_PK == m_lsInspID
                                  select new { proj, sec, insp };

            m_tblLsInspection = lsInspectionSer.CopyEntityObjectToDataTable("INSPECTION", "proj." + "PRJ_", "sec." + "OBJ_", "insp." + "INS_");

            // Document links are looked up by the table directory registered under this key and by
            // the section id m_lsID, not by the inspection id.
            Guid tableDir_FK = GeneralPrintSettings.CommonSystemDatabase.FindTableDirByKey("SectionLateralTpl").Data.TDIR_PK;

            DOCUX[] docus = GeneralPrintSettings.CommonUserDatabase.DOCUXS("DX_TableDir_REF = '" + tableDir_FK + "' AND DX_Record_REF = '" + m_lsID + "'", "", 0, 0);
            if (docus == null)
            {
                docus = new DOCUX[0];
            }


            // Loads every document; the join then keeps those linked to this section whose
            // DOC_Type is exactly "DRAWING".
            DOCU[] docsCmn = GeneralPrintSettings.CommonUserDatabase.DOCUS("1 <> 2", "", 0, 0);
            if (docsCmn == null)
            {
                docsCmn = new DOCU[0];
            }

            var docusSer = from x in docus
                           join doc in docsCmn on x.DX_Docu_FK equals doc.DOC_PK
                           where doc.DOC_Type == "DRAWING" && x.DX_Record_REF == m_lsID
                           select new { x, doc };



            // The tables are added to a new DataSet here, so m_tblLsInspection belongs to the
            // DataSet of the last prepare call.
            m_tblLsDrawing = docusSer.CopyEntityObjectToDataTable("DRAWINGS", "x.", "doc.");


            m_dsLsDrawing = new DataSet();

            m_dsLsDrawing.Tables.Add(m_tblLsInspection);
            m_dsLsDrawing.Tables.Add(m_tblLsDrawing);


            // Drawing rows hang off the inspection's section through DX_Record_REF, which holds the
            // section id. Constraints are off, so rows that do not match are kept without error.
            m_dsLsDrawing.Relations.Add("INS_DRAWING", m_tblLsInspection.Columns["OBJ_PK"], m_tblLsDrawing.Columns["DX_Record_REF"], false);

            // Same shared template-column assignment as in PrepareDataSet, keyed by the inspection
            // id.
            GeneralPrintSettings.LateralTemplateColumns = GeneralPrintSettings.GetTemplatePerObjectType(m_lsInspID, "SectionLateralTpl");

            return true;
        }



        /// <summary>
        /// Adds one set of variables for each of the owner, contractor and supplier roles. It
        /// returns true whatever it finds.
        /// </summary>
        private bool PrepareContacts()
        {
            // For contact fields

            string label = "";
            string prefix = "";
            // The three passes pair a label key, used for the link lookup and for
            // GetContactHeader, with a prefix used in the variable names.
            for (int k = 0; k < 3; k++)
            {
                switch (k)
                {
                    case 0:
                        label = "Label_OwnerUse";
                        prefix = "OwnerUse";
                        break;

                    case 1:
                        label = "Label_ContractorUse";
                        prefix = "ContractorUse";
                        break;

                    case 2:
                        label = "Label_SupplierUse";
                        prefix = "SupplierUse";
                        break;
                }

                System.Data.DataTable dt = new System.Data.DataTable();
                PARTICIPANT[] arParticipants = new PARTICIPANT[0];
               
                // Finds at most one participant link for this inspection whose table-directory
                // field equals the role's label string.
                SECPX[] arSecPX = GeneralPrintSettings.CommonUserDatabase.SECPXS("OPX_Parent_REF = '" + m_lsInspID +
                    "' AND OPX_TableDir_REF = '" + label + "'", "", 0, 1);




                // When no link exists, arParticipants stays empty and GetContactHeader gets an
                // empty array.
                if (arSecPX.Length > 0)
                {
                    SECPX secPX = arSecPX[0];
                    // If several participant versions match, sorting on PAR_KeyLatest descending
                    // with a limit of 1 picks the highest key.
                    arParticipants = GeneralPrintSettings.CommonUserDatabase.PARTICIPANTS("PAR_PK = '" + secPX.OPX_Participant_REF + "'", "PAR_KeyLatest DESC", 0, 1);
                }


                dt = GeneralPrintSettings.GetContactHeader(label, prefix, arParticipants);

                if (dt != null)
                {
                    // Each column becomes a variable such as "OwnerUse_pax_contacts_Name" for
                    // prefix OwnerUse and column Name. Only the first row is used.
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            m_LL.Variables.Add(prefix + "_pax_contacts_" + dt.Columns[i].ColumnName, dt.Rows[0][i].ToString());
                        }
                    }
                    else
                    {
                        // Without a row, the same names are registered with empty values, so they
                        // exist whether or not a participant is linked.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            m_LL.Variables.Add(prefix + "_pax_contacts_" + dt.Columns[i].ColumnName, "");
                        }
                    }
                }
                else
                {
                    for (int i = 0; dt != null && i < dt.Columns.Count; i++)
                    {
                        m_LL.Variables.Add(prefix + "_pax_contacts_" + dt.Columns[i].ColumnName, "");
                    }
                }

            }

            return true;
        }
        /// <summary>
        /// Adds variables from the section print options, the paper size, the two logo folders and
        /// the demo flag.
        /// </summary>
        private void AddVariables()
        {
            m_LL.Variables.Add("page_center_column", SecPrintOptions.printPictureName);
            m_LL.Variables.Add("길이방향투영도", SecPrintOptions.printObsremarks);

            // isA3 is the inverse of PaperA4, matching the paper format that GenerateReport sets
            // on the template region.
            if (!GeneralPrintSettings.PaperA4)
                m_LL.Variables.Add("isA3", true);
            else
                m_LL.Variables.Add("isA3", false);


            // Each logo path is a root folder with "Images\Logos" appended, one for the shared
            // data root and one for the project root.
            m_LL.Variables.Add("userCommonSysDir", System.IO.Path.Combine(GeneralPrintSettings.CommonDataRoot, "Images", "Logos"));
            m_LL.Variables.Add("userProjectSysDir", System.IO.Path.Combine(GeneralPrintSettings.ProjectRootFolder, "Images", "Logos"));

            m_LL.Variables.Add("isDemo", GeneralPrintSettings.IsDemoMode);
        }

        /// <summary>
        /// Builds a ReportPicture for every media record of type '1' found for each row of tblObs.
        /// Each picture copies its file data and takes distance, remark and timecode from the row
        /// it came from. The table needs OBS_PK, OBS_NormPosition, OBS_Remark and OMM_RecTimecode
        /// columns.
        /// </summary>
        private List<ReportPicture> GetPictures(DataTable tblObs)
        {
            List<ReportPicture> reportPictures = new List<ReportPicture>();

            for (int i = 0; i < tblObs.Rows.Count; i++)
            {
                // Parsing the key through ToString and the Guid constructor throws a
                // FormatException on a null or non-Guid value.
                Guid obs_pk = new Guid(tblObs.Rows[i]["OBS_PK"].ToString());

                // Media are queried again for each row, so one observation with two matching media
                // adds two pictures with the same observation text.
                LSOBSMM[] pictures = GeneralPrintSettings.CommonUserDatabase.LSOBSMMS("OMM_Observation_FK = '" + obs_pk + "' AND OMM_MediaType = '1'", "", 0, 0);

                foreach (LSOBSMM lsomm in pictures)
                {

                    ReportPicture pic = new ReportPicture();

                    LsObsMM omm = GeneralPrintSettings.CommonUserDatabase.Cast(lsomm);

                    pic.ID = omm.Data.OMM_PK;
                    pic.FilePath = omm.Data.OMM_FilePath;
                    pic.FileName = omm.Data.OMM_FileName;
                    pic.FileType = omm.Data.OMM_FileType;
                    // Convert.ToDecimal throws InvalidCastException on a DBNull position.
                    pic.ObsDistance = Convert.ToDecimal(tblObs.Rows[i]["OBS_NormPosition"]);
                    pic.ObsText = tblObs.Rows[i]["OBS_Remark"].ToString();
                    pic.ObsTimecode = tblObs.Rows[i]["OMM_RecTimecode"].ToString();

                    reportPictures.Add(pic);
                }
            }
            return reportPictures;

        }

        /// <summary>
        /// When m_isDrawing is set, gathers the file data of each DRAWING document linked to the
        /// section under the "LSCHD" table directory; otherwise it returns an empty list.
        /// </summary>
        private List<ReportPicture> GetDrawings()
        {
            List<ReportPicture> reportPictures = new List<ReportPicture>();

            if (m_isDrawing)
            {
                Guid tableDir_FK = GeneralPrintSettings.CommonSystemDatabase.FindTableDirByKey("LSCHD").Data.TDIR_PK;

                DOCUX[] docus = GeneralPrintSettings.CommonUserDatabase.DOCUXS("DX_TableDir_REF = '" + tableDir_FK + "' AND DX_Record_REF = '" + m_lsID + "'", "", 0, 0);

                foreach (DOCUX docux in docus)
                {
                    // Each link loads its document separately by primary key. The type check is an
                    // exact, case-sensitive string comparison.
                    Docu docu = GeneralPrintSettings.CommonUserDatabase.FindDocuByPK(docux.DX_Docu_FK);

                    if (docu.Data.DOC_Type == "DRAWING")
                    {
                        ReportPicture pic = new ReportPicture();

                        pic.FilePath = docu.Data.DOC_FilePath;
                        pic.FileName = docu.Data.DOC_FileName;
                        pic.FileType = docu.Data.DOC_FileType;
                      

                        reportPictures.Add(pic);
                    }
                }
               
            }
            return reportPictures;    
        }
        
		
		 /// <summary>
		 /// Returns false when the template file is missing or a silent print throws
		 /// ListLabelException; design and preview runs otherwise return true.
		 /// </summary>
		 public override bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            // If we want to handle units Cm/Mm. Currently we have always mm
            SetPrintingOptions(true);

            // To create the dataset that will bind to a ListLabel variable
            if (m_isDrawing)
            {
                // The prepare step must run before the engine is created, because binding below
                // reads the DataSet field that it fills.
                if (!PrepareDrawingDataSet(designTemplate))
                {
                    return false;
                }
            }
            else
            {
                if (!PrepareDataSet(designTemplate))
                {
                    return false;
                }
            }

            // A new engine is created on each call and disposed before each return that follows
            // this point.
            m_LLMain = new LLMain(GeneralPrintSettings);
            m_LL = m_LLMain.LL;

            // Set Data for printer.

            if (m_isDrawing)
            {
                // Both DataSets are bound with INSPECTION as the root table, the name given to the
                // parent table in each prepare method.
                m_LL.SetDataBinding(m_dsLsDrawing, "INSPECTION");
            }
            else
            {
                m_LL.SetDataBinding(m_dsLSOBSMM, "INSPECTION");
            }
            // Set AutoMasterMode to the value "1"
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;

            // For contact fields
            PrepareContacts();

            // Add logo variables
            AddVariables();

            // Added after the contact and setting variables.
            m_LL.Variables.Add("Title", reportTitle);

            string reporttemplate = ""; // Path of report template filw
            string reportpath = ""; // New path of report template

            // The random key prefixes the temporary template copy and the preview export name, so
            // repeated runs in one folder get distinct file names.
            Int32 key = PrintSettings.rand.Next();

            int pagecnt = 0;

            // The DOM object edits the template file opened below; its changes reach the engine
            // only through the Save call and AutoProjectFile.
            using (combit.ListLabel18.Dom.ProjectList l = new combit.ListLabel18.Dom.ProjectList(m_LL))
            {
                if (designTemplate)
                {
                    // Design mode edits the source template itself; the key-prefixed path is built
                    // but not opened here.
                    reporttemplate = System.IO.Path.Combine(GeneralPrintSettings.SourceReportPath, m_reportFile);
                    reportpath = System.IO.Path.Combine(GeneralPrintSettings.OutputReportPath, key + "_" + m_reportFile);
                }
                else
                {
                    // Print and preview use a per-standard template named "<standard>_<report
                    // file>". Example: standard "ABC" with report file "Lateral.lsr" opens
                    // "ABC_Lateral.lsr". An empty standard name falls back to the default lateral
                    // standard.
                    string standardName = GeneralPrintSettings.GetStandardName(m_lsInspID, "LATERAL");
                    if (standardName.Equals(""))
                    {
                        standardName = GeneralPrintSettings.GetDefaultLATStandard();
                    }

                    reporttemplate = System.IO.Path.Combine(GeneralPrintSettings.SourceReportPath, standardName + "_" + m_reportFile);
                    reportpath = System.IO.Path.Combine(GeneralPrintSettings.OutputReportPath, key + "_" + m_reportFile);
                }

                FileInfo fi1 = new FileInfo(reporttemplate);

                // FileInfo.Name keeps only the file name, so the property receives
                // "ABC_Lateral.lsr" rather than the full path.
                ReportTemplateFullPath = fi1.Name;

                if (designTemplate)
                {
                    // File gets changed if it is readonly for xmldocument shema check
                    FileAttributes attribute1 = File.GetAttributes(reporttemplate);
                    // Clearing the read-only bit lets the DOM open the file with ReadWrite access
                    // and save it back.
                    if ((attribute1 & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attribute1 &= ~FileAttributes.ReadOnly;
                    }

                    File.SetAttributes(reporttemplate, attribute1);

                    l.Open(reporttemplate, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);

                    // Points the designer at the same file the DOM saves, so the paper format set
                    // below is what the designer shows.
                    m_LL.AutoProjectFile = reporttemplate;
                }
                else
                {
                    // Without the template on disk there is nothing to print, so both objects are
                    // disposed and the method reports failure.
                    if (File.Exists(reporttemplate))
                    {
                        if (!Directory.Exists(GeneralPrintSettings.OutputReportPath))
                        {
                            Directory.CreateDirectory(GeneralPrintSettings.OutputReportPath);
                        }

                        // Overwrites any existing copy with the same key. The copy may keep the
                        // source's read-only bit, which is cleared next.
                        File.Copy(reporttemplate, reportpath, true);

                        FileAttributes attribute1 = File.GetAttributes(reportpath);
                        if ((attribute1 & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            attribute1 &= ~FileAttributes.ReadOnly;
                        }

                        File.SetAttributes(reportpath, attribute1);

                        l.Open(reportpath, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        l.Dispose();
                        this.m_LL.Dispose();
                        return false;
                    }

                    m_LL.AutoProjectFile = reportpath;
                }

                // Setting paper format
                Region rg = l.Regions[0];
                rg.ForcePaperFormat = "create";
                if (!GeneralPrintSettings.PaperA4)
                    rg.Paper.Format = "A3";
                else
                   rg.Paper.Format = "A4";

                // Get Objects from report template
                CollectionObjectBases co = l.Objects;

                // Calculating number of report pages for page distribution
                if (!designTemplate)
                {
                    // The page count is the row count of the bound child table. It only gates the
                    // preview branch, so a report with no media or drawing rows exports no
                    // preview.
                    if (!m_isDrawing)
                    {
                        pagecnt = m_tblLsOBSMM.Rows.Count;
                    }
                    else
                    {
                        pagecnt = m_tblLsDrawing.Rows.Count;
                    }

                    // Prints page number and next observation timecode
                    m_LLMain.PrintPageNumber(co, null);
                }

                // Saving writes the paper format and page-number changes into the file that
                // AutoProjectFile points to. In design mode this is the source template.
                l.Save();

            }
            if (designTemplate)
            {
                // Designer errors of type ListLabelException are swallowed, so design mode still
                // returns true.
                try
                {
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "Lateral Standard";
                    m_LL.Design();
                }
                catch (ListLabelException)
                {
                }
                finally
                {
                    m_LL.Dispose();
                }
            }
            else
            {
                if (!createPreview)
                {

                    try
                    {
                        // Suppressing the file dialog, print options and export messages makes the
                        // print run without dialogs.
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "yes");

                        m_LL.Print();
                    }
                    catch (ListLabelException)
                    {
                        return false;
                    }
                    finally
                    {
                        // The finally block also runs on the false return above, so the temp
                        // template copy is removed either way.
                        m_LL.Dispose();	// Clean instance

                        // Clean temp files from output report folder
                        if (File.Exists(reportpath)) { File.Delete(reportpath); }
                        // The companion names come from replacing the template's extension.
                        // Example: "42_Lateral.lsr" gives "42_Lateral.lst", "42_Lateral.lstx" and
                        // "42_Lateral.lsdx". A path without ".lsr" maps to itself, and these
                        // checks then find nothing.
                        if (File.Exists(reportpath.Replace(".lsr", ".lst"))) { File.Delete(reportpath.Replace(".lsr", ".lst")); }
                        if (File.Exists(reportpath.Replace(".lsr", ".lstx"))) { File.Delete(reportpath.Replace(".lsr", ".lstx")); }
                        if (File.Exists(reportpath.Replace(".lsr", ".lsdx"))) { File.Delete(reportpath.Replace(".lsr", ".lsdx")); }
                    }


                }
                else
                {
                    // This block has no catch, so a ListLabelException from Print leaves the
                    // method after the engine is disposed and before the temp file cleanup below.
                    try
                    {
                        if (pagecnt > 0)
                        {

                            string path2 = GeneralPrintSettings.OutputPreviewPath;
                            if (!Directory.Exists(path2))
                            {
                                Directory.CreateDirectory(path2);
                            }

                            string outputpath2 = "";

                            m_LL.AutoShowSelectFile = false;
                            m_LL.AutoShowPrintOptions = false;
                            m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "yes");

                            if (!m_isDrawing)
                            {
                                // Observation reports are exported as SectionA4 when
                                // printNoOfPictures is 2 and as SectionA3 otherwise; drawing
                                // reports always use DrawingA3. Each name carries the run's random
                                // key.
                                if (SecPrintOptions.printNoOfPictures == 2)
                                {
                                    outputpath2 = "SectionA4_" + key + ".lsr";
                                    m_LL.ExportOptions.Add(LlExportOption.ExportFile, outputpath2);
                                }
                                else
                                {
                                    outputpath2 = "SectionA3_" + key + ".lsr";
                                    m_LL.ExportOptions.Add(LlExportOption.ExportFile, outputpath2);
                                }
                            }
                            else
                            {
                                outputpath2 = "DrawingA3_" + key + ".lsr";
                                m_LL.ExportOptions.Add(LlExportOption.ExportFile, outputpath2);
                            }

                            m_LL.ExportOptions.Add(LlExportOption.ExportPath, path2);
                            m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "0");


                            // Suppresses the engine's progress box during the export.
                            m_LL.AutoBoxType = LlBoxType.None;
                            m_LL.Print();
                            // The exported preview is opened to read its page count, which is
                            // added to the shared running total. Its file name is appended to both
                            // shared preview lists.
                            PreviewFile pv = new PreviewFile(System.IO.Path.Combine(path2, outputpath2));
                            PrintSettings.previewPageNumber += pv.Count;
                            PrintSettings.previewFilesList.Add(pv.Filename);
                            PrintSettings.previewFilesListPerObject.Add(pv.Filename);
                            pv.Dispose();
                        }
                    }
                    finally
                    {
                        m_LL.Dispose();	// Clean instance
                    }

                    // Clean temp files from output report folder
                    if (File.Exists(reportpath))
                    {
                        File.Delete(reportpath);
                    }

                    if (File.Exists(reportpath.Replace(".lsr", ".lst"))) { File.Delete(reportpath.Replace(".lsr", ".lst")); }
                    if (File.Exists(reportpath.Replace(".lsr", ".lstx"))) { File.Delete(reportpath.Replace(".lsr", ".lstx")); }
                    if (File.Exists(reportpath.Replace(".lsr", ".lsdx"))) { File.Delete(reportpath.Replace(".lsr", ".lsdx")); }
                }

            }

            return true;
        }
    }
}
