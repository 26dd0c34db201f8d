/*
 * Builds the data for a work order report of planned methods on one section inspection and hands
 * it to the combit reporting engine. PrepareDataSet picks a job variant, loads its positions for
 * the report's section and inspection, and groups them by work group. For each group it attaches
 * up to five operators, and for each position the names and descriptions of its documents.
 * HasContent and SetDataBinding then read the model that PrepareDataSet filled. An optional work
 * group id narrows the positions to that one group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class WorkOrderPlannedMethodsReport : BaseReport
    {
        /// <summary>
        /// Stays null when no job variant exists; HasContent reports no content then, and
        /// SetDataBinding relies on PrepareDataSet having set it.
        /// </summary>
        protected WorkOrderPlannedMethodsModel m_model;

        private WCUSEREntities UserDatabase => m_printSettings.ProjectDatabase.Entity;

        private WCMETAEntities MetaDatabase => m_printSettings.ProjectDatabase.MetaDatabase.Entity;

        /// <summary>
        /// Guid.Empty means no work group filter; only the three-argument constructor sets another
        /// value.
        /// </summary>
        private Guid _workGroupId = Guid.Empty;

        public WorkOrderPlannedMethodsReport(string reportFile, ReportObjectAndInspection objectAndInspection) : base(
            reportFile, objectAndInspection)
        {
            // The model's type name serves as both the root table name and the data member in
            // SetDataBinding.
            m_LLDataBindingDataMember = nameof(WorkOrderPlannedMethodsModel);
        }

        public WorkOrderPlannedMethodsReport(string reportFile, ReportObjectAndInspection objectAndInspection, Guid workGroupId) : this(reportFile,
            objectAndInspection)
        {
            _workGroupId = workGroupId;
        }

        /// <summary>
        /// Positions must be undeleted, belong to the given job variant and match the report's
        /// section and inspection; when a work group id was given, they must also carry that work
        /// group.
        /// </summary>
        private Func<JOBPOS, bool> GetJobPosPredicate(Guid jobVarId)
        {
            if (_workGroupId == Guid.Empty) return f => f.POS_Deleted == null && f.POS_JobVariant_FK == jobVarId && f.POS_Object_REF == m_objectAndInspection.SectionID && f.POS_Inspection_REF == m_objectAndInspection.SectionInspectionID;
            return f => f.POS_Deleted == null && f.POS_JobVariant_FK == jobVarId && f.POS_Object_REF == m_objectAndInspection.SectionID && f.POS_Inspection_REF == m_objectAndInspection.SectionInspectionID && f.POS_WorkGroup_REF == _workGroupId;
        }

        /// <summary>
        /// A variant with status CURRENT is preferred, and any undeleted variant is the fallback;
        /// both queries skip deleted jobs and jobs of type TVI. With no variant at all the method
        /// returns before creating the model, so HasContent reports nothing.
        /// </summary>
        protected override void PrepareDataSet()
        {
            // short circuit if there are no jobs/jobvars at all

            var jobVariant = UserDatabase.JOBVAR.FirstOrDefault(f =>
                    f.JOB.JOB_Type != "TVI" && f.JOB.JOB_Deleted == null && f.JV_Deleted == null &&
                    f.JV_Status == "CURRENT") ??
                UserDatabase.JOBVAR.FirstOrDefault(f =>
                    f.JOB.JOB_Type != "TVI" && f.JOB.JOB_Deleted == null && f.JV_Deleted == null);

            if (jobVariant == null)
                return;

            var job = UserDatabase.JOB.FirstOrDefault(t => t.JOB_PK == jobVariant.JV_Job_FK);

            m_model = new WorkOrderPlannedMethodsModel(m_objectAndInspection.m_section, m_objectAndInspection.m_sectionInspection, job);

            var sectionObjectId = m_objectAndInspection.SectionID;
            var sectionInspectionId = m_objectAndInspection.SectionInspectionID;

            var comments = UserDatabase.JOBPOS.Where(GetJobPosPredicate(jobVariant.JV_PK)).RehabSortOrder();
            // GroupBy keeps the groups in the order each key first appears, and keeps positions
            // within a group in their sorted order.
            var groupedByWorkGroup = comments.GroupBy(f => f.POS_WorkGroup_REF);
            var defaultJob = GetDefaultJob();

            // The default job's section and node templates supply the template columns on the
            // print settings; a missing template reference leaves those columns as they were.
            if (defaultJob != null)
            {
                if (defaultJob.JOB_DefSectionTpl_REF != null)
                {
                    m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(defaultJob.JOB_DefSectionTpl_REF.Value);
                }

                if (defaultJob.JOB_DefNodeTpl_REF != null)
                {
                    m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(defaultJob.JOB_DefNodeTpl_REF.Value);
                }
            }

            foreach (var groupedItem in groupedByWorkGroup)
            {
                // The left join to WGEQX can yield several rows for one work group, and
                // FirstOrDefault keeps one of them. A key with no matching WORKGROUP row gets an
                // empty WorkGroup instead.
                var workGroup = (from wg in MetaDatabase.WORKGROUP
                    from eq in MetaDatabase.WGEQX.Where(mapping => wg.WG_PK == mapping.WGEQX_WorkGroup_FK).DefaultIfEmpty()
                    where wg.WG_PK == groupedItem.Key
                    select new WorkGroup
                    {
                        WorkGroupPk = wg.WG_PK,
                        WorkGroupKey = wg.WG_Key,
                        WorkGroupResponsible = wg.WG_Responsibe
                    }).FirstOrDefault() ?? new WorkGroup();

                // At most five operators are taken, with no ordering. For an empty fallback
                // WorkGroup the filter uses its default WorkGroupPk.
                var operators = MetaDatabase.WGOPX
                    .Where(mapping => workGroup.WorkGroupPk == mapping.WGOPX_WorkGroup_FK).Take(5).Select(f => f.OPERATOR)
                    .ToList();

                workGroup.Operators.AddRange(operators.Select(op => new Operator(op)));

                workGroup.Positions = new List<JobPosition>();

                foreach (var jobPos in groupedItem)
                {
                    // The file names and the descriptions of the position's undeleted documents
                    // are each joined with line breaks; a position without documents gets two
                    // empty strings.
                    var documentFileNames =
                        string.Join(Environment.NewLine, UserDatabase.DOCU
                            .Where(t => t.DOC_Record_REF == jobPos.POS_PK && t.DOC_Deleted == null)
                            .Select(t => t.DOC_FileName));
                    var documentDescriptions = string.Join(Environment.NewLine, UserDatabase.DOCU
                        .Where(t => t.DOC_Record_REF == jobPos.POS_PK && t.DOC_Deleted == null)
                        .Select(t => t.DOC_Description));

                    workGroup.Positions.Add(new JobPosition(jobPos, documentFileNames, documentDescriptions));
                }

                m_model.WorkGroups.Add(workGroup);
            }
        }

        protected override string GetPreviewFileStart()
        {
            return "WorkOrderPlannedMethods";
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK,
                m_objectAndInspection.SectionInspectionCatalogPK);
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override bool HasContent()
        {
            // Reports no content if PrepareDataSet returned early, since the model is then null.
            return m_model != null && m_model.WorkGroups.Any();
        }

        protected override void SetDataBinding()
        {
            // The model is exposed under the root table name set in the constructor. AsFields
            // makes the root table's values available as fields, and DataMember selects that table
            // as the root.
            var objectDataProvider = new ObjectDataProvider(m_model)
            {
                RootTableName = m_LLDataBindingDataMember
            };
            m_LL.DataSource = objectDataProvider;

            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }
    }
}
