/*
 * Gathers one inspection's data into ADO.NET tables and prints it through a List & Label template,
 * either as observation pictures or as the drawings attached to the inspection's section.
 * GenerateReport drives everything in a fixed order: it sets the print options, fills the tables
 * with PrepareDataSet or PrepareDrawingDataSet, creates the List & Label engine, binds the
 * DataSet, and registers contact and option variables. It then copies or opens the template,
 * adjusts its paper format through the DOM, and opens the designer, prints, or writes a preview
 * file. The prepare methods, PrepareContacts and AddVariables share instance fields, so they
 * depend on that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using combit.ListLabel18;
using combit.ListLabel18.Dom;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// GeneralPrintSettings must be assigned before any other member is used. Every method reads
    /// its databases, paths, paper size and options from it without checking for null.
    /// </summary>
    public class SectionPictures
    {
        #region ************** class ReportPicture  ****************

        /// <summary>
        /// Carries one picture or drawing file for printing. GetPictures fills every property
        /// except FileNo, while GetDrawings sets only the path, name and type.
        /// </summary>
        protected class ReportPicture
        {
            #region ********* Properties  ********

            public Guid  ID { get; set; }
            public int  FileNo { get; set; }
            public string  FileName { get; set; }
            public string  FilePath { get; set; }
            public string  FileType { get; set; }
            public decimal  ObsDistance { get; set; }
            public string  ObsText { get; set; }
            public string  ObsTimecode { get; set; }
            #endregion

            //**************** Constructor ********************
            public ReportPicture()
            {
            }
        }

        #endregion

        #region ************ struct PrintOptions  *************

        /// <summary>
        /// Because this is a struct, reading SecPrintOptions returns a copy. Changing a field
        /// through that property leaves m_printOptions as it was, so SetPrintingOptions writes to
        /// the field directly.
        /// </summary>
        protected struct PrintOptions
        {
            public bool  printA4;
            /// <summary>
            /// In preview mode the value 2 selects the "PreviewTwoPerPage" file name, and any other
            /// value selects "PreviewOnePerPage".
            /// </summary>
            public int  printNoOfPictures;
            public bool  printObsremarks;
            public bool  printPictureName;
        }

        #endregion

        #region *************** Properties  ******************
        public PrintSettings GeneralPrintSettings
        {
            get { return m_generalPrintSettings; }
            set { m_generalPrintSettings = value; }
        }
        /// <summary>
        /// GenerateReport sets this to FileInfo.Name of the source template, which is the bare file
        /// name without its directory.
        /// </summary>
        public string ReportTemplateFullPath
        {
            get { return m_reportTemplateFullPath; }
            set { m_reportTemplateFullPath = value; }
        }

        PrintSettings m_generalPrintSettings;
        /// <summary>
        /// Returns and replaces the whole struct value; see the note on PrintOptions.
        /// </summary>
        protected PrintOptions SecPrintOptions
        {
            get { return m_printOptions; }
            set { m_printOptions = value; }
        }

        #endregion

        #region *************** Data fields  *****************

        /// <summary>
        /// Derived from the inspection row in the prepare methods. It is Guid.Empty when no
        /// inspection row is found, and a new Guid when design mode creates placeholder records.
        /// </summary>
        Guid m_secID;
        /// <summary>
        /// In design mode an empty value is replaced by a new Guid, so later steps of the same call
        /// use that generated id.
        /// </summary>
        Guid m_inspID;
        /// <summary>
        /// A bare template file name. GenerateReport prefixes it with the standard name for the
        /// source file and with a random number for the working copy.
        /// </summary>
        String m_reportFile;
        String m_URL;
        String m_reportTemplateFullPath;
        /// <summary>
        /// Chooses between the drawing data path and the observation picture path in
        /// GenerateReport, and gates GetDrawings.
        /// </summary>
        bool m_isDrawing;

        /// <summary>
        /// Created anew on each GenerateReport call. m_LL is taken from it, and every branch of
        /// GenerateReport disposes m_LL before returning.
        /// </summary>
        LLMain m_LLMain;
        ListLabel m_LL;
        /// <summary>
        /// Shared by both prepare methods. It is rebuilt on each call and added to whichever
        /// DataSet that method creates.
        /// </summary>
        System.Data.DataTable m_tblSectionInspection;
        System.Data.DataTable m_tblOBSMM;
        System.Data.DataTable m_tblSecDrawing;
        System.Data.DataSet m_dsOBSMM;
        System.Data.DataSet m_dsDrawing;
        PrintOptions  m_printOptions;

        #endregion

        // ****************** Constructor ********************
        public SectionPictures()
        {
        }
        /// <summary>
        /// Stores the inspection to report on, the template file name and the mode.
        /// GeneralPrintSettings still has to be set separately.
        /// </summary>
        public SectionPictures(Guid inspID, string reportFile, string sURL, bool isDrawing)
        {
            m_inspID = inspID;
            m_reportFile = reportFile;
            m_URL = sURL;
            m_isDrawing = isDrawing;
        }

        // ****************** Methods  ***********************

        #region ************** Function PrepareDataSet  ****************

        /// <summary>
        /// Determine the Observation / Image print settings and creates all dataviews needed in printing.
        /// </summary>
        /// <returns>true...OK, false..error</returns>
        bool PrepareDataSet(bool designTemplate = false)
        {
            // Special Queries for sql-server
            PROJECT[] PrjList = m_generalPrintSettings.CommonUserDatabase.PROJECTS("Where PRJ_PK = '" + m_generalPrintSettings.ProjectID + "'", "", 0, 0);

            // An empty project result is replaced by a fresh empty array, so the joins below
            // simply yield no rows.
            if (PrjList.Length == 0)
            {
                PrjList = new PROJECT[0];
            }

            // Empty defaults keep the joins valid when neither the design branch nor the query
            // branch supplies records.
            SECINSP[] RealSecInspList = new SECINSP[0];
            SECTION[] ExternInspList = new SECTION[0];
            bool templateRecordsCreated = false;

            // In design mode without an inspection, one section and one inspection are built only
            // in these local arrays. This gives the designer a single joined row to show field
            // names from.
            if (designTemplate)
            {
                // With design mode and an existing inspection id, no placeholders are made and the
                // normal database queries below run.
                if (m_inspID  == Guid.Empty)
                {
                    m_inspID = Guid.NewGuid();
                    m_secID = Guid.NewGuid();

                    SECTION sec = new SECTION();
                    sec.OBJ_PK = m_secID;
                    sec.OBJ_Project_FK = m_generalPrintSettings.ProjectID;
                    ExternInspList = new SECTION[] { sec };

                    SECINSP sin = new SECINSP();
                    sin.INS_PK = m_inspID;
                    sin.INS_Section_FK = m_secID;
                    // The template reference comes from the first JOB row. If there is none,
                    // INS_Template_REF keeps its default value.
                    JOB job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    if (job != null)
                    {
                        sin.INS_Template_REF = job.JOB_DefSectionTpl_REF;
                    }
                    RealSecInspList = new SECINSP[] { sin };
                    templateRecordsCreated = true;
                }
            }

            // Normal path: look up the inspection, derive its section id, then look up that
            // section in the current project.
            if (!templateRecordsCreated)
            {
                RealSecInspList = m_generalPrintSettings.CommonUserDatabase.SECINSPS("Where INS_PK = '" + m_inspID + "'", "", 0, 0);

                // With no inspection found, m_secID becomes Guid.Empty, so the section query
                // searches for the empty id.
                if (RealSecInspList.Length == 0)
                {
                    m_secID = Guid.Empty;
                    RealSecInspList = new SECINSP[0];
                }
                else
                {
                    // Only the first inspection row is used to pick the section.
                    this.m_secID = new Guid(RealSecInspList[0].INS_Section_FK.ToString());
                }

                // Sections are read from the Project object rather than from CommonUserDatabase
                // like the other queries.
                ExternInspList = m_generalPrintSettings.Project.SECTIONS("Where OBJ_PK = '" + m_secID + "'", null, 0, 0);

                if (ExternInspList == null)
                {
                    ExternInspList = new SECTION[0];
                }
            }

            // Chains project to section to inspection. For example, one project, one matching
            // section and one matching inspection give one row; an empty list at any step gives
            // none.
            var join1 = from proj in PrjList join sec in ExternInspList on proj.PRJ_PK equals sec.OBJ_Project_FK
                       select new { proj, sec };
            var join2 = from c in join1 join insp in RealSecInspList on c.sec.OBJ_PK equals insp.INS_Section_FK where insp.INS_PK == m_inspID select new { c.proj, c.sec, insp };

            // The three joined entities become columns of a table named "SectionInspection", which
            // the relation and SetDataBinding below refer to by name.
            this.m_tblSectionInspection = join2.CopyEntityObjectToDataTable("SectionInspection", "_0", "_1", "_2");


            // Observations come back sorted by OBS_Distance, and that order carries through the
            // in-memory join into the picture table.
            TORLATIX.ValvaRia.Data.EF.SECOBS[] OBSList = m_generalPrintSettings.CommonUserDatabase.SECOBSS("Where OBS_Inspection_FK ='" + m_inspID + "'", "OBS_Distance", 0, 0);
            if (OBSList == null) OBSList = new SECOBS[0];

            // All media rows are loaded without a filter. The join with the inspection's
            // observations then keeps only the media belonging to them.
            TORLATIX.ValvaRia.Data.EF.SECOBSMM[] OBSMMList = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS("", "", 0, 0);
            if (OBSMMList == null) OBSMMList = new SECOBSMM[0];

            // One result row per observation and media pair, so an observation with three media
            // files yields three rows.
            var join3 = from obs in OBSList join obsmm in OBSMMList on obs.OBS_PK equals obsmm.OMM_Observation_FK
                       select new { obs, obsmm };
            var join4 = from c in join3 where c.obs.OBS_Inspection_FK == m_inspID select new { c.obs, c.obsmm };

            this.m_tblOBSMM = join4.CopyEntityObjectToDataTable("ObservationMM", "_0", "_1");

            //**add picture name
            string strPicName = m_tblSectionInspection.Rows.Count > 0 ? m_tblSectionInspection.Rows[0]["OBJ_Number"] + "_" + m_tblSectionInspection.Rows[0]["OBJ_Unit"] + "_" : "";
            // Builds a file name for each media row. For example, OBJ_Number "S12", OBJ_Unit "A",
            // OBS_Number "3" and OMM_MasterMode "1" give "S12_A_3Thumb"; any other mode gives
            // "S12_A_3Pic". Without a section row the "S12_A_" prefix is empty.
            for (int i = 0; i < m_tblOBSMM.Rows.Count; i++)
            {
                DataRow dr = m_tblOBSMM.Rows[i];
                // Writes into the "_500_OMM_FileName" column, which must exist in the table
                // created by CopyEntityObjectToDataTable.
                dr["_500_OMM_FileName"] = strPicName + dr["OBS_Number"] + ((dr["OMM_MasterMode"].ToString() == "1") ? "Thumb" : "Pic");
            }

            // A DataTable can belong to only one DataSet. A fresh DataSet is built each time,
            // holding the tables just created.
            this.m_dsOBSMM = new System.Data.DataSet();
            m_dsOBSMM.Tables.Add(m_tblSectionInspection);
            m_dsOBSMM.Tables.Add(m_tblOBSMM);
            // The relation links the inspection to its media rows for List & Label's table
            // hierarchy. Passing false creates no constraints, so child rows without a matching
            // parent do not raise an error.
            m_dsOBSMM.Relations.Add(new System.Data.DataRelation("Inspection2Observation", m_tblSectionInspection.Columns["INS_PK"], m_tblOBSMM.Columns["OBS_Inspection_FK"], false));

            // read Stylesheet Columns
            m_generalPrintSettings.SectionTemplateColumns = m_generalPrintSettings.GetTemplatePerObjectType(m_inspID, "TORLATIX.ValvaRia.Business.SecInspection[]");

            // Returns true on every path; failures surface as exceptions from the queries instead.
            return true;
        }
        #endregion

        #region ************** Function PrepareDrawingDataSet  ****************


        /// <summary>
        /// Determines the drawing and creates all dataviews needed in printing
        /// </summary>
        /// <returns>true...OK, false..error</returns>
        bool PrepareDrawingDataSet(bool designTemplate = false)
        {
            //check validity of database connections
            PROJECT[] PrjList = m_generalPrintSettings.CommonUserDatabase.PROJECTS("Where PRJ_PK = '" + m_generalPrintSettings.ProjectID + "'", "", 0, 0);
            // This is the only false result of the method: GenerateReport stops when the project
            // query returns null. An empty array continues and produces empty joins.
            if (PrjList == null) return false;

            SECINSP[] RealSecInspList = new SECINSP[0];
            SECTION[] ExternInspList = new SECTION[0];
            bool templateRecordsCreated = false;

            // Same placeholder records as in PrepareDataSet, so the designer has one section and
            // inspection row to bind.
            if (designTemplate)
            {
                if (m_inspID == Guid.Empty)
                {
                    m_inspID = Guid.NewGuid();
                    m_secID = Guid.NewGuid();

                    SECTION sec = new SECTION();
                    sec.OBJ_PK = m_secID;
                    sec.OBJ_Project_FK = m_generalPrintSettings.ProjectID;
                    ExternInspList = new SECTION[] { sec };

                    SECINSP sin = new SECINSP();
                    sin.INS_PK = m_inspID;
                    sin.INS_Section_FK = m_secID;
                    JOB job = m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    if (job != null)
                    {
                        sin.INS_Template_REF = job.JOB_DefSectionTpl_REF;
                    }
                    RealSecInspList = new SECINSP[] { sin };
                    templateRecordsCreated = true;
                }
            }

            // Normal path: inspection, then its section id, then the section within the project.
            if (!templateRecordsCreated)
            {
                // Special Queries for sql-server
                RealSecInspList = m_generalPrintSettings.CommonUserDatabase.SECINSPS("Where INS_PK = '" + m_inspID + "'", "", 0, 0);
                // No inspection found means m_secID becomes Guid.Empty, and the section and
                // drawing queries search for the empty id.
                if (RealSecInspList.Length == 0)
                {
                    m_secID = Guid.Empty;
                    RealSecInspList = new SECINSP[0];
                }
                else
                {
                    this.m_secID = new Guid(RealSecInspList[0].INS_Section_FK.ToString());
                }

                // A null section result is turned into an empty array so the joins still run.
                ExternInspList = m_generalPrintSettings.Project.SECTIONS("Where OBJ_PK = '" + m_secID + "'", null, 0, 0);
                if (ExternInspList == null)
                {
                    ExternInspList = new SECTION[0];
                }
            }

            // Same project to section to inspection chain as in PrepareDataSet.
            var join1 = from proj in PrjList
                       join sec in ExternInspList on proj.PRJ_PK equals sec.OBJ_Project_FK
                       select new { proj, sec };
            var join2 = from c in join1
                        join insp in RealSecInspList on c.sec.OBJ_PK equals insp.INS_Section_FK
                        where insp.INS_PK == m_inspID
                        select new { c.proj, c.sec, insp };

            // Builds the SectionInspection table whose "_0_OBJ_PK" column is the parent key of the
            // drawing relation below.
            this.m_tblSectionInspection = join2.CopyEntityObjectToDataTable("SectionInspection", "_0", "_1", "_2", "_3");

            // The table directory entry for the section type identifies section records in the
            // DOCUX link table. Together with m_secID, it selects the links of this section.
            Guid tableDocu = m_generalPrintSettings.CommonSystemDatabase.FindTableDirByKey("TORLATIX.ValvaRia.Data.EF.SECTION[]").Data.TDIR_PK;
            // Selects this section's document links. A null result is replaced by an empty array
            // below.
            DOCUX[] DocuXList = m_generalPrintSettings.CommonUserDatabase.DOCUXS("where DX_TOBJ_FK = '" + tableDocu + "' and DX_Record_REF = '" + m_secID + "'", "", 0, 0);
            if (DocuXList == null)
            {
                DocuXList = new DOCUX[0];
            }

            // All documents are loaded and matched to the links in memory.
            DOCU[] DocuList = m_generalPrintSettings.CommonUserDatabase.DOCUS("", "", 0, 0);
            if (DocuList == null)
            {
                DocuList = new DOCU[0];
            }


            // One row per link whose document exists in DocuList.
            var join3 = from x in DocuXList 
                        join doc in DocuList on x.DX_Docu_FK equals doc.DOC_PK
                        select new { x, doc };

            // Keeps only documents of the drawing type that are linked to this section.
            var join4 = from c in join3
                        where c.doc.DOC_Type == Standards.DocuType.DT_DocuTypeDrawing && c.x.DX_Record_REF == m_secID
                        select new { c.x, c.doc };

            // The drawing table's row count later decides whether anything is printed.
            this.m_tblSecDrawing = join4.CopyEntityObjectToDataTable("SectionDrawing", "_0", "_1");
            this.m_dsDrawing = new DataSet();
            m_dsDrawing.Tables.Add(m_tblSectionInspection);
            m_dsDrawing.Tables.Add(m_tblSecDrawing);
            // Links the section to its drawings without constraints, under the name
            // "Section2Drawing".
            m_dsDrawing.Relations.Add(new System.Data.DataRelation("Section2Drawing", m_tblSectionInspection.Columns["_0_OBJ_PK"], m_tblSecDrawing.Columns["_1_DOC_Object_FK"], false));

            return true;
        }
        #endregion

        #region ************** Function PrepareContacts  ****************


        /// <summary>
        /// Registers contact variables for three roles in turn: Issuer ("002"), Client ("001") and
        /// Occupant ("003"). For each role it finds the inspection's participant link, loads that
        /// participant, and turns GetContactHeader's table into variables named role, underscore,
        /// column, such as "Client_Name". It needs m_LL to be set already, so GenerateReport calls
        /// it after creating the engine.
        /// </summary>
        bool PrepareContacts()
        {
            String sOID = "";
            String sKey = "";
            // for issuer and occupant
            for (int i = 0; i < 3; i++)
            {
                // The index fixes both the object reference code used in the query and the
                // variable prefix.
                switch (i)
                {
                    case 0:
                        sOID = "002";
                        sKey = "Issuer";
                        break;
                    case 1:
                        sOID = "001";
                        sKey = "Client";
                        break;
                    case 2:
                        sOID = "003";
                        sKey = "Occupant";
                        break;
                }

                // This empty table is replaced by the result of GetContactHeader.
                System.Data.DataTable tbl = new DataTable();
                
                PARTICIPANT[] partList = new PARTICIPANT[0];

                // get contact for Issuer
                SECPX[] secpContact = m_generalPrintSettings.CommonUserDatabase.SECPXS("where OPX_Inspection_FK = '" + m_inspID + "' and OPX_Object_REF = '" + sOID + "'", "", 0, 1);

                // At most one link is fetched. Without one, an empty participant list is passed to
                // GetContactHeader.
                if (secpContact.Length > 0)
                {
                    SECPX secpx = secpContact[0];
                    // Only the first participant by PA_Name is loaded.
                    partList = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("Where PA_PK = '"+ secpx.OPX_Participant_REF +"'", "PA_Name" , 0, 1);

                }


                // The role code, variable prefix and participant list decide the table's columns
                // and its row.
                tbl = m_generalPrintSettings.GetContactHeader(sOID, sKey, partList);

                if (tbl != null)
                {
                    // Values come from the first row only, with each cell converted to a string.
                    if (tbl.Rows.Count > 0)
                    {
                        for (int x = 0; x < tbl.Columns.Count; x++)
                        {
                            m_LL.Variables.Add(sKey + "_" + tbl.Columns[x].ColumnName, tbl.Rows[0][x].ToString());
                        }
                    }
                    else
                    {
                        // With columns but no rows, every variable is still registered with an
                        // empty string, so template fields referring to it stay defined.
                        for (int x = 0; x < tbl.Columns.Count; x++)
                        {
                            m_LL.Variables.Add(sKey + "_" + tbl.Columns[x].ColumnName, "");
                        }
                    }
                }
                else
                {
                    // Here tbl is null, so this branch adds no variables.
                    for (int x = 0; tbl != null && x < tbl.Columns.Count; x++)
                    {
                        m_LL.Variables.Add(sKey + "_" + tbl.Columns[x].ColumnName, "");
                    }
                }
            }
            // Always returns true; GenerateReport does not check the result.
            return true;
        }

        #endregion


        #region ************** Function AddVariables  ****************


        /// <summary>
        /// Puts the print options and base folders into List &amp; Label variables. It reads
        /// m_printOptions, so SetPrintingOptions must run first, and it needs m_LL.
        /// </summary>
        void AddVariables()
        {
            m_LL.Variables.Add("PrintPicturename", m_printOptions.printPictureName);
            m_LL.Variables.Add("PrintObsremarks", m_printOptions.printObsremarks);
            // PrintInLetterSize is simply the inverse of PaperA4.
            if (m_generalPrintSettings.PaperA4 == false)
            {
                m_LL.Variables.Add("PrintInLetterSize", true);
            }
            else
            {
                m_LL.Variables.Add("PrintInLetterSize", false);
            }
            // The trailing empty segment leaves the path ending in a backslash. For example, a
            // root of "D:\Root" gives "D:\Root\Images_50x50\", so the template can append file
            // names directly.
            m_LL.Variables.Add("BaseCommonDataDirectory", System.IO.Path.Combine(m_generalPrintSettings.CommonDataRoot, "Images_50x50\\", ""));
            m_LL.Variables.Add("BaseProjectDataDirectory", System.IO.Path.Combine(m_generalPrintSettings.ProjectRootFolder, "Inspections\\", ""));
            // Passes the demo flag to the template as a variable.
            m_LL.Variables.Add("IsDemoMode", m_generalPrintSettings.IsDemoMode);

        }

        #endregion



        #region ***************** Function GetPictures  ********************


            /// <summary>
            /// For each observation row, queries that observation's media records and creates one
            /// ReportPicture per record, copying the observation's distance, remarks and timecode
            /// into each. Two rows with three and one media records give four pictures. The table
            /// needs OBS_PK, OBS_Distance, OBS_Remarks and OBS_MedVMasterFrame columns.
            /// </summary>
            List<ReportPicture> GetPictures(DataTable tblObs)
            {
                List<ReportPicture> picList = new List<ReportPicture>();

                for (int i = 0; i < tblObs.Rows.Count; i++)
                {
                    // The key is parsed from its string form; an empty or DBNull value gives ""
                    // and new Guid then throws FormatException.
                    Guid obsID = new Guid(tblObs.Rows[i]["OBS_PK"].ToString());

                    // One query per observation row; its result is iterated without a null check.
                    TORLATIX.ValvaRia.Data.EF.SECOBSMM[] allMasterModes = m_generalPrintSettings.CommonUserDatabase.SECOBSMMS("Where OMM_Observation_FK = '" + obsID + "'", "", 0, 0);
                    foreach (SECOBSMM obsmm in allMasterModes)
                    {
                        ReportPicture pic = new ReportPicture();

                        // File details are read through the business object's Data record.
                        TORLATIX.ValvaRia.Business.SecObsMM CIS = m_generalPrintSettings.CommonUserDatabase.Cast(obsmm);

                        pic.ID = CIS.Data.OMM_PK;
                        pic.FilePath = CIS.Data.OMM_FilePath;
                        pic.FileName = CIS.Data.OMM_FileName;
                        pic.FileType = CIS.Data.OMM_FileType;
                        // Convert.ToDecimal throws InvalidCastException when OBS_Distance is
                        // DBNull.
                        pic.ObsDistance = Convert.ToDecimal(tblObs.Rows[i]["OBS_Distance"]);
                        pic.ObsText = tblObs.Rows[i]["OBS_Remarks"].ToString();
                        pic.ObsTimecode = tblObs.Rows[i]["OBS_MedVMasterFrame"].ToString();
                        picList.Add(pic);
                    }
                }
                return picList;
            }

        #endregion

        #region ***************** Function GetDrawings  ********************


        /// <summary>
        /// Returns an empty list unless m_isDrawing is set. It uses m_secID, so a prepare method
        /// must have set that field first.
        /// </summary>
        List<ReportPicture> GetDrawings()
        {
            List<ReportPicture> picList = new List<ReportPicture>();

            // Outside drawing mode no query runs at all.
            if (m_isDrawing)
            {

                // retrieve drawings connected to a section

                Guid tableDocu = m_generalPrintSettings.CommonSystemDatabase.FindTableDirByKey("TORLATIX.ValvaRia.Data.EF.SECTION[]").Data.TDIR_PK;
                // Same link query as in PrepareDrawingDataSet, selected by the section table entry
                // and m_secID.
                DOCUX[] DocuXList = m_generalPrintSettings.CommonUserDatabase.DOCUXS("where DX_TOBJ_FK = '" + tableDocu + "' and DX_Record_REF = '" + m_secID + "'", "", 0, 0);

                foreach (DOCUX x in DocuXList)
                {
                    // Each link's document is loaded on its own by key, and only drawings are
                    // kept, mirroring the in-memory filter in PrepareDrawingDataSet.
                    TORLATIX.ValvaRia.Business.Docu BusDocu = m_generalPrintSettings.CommonUserDatabase.FindDocuByPK(x.DX_Docu_FK);
                    if (BusDocu.Data.DOC_Type == Standards.DocuType.DT_DocuTypeDrawing)
                    {
                        ReportPicture pic = new ReportPicture();

                        pic.FilePath = BusDocu.Data.DOC_FilePath;
                        pic.FileName = BusDocu.Data.DOC_FileName;
                        pic.FileType = BusDocu.Data.DOC_FileType;
                        picList.Add(pic);
                    }
                }
            }
            return picList;
        }
        #endregion

        /// <summary>
        /// Setup the options for customized print
        /// </summary>
        public void SetPrintingOptions(bool callFromLAT = false)
        {
            // The flag chooses the satellite inspection picture options over the section ones; the
            // paper setting is the same either way. GenerateReport calls this with the default
            // false, so inside that method the section options apply.
            if (callFromLAT)
            {
                m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
                m_printOptions.printNoOfPictures = m_generalPrintSettings.OptSatelliteInspectionPictures.PicturesPerPage;
                m_printOptions.printPictureName = m_generalPrintSettings.OptSatelliteInspectionPictures.PictureName;
                m_printOptions.printObsremarks = m_generalPrintSettings.OptSatelliteInspectionPictures.ShowObsremarks;
            }
            else
            {
                m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
                m_printOptions.printNoOfPictures = m_generalPrintSettings.OptSectionInspectionPictures.PicturesPerPage;
                m_printOptions.printPictureName = m_generalPrintSettings.OptSectionInspectionPictures.PictureName;
                m_printOptions.printObsremarks = m_generalPrintSettings.OptSectionInspectionPictures.ShowObsremarks;
            }
        }

        /// <summary>
        /// generate the section observanation report
        /// </summary>
        /// <param name="designTemplate">if True then the reportfile is opened for showing in designer</param>
        /// <param name="createPreview">if True then the report is only generated in preview mode</param>
        /// <param name="reportTitle">The title of the report</param>
        /// <returns>true if okay else false</returns>
        public virtual bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            // Resets m_printOptions from the section options before anything reads them.
            SetPrintingOptions();

            // Drawing mode fills m_dsDrawing; otherwise m_dsOBSMM is filled. Each prepare method
            // also sets m_secID and may set m_inspID.
            if (m_isDrawing == true)
            {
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


            // A new engine per call, because every branch below disposes m_LL.
            m_LLMain = new LLMain(m_generalPrintSettings);
            m_LL = m_LLMain.LL;

            if (m_isDrawing == true)
            {
                // Both DataSets use the same root table name, so the template sees the same root
                // table in either mode.
                m_LL.SetDataBinding(m_dsDrawing, "SectionInspection");
            }
            else
            {
                m_LL.SetDataBinding(m_dsOBSMM, "SectionInspection");
            }

            // AsFields is the setting chosen for how List & Label offers the master table's data
            // to the template.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;


            // get values for issuer and occupant
            PrepareContacts();

            // Variables are registered after the data binding and before the template is opened
            // and printed.
            AddVariables();

            m_LL.Variables.Add("ReportTitle", reportTitle);


            // search the report file in subdirectory according to the standard which is set for this inspection
            string sourceReportFileName = "";
            string destReportFileName = "";

            // The shared random number keeps working copies apart. For example, 42 and "Pics.lst"
            // give "42_Pics.lst" in OutputReportPath; preview file names reuse the same number.
            int rand = PrintSettings.rand.Next();
            
            // Stays 0 in design mode, which is only used for printing and preview.
            int recordCount = 0; ;
            // DOM access to the template, used only to set the paper format and page numbering
            // before saving.
            ProjectList  plist = new ProjectList(m_LL);
            try
            {
                String stdname = "";
                // Design mode points at the unprefixed source template itself. The destination
                // name is computed but not used on this path.
                if (designTemplate == true)
                {
                    sourceReportFileName = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                    destReportFileName = Path.Combine(m_generalPrintSettings.OutputReportPath, rand + "_" + m_reportFile);
                }
                else
                {
                    // Chooses a template by the inspection's standard, falling back to the default
                    // standard when none is found. For example, "EN" and "Pics.lst" give
                    // "EN_Pics.lst" in SourceReportPath.
                    stdname = m_generalPrintSettings.GetStandardName(m_inspID, "TORLATIX.ValvaRia.Business.SecInspection[]");
                    if (stdname.Equals(""))
                    {
                        stdname = m_generalPrintSettings.GetDefaultSECStandard();
                    }
                    sourceReportFileName = Path.Combine(m_generalPrintSettings.SourceReportPath, stdname+"_" + m_reportFile);
                    destReportFileName = Path.Combine(m_generalPrintSettings.OutputReportPath, rand + "_" + m_reportFile);
                 }


                // FileInfo does not require the file to exist; missing templates are handled
                // further down.
                FileInfo srcFile = new FileInfo(sourceReportFileName);

                // Stores only the file name for callers.
                m_reportTemplateFullPath = srcFile.Name;


                // ************ check if a file with the same name exists on the report directory

                if (designTemplate == true)
                {
                    // Design mode edits the source template in place, so its ReadOnly flag is
                    // cleared first. GetAttributes throws FileNotFoundException when the file is
                    // missing.
                    FileAttributes fa = System.IO.File.GetAttributes(sourceReportFileName);
                    if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)          // test if file is ReadOnly
                    {
                        fa &= ~FileAttributes.ReadOnly;                                     // own and with complement  
                    }

                    // Writes the attributes back even when they were unchanged.
                    System.IO.File.SetAttributes(sourceReportFileName, fa);

                    // Opened read-write so the paper format change can be saved.
                    plist.Open(sourceReportFileName, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);

                    // The designer opens this file, which is the source template itself.
                    m_LL.AutoProjectFile = sourceReportFileName;
                }
                else
                {
                    // Printing and preview work on a copy, so the source template is never changed
                    // by them.
                    if (System.IO.File.Exists(sourceReportFileName) == true)
                    {
                        if (!System.IO.Directory.Exists(m_generalPrintSettings.OutputReportPath))
                            System.IO.Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
                        // Overwrites any copy with the same random name.
                        System.IO.File.Copy(sourceReportFileName, destReportFileName, true);

                        FileAttributes fa = System.IO.File.GetAttributes(destReportFileName);
                        if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)          // test if file is ReadOnly
                        {
                            fa &= ~FileAttributes.ReadOnly;                                     // own and with complement  
                        }

                        System.IO.File.SetAttributes(destReportFileName, fa);

                        // The copy has had ReadOnly cleared, so the DOM can save it and the later
                        // File.Delete calls do not fail on a read-only file.
                        plist.Open(destReportFileName, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        // No template for this standard: both objects are disposed and the method
                        // returns false. The finally block below still runs.
                        plist.Dispose();
                        m_LL.Dispose();
                        return false;
                    }

                    m_LL.AutoProjectFile = destReportFileName;
                }
                // Only the first region is adjusted. It gets "Letter" when PaperA4 is false and
                // "A4" otherwise, while ForcePaperFormat is always "A4".
                combit.ListLabel18.Dom.Region rg = plist.Regions[0];
                rg.ForcePaperFormat = "A4";
                if (m_generalPrintSettings.PaperA4 == false)
                    rg.Paper.Format = "Letter";
                else
                    rg.Paper.Format = "A4";

                CollectionObjectBases oc = plist.Objects;

                // The row count of the table matching the mode decides below whether printing or
                // preview happens at all.
                if (designTemplate == false)
                {
                    if (m_isDrawing == false)
                    {
                        recordCount = m_tblOBSMM.Rows.Count;
                    }
                    else
                    {
                        recordCount = m_tblSecDrawing.Rows.Count;
                    }
                    m_LLMain.PrintPageNumber(oc, null);

                }

                // The changes must be saved before Design or Print opens the same file.
                plist.Save();
            }
            finally
            {
                if (plist != null) ((IDisposable)plist).Dispose();
            }

            // Design mode: the designer opens on the template, and m_LL is disposed however it
            // ends.
            if (designTemplate == true)
            {

                try
                {

                    // No file selection dialog, since AutoProjectFile already names the template.
                    m_LL.AutoShowSelectFile = false;

                    m_LL.DesignerWorkspace.Caption = "Section Inspection Picture View - Design Mode";
                    m_LL.Design();
                }
                catch (combit.ListLabel18.ListLabelException)
                {
                }
                finally
                {
                    m_LL.Dispose();
                }

            }
            else
            {
                if (createPreview == false)
                {
                    // With no rows nothing is printed; the working copy is still deleted and the
                    // method returns true.
                    if (recordCount > 0)
                    {
                        try
                        {
                            m_LL.AutoShowSelectFile = false;

                            m_LL.AutoShowPrintOptions = false;
                            m_LL.ExportOptions.Add(LlExportOption.ExportTarget, "PRN");   // do not print, target file required

                            // ******************** start printing   **********************************
                            m_LL.Print();

                        }
                        catch (combit.ListLabel18.ListLabelException)
                        {
                            // The finally block still disposes the engine and deletes the working
                            // copy before false is returned.
                            return false;
                        }
                        finally
                        {
                            m_LL.Dispose();
                            if (System.IO.File.Exists(destReportFileName) == true)
                                System.IO.File.Delete(destReportFileName);
                        }
                    }
                    else
                    {
                        // Zero records: the engine is disposed and the working copy removed
                        // without printing.
                        m_LL.Dispose();
                        if (System.IO.File.Exists(destReportFileName) == true)
                            System.IO.File.Delete(destReportFileName);
                    }
                }
                else
                {
                    // Preview path: exports an .lpd file quietly to OutputPreviewPath, then
                    // records its pages and name in the static PrintSettings totals.
                    bool previewFailed = false;
                    try
                    {
                        if (recordCount > 0)
                        {
                            string previewPath = m_generalPrintSettings.OutputPreviewPath;
                            if (!Directory.Exists(previewPath))
                                Directory.CreateDirectory(previewPath);
                            string strPrevFile = "";

                            m_LL.AutoShowSelectFile = false;
                            m_LL.AutoShowPrintOptions = false;
                            m_LL.ExportOptions.Add(LlExportOption.ExportTarget, "PRN");   // do not print, target file required
                            if (!m_isDrawing)
                            {
                                // The preview name depends on the mode and picture count. For
                                // example, 42 with two pictures per page gives
                                // "PreviewTwoPerPage_42.lpd"; drawing mode gives
                                // "PreviewDrawing_42.lpd".
                                if (m_printOptions.printNoOfPictures == 2)
                                {
                                    strPrevFile = "PreviewTwoPerPage_" + rand + ".lpd";
                                    m_LL.ExportOptions.Add(LlExportOption.ExportFile, strPrevFile);
                                }
                                else
                                {
                                    strPrevFile = "PreviewOnePerPage_" + rand + ".lpd";
                                    m_LL.ExportOptions.Add(LlExportOption.ExportFile, strPrevFile);
                                }
                            }
                            else
                            {
                                strPrevFile = "PreviewDrawing_" + rand + ".lpd";
                                m_LL.ExportOptions.Add(LlExportOption.ExportFile, strPrevFile);
                            }
                            // The export folder is created above if it does not yet exist.
                            m_LL.ExportOptions.Add(LlExportOption.ExportPath, previewPath);
                            m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "1");

                            // Hides the progress box during the quiet export.
                            m_LL.AutoBoxType = LlBoxType.None;
                            // ******************** start printing   **********************************
                            m_LL.Print();


                            // The written file is reopened to count its pages. The count is added
                            // to the static running total shared by all reports, and the file name
                            // is appended to both static lists.
                            PreviewFile pre = new PreviewFile(Path.Combine(previewPath, strPrevFile));
                            PrintSettings.previewPageNumber += pre.Count;

                            PrintSettings.previewFilesList.Add(pre.Filename);


                            // Both lists receive the same name here.
                            PrintSettings.previewFilesListPerObject.Add(pre.Filename);
                            pre.Dispose();
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception, including from the page count or the static lists, only
                        // sets the flag, so the cleanup below runs before false is returned.
                        previewFailed = true;
                    }
                    finally
                    {
                        m_LL.Dispose();
                    }

                    // The temporary template copy and the files with .idx, .ddx and .ddc endings
                    // derived from its name are removed after a preview.
                    if (System.IO.File.Exists(destReportFileName) == true)       // delete after printing
                    {
                        System.IO.File.Delete(destReportFileName);
                    }

                    // The side files share the copy's name with the extension replaced; for
                    // example, "42_Pics.lst" gives "42_Pics.idx". A name without ".lst" maps back
                    // to the copy already deleted, so the Exists check is false.
                    if (System.IO.File.Exists(destReportFileName.Replace(".lst", ".idx")) == true)     // delete after printing
                    {
                        System.IO.File.Delete(destReportFileName.Replace(".lst", ".idx"));
                    }
                    if (System.IO.File.Exists(destReportFileName.Replace(".lst", ".ddx")) == true)     // delete after printing
                    {
                        System.IO.File.Delete(destReportFileName.Replace(".lst", ".ddx"));
                    }
                    if (System.IO.File.Exists(destReportFileName.Replace(".lst", ".ddc")) == true)     // delete after printing
                    {
                        System.IO.File.Delete(destReportFileName.Replace(".lst", ".ddc"));
                    }
                    // Returns false only after the working files are gone.
                    if (previewFailed)
                    {
                        return false;
                    }
                }
            }

            // Also reached when nothing was printed because there were no records, and after the
            // designer was closed.
            return true;
        }


    }
}
