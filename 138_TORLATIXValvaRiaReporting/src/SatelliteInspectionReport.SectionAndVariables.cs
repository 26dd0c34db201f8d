/*
 * Builds the data and variables the report engine m_LL needs to print one satellite section
 * inspection. PrepareDataTableSection resolves the inspection m_lsInspID and its section m_lsID.
 * It joins project, section and inspection into m_tblSectionInspection, loads that inspection's
 * observations into m_tblObservations, and links both tables in the DataSet m_dsLSINSP.
 * PrepareContacts, AddVariables and its helpers then register named variables on m_LL. GetSection
 * and GetInspection read the section and inspection through m_lsID and m_lsInspID, so they rely on
 * PrepareDataTableSection having set those fields first.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq; 
using System.Windows.Forms;

using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Setting;

using Data = TORLATIX.ValvaRia.Data;

using combit.ListLabel18;
using TORLATIX.ValvaRia.Inclination;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SatelliteInspectionReport : SectionInspectionReport
    {
        #region prepare report functions

        #region prepare section

        /// <summary>
        /// Resolves which section and inspection to print and fills the tables and DataSet. With
        /// designTemplate true and no inspection ID yet, nothing is read from the database: fresh
        /// GUIDs and one in-memory SECTION and SECINSP are built, so the template designer has a
        /// row to work with. In every other case the inspection is looked up by m_lsInspID and the
        /// section through that inspection's INS_Section_FK.
        /// </summary>
        private void PrepareDataTableSection(bool designTemplate = false)
        {
            Data.EF.PROJECT[] projRecords = GeneralPrintSettings.CommonUserDatabase.PROJECTS("OBJ_PK = '" + GeneralPrintSettings.ProjectID + "'");
            if (projRecords.Length == 0) projRecords = new Data.EF.PROJECT[0];

            Data.EF.SECINSP[] RecordsLsInsp = new Data.EF.SECINSP[0];
            Data.EF.SECTION[] RecordsLs = new Data.EF.SECTION[0];
            Data.EF.SECTION tempSecDes;
            Data.EF.SECINSP tempInspDes;
            Data.EF.JOB tempJob;
            if (designTemplate)
            {
                if (m_lsInspID == Guid.Empty)
                {
                    // The generated IDs are kept in the fields, so the observation query below and
                    // later calls such as GetSection and GetInspection use these same values.
                    m_lsInspID = Guid.NewGuid();
                    m_lsID = Guid.NewGuid();

                    tempSecDes = new Data.EF.SECTION();
                    tempSecDes.OBJ_PK = m_lsID;
                    tempSecDes.OBJ_Project_FK = GeneralPrintSettings.ProjectID;
                    RecordsLs = new Data.EF.SECTION[] { tempSecDes };

                    tempInspDes = new Data.EF.SECINSP();
                    tempInspDes.INS_PK = m_lsInspID.Value;
                    tempInspDes.INS_Section_FK = m_lsID;

                    // inspektionstemplate auf default setzen
                    tempJob = GeneralPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    // The placeholder inspection takes its template from the first JOB row's
                    // JOB_DefLateralTpl_REF; with no JOB row, INS_Template_REF stays unset.
                    if (tempJob != null)
                        tempInspDes.INS_Template_REF = tempJob.JOB_DefLateralTpl_REF;

                    RecordsLsInsp = new Data.EF.SECINSP[] { tempInspDes };
                }
                else
                {
                    // With no matching inspection, m_lsID becomes Guid.Empty, so the section query
                    // below searches for the empty GUID and the join ends up with no rows.
                    RecordsLsInsp = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK = '" + m_lsInspID + "'");

                    if (RecordsLsInsp.Length == 0)
                    {
                        m_lsID = Guid.Empty;
                        RecordsLsInsp = new Data.EF.SECINSP[0];
                    }
                    else m_lsID = new Guid(RecordsLsInsp[0].INS_Section_FK.ToString());

                    // Sections are read through GeneralPrintSettings.Project, while inspections
                    // and projects come from CommonUserDatabase.
                    RecordsLs = GeneralPrintSettings.Project.SECTIONS("OBJ_PK = '" + m_lsID + "'");
                    
                    if (RecordsLs.Length == 0) RecordsLs = new Data.EF.SECTION[0];
                }
            }else
            {
                RecordsLsInsp = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK = '" + m_lsInspID + "'");

                if (RecordsLsInsp.Length == 0)
                {
                    m_lsID = Guid.Empty;
                    RecordsLsInsp = new Data.EF.SECINSP[0];
                }
                else m_lsID = new Guid(RecordsLsInsp[0].INS_Section_FK.ToString());

                RecordsLs = GeneralPrintSettings.Project.SECTIONS("OBJ_PK = '" + m_lsID + "'");
                
                if (RecordsLs.Length == 0) RecordsLs = new Data.EF.SECTION[0];
            }


            // The first join uses the constant GeneralPrintSettings.ProjectID as the project-side
            // key, so each loaded project row pairs with every section whose OBJ_Project_FK equals
            // ProjectID. The second join keeps only sections that have an inspection with matching
            // INS_Section_FK. For example, one project, one section and one inspection give one
            // row; an empty array at any stage gives a table with no rows.
            m_tblSectionInspection = projRecords.Join(RecordsLs, p => GeneralPrintSettings.ProjectID,
                l => l.OBJ_Project_FK,
                (p, l) => new { project = p, obj = l })
                .Join(RecordsLsInsp, i => i.obj.OBJ_PK, inspLS => inspLS.INS_Section_FK,
                (i, inspLS) => new { project_section = i, inspls = inspLS })
                .Where(k => k.inspls != null)
                .Select(t => new
                {
                    project = t.project_section.project,
                    obj = t.project_section.obj,
                    inspls = t.inspls
                }).CopyEntityObjectToDataTable("inspls", "obj.OBJ_PK", "project", "obj.OBJ_SortOrder");


            // Loads the observations of this inspection, ordered by OBC_Distance; a null result is
            // replaced by an empty array so the table copy below still runs.
            Data.EF.SECOBS[] RecordsLSOBS = GeneralPrintSettings.CommonUserDatabase.SECOBSS("OBC_Inspection_REF = '" + m_lsInspID + "'", "OBC_Distance");
            if (RecordsLSOBS == null) RecordsLSOBS = new Data.EF.SECOBS[0];

            m_tblObservations = RecordsLSOBS.CopyEntityObjectToDataTable("OBC_Inspection_REF");

            // create a dataset and add tables to make parent-child relationship between tables
            m_dsLSINSP = new DataSet();
            m_dsLSINSP.Tables.Add(m_tblSectionInspection);
            m_dsLSINSP.Tables.Add(m_tblObservations);

            // The relation "LSOBS" makes observations child rows of the section-inspection table;
            // column lookup by "obj_pk" falls back to a case-insensitive match. Passing false
            // creates no constraints, so observation rows without a matching parent do not raise
            // an error.
            m_dsLSINSP.Relations.Add(new DataRelation("LSOBS", m_tblSectionInspection.Columns["obj_pk"], m_tblObservations.Columns["OBC_Inspection_REF"], false));
        }

        #endregion

        #region Prepare contacts

        /// <summary>
        /// For each of the three roles (client, contractor, surveyor), finds the first link record
        /// of that class for the inspection, loads the linked participant, and turns
        /// GetContactHeader's table into variables named "&lt;TableName&gt;_&lt;column&gt;". For
        /// example, a column "Name" for the client becomes "Client_Name". Values come from the
        /// first row, or are empty strings when there are no rows. The method returns true in every
        /// case.
        /// </summary>
        private bool PrepareContacts()
        {
            string TableHeader = "";
            string TableName = "";
            for (int j = 0; j < 3; j++)
			{
                switch (j)
                {
                    case 0:
                        TableHeader = "SEP_Participant_REF";
                        TableName = "Client";
                        break;
                    case 1:
                        TableHeader = "SEX_Contractor_REF";
                        TableName = "Contractor";
                        break;
                    case 2:
                        TableHeader = "SEY_Surveyor_REF";
                        TableName = "Surveyor";
                        break;
                    default:
                        break;
                }

                DataTable Participant = new DataTable();
                Data.EF.PARTICIPANT[] PRTRecords = new Data.EF.PARTICIPANT[0];
                // get reference on client, contractor and surveyor
                Data.EF.SECPX[] SPXRecords = GeneralPrintSettings.CommonUserDatabase.SECPXS("OPX_Inspection_REF = '" + m_lsInspID + "' AND OPX_ClassName = '" + TableHeader + "'","" ,0,1);
                if (SPXRecords.Length > 0)
                {                    
                    Data.EF.SECPX SPXRecord = SPXRecords[0];
                    // get participant
                    PRTRecords = GeneralPrintSettings.CommonUserDatabase.PARTICIPANTS("OBJ_PK = '" + SPXRecord.OPX_Participant_REF + "'","",0,1);
                }

                // When no link or participant exists, PRTRecords is still the empty array set
                // above, and GetContactHeader receives that.
                Participant = GeneralPrintSettings.GetContactHeader(TableHeader, TableName, PRTRecords);

                if (Participant != null)
                {
                    if (Participant.Rows.Count > 0)
                    {
                        for (int i = 0; i < Participant.Columns.Count; i++)
                        {
                            m_LL.Variables.Add(TableName + "_" + Participant.Columns[i].ColumnName, Participant.Rows[0][i].ToString());
                        }
                    }
                    else
                    {
                        for (int i = 0; i < Participant.Columns.Count; i++)
                        {
                            // Empty values keep the variable names defined, so the layout still
                            // finds them when the role has no participant.
                            m_LL.Variables.Add(TableName + "_" + Participant.Columns[i].ColumnName, "");
                        }
                    }
                }
                else
                {
                    // Participant is null here, so no column names are known and no variables
                    // are added.
                    for (int i = 0; Participant != null && i < Participant.Columns.Count; i++)
                    {
                        m_LL.Variables.Add(TableName + "_" + Participant.Columns[i].ColumnName, "");
                    }                   
                }
			}
            return true;
        }

        #endregion


        #region Set Variables

        /// <summary>
        /// Registers the general report variables. RecCount is the number of rows in the joined
        /// section-inspection table, so it must run after PrepareDataTableSection. It also calls
        /// AddScoringVariables and SetVariablesOnGraphics.
        /// </summary>
        private void AddVariables()
        {
            int count = m_tblSectionInspection.Rows.Count;
            m_LL.Variables.Add("RecCount", count);

            //"Start" als Standard verwenden 
            m_LL.Variables.Add("FootNote", "Start");
            m_LL.Variables.Add("HeaderNote", "Start");
            m_LL.Variables.Add("FootNoteCaption", "-");
            m_LL.Variables.Add("HeaderNoteCaption", "-");

            m_LL.Variables.Add("TableType", "L");    // L = Lateral-Inspektion

            AddScoringVariables();
            m_LL.Variables.Add("printPictureName", SecPrintOptions.printPictureName);
            m_LL.Variables.Add("printObsremarks", SecPrintOptions.printObsremarks);
            m_LL.Variables.Add("printGrade", SecPrintOptions.printGrade);
            //Erkennen, ob das Papierformat A4 ist, und wenn nicht: einzeilinge Ausgabe bedingt möglich
            if (!GeneralPrintSettings.PaperA4)
            {
                // Single-line output is switched on only when the paper is not A4.
                m_LL.Variables.Add("bSingleLine", true);
            }
            else
            {
                m_LL.Variables.Add("bSingleLine", false);
            }

            m_LL.Variables.Add("printSmallPictures", SecPrintOptions.printSmallPictures);

            if (m_tblLsInspection.Rows.Count > 0)
            {
                // string.Concat turns a null or DBNull template reference into an empty string
                // instead of throwing. The value comes from m_tblLsInspection, a different table
                // from m_tblSectionInspection.
                string PicSmall = string.Concat(m_tblLsInspection.Rows[0]["LSI_Template_REF"]);
                m_LL.Variables.Add("SectionInspectionTemplatePicturelist", PicSmall);
            }
            else m_LL.Variables.Add("SectionInspectionTemplatePicturelist", "");



            // Picture custom Default-Folder
            m_LL.Variables.Add("PictureCustomPath", Path.Combine(GeneralPrintSettings.CommonDataRoot, "Image\\Thumbnails\\"));

            // Picture Default-Folder
            m_LL.Variables.Add("PictureDefaultPath", Path.Combine(GeneralPrintSettings.ProjectRootFolder, "Image\\Thumbnails\\"));



            // variables for graphics
            SetVariablesOnGraphics();

            // IsDemoMode is passed on unchanged for the layout to evaluate.
            m_LL.Variables.Add("IsDemoMode", GeneralPrintSettings.IsDemoMode);


            
        } 

        #endregion

        /// <summary>
        /// Trims m_tblLsObservations so that only rows with index up to EndObsIndex remain. It
        /// walks from the last row backwards and stops at the first index not above EndObsIndex.
        /// AcceptChanges after each Delete removes the row at once, and walking backwards keeps the
        /// indices of the rows still to be checked stable. For example, with 10 rows and
        /// EndObsIndex 6, rows 9, 8 and 7 are removed and 7 rows remain.
        /// </summary>
        private void ResetObsTable()
        {
            for (int i = m_tblLsObservations.Rows.Count - 1; i >= 0; i--)
            {
                if (i > EndObsIndex)
                {
                    m_tblLsObservations.Rows[i].Delete();
                    m_tblLsObservations.AcceptChanges();
                }
                else
                {
                    break;
                }
            }
        }
              
                
        #region Set Variables

        /// <summary> 
        /// Variablen der Auswertung
        /// </summary>
        private void AddScoringVariables()
        {
            // With a null m_tblStat no scoring variables are added; otherwise each column becomes
            // an "LSStat_" variable, taken from the first row or set to an empty string when there
            // are no rows.
            if (m_tblStat != null)
            {
                if (m_tblStat.Rows.Count > 0)
                {
                    for (int i = 0; i < m_tblStat.Columns.Count; i++)
                    {
                        m_LL.Variables.Add("LSStat_" + m_tblStat.Columns[i].ColumnName, m_tblStat.Rows[0][i].ToString());
                    }
                }
                else
                {
                    for (int i = 0; i < m_tblStat.Columns.Count; i++)
                    {
                        m_LL.Variables.Add("LSStat_" + m_tblStat.Columns[i].ColumnName, "");
                    }
                }
            }
        }

        /// <summary>
        /// Text_A_Class to Text_E_Class are always set to 0. Each row of m_tblClass then adds
        /// "Text_Class" plus its LDC_Code, holding its LDC_Descr; for example, code "3" gives
        /// "Text_Class3".
        /// </summary>
        private void AddClassColourVariables()
        {
            // Zusätzliche Klassen, die bei Nutzung dynamischer Farben vorhanden sind
            if (m_tblClass.Rows.Count > 0)
            {
                m_LL.Variables.Add("Text_A_Class", 0);
                m_LL.Variables.Add("Text_B_Class", 0);
                m_LL.Variables.Add("Text_C_Class", 0);
                m_LL.Variables.Add("Text_D_Class", 0);
                m_LL.Variables.Add("Text_E_Class", 0);
                for (int i = 0; i < m_tblClass.Rows.Count; i++)
                {
                    m_LL.Variables.Add("Text_Class" + m_tblClass.Rows[i]["LDC_Code"], m_tblClass.Rows[i]["LDC_Descr"]);
                }
            }
            else
            {
                m_LL.Variables.Add("Text_A_Class", 0);
                m_LL.Variables.Add("Text_B_Class", 0);
                m_LL.Variables.Add("Text_C_Class", 0);
                m_LL.Variables.Add("Text_D_Class", 0);
                m_LL.Variables.Add("Text_E_Class", 0);
            }

        } 

        #endregion

        #region report functions

        /// <summary>
        /// Hole Datensatz zur Haltung aus der Datenbank
        /// </summary>
        /// <returns>Haltungsdaten als Record</returns>
        private ReportSection GetSection()
        {
            // When the section for m_lsID is not valid, the default ReportSection is returned
            // unchanged. For a valid section, OBJ_Length, OBJ_SortOrder and OBJ_FlowDir must have
            // values, since .Value on an empty nullable throws; missing node references become
            // Guid.Empty instead.
            ReportSection rSec = new ReportSection();
            Section sec = GeneralPrintSettings.CommonUserDatabase.FindSectionByPK(m_lsID);
            if (sec.IsValid())
            {
                rSec.SectionID = sec.Data.OBJ_PK;
                rSec.Length = sec.Data.OBJ_Length.Value;
                rSec.Counter = sec.Data.OBJ_SortOrder.Value;
                rSec.StartNodeREF = sec.Data.OBJ_FromNode_REF.HasValue ? sec.Data.OBJ_FromNode_REF.Value : Guid.Empty;
                rSec.EndNodeREF = sec.Data.OBJ_ToNode_REF.HasValue ? sec.Data.OBJ_ToNode_REF.Value : Guid.Empty;
                rSec.FlowDir = sec.Data.OBJ_FlowDir.Value;
            }
            return rSec;
        }
        
        private ReportInspection GetInspection()
        {
            ReportInspection rInsp = new ReportInspection();
            // m_lsInspID must hold a value here, as .Value on a null Guid? throws. For a valid
            // inspection, direction, inspected length and template reference must also be set, for
            // the same reason.
            SecInspection h = GeneralPrintSettings.CommonUserDatabase.FindSecInspectionByPK(m_lsInspID.Value);
            if (h.IsValid())
            {
                rInsp.InspectionID = h.Data.INS_PK;
                rInsp.InspectionDir = h.Data.INS_InspectionDir.Value;
                rInsp.InspectedLength = h.Data.INS_InspectedLength.Value;
                rInsp.TemplatePK = h.Data.INS_Template_REF.Value;
            }
            return rInsp;
        } 

        #endregion

        #endregion

    }
}
