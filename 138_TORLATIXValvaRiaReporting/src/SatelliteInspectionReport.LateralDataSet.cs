/*
 * Builds the DataSet behind a lateral inspection report. It loads the project, the lateral
 * inspection identified by m_lsInspID, that inspection's observations with their photo and
 * thumbnail media, and its statistics. It then resolves a main section or lateral, whose newest
 * inspection is printed alongside. Each result set is copied into its own DataTable. Four of these
 * tables go into m_dsLSINSP, with relations from the project to both inspection tables and from
 * the lateral inspection to its observations, while the statistics and class tables stay only in
 * their fields. Finally, the lateral inspection's template chooses the grade color field and the
 * class set, and the method sets m_lsID, m_bIsMainALateral and
 * GeneralPrintSettings.LateralTemplateColumns.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Properties;
using combit.ListLabel18;
using TORLATIX.ValvaRia.Standards;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SatelliteInspectionReport : SectionInspectionReport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareDataSetLS()
        {
            // Starts as the lateral's OBJ_LateralSection_REF, may be replaced by the main
            // inspection's foreign key when that reference is null, and finally decides which
            // section or lateral is treated as the main object.
            Guid? sec_ins;
            DataColumn col;
#pragma warning disable 219
            string sSqlStmt;
#pragma warning restore 219
            PROJECT[] project;

            // Projekt-Information abarbeiten
            sSqlStmt = "PRJ_ID = '" + GeneralPrintSettings.ProjectID + "'";
            // A null result is replaced by an empty array, so CopyEntityObjectToDataTable still
            // receives a sequence and the Project table exists even when no project row matches.
            project = GeneralPrintSettings.CommonUserDatabase.PROJECTS(sSqlStmt , "", 0, 0);
            if (project == null)
                project = new PROJECT[0];
            //
            // Jetzt die einzelnen Tabellen zusammenstellen
            //
            // 1. Projekt - Objektkopf
            m_tblProject = project.CopyEntityObjectToDataTable("Project",
                new string[] {
                    "PRJ_Key"});
            // 2. Haltung, Inspektion für die Satelliten
            LSINSP[] lsinsps;

            // Loads the lateral inspection itself; element 0 of this array is read below for the
            // lateral section key and again later for the template key.
            sSqlStmt = "INS_ID = '" + m_lsInspID + "'";
            lsinsps = GeneralPrintSettings.CommonUserDatabase.LSINSPS(sSqlStmt, "", 0, 0);
            if (lsinsps == null)
                lsinsps = new LSINSP[0];

            //
            // Save the lateral section id now because we work with syntes
            // ids for the following genuine clodne of section inspection report
            // 
            m_lsID = new Guid(lsinsps[0].INS_LateralSection_FK.ToString());

            LS[] lss;

            // This lookup goes through GeneralPrintSettings.Project rather than CommonUserDatabase
            // and finds the lateral by the key just stored in m_lsID.
            sSqlStmt = "LS_ID = '" + m_lsID + "'";
            lss = GeneralPrintSettings.Project.LSS(sSqlStmt, null, 0, 0);
            if (lss == null)
                lss = new LS[0];

            // The cast to Guid? keeps a missing reference as null, which the main-object logic
            // further down tests for.
            sec_ins = (Guid?)lss[0].OBJ_LateralSection_REF;

            // Inner join of lateral and inspection on the lateral key, skipping inspections whose
            // INS_RevisionStatus is true; one lateral with one non-revision inspection gives a
            // single row holding both objects.
            var qryLsInspection = from ls in lss
                                       join lsinsp in lsinsps on ls.LS_ID equals lsinsp.INS_LateralSection_FK
                                       where !lsinsp.INS_RevisionStatus
                                       select new { ls, lsinsp };

            m_tblLsInspection = qryLsInspection.CopyEntityObjectToDataTable("LS_INSP_COMPLETE",
                new string[] { "INS_Method", "INS_RehabMethod" });
            //=
            //= LS-OBSERVATION
            //=
            LSOBS[] lsobss;

            sSqlStmt = "INS_ID = '" + m_lsInspID + "'";
            // Sorted by CON_XPos, so the observation rows follow their position along the lateral.
            lsobss = GeneralPrintSettings.CommonUserDatabase.LSOBSS(sSqlStmt, "CON_XPos", 0, 0);
            if (lsobss == null)
                lsobss = new LSOBS[0];

            m_tblLsObservations = lsobss.CopyEntityObjectToDataTable("Observation",
                                                                new string[] { "OBS_ID" });
            //
            // Add columns for the Observation media information
            //
            col = new DataColumn();
            // The four media columns are added after the copy and are filled per row below; a row
            // without matching media keeps DBNull in them.
            col.ColumnName = "MEDIA_JPG_ORIG";
            col.DataType = Type.GetType("System.String");
            m_tblLsObservations.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "MEDIA_JPG_TEMPLATE";
            col.DataType = Type.GetType("System.String");
            m_tblLsObservations.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "MEDIA_MOV_ORIG";
            col.DataType = Type.GetType("System.String");
            m_tblLsObservations.Columns.Add(col);
            col = new DataColumn();
            col.ColumnName = "MEDIA_MOV_TEMPLATE";
            col.DataType = Type.GetType("System.String");
            m_tblLsObservations.Columns.Add(col);

            int i;

            // Each observation row triggers two media queries, one for the photo and one for the
            // thumbnail, and only the first record of each is used.
            for (i = 0; i < m_tblLsObservations.Rows.Count; i++)
            {
                // The OBS_ID cell is read back as text and parsed to a Guid so that it can be
                // placed in the media filter.
                Guid obs_id = new Guid(m_tblLsObservations.Rows[i]["OBS_ID"].ToString());

                LSOBSMM[] lsobsmms = new LSOBSMM[0];

                // 1. original photo
                lsobsmms = GeneralPrintSettings.CommonUserDatabase.LSOBSMMS("OBS_ID = '" + obs_id + "' AND OMM_Key LIKE 'JPG%' AND OMM_FileName IS NOT NULL", "", 0, 0);
                // The filter 'JPG%' matches keys that begin with JPG, so a key such as TMBJPG01 is
                // not picked up here but is matched by the 'TMBJPG%' query below.
                if (lsobsmms.Length > 0)
                {
                    // The JPG column receives the media record's key, and the MOV column receives
                    // the file name of that same record; a null value is stored as an empty
                    // string.
                    m_tblLsObservations.Rows[i]["MEDIA_JPG_ORIG"] = lsobsmms[0].OMM_Key == null ? "" : lsobsmms[0].OMM_Key;
                    m_tblLsObservations.Rows[i]["MEDIA_MOV_ORIG"] = lsobsmms[0].OMM_FileName == null ? "" : lsobsmms[0].OMM_FileName;
                }
                // Thumbnail pass: it fills the TEMPLATE columns in the same way from the first
                // record whose key begins with TMBJPG.
                lsobsmms = GeneralPrintSettings.CommonUserDatabase.LSOBSMMS("OBS_ID = '" + obs_id + "' AND OMM_Key LIKE 'TMBJPG%' AND OMM_FileName IS NOT NULL", "", 0, 0);
                if (lsobsmms.Length > 0)
                {
                    m_tblLsObservations.Rows[i]["MEDIA_JPG_TEMPLATE"] = lsobsmms[0].OMM_Key == null ? "" : lsobsmms[0].OMM_Key;
                    m_tblLsObservations.Rows[i]["MEDIA_MOV_TEMPLATE"] = lsobsmms[0].OMM_FileName == null ? "" : lsobsmms[0].OMM_FileName;
                }
            }

            // Three statistic sets are loaded for this inspection: rows with no group reference,
            // and two sets narrowed by the named parameters in the filter text.
            LSSTAT[] lsinspstat = GeneralPrintSettings.CommonUserDatabase.LSSTATS("INS_ID = '" + m_lsInspID + "' AND STT_GROUP_REF IS NULL", "", 0, 0);
            LSSTAT[] groupstat = GeneralPrintSettings.CommonUserDatabase.LSSTATS("INS_ID = '" + m_lsInspID + "' AND STT_GROUP_REF = @EcE3SZOViXqX7HbOnD", "", 0, 0);
            LSSTAT[] groupreststat = GeneralPrintSettings.CommonUserDatabase.LSSTATS("INS_ID = '" + m_lsInspID + "' AND STT_GROUP_REF = @EAlYNtOU9TOcdKyJsw", "", 0, 0);

            // Each null result becomes an empty array so the joins below have a sequence to run
            // over.
            if (lsinspstat == null)
                lsinspstat = new LSSTAT[0];
            if (groupstat == null)
                groupstat = new LSSTAT[0];
            if (groupreststat == null)
                groupreststat = new LSSTAT[0];

            //
            // Join the lateral inspection with its statistics
            //
            var qryStat = from lsinsp in lsinsps
                          join sec_lsinsps in lsinspstat on lsinsp.INS_ID equals sec_lsinsps.INS_ID
                          join g_stat in groupstat on sec_lsinsps.INS_ID equals g_stat.SecInspStat_FK
                          join g_stat_r in groupreststat on sec_lsinsps.INS_ID equals g_stat_r.SecInspStat_FK
                                  select new { sec_lsinsps, g_stat, g_stat_r };

            // The joins are all inner joins, so a row appears only when an ungrouped statistic
            // exists and both group sets have rows whose SecInspStat_FK equals the inspection ID;
            // 1 ungrouped, 2 group and 3 rest rows yield 1×2×3 = 6 rows.
            m_tblStat = qryStat.CopyEntityObjectToDataTable("STAT", null);

            //
            // Get the sections (lateral sections, repective with their
            // inspections belonging to the specified report
            //
            SECTION[] exSecInsert = new SECTION[0];
            // The four arrays start empty so that the join below always has input, even when no
            // branch fills them.
            SECINSP[] SecInsert = new SECINSP[0];
            LS[] exLsInsert = new LS[0];
            LSINSP[] lsiPInsert = new LSINSP[0];
            // A main inspection ID marks a whole-section report, where the lateral is printed
            // together with a main section or lateral inspection.
            if (m_mainInspID != null)
            {
                // this is the case of an whole-section report (a combination
                // of a section and its laterals)
                SecInspection oSecInsp = GeneralPrintSettings.CommonUserDatabase.FindSecInspectionByPK((Guid)m_mainInspID);
                // The same ID is tried as both a section inspection and a lateral inspection; the
                // section check runs first and wins if both are valid.
                LsInspection oLSInsp = GeneralPrintSettings.CommonUserDatabase.FindLsInspectionByPK((Guid)m_mainInspID);

                //- section inspection?
                if (BaseObjects.IsValid(oSecInsp))
                {
                    // Sorted by INS_StartDate DESC, so element 0 is the newest inspection.
                    SecInsert = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_ID = '" + m_mainInspID + "'", "INS_StartDate DESC", 0, 1);
                    if (SecInsert.Length == 0)
                    {
                        SecInsert = new SECINSP[0];
                        exSecInsert = new SECTION[0];
                    }
                    else
                    {
                        // Only when the lateral carries no OBJ_LateralSection_REF does the main
                        // inspection's section key decide which section is loaded.
                        if (sec_ins == null)
                            sec_ins = SecInsert[0].INS_Section_FK;

                        // The section is read from the project data source, not from
                        // CommonUserDatabase.
                        exSecInsert = GeneralPrintSettings.Project.SECTIONS(
                            "SEC_ID = '" + sec_ins + "'", null, 0, 0);
                        if (exSecInsert.Length == 0)
                        {
                            exSecInsert = new SECTION[0];
                        }
                    }
                }
                // or lateral inspection?
                else if (BaseObjects.IsValid(oLSInsp))
                {
                    // Same pattern for a lateral as the main object: newest inspection first, then
                    // its lateral through sec_ins.
                    lsiPInsert = GeneralPrintSettings.CommonUserDatabase.LSINSPS("INS_ID = '" + m_mainInspID + "'", "INS_StartDate DESC", 0, 1);
                    if (lsiPInsert.Length == 0)
                    {
                        lsiPInsert = new LSINSP[0];
                        exLsInsert = new LS[0];
                    }
                    else
                    {
                        if (sec_ins == null)
                            sec_ins = lsiPInsert[0].INS_LateralSection_FK;

                        exLsInsert = GeneralPrintSettings.Project.LSS("LS_ID = '" + sec_ins + "'", null, 0, 0);
                        if (exLsInsert.Length == 0)
                        {
                            exLsInsert = new LS[0];
                        }
                    }
                    // Set once this branch is taken, even if no inspection or lateral was found,
                    // so the lateral-to-lateral join below is used.
                    m_bIsMainALateral = true;
                }
                else
                {
                    // Section or lateral not found - nothing to do
                    SecInsert = new SECINSP[0];
                    // With neither kind found, every array stays empty and SEC_INSP_COMPLETE ends
                    // up with no rows.
                    exSecInsert = new SECTION[0];
                    lsiPInsert = new LSINSP[0];
                    exLsInsert = new LS[0];
                }
            }
            else
            {
                // Without a main inspection, the object referenced by the lateral itself decides
                // the main object, tried first as a section and then as a lateral.
                if (sec_ins != null)
                {
                    Section oSection = GeneralPrintSettings.CommonUserDatabase.FindSectionByPK((Guid)sec_ins);
                    LateralSection oLSection = GeneralPrintSettings.CommonUserDatabase.FindLateralSectionByPK((Guid)sec_ins);
                    if (BaseObjects.IsValid(oSection))
                    {
                        // this is the case of a section report 
                        exSecInsert = GeneralPrintSettings.CommonUserDatabase.SECTIONS("SEC_ID = '" + sec_ins + "'", "", 0, 0);
                        // Takes the newest inspection of that section by start date.
                        SecInsert = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_Section_FK = '" + sec_ins + "'", "INS_StartDate DESC", 0, 1);
                    }
                    else if (BaseObjects.IsValid(oLSection))
                    {
                        // or this is case of a lateral as main report
                        exLsInsert = GeneralPrintSettings.CommonUserDatabase.LSS("LS_ID = '" + sec_ins + "'", "", 0, 0);
                        // The lateral key is matched against the inspection's
                        // INS_LateralSection_FK to get its newest inspection.
                        lsiPInsert = GeneralPrintSettings.CommonUserDatabase.LSINSPS("INS_LateralSection_FK = '" + sec_ins + "'", "INS_StartDate DESC", 0, 1);
                        m_bIsMainALateral = true;
                    }
                    else
                    {
                        exSecInsert = new SECTION[0];
                        SecInsert = new SECINSP[0];
                        lsiPInsert = new LSINSP[0];
                        exLsInsert = new LS[0];
                    }
                }
                else
                {
                    // Without any reference, all four arrays are empty and the section table is
                    // empty.
                    exSecInsert = new SECTION[0];
                    SecInsert = new SECINSP[0];
                    lsiPInsert = new LSINSP[0];
                    exLsInsert = new LS[0];
                }
            }
            //
            // Join Section and SectionInsp Tables
            // Results in a table that contains only sections with inspections
            // only newest inspection included
            //
            if (m_bIsMainALateral)
            {
                // Both branches produce a table named SEC_INSP_COMPLETE, so the report sees one
                // table name whether the main object is a section or a lateral.
                var qrySecIns = from ls in exLsInsert
                                join lsinsp in lsiPInsert on ls.LS_ID equals
                                    lsinsp.INS_LateralSection_FK
                                select new { ls, lsinsp };

                m_tblSectionInspection = qrySecIns.CopyEntityObjectToDataTable("SEC_INSP_COMPLETE",
                    new string[] { "INS_Method", "INS_RehabMethod" });
            }
            else
            {
                // Inner join, so only a section with an inspection yields a row.
                var qrySecIns = from sec_ins1 in exSecInsert
                                join secinsp in SecInsert on sec_ins1.SEC_ID equals secinsp.INS_Section_FK
                                select new { sec_ins1, secinsp };

                m_tblSectionInspection = qrySecIns.CopyEntityObjectToDataTable("SEC_INSP_COMPLETE",
                    new string[] { "INS_Method", "INS_RehabMethod" });
            }

            // Create the Dataset
            m_dsLSINSP = new DataSet();
            // Add the Tables
            m_dsLSINSP.Tables.Add(m_tblProject);
            // The statistics and class tables are not part of this DataSet; they stay in m_tblStat
            // and m_tblClass.
            m_dsLSINSP.Tables.Add(m_tblLsInspection);
            m_dsLSINSP.Tables.Add(m_tblLsObservations);
            m_dsLSINSP.Tables.Add(m_tblSectionInspection);
            // The last argument false means no unique or foreign key constraints are created, so
            // child rows without a matching parent are still accepted.
            m_dsLSINSP.Relations.Add("ProjectLsInspRelation", m_tblProject.Columns["PRJ_ID"], m_tblLsInspection.Columns["PRJ_FK"], false);
            m_dsLSINSP.Relations.Add("ProjectSectionInspRelation", m_tblProject.Columns["PRJ_ID"], m_tblSectionInspection.Columns["PRJ_FK"], false);
            m_dsLSINSP.Relations.Add("LsInspObservationsRelation", m_tblLsInspection.Columns["INS_ID"], m_tblLsObservations.Columns["LS_INSP_FK"], false);
            //
            // Get the newest class definition
            // First get the template definition from the report
            //
            Guid tplid;
            // The template comes from the lateral inspection loaded first, not from the main
            // inspection.
            tplid = new Guid(lsinsps[0].INS_Template_REF.ToString());
            SysTemplate tpl = GeneralPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(tplid);
            // tpl is checked before it is used here, so a missing template keeps the default
            // grade field.
            if (BaseObjects.IsValid(tpl))
                m_gradeField = tpl.Data.TPL_DefaultLatColorField;
            //
            // Get the definition
            // First we have to find the default class for the report
            // if there's a default class defined in the template
            //
            string WIN_CONSTANT_CLASS = "Default";
            // The class name falls back to "Default" unless the template sets
            // TPL_DefaultSecClassName.
            if (BaseObjects.IsValid(tpl))
            {
                if (!string.IsNullOrEmpty(tpl.Data.TPL_DefaultSecClassName))
                    WIN_CONSTANT_CLASS = tpl.Data.TPL_DefaultSecClassName;
            }
            // And now we select the class definitions
            USRCLASS[] classes = GeneralPrintSettings.CommonSystemDatabase.GetWorkingClasses(tplid,
                    GeneralPrintSettings.CommonUserDatabase,
                    WIN_CONSTANT_CLASS, null);
            // Keeps only classes whose trimmed CLS_Type equals INSPCLASSTYPE.SECTION, in ascending
            // CLS_From order.
            var qryClass = from c in classes
                            where c.CLS_Type.Trim() == INSPCLASSTYPE.SECTION

                            orderby c.CLS_From
                            
                              select new { c };
                            
            m_tblClass = qryClass.CopyEntityObjectToDataTable("Class",
                    new string[] { "TBL_Color" });
            //
            // Now I convert Colors to working colors
            //
            col = new DataColumn();
            // Extra integer column that holds each class color with its channel order rearranged.
            col.ColumnName = "TBL_COL_Color";
            col.DataType = Type.GetType("System.Int32");
            m_tblClass.Columns.Add(col);
            int i2;
            for (i2 = 0; i2 < m_tblClass.Rows.Count; i2++)
            {
                // Rows whose TBL_Color is DBNull keep DBNull in TBL_COL_Color.
                if (m_tblClass.Rows[i2]["TBL_Color"] != DBNull.Value)
                {
                    Color oWork;
                    int iWork;

                    // The cast assumes the cell holds a boxed Int32; any other stored type fails
                    // at the cast.
                    iWork = (int)(m_tblClass.Rows[i2]["TBL_Color"]);
                    oWork = Color.FromArgb(iWork);
                    // Red moves to the low byte and blue to the high byte, and alpha is dropped:
                    // ARGB 0xFF112233 gives 17 + 34×256 + 51×65536 = 3351057 (0x332211).
                    iWork = oWork.R + oWork.G * 256 + oWork.B * 256 * 256;
                    m_tblClass.Rows[i2]["TBL_COL_Color"] = iWork;
                }
            }
            // m_lsInspID must have a value here, since .Value is read; the template columns are
            // requested for the "LS" object type.
            GeneralPrintSettings.LateralTemplateColumns = GeneralPrintSettings.GetTemplatePerObjectType(m_lsInspID.Value, "LS");
        }
    }


}
