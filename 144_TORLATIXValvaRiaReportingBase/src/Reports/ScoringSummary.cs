/*
 * Builds the scoring summary report's data set: one project table plus three child tables listing
 * structural defects, service defects and abandoned surveys. PrepareDataSet runs inside one
 * database action. When the report is started from the section tab, it first narrows sections and
 * grading records to the selected ids. Each query result then passes through
 * PrepareScoringSummaryDataSet, which adds the table, a ProjectId column, a relation to the
 * project row and a count variable. For the defect tables, each section keeps only its
 * observations at its highest grade, and only if that grade reaches the minimum.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public partial class ScoringSummary : BaseReportPrefix
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.ReportClass.ScoringSummary";
        /// <summary>
        /// Observations graded below 3 are dropped before the per-section maximum is taken, so a
        /// section whose grades are all 1 or 2 never appears in either defect table.
        /// </summary>
        private const int MINIMUM_GRADE_VALUE = 3;
        private const string SECTION_TAB = "SECTION";
        /// <summary>
        /// Static, so the value set by the latest constructor call is shared by all instances; it
        /// replaces the description when several observations tie at a section's highest grade.
        /// </summary>
        private static string m_multipleDefectsTxt;

        public ScoringSummary(string reportFile) : base(reportFile, null)
        {
            m_multipleDefectsTxt = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MultipleDefects", "Multiple defects");
        }

        protected override string GetStandardName()
        {
            return m_printSettings.DefaultSecInspStandard;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewScoringSummary";
        }

        protected override void PrepareDataSet()
        {
            m_printSettings.ProjectDatabase.ExecuteAction(context =>
            {
                IQueryable<SECTION> sections = context.SECTION.AsQueryable();
                IQueryable<SECSTAT> secstats = context.SECSTAT.AsQueryable();

                // The comparison ignores case. From any other form, every section and grading
                // record in the context is used.
                if (m_printSettings.CalledFromForm.ToUpperInvariant().Equals(SECTION_TAB))
                {
                    // The set removes duplicate selected ids before they are used in both filters.
                    var gridKeys = new System.Collections.Generic.HashSet<Guid>(m_printSettings.GetIdsToPrint().Select(y => y.ID));
                    sections = context.SECTION.Where(x => gridKeys.Contains(x.OBJ_PK));
                    // Grading records are filtered through their inspection's section, so they
                    // match the same selected sections as the section query.
                    secstats = context.SECSTAT.Where(x => gridKeys.Contains(x.SECINSP.INS_Section_FK));
                }
                // The project table is added before the child tables because each child's relation
                // points at its PRJ_PK column.
                var tblProject = GetProject().CopyProjectToDataTable(m_LLDataBindingDataMember, default(ValvaRiaExtensions.ExportContext), new string[] { "PRJ_", "V_" });
                m_dataset.Tables.Add(tblProject);

                // Each name becomes the table name, the relation name and part of the count
                // variable name. Abandoned surveys are found from sections, not from grading
                // records.
                PrepareScoringSummaryDataSet(GetStructuralDefectedSections(context, secstats), "StructuralDefects", tblProject);
                PrepareScoringSummaryDataSet(GetServiceDefectedSections(context, secstats), "ServiceDefects", tblProject);
                PrepareScoringSummaryDataSet(GetAbandonedSurveys(context, sections), "AbandonedSurveys", tblProject);
            });
        }

        protected override void AddVariablesReport()
        {
            // These flags only reach the report as variables; all three tables are built whatever
            // their values.
            m_LL.Variables.Add("Options.ShowStructuralDefects", m_printSettings.OptScoringSummary.StructuralDefects);
            m_LL.Variables.Add("Options.ShowServiceDefects", m_printSettings.OptScoringSummary.ServiceDefects);
            m_LL.Variables.Add("Options.ShowAbandonedSurveys", m_printSettings.OptScoringSummary.AbandonedSurveys);
        }

        protected override bool HasContent()
        {
            return m_printSettings.OptScoringSummary.Any();
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        private void PrepareScoringSummaryDataSet(System.Collections.Generic.List<ScoringSummaryDefect> defects, string dataSetName, DataTable tblProject)
        {
            var table = defects.CopyEntityObjectToDataTable(dataSetName);
            table.Columns.Add("ProjectId", typeof(Guid));
            // Every row gets the same project id, so all rows relate to the single project row.
            foreach (DataRow row in table.Rows)
            {
                row["ProjectId"] = m_printSettings.ProjectID;
            }
            m_dataset.Tables.Add(table);
            // The final false creates no constraint, so adding the relation does not check the
            // ProjectId values against PRJ_PK.
            m_dataset.Relations.Add(new DataRelation(dataSetName, tblProject.Columns["PRJ_PK"], table.Columns["ProjectId"], false));
            // For example, five service defect rows give the variable
            // ReportCounts.ServiceDefectsCount with the value "5".
            m_LL.Variables.Add(string.Format("ReportCounts.{0}Count", dataSetName), defects.Count.ToString());
        }

        /// <summary>
        /// The sections whose structural grading (SECSTAT of type STR) has observations graded at
        /// least MINIMUM_GRADE_VALUE, each section with its highest structural grade.
        /// </summary>
        private System.Collections.Generic.List<ScoringSummaryDefect> GetStructuralDefectedSections(WCUSEREntities context, IQueryable<SECSTAT> secstats)
        {
            return GetDefectedSections(context, secstats, "STR", obs => obs.OBS_GradeS);
        }

        /// <summary>The same for the service grading (SECSTAT of type OPE) and the service grade.</summary>
        private System.Collections.Generic.List<ScoringSummaryDefect> GetServiceDefectedSections(WCUSEREntities context, IQueryable<SECSTAT> secstats)
        {
            return GetDefectedSections(context, secstats, "OPE", obs => obs.OBS_GradeO);
        }

        /// <summary>
        /// Finds the inspections that have a non-deleted grading record of the given type. It loads
        /// their non-deleted observations whose inspection and section are not deleted, keeps
        /// grades of at least 3, and then reduces each section to its top-graded rows.
        /// </summary>
        private System.Collections.Generic.List<ScoringSummaryDefect> GetDefectedSections(WCUSEREntities context, IQueryable<SECSTAT> secstats, string statType, Func<SECOBS, decimal?> grade)
        {
            // The distinct ids are loaded into a list, which the observation query then uses in
            // Contains.
            var inspectionIds = secstats.Where(stat => stat.STA_Deleted == null && stat.STA_Type == statType)
                .Select(stat => stat.STA_Inspection_FK).Distinct().ToList();
            // The grade filter runs in memory after ToList because the grade is a delegate the
            // query cannot translate. A null grade fails the >= test, so the later .Value only
            // sees real values.
            var defects = (from obs in context.SECOBS
                           where obs.OBS_Deleted == null && inspectionIds.Contains(obs.OBS_Inspection_FK)
                           join insp in context.SECINSP on obs.OBS_Inspection_FK equals insp.INS_PK
                           join sec in context.SECTION on insp.INS_Section_FK equals sec.OBJ_PK
                           where insp.INS_Deleted == null && sec.OBJ_Deleted == null
                           select new { obs, sec.OBJ_Key, sec.OBJ_SortOrder }).ToList()
                .Where(x => grade(x.obs) >= MINIMUM_GRADE_VALUE)
                .Select(x => new ScoringSummaryDefect { SectionKey = x.OBJ_Key, SectionNumber = x.OBJ_SortOrder, Grade = grade(x.obs).Value, Description = x.obs.OBS_Observation })
                .ToList();
            // The maxima are computed first so the second step can keep only rows equal to them;
            // for grades 4, 5, 5 the two rows at 5 survive.
            return GetHighestGradedObservationsGroupedBySection(defects, FindHighestObservationGradePerSection(defects));
        }

        /// <summary>
        /// The surveys of the sections that were abandoned: the observations with an abandon code
        /// (CodeTypeFlag.AbandonedType), one row per section with the abandon observation's text.
        /// </summary>
        private System.Collections.Generic.List<ScoringSummaryDefect> GetAbandonedSurveys(WCUSEREntities context, IQueryable<SECTION> sections)
        {
            // Cast to long so it can be bit-tested against OBS_CodeTypeFlags; any shared bit marks
            // the observation as abandoned.
            long abandoned = (long)TORLATIX.ValvaRia.Standards.CodeTypeFlag.AbandonedType;
            // Rows are grouped by section key after loading. The first row of each group supplies
            // the sort order and the text, falling back to the op code when the observation text
            // is null.
            return (from sec in sections
                    where sec.OBJ_Deleted == null
                    join insp in context.SECINSP on sec.OBJ_PK equals insp.INS_Section_FK
                    where insp.INS_Deleted == null
                    join obs in context.SECOBS on insp.INS_PK equals obs.OBS_Inspection_FK
                    where obs.OBS_Deleted == null && obs.OBS_CodeTypeFlags != null
                    select new { obs.OBS_CodeTypeFlags, obs.OBS_Observation, obs.OBS_OpCode, sec.OBJ_Key, sec.OBJ_SortOrder }).ToList()
                .Where(x => (x.OBS_CodeTypeFlags.Value & abandoned) != 0)
                .GroupBy(x => x.OBJ_Key)
                .Select(g => new ScoringSummaryDefect { SectionKey = g.Key, SectionNumber = g.First().OBJ_SortOrder, Description = g.First().OBS_Observation ?? g.First().OBS_OpCode })
                .ToList();
        }

        /// <summary>
        /// Keyed by SectionKey, so rows with equal keys share one maximum; grades 3, 5, 4 for one
        /// key give 5.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, decimal> FindHighestObservationGradePerSection(System.Collections.Generic.List<ScoringSummaryDefect> sectionSummaryList)
        {
            var highestObservationGradePerSection = new System.Collections.Generic.Dictionary<string, decimal>();
            foreach (var sectionSummary in sectionSummaryList)
            {
                if (!highestObservationGradePerSection.ContainsKey(sectionSummary.SectionKey))
                {
                    highestObservationGradePerSection.Add(sectionSummary.SectionKey, sectionSummary.Grade);
                }
                else
                {
                    highestObservationGradePerSection[sectionSummary.SectionKey] = Math.Max(highestObservationGradePerSection[sectionSummary.SectionKey], sectionSummary.Grade);
                }
            }
            return highestObservationGradePerSection;
        }

        /// <summary>
        /// Rows equal to their section's maximum are grouped by key, number and grade. A group of
        /// one keeps its own description, while a larger group gets the translated multiple-defects
        /// text; two rows at grade 5 thus become one row.
        /// </summary>
        private System.Collections.Generic.List<ScoringSummaryDefect> GetHighestGradedObservationsGroupedBySection(System.Collections.Generic.List<ScoringSummaryDefect> sectionSummaryList, System.Collections.Generic.Dictionary<string, decimal> highestObservationGradePerSection)
        {
            return sectionSummaryList
                .Where(sectionSummary => sectionSummary.Grade == highestObservationGradePerSection[sectionSummary.SectionKey])
                .GroupBy(sectionSummary => new { sectionSummary.SectionKey, sectionSummary.SectionNumber, sectionSummary.Grade })
                .Select(groupedSectionSummary => new ScoringSummaryDefect
                {
                    SectionKey = groupedSectionSummary.Key.SectionKey,
                    SectionNumber = groupedSectionSummary.Key.SectionNumber,
                    Grade = groupedSectionSummary.Key.Grade,
                    Description = groupedSectionSummary.Count() > 1 ? m_multipleDefectsTxt : groupedSectionSummary.Select(x => x.Description).FirstOrDefault()
                }).ToList();
        }
    }
}
