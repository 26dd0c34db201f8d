/*
 * Builds the report's data for one lateral inspection, plus the main inspection it belongs to, and
 * publishes class colours and template columns to GeneralPrintSettings. PrepareDataSet first loads
 * the project, then the lateral inspection and its section. It then loads the inspection's
 * observations, with up to two media entries each, and four status records, which are merged into
 * one wide row. Next it loads the main inspection and its section, and finally the working classes
 * with their colours. The m_lsInspID, m_lsID and m_mainInspID fields are both read and written
 * here. Because lateralID is set while the lateral is resolved, the lateral lookup must run before
 * the main-section lookup.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Reporting
{
    public partial class SatelliteInspectionReport : SectionInspectionReport
    {
        #region Methods

        /// <summary>
        /// Fills m_tblProject, m_tblLsInspection, m_tblLsObservations, m_tblStat,
        /// m_tblSectionInspection and m_tblClass, then groups four of them in m_dsLSINSP with
        /// relations. With designTemplate set and no inspection ID yet, it builds an in-memory
        /// section and inspection so the lateral table still gets one row to bind to. Any query
        /// that returns nothing leaves its table empty rather than stopping the report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareDataSet(bool designTemplate = false)
        {
            // Holds the section that the main inspection is looked up from. It is assigned on
            // every branch below, and is later overwritten by the main inspection's section key
            // when m_mainInspID is already known.
            Guid? lateralID;

            // ReSharper disable RedundantExplicitArrayCreation
            PROJECT[] projects = GeneralPrintSettings.CommonUserDatabase.PROJECTS(ProjectWhere + GeneralPrintSettings.ProjectID + ProjectWhere1, "", 0, 0);
            // An empty result still flows into CopyEntityObjectToDataTable, so the project table
            // is created even when it has no rows.
            if (projects.Length == 0)
            {
                projects = new PROJECT[] { };
            }
            // ReSharper restore RedundantExplicitArrayCreation

            m_tblProject = projects.CopyEntityObjectToDataTable(ProjectTableName, new[] { ProjectTable });
            SECINSP[] lsInsp = new SECINSP[] { };
            SECTION[] lsSections = new SECTION[] { };
            SECTION lsSec;
            SECINSP lsInspection;
            // Design mode differs only when m_lsInspID still equals Guid.Empty; otherwise it runs
            // the same queries as the normal path.
            if (designTemplate)
            {
                if (m_lsInspID == new Guid())
                {
                    // The new keys are written back to the fields, so a later call in design mode
                    // takes the else branch and queries with these IDs instead of creating new
                    // ones.
                    m_lsInspID = Guid.NewGuid();
                    m_lsID = Guid.NewGuid();
                    lsSec = new SECTION { OBJ_PK = m_lsID, OBJ_Project_FK = GeneralPrintSettings.ProjectID };
                    lsSections = new[] { lsSec };

                    lsInspection = new SECINSP { INS_PK = m_lsInspID.Value, INS_Section_FK = m_lsID };
                    // Copies the first job's default lateral template onto the new inspection, so
                    // the template lookup near the end of the method can find a template and its
                    // class filter.
                    JOB job = GeneralPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    if (job != null)
                    {
                        lsInspection.INS_Template_REF = job.JOB_DefLateralTpl_REF;
                    }

                    lsInsp = new[] { lsInspection };
                    // Guid.Empty rather than null, so the main-section lookup below calls
                    // FindSectionByPK with an empty key.
                    lateralID = new Guid();
                }
                else
                {
                    lsInsp = GeneralPrintSettings.CommonUserDatabase.SECINSPS(InspTable1 + m_lsInspID + ProjectWhere1,
                                                                              "", 0, 0);
                    if (lsInsp.Length == 0)
                    {
                        m_lsID = new Guid();
                        lsInsp = new SECINSP[] { };
                    }
                    else
                    {
                        // The section key is parsed from its string form. m_lsID then drives both
                        // the section query and the Where filter on the join below.
                        m_lsID = new Guid(lsInsp[0].INS_Section_FK.ToString());
                    }

                    // The first matching section's OBJ_Section_REF becomes lateralID, linking the
                    // lateral to the section used for the main inspection.
                    lsSections = GeneralPrintSettings.Project.SECTIONS(LSection + m_lsID + ProjectWhere1, null, 0, 0);
                    if (lsSections.Length == 0)
                    {
                        lateralID = new Guid();
                        lsSections = new SECTION[] { };
                    }
                    else
                    {
                        lateralID = lsSections[0].OBJ_Section_REF;
                    }
                }
            }
            else
            {
                lsInsp = GeneralPrintSettings.CommonUserDatabase.SECINSPS(InspTable1 + m_lsInspID + ProjectWhere1,
                                                                          "", 0, 0);
                if (lsInsp.Length == 0)
                {
                    m_lsID = new Guid();
                    lsInsp = new SECINSP[] { };
                }
                else
                {
                    // Same step as in the design branch: the first inspection's section key
                    // becomes m_lsID.
                    m_lsID = new Guid(lsInsp[0].INS_Section_FK.ToString());
                }

                lsSections = GeneralPrintSettings.Project.SECTIONS(LSection + m_lsID + ProjectWhere1, null, 0, 0);
                if (lsSections.Length == 0)
                {
                    lateralID = new Guid();
                    lsSections = new SECTION[] { };
                }
                else
                {
                    // As in the design branch, lateralID comes from the first section's
                    // OBJ_Section_REF, or is Guid.Empty when no section matched.
                    lateralID = lsSections[0].OBJ_Section_REF;
                }
            }

            // Inner join of sections to inspections on the section key, kept only for m_lsID. For
            // example, one section and one inspection give one row, while an empty array on either
            // side gives zero rows.
            var lateral = lsSections;
            SECINSP[] lateralInspections = lsInsp;
            var lsStart = lateral
                .Join(lateralInspections, l => l.OBJ_PK, i => i.INS_Section_FK,
                      (l, i) => new { lateral = l, insp = i }).Where(o => o.lateral.OBJ_PK == m_lsID);
            var tblLsInsp = lsStart.Select(o => new { o.lateral, o.insp });

            // Each section/inspection pair becomes one row of the lateral inspection table. The
            // video and image folders read from it below come from its first row.
            m_tblLsInspection = tblLsInsp.CopyEntityObjectToDataTable(LsInspTable, new[] { LsID, LsInspID });

            // Observations are fetched by the lateral inspection ID; a null result is turned into
            // an empty array before the table is built.
            var tblLsObservations = GeneralPrintSettings.CommonUserDatabase.SECOBSS(ObsTable1 + m_lsInspID + ProjectWhere1, ObsTable2, 0, 0);
            if (tblLsObservations == null)
            {
                tblLsObservations = new SECOBS[] { };
            }

            m_tblLsObservations = tblLsObservations.CopyEntityObjectToDataTable(LsObsTable, new[] { ObsID });

            // Six columns are added for two media slots per observation, each slot having a
            // folder, a file name and a file number; they are filled in the loop below.
            m_tblLsObservations.Columns.Add(new DataColumn { ColumnName = C1PK, DataType = Type.GetType(DotString) });
            m_tblLsObservations.Columns.Add(new DataColumn { ColumnName = C2PK, DataType = Type.GetType(DotString) });
            m_tblLsObservations.Columns.Add(new DataColumn { ColumnName = C1Name, DataType = Type.GetType(DotString) });
            m_tblLsObservations.Columns.Add(new DataColumn { ColumnName = C2Name, DataType = Type.GetType(DotString) });
            m_tblLsObservations.Columns.Add(new DataColumn { ColumnName = C1FileNo, DataType = Type.GetType(DotString) });
            m_tblLsObservations.Columns.Add(new DataColumn { ColumnName = C2FileNo, DataType = Type.GetType(DotString) });

            // Only the first row of the lateral inspection table is read; if the inspection or its
            // section was not found that table is empty and the folder stays empty.
            string videoImagePath = m_tblLsInspection.Rows.Count == 0
                                        ? ""
                                        : m_tblLsInspection.Rows[0][LsInspVideoDir] +
                                          GeneralConstants.IntrenalDirectorySeparatorChar +
                                          m_tblLsInspection.Rows[0][LsInspImageDir] + GeneralConstants.IntrenalDirectorySeparatorChar;

            // For each observation, two media queries are run that differ only in their leading
            // filter (MMTable1 or MMTable3), and only the first hit of each is used. The folder is
            // videoImagePath, then the observation's file name, then a separator; slot two uses
            // the second separator constant. A slot with no hit keeps its cells unset.
            for (int i = 0; i < m_tblLsObservations.Rows.Count; ++i)
            {
                var obsPk = new Guid(m_tblLsObservations.Rows[i][LsObsPk].ToString());
                // This empty array is replaced by the query result on the next line.
                SECOBSMM[] obsImages = new SECOBSMM[0];
                obsImages = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS(MMTable1 + obsPk + MMTable2,
                                                                              "", 0, 0);
                if (obsImages.Length > 0)
                {
                    m_tblLsObservations.Rows[i][C1PK] = videoImagePath + m_tblLsObservations.Rows[i][LsObsFileName] +
                                                        GeneralConstants.IntrenalDirectorySeparatorChar;
                    // A null file name becomes "". Appending "" to the file number turns it into a
                    // string, and a null number also becomes "".
                    m_tblLsObservations.Rows[i][C1Name] = obsImages[0].OMM_FileName ?? "";
                    m_tblLsObservations.Rows[i][C1FileNo] = obsImages[0].OMM_FileNo + "";
                }

                obsImages = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS(MMTable3 + obsPk + MMTable2,
                                                                              "", 0, 0);
                if (obsImages.Length > 0)
                {
                    m_tblLsObservations.Rows[i][C2PK] = videoImagePath + m_tblLsObservations.Rows[i][LsObsFileName] +
                                                        GeneralConstants.IntrenalDirectorySeparatorChar2;
                    m_tblLsObservations.Rows[i][C2Name] = obsImages[0].OMM_FileName ?? "";
                    m_tblLsObservations.Rows[i][C2FileNo] = obsImages[0].OMM_FileNo + "";
                }
            }

            // Four status lookups share the inspection filter and differ only in the trailing
            // filter constant. Their records feed the separate column groups of the join below.
            var lsStatus = GeneralPrintSettings.CommonUserDatabase.SECSTATS(StatTable1 + m_lsInspID + StatTable2,
                                                                            "", 0, 0);
            var lsStatus1 = GeneralPrintSettings.CommonUserDatabase.SECSTATS(StatTable1 + m_lsInspID + StatTable3,
                                                                             "", 0, 0);
            var lsStatus2 = GeneralPrintSettings.CommonUserDatabase.SECSTATS(StatTable1 + m_lsInspID + StatTable4,
                                                                             "", 0, 0);
            var lsStatus3 = GeneralPrintSettings.CommonUserDatabase.SECSTATS(StatTable1 + m_lsInspID + StatTable5,
                                                                             "", 0, 0);

            // Null results become empty arrays so that the length checks below can run.
            if (lsStatus == null)
            {
                lsStatus = new SECSTAT[] { };
            }

            if (lsStatus1 == null)
            {
                lsStatus1 = new SECSTAT[] { };
            }

            if (lsStatus2 == null)
            {
                lsStatus2 = new SECSTAT[] { };
            }

            if (lsStatus3 == null)
            {
                lsStatus3 = new SECSTAT[] { };
            }

            // An empty status set is replaced by one new SECSTAT carrying only the inspection key,
            // so the inner joins below still match. Its other fields come out at their defaults.
            if (lsStatus.Length == 0)
            {
                var statusLs = new SECSTAT { STA_Inspection_FK = m_lsInspID.Value };
                lsStatus = new[] { statusLs };
            }

            if (lsStatus1.Length == 0)
            {
                var status1Ls = new SECSTAT { STA_Inspection_FK = m_lsInspID.Value };
                lsStatus1 = new[] { status1Ls };
            }

            if (lsStatus2.Length == 0)
            {
                var status2Ls = new SECSTAT { STA_Inspection_FK = m_lsInspID.Value };
                lsStatus2 = new[] { status2Ls };
            }

            if (lsStatus3.Length == 0)
            {
                var status3Ls = new SECSTAT { STA_Inspection_FK = m_lsInspID.Value };
                lsStatus3 = new[] { status3Ls };
            }

            // Four inner joins on INS_PK against each status set's inspection key give one wide
            // row per match. The count multiplies: two records in lsStatus and one in each of the
            // others give two rows, and an empty lsInsp gives none. STA_JunctAngle prefers the
            // calculated angle when it is not null.
            var tblStat = lsInsp.Join(lsStatus, i => i.INS_PK, s => s.STA_Inspection_FK, (i, s) => new { Insp = i, Stat = s })
                .Join(lsStatus1, i => i.Insp.INS_PK, s => s.STA_Inspection_FK, (i, s) => new { i.Insp, i.Stat, stat1 = s })
                .Join(lsStatus2, i => i.Insp.INS_PK, s => s.STA_Inspection_FK, (i, s) => new { i.Insp, i.Stat, i.stat1, stat2 = s })
                .Join(lsStatus3, i => i.Insp.INS_PK, s => s.STA_Inspection_FK, (i, s) => new
            {
                i.Insp.INS_PK,
                i.Insp.INS_Revision,
                i.Insp.INS_PrefixNo,
                i.Insp.INS_Section_FK,
                i.Insp.INS_JobFK,
                i.Insp.INS_SwrFK,
                i.Insp.INS_Date,
                i.Insp.INS_Notes,
                i.Insp.INS_LanguageFK,
                i.Insp.INS_CustomerFK,
                i.Insp.INS_OwnerFK,
                i.Insp.INS_PriceSurcharge,
                i.Stat.STA_Dia,
                i.Stat.STA_Mater,
                i.Stat.STA_Shape1,
                i.Stat.STA_Shape2,
                i.Stat.STA_LenIntern,
                i.Stat.STA_LenOffical,
                i.Stat.STA_JunctType,
                i.Stat.STA_RatingChange,
                i.Stat.STA_mpos,
                i.Stat.STA_mposflowdir,
                i.Stat.STA_JunctOffset1,
                i.Stat.STA_JunctOffset2,
                i.Stat.STA_JunctDia1MM,
                i.Stat.STA_JunctDia2MM,
                i.Stat.STA_JunctDia1Branch,
                i.Stat.STA_JunctDia2Branch,
                STA_JunctAngle = i.Stat.STA_CALC_JunctAngle ?? i.Stat.STA_JunctAngle,
                i.Stat.STA_CALC_DeltaLocal,
                i.Stat.STA_CALC_DeltaCircum,
                i.Stat.STA_DrainageArea,
                i.Stat.STA_NrOfOccupiedHouses,
                i.Stat.STA_NrOfEQSHouses,
                i.Stat.STA_CALC_DIN_NrOfViewedHouses,
                i.Stat.STA_CALC_CodeOccurrence,
                i.Stat.STA_LocationCode,
                i.Stat.STA_LocationText,
                i.Stat.STA_OperatorCode,
                i.Stat.STA_OperatorText,
                i.Stat.STA_WeatherCode,
                i.Stat.STA_WeatherText,
                i.Stat.STA_Remarks,
                i.Stat.STA_CleaningDate,
                i.Stat.STA_Reason,
                i.Stat.STA_NrOfUsageHouses,
                i.Stat.STA_SearchDirection,
                i.Stat.STA_DIN_OP01,
                i.stat1.STA_DIN_OP02,
                i.stat1.STA_DIN_OP03_01,
                i.stat1.STA_DIN_OP03_02,
                i.stat1.STA_DIN_OP03_03,
                i.stat1.STA_DIN_OP03_04,
                i.stat1.STA_DIN_OP03_05,
                i.stat1.STA_DIN_OP03_06,
                i.stat1.STA_DIN_OP03_07,
                i.stat1.STA_DIN_OP03_08,
                i.stat1.STA_DIN_OP03_09,
                i.stat1.STA_DIN_OP03_10,
                i.stat1.STA_DIN_OP03_11,
                i.stat1.STA_DIN_OP03_12,
                i.stat1.STA_DIN_OP04,
                i.stat1.STA_DIN_OP05,
                i.stat1.STA_DIN_HY05,
                i.stat1.STA_DIN_HY13_00,
                i.stat1.STA_DIN_HY13_05,
                i.stat1.STA_DIN_OF05,
                i.stat1.STA_DIN_LA01,
                i.stat1.STA_DIN_PI05,
                i.stat1.STA_DIN_PI09,
                i.stat1.STA_DIN_PI09_04,
                i.stat1.STA_DIN_AB02,
                i.stat2.STA_DIN_GR02_01,
                i.stat2.STA_DIN_GR02_02,
                i.stat2.STA_DIN_GR02_03,
                i.stat2.STA_DIN_GR02_04,
                i.stat2.STA_DIN_GR02_05,
                i.stat2.STA_DIN_GR02_06,
                i.stat2.STA_DIN_GR02_07,
                i.stat2.STA_DIN_GR02_08,
                i.stat2.STA_DIN_GR02_09,
                i.stat2.STA_DIN_GR02_10,
                i.stat2.STA_DIN_GR03_01,
                i.stat2.STA_DIN_GR03_02,
                i.stat2.STA_DIN_GR04_01,
                i.stat2.STA_DIN_GR04_02,
                i.stat2.STA_DIN_GR04_03,
                i.stat2.STA_DIN_GR04_04,
                i.stat2.STA_DIN_GR04_05,
                i.stat2.STA_DIN_GR04_06,
                i.stat2.STA_DIN_GR04_07,
                i.stat2.STA_DIN_GR04_08,
                i.stat2.STA_DIN_GR04_09,
                i.stat2.STA_DIN_GR04_10,
                i.stat2.STA_DIN_GR05,
                i.stat2.STA_DIN_GR06_01,
                i.stat2.STA_DIN_GR06_02,
                i.stat2.STA_DIN_GR06_03,
                i.stat2.STA_DIN_GR06_04,
                i.stat2.STA_DIN_GR06_05,
                i.stat2.STA_DIN_GR06_06,
                i.stat2.STA_DIN_NI01_01,
                i.stat2.STA_STAT_LatLong,
                i.stat2.STA_MPOS_Lat,
                i.stat2.STA_MPOS_Long,
                i.stat2.STA_INTERNAL_COUNTER,
                i.stat2.STA_Crata8_Ker,
                i.stat2.STA_CrataOwner,
                i.stat2.STA_Crata8_Owner,
                i.stat2.STA_Gradient,
                i.stat2.STA_Length,
                i.stat2.STA_CrataLocal,
                i.stat2.STA_CrataNational,
                i.stat2.STA_CrataAsBuilt,
                i.stat2.STA_CrataProtectKind,
                i.stat2.STA_CrataIntern,
                i.stat2.STA_CrataGraph,
                i.stat2.STA_UsageKind,
                i.stat2.STA_PlaningStatus,
                i.stat2.STA_Year,
                i.stat2.STA_Light,
                i.stat2.STA_Forecarm1,
                i.stat2.STA_Forecarm2,
                i.stat2.STA_Pan1,
                i.stat2.STA_Pan2,
                i.stat2.STA_IntArea1,
                i.stat2.STA_IntArea2,
                i.stat2.STA_Height,
                i.stat2.STA_Damage,
                i.stat2.STA_Repair,
                i.stat2.STA_Create,
                i.stat2.STA_Classify,
                i.stat2.STA_TheoLength,
                i.stat2.STA_PosCapacity,
                i.stat2.STA_NegCapacity,
                i.stat2.STA_CustomNumField1,
                i.stat2.STA_CustomNumField2,
                i.stat2.STA_CustomNumField3,
                i.stat2.STA_CustomNumField4,
                i.stat2.STA_CustomNumField5,
                i.stat2.STA_CustomNumField6,
                i.stat2.STA_CustomNumField7,
                i.stat2.STA_CustomNumField8,
                i.stat2.STA_CustomNumField9,
                i.stat2.STA_CustomNumField10,
                i.stat2.STA_CustomTextField1,
                i.stat2.STA_CustomTextField2,
                i.stat2.STA_CustomTextField3,
                i.stat2.STA_CustomTextField4,
                i.stat2.STA_CustomTextField5,
                i.stat2.STA_CustomTextField6,
                i.stat2.STA_CustomTextField7,
                i.stat2.STA_CustomTextField8,
                i.stat2.STA_CustomListField1,
                i.stat2.STA_CustomListField2,
                i.stat2.STA_CustomListField3,
                i.stat2.STA_CustomListField4,
                i.stat2.STA_CustomListField5,
                i.stat2.STA_CustomListField6,
                i.stat2.STA_CustomListField7,
                i.stat2.STA_CustomListField8,
                i.stat2.STA_CustomDocumentField1,
                i.stat2.STA_CustomDocumentField2,
                i.stat2.STA_CustomDocumentField3,
                i.stat2.STA_CustomDocumentField4,
                i.stat2.STA_CustomDocumentField5,
                i.stat2.STA_CustomDocumentField6,
                i.stat2.STA_CustomDocumentField7,
                i.stat2.STA_CustomDocumentField8,
                i.stat2.STA_CustomImageField1,
                i.stat2.STA_CustomImageField2,
                i.stat2.STA_CustomImageField3,
                i.stat2.STA_CustomImageField4,
                i.stat2.STA_CustomImageField5,
                i.stat2.STA_CustomImageField6,
                i.stat2.STA_CustomImageField7,
                i.stat2.STA_CustomImageField8,
                i.stat2.STA_DIN_DZ01,
                i.stat2.STA_DIN_DZ02,
                i.stat2.STA_DIN_DZ03,
                i.stat2.STA_DIN_DZ04,
                i.stat2.STA_DIN_DZ05,
                i.stat2.STA_DIN_DZ06,
                i.stat2.STA_DIN_DZ07,
                i.stat2.STA_DIN_DZ08,
                i.stat2.STA_DIN_DZ09,
                i.stat2.STA_DIN_DZ10,
                i.stat2.STA_DIN_DZ11,
                i.stat2.STA_DIN_DZ12,
                i.stat2.STA_DIN_DZ13,
                i.stat2.STA_DIN_DZ14,
                i.stat2.STA_DIN_DZ15,
                i.stat2.STA_DIN_DZ16,
                i.stat2.STA_DIN_DZ17,
                i.stat2.STA_DIN_DZ18,
                i.stat2.STA_DIN_DZ19,
                i.stat2.STA_DIN_DZ20,
                i.stat2.STA_DIN_DZ21,
                i.stat2.STA_DIN_DZ22,
                i.stat2.STA_DIN_DZ23,
                i.stat2.STA_DIN_DZ24
            });

            // The merged status rows become m_tblStat. No column list is passed here, unlike the
            // other copies.
            m_tblStat = tblStat.CopyEntityObjectToDataTable(StatTableName, null);

            SECTION[] sections = new SECTION[] { };
            SECINSP[] mainInsp = new SECINSP[] { };

            // When the main inspection ID is known, its section is found through the inspection.
            // Otherwise the section comes from lateralID, and the first main inspection of that
            // section fills m_mainInspID.
            if (m_mainInspID != null)
            {
                // The main inspection is checked with BaseObjects.IsValid before it is queried;
                // when the check fails, both arrays stay empty.
                SecInspection inspec = GeneralPrintSettings.CommonUserDatabase.FindSecInspectionByPK(m_mainInspID.Value);

                if (BaseObjects.IsValid(inspec))
                {
                    mainInsp = GeneralPrintSettings.CommonUserDatabase.SECINSPS(InspTable1 + m_mainInspID + ProjectWhere1,
                                                                                GEOInsp, 0, 1);
                    if (mainInsp.Length == 0)
                    {
                        mainInsp = new SECINSP[] { };
                        sections = new SECTION[] { };
                    }
                    else
                    {
                        // lateralID is overwritten with the main inspection's section key and is
                        // then used to fetch that section.
                        lateralID = mainInsp[0].INS_Section_FK;
                        sections = GeneralPrintSettings.Project.SECTIONS(LSection + lateralID + ProjectWhere1, null, 0, 0);
                        if (sections.Length == 0)
                        {
                            sections = new SECTION[] { };
                        }
                    }
                }
                else
                {
                    mainInsp = new SECINSP[] { };
                    sections = new SECTION[] { };
                }
            }
            else
            {
                if (lateralID != null)
                {
                    Section section = GeneralPrintSettings.CommonUserDatabase.FindSectionByPK(lateralID.Value);
                    if (BaseObjects.IsValid(section))
                    {
                        sections = GeneralPrintSettings.CommonUserDatabase.SECTIONS(LSection + lateralID + ProjectWhere1, "", 0, 0);
                        // Main inspections are queried by section key with GEOInsp and the
                        // arguments 0, 1. Only the first result is used to set m_mainInspID.
                        mainInsp = GeneralPrintSettings.CommonUserDatabase.SECINSPS(SInsTable1 + lateralID + ProjectWhere1, GEOInsp, 0, 1);

                        if (mainInsp.Length > 0)
                        {
                            m_mainInspID = mainInsp[0].INS_PK;
                        }
                    }
                    else
                    {
                        sections = new SECTION[] { };
                        mainInsp = new SECINSP[] { };
                        // Guid.Empty is stored, so the template column lookup at the end receives
                        // an empty key for the section.
                        m_mainInspID = new Guid();
                    }
                }
                else
                {
                    sections = new SECTION[] { };
                    mainInsp = new SECINSP[] { };
                    m_mainInspID = new Guid();
                }
            }

            var section1 = sections;
            SECINSP[] inspections = mainInsp;
            // Unlike the lateral join, this one has no extra filter: every section/inspection pair
            // with matching keys becomes a row.
            var lsEnd = section1
                .Join(inspections, s => s.OBJ_PK, i => i.INS_Section_FK,
                      (s, i) => new { section = s, insp = i });

            m_tblSectionInspection = lsEnd.CopyEntityObjectToDataTable(SectionInspTable, new[] { LsID, LsInspID });

            // A new DataSet is built on each call. The status and class tables are not part of it
            // and are kept only in their own fields.
            m_dsLSINSP = new DataSet();
            m_dsLSINSP.Tables.Add(m_tblProject);
            m_dsLSINSP.Tables.Add(m_tblLsInspection);
            m_dsLSINSP.Tables.Add(m_tblLsObservations);
            m_dsLSINSP.Tables.Add(m_tblSectionInspection);
            // All three relations pass false for createConstraints, so child rows without a
            // matching parent, such as rows from the empty design-time keys, are allowed. Both
            // inspection tables link to the project through the column named by LsInspProjFK.
            m_dsLSINSP.Relations.Add(new DataRelation(RelationPrjLsInsp, m_tblProject.Columns[PRJPK], m_tblLsInspection.Columns[LsInspProjFK], false));
            m_dsLSINSP.Relations.Add(new DataRelation(RelationPrjMainInsp, m_tblProject.Columns[PRJPK], m_tblSectionInspection.Columns[LsInspProjFK], false));
            m_dsLSINSP.Relations.Add(new DataRelation(RelationLsInspObs, m_tblLsInspection.Columns[LsInspPk], m_tblLsObservations.Columns[ObsPk], false));

            // The template comes from the first lateral inspection; with no inspection, or a null
            // template reference, the key stays Guid.Empty.
            Guid lateralTemplateId = Guid.Empty;
            if (lsInsp.Length > 0)
            {
                lateralTemplateId = lsInsp[0].INS_Template_REF == null
                                        ? new Guid()
                                        : new Guid(lsInsp[0].INS_Template_REF.ToString());
            }

            SysTemplate lateraTemplate = GeneralPrintSettings.CommonSystemDatabase.FindSysTemplateByPK(lateralTemplateId);

            // This default class list is used unless the lateral template is valid and names its
            // own default class list.
            string lsType = "'LSINSP','GEOINSP'";
            if (BaseObjects.IsValid(lateraTemplate))
            {
                if (!string.IsNullOrEmpty(lateraTemplate.Data.TPL_DefaultSecClassName))
                {
                    lsType = lateraTemplate.Data.TPL_DefaultSecClassName;
                }
            }

            var temp = GeneralPrintSettings.CommonSystemDatabase.GetWorkingClasses(lateralTemplateId,
                                                                                    GeneralPrintSettings.CommonUserDatabase, lsType, null);

            // Classes are kept when CLA_UsageFlags is null or has the Lateral bit set, and are
            // ordered by CLA_SortWeight. For example, flags equal to Lateral plus another bit are
            // kept, while flags of 0 are dropped. Each class is wrapped as { o } so it can be
            // copied into a table.
            var exint = temp.Where(co => co.CLA_UsageFlags == null ||
                                         (co.CLA_UsageFlags & (int)ClassUsageFlags.Lateral) ==
                                         (int)ClassUsageFlags.Lateral).OrderBy(o => o.CLA_SortWeight).Select(o => new { o });

            // The same filter and ordering, materialised as an array for m_classColours; the
            // deferred query on temp is enumerated a second time here.
            var lsclasses = temp.Where(co => co.CLA_UsageFlags == null ||
                                         (co.CLA_UsageFlags & (int)ClassUsageFlags.Lateral) ==
                                         (int)ClassUsageFlags.Lateral)
                .OrderBy(o => o.CLA_SortWeight).ToArray();

            m_classColours = lsclasses;

            m_tblClass = exint.CopyEntityObjectToDataTable(ClassTableName, new[] { "CLA_Colour" });

            // Holds the colour converted from ARGB into the R + G·256 + B·65536 form, with alpha
            // dropped.
            m_tblClass.Columns.Add(new DataColumn { ColumnName = OLEClassColour, DataType = Type.GetType(IntString) });

            // Worked example: ARGB 0xFF336699 gives R=51, G=102, B=153, so 51 + 26112 + 10027008 =
            // 10053171. White is swapped for black first, so it ends up as 0, which is the same
            // value a missing colour gets.
            for (int i = 0; i < m_tblClass.Rows.Count; ++i)
            {
                if (m_tblClass.Rows[i][NewLsClassColour] != null && m_tblClass.Rows[i][NewLsClassColour] != DBNull.Value)
                {
                    // The cell is cast straight to int; null and DBNull values are sent to the
                    // fallback below instead.
                    int col = (int) m_tblClass.Rows[i][NewLsClassColour];

                    if (col == Color.White.ToArgb())
                    {
                        col = Color.Black.ToArgb();
                        var color = Color.FromArgb(col);
                        int oleColor = color.R + color.G * 256 + color.B * 256 * 256;
                        m_tblClass.Rows[i][OLEClassColour] = oleColor;
                    }
                    else
                    {
                        var color = Color.FromArgb(col);
                        int oleColor = color.R + color.G * 256 + color.B * 256 * 256;
                        m_tblClass.Rows[i][OLEClassColour] = oleColor;
                    }
                }
                else
                {
                    m_tblClass.Rows[i][OLEClassColour] = 0;
                }
            }

            // The class table and both template column sets are published through
            // GeneralPrintSettings. The section lookup uses m_mainInspID or Guid.Empty, and both
            // lookups pass the lateral object type.
            GeneralPrintSettings.TblClass = m_tblClass;
            GeneralPrintSettings.LateralTemplateColumns = GeneralPrintSettings.GetTemplatePerObjectType(m_lsInspID.Value, GeneralConstants.RepObjTypeLateral);
            GeneralPrintSettings.SectionTemplateColumns = GeneralPrintSettings.GetTemplatePerObjectType(m_mainInspID.GetValueOrDefault(), GeneralConstants.RepObjTypeLateral);
        }

        #endregion
    }
}
