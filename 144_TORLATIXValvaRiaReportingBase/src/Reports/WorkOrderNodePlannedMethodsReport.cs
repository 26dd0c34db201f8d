/*
 * Builds and binds the data model for a node's planned-methods work order report. PrepareDataSet
 * picks a job variant and loads the non-deleted job positions for the current node and node
 * inspection, optionally limited to one work group. It groups them by work group and adds one
 * WorkGroup per group to the model, each with up to five operators and its positions. HasContent
 * then reports whether anything was found. SetDataBinding hands the model to the combit List &
 * Label engine under the same data member name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports {
    public class WorkOrderNodePlannedMethodsReport : BaseReport {
        /// <summary>
        /// Both database accessors are resolved from the print settings on every access, so they
        /// need m_printSettings to be set first.
        /// </summary>
        private WCUSEREntities UserDatabase => m_printSettings.ProjectDatabase.Entity; 
        private WCMETAEntities MetaDatabase => m_printSettings.ProjectDatabase.MetaDatabase.Entity;

        protected WorkOrderPlannedMethodsModel m_model;
        /// <summary>
        /// Guid.Empty means no work group filter; GetJobPosPredicate checks it to decide whether to
        /// filter by work group.
        /// </summary>
        private Guid _workGroupId = Guid.Empty;

        /// <summary>
        /// The data member name set here is used in SetDataBinding both as the provider's
        /// RootTableName and as the engine's DataMember.
        /// </summary>
        public WorkOrderNodePlannedMethodsReport(string reportFile, ReportObjectAndInspection objectAndInspection) : base(reportFile, objectAndInspection) {
            m_LLDataBindingDataMember = "WorkOrderPlannedMethodsModel";
        }

        public WorkOrderNodePlannedMethodsReport(string reportFile, ReportObjectAndInspection objectAndInspection, Guid workGroupId) : this(reportFile, objectAndInspection) {
            _workGroupId = workGroupId;
        }
        /// <summary>
        /// Both branches keep positions that are not deleted and that belong to the given variant,
        /// node and node inspection. When a work group was given, the second branch also requires
        /// that work group.
        /// </summary>
        private Func<JOBPOS, bool> GetJobPosPredicate(Guid jobVarId) {
            if(_workGroupId == Guid.Empty) {
                return f => !f.POS_Deleted.HasValue && f.POS_JobVariant_FK == jobVarId && f.POS_Object_REF == m_objectAndInspection.NodeID
                && f.POS_Inspection_REF == m_objectAndInspection.NodeInspectionID;
            } else {
                return f => !f.POS_Deleted.HasValue && f.POS_JobVariant_FK == jobVarId && f.POS_Object_REF == m_objectAndInspection.NodeID
                && f.POS_Inspection_REF == m_objectAndInspection.NodeInspectionID && f.POS_WorkGroup_REF == _workGroupId;
            }
        }
        protected override void PrepareDataSet() {
            // Prefers a CURRENT variant of a non-deleted job whose type is not TVI. If none
            // exists, the next query accepts any non-deleted variant of such a job.
            JOBVAR jobVariant = UserDatabase.JOBVAR
                .FirstOrDefault(f => f.JOB.JOB_Type != "TVI"  && 
                    f.JOB.JOB_Deleted == null && f.JV_Deleted == null && f.JV_Status == "CURRENT");
            if(jobVariant == null) {
                jobVariant = UserDatabase.JOBVAR
                    .FirstOrDefault(f => f.JOB.JOB_Type != "TVI" && f.JOB.JOB_Deleted == null && f.JV_Deleted == null );
            }

            // Returning here leaves m_model null, so HasContent returns false.
            if(jobVariant == null) return;

            JOB job = UserDatabase.JOB.FirstOrDefault(t => t.JOB_PK == jobVariant.JV_Job_FK);

            // job comes from FirstOrDefault and may be null when it is passed to the model.
            m_model = new WorkOrderPlannedMethodsModel(m_objectAndInspection.m_node, m_objectAndInspection.m_nodeInspection, job);

            // The positions are sorted with RehabSortOrder before grouping by work group
            // reference. The query is deferred and runs when the foreach below enumerates it.
            var wgGroups = UserDatabase.JOBPOS
                .Where(GetJobPosPredicate(jobVariant.JV_PK))
                .RehabSortOrder()
                .GroupBy(f => f.POS_WorkGroup_REF);

            // When the default job names a section or node template, its columns replace the
            // matching template columns on the print settings.
            var jobDef = GetDefaultJob();
            if(jobDef != null) {
                if(jobDef.JOB_DefSectionTpl_REF != null) {
                    m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(jobDef.JOB_DefSectionTpl_REF.Value);
                }
                if(jobDef.JOB_DefNodeTpl_REF != null) {
                    m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(jobDef.JOB_DefNodeTpl_REF.Value);
                }
            }

            foreach(var groupedItem in wgGroups) {
                // Left-joins the work group to its WGEQX mappings, but only the work group's own
                // fields are kept and the first row is taken. A group key with no matching work
                // group gives an empty WorkGroup.
                WorkGroup helperGroup = MetaDatabase.WORKGROUP.SelectMany(wg => MetaDatabase.WGEQX.Where(mapping => wg.WG_PK == mapping.WGEQX_WorkGroup_FK).DefaultIfEmpty(), (wg, eq) => new { wg, eq })
                    .Where(pair => pair.wg.WG_PK == groupedItem.Key)
                    .Select(pair => new WorkGroup {
                        WorkGroupPk = pair.wg.WG_PK, 
                        WorkGroupKey = pair.wg.WG_Key, 
                        WorkGroupResponsible = pair.wg.WG_Responsibe
                    }).FirstOrDefault() ?? new WorkGroup();

                // Takes at most five WGOPX mappings for the group and loads their operators; the
                // query sets no order.
                var ops = MetaDatabase.WGOPX
                    .Where(mapping => helperGroup.WorkGroupPk == mapping.WGOPX_WorkGroup_FK)
                    .Take(5)
                    .Select(f => f.OPERATOR)
                    .ToList();


                // Operators is not assigned here, so it must already be initialised by WorkGroup.
                // Positions, by contrast, is assigned on the next line.
                helperGroup.Operators.AddRange(ops.Select(op => new Operator(op)));

                helperGroup.Positions = new List<JobPosition>();
                foreach(var jobPos in groupedItem) {
                    // Both queries use the same DOCU filter, the non-deleted documents of this
                    // position. One joins the file names and the other the descriptions, each
                    // separated by newlines; with no documents, each gives an empty string.
                    var assPhotos = string.Join(Environment.NewLine, UserDatabase.DOCU.Where(t=>t.DOC_Record_REF == jobPos.POS_PK && t.DOC_Deleted == null).Select(t => t.DOC_FileName));
                    var assVideo = string.Join(Environment.NewLine, UserDatabase.DOCU.Where(t => t.DOC_Record_REF == jobPos.POS_PK && t.DOC_Deleted == null).Select(t => t.DOC_Description));

                    helperGroup.Positions.Add(new JobPosition(jobPos, assPhotos, assVideo));
                }

                m_model.WorkGroups.Add(helperGroup);
            }
        }
        protected override string GetPreviewFileStart() {
            return "WorkOrderNodePlannedMethods";
        }
        protected override string GetStandardName() {
            // Uses the template and catalog of the node inspection.
            return m_printSettings.GetStandardName(m_objectAndInspection.NodeInspectionTemplatePK, m_objectAndInspection.NodeInspectionCatalogPK);
        }
        protected override DataTable GetParticipants(string cType, string tblName) {
            return GetParticipantsJob(cType, tblName);
        }

        /// <summary>
        /// False when no job variant was found or when no job positions matched.
        /// </summary>
        protected override bool HasContent() {
            return m_model != null && m_model.WorkGroups.Any();
        }
        protected override void SetDataBinding() {
            var p = new combit.Reporting.DataProviders.ObjectDataProvider(m_model) { RootTableName = m_LLDataBindingDataMember };
            m_LL.DataSource = p;
            // AsFields makes the engine expose the model's root properties as fields.
            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }
    }
}
