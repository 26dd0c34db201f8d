/*
 * Builds the data for a per-method summary report on one work order. PrepareDataSet loads the
 * project and, if it has a default template, its template columns. It creates the root model from
 * the section, inspection and project, then adds one content row per single-method position of the
 * work order. Each row gets object data from WorkOrderHelper and a work process key.
 * SetDataBinding binds the filled model to the report engine.
 */
using combit.Reporting;
using combit.Reporting.DataProviders;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports
{
    public class WorkOrderReportSummaryPerMethod : BaseReport
    {
        /// <summary>
        /// Compared with POS_JobVariant_FK to select this work order's positions.
        /// </summary>
        private Guid CurrentWorkOrderId { get; }
        private WorkOrderSummaryPerMethodModel _model;

        public WorkOrderReportSummaryPerMethod(string reportFile,
            ReportObjectAndInspection objectAndInspection,
            Guid currentWorkOrderId)
            : base(reportFile, null)
        {
            CurrentWorkOrderId = currentWorkOrderId;
            m_objectAndInspection = objectAndInspection;
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override string GetStandardName()
        {
            return m_printSettings.DefaultSecInspStandard;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewOverviewWorkOrder";
        }

        protected override void SetDataBinding()
        {
            var model = new ObjectDataProvider(_model) { RootTableName = m_LLDataBindingDataMember };

            m_LL.DataSource = model;
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        protected override void PrepareDataSet()
        {
            var project = GetProject();
            // The project template columns are set only when the project has a default template.
            if (project.PRJ_DefTemplate_REF.HasValue)
            {
                m_printSettings.ProjectTemplateColumns = m_printSettings
                    .GetTemplateUSRCOL(project.PRJ_DefTemplate_REF.Value);
            }

            // The section and inspection come from the ReportObjectAndInspection passed to the
            // constructor.
            _model = new WorkOrderSummaryPerMethodModel(
                m_objectAndInspection.m_section,
                m_objectAndInspection.m_sectionInspection,
                project);

            // Only single-method positions of this work order are taken; there is no lookup of
            // detail positions here. The distance order becomes the row order of the report.
            var methodPositions = m_printSettings.ProjectDatabase.Entity.JOBPOS
                .Where(t => t.POS_Deleted == null &&
                    // single method positions
                    t.POS_JobVariant_FK == CurrentWorkOrderId &&
                    t.POS_SingleMethod_REF != null)
                .OrderBy(t => t.POS_Distance)
                .ToList();
            // Object references are passed on as they are, null ones included.
            var guidReferencedObjects = methodPositions.Select(f => f.POS_Object_REF);
            var dictReferencedObjects = WorkOrderHelper.GetWorkOrderByReferencedObjects(
                m_printSettings.ProjectDatabase,
                guidReferencedObjects);

            // Unlike the schedule report there is no WP_Deleted filter, so deleted processes still
            // resolve to a key. ToDictionary throws on duplicate WP_PK values.
            var dictWorkprocs = m_printSettings.MetaDatabase.Entity.WORKPROC
                .ToDictionary(f => f.WP_PK, f => f.WP_Key);

            foreach (var itemMethod in methodPositions)
            {
                var itemContent = new SummaryPerMethodContentModel();
                // Position data is copied first; section data of the referenced object follows
                // only when the helper returned an entry for it.
                itemContent.CopyProperties(itemMethod);

                // Rows without an object reference, or whose object the helper did not resolve,
                // keep their object fields and node keys null.
                if (itemMethod.POS_Object_REF != null &&
                    dictReferencedObjects.ContainsKey((Guid)itemMethod.POS_Object_REF))
                {
                    var referencedObjects = dictReferencedObjects[(Guid)itemMethod.POS_Object_REF];
                    itemContent.CopyProperties(referencedObjects.Section);
                    // Either node may be missing, in which case its key stays null.
                    itemContent.NodeFromKey = referencedObjects.UpperNode?.OBJ_Key;
                    itemContent.NodeToKey = referencedObjects.LowerNode?.OBJ_Key;
                }

                // ProcessKey stays null when the position has no process reference or the process
                // is not in the lookup.
                if (itemMethod.POS_WorkProc_REF != null && dictWorkprocs.ContainsKey((Guid)itemMethod.POS_WorkProc_REF))
                {
                    itemContent.ProcessKey = dictWorkprocs[(Guid)itemMethod.POS_WorkProc_REF];
                }

                _model.SummaryPerMethodContent.Add(itemContent);
            }
        }

        /// <summary>
        /// Root row of the report; SummaryPerMethodContent becomes the child table through
        /// AutoMasterMode.AsFields.
        /// </summary>
        protected class WorkOrderSummaryPerMethodModel : WCEntityObjectBase
        {
            public WorkOrderSummaryPerMethodModel(SECTION section, SECINSP inspection, PROJECT project)
            {
                CopyProperties(section, inspection, project);
                SummaryPerMethodContent = new List<SummaryPerMethodContentModel>();
            }

            public string PRJ_Key { get; set; }

            public string PRJ_Path { get; set; }

            public DateTime? PRJ_Date { get; set; }

            public List<SummaryPerMethodContentModel> SummaryPerMethodContent { get; set; }
        }

        protected class SummaryPerMethodContentModel : WCEntityObjectBase
        {
            public string POS_ItemNo { get; set; }

            public decimal? POS_Length { get; set; }

            public string POS_Text1 { get; set; }

            public decimal? POS_Distance { get; set; }

            public decimal? POS_Quantity1 { get; set; }

            public decimal? POS_Quantity2 { get; set; }

            public string POS_Unit { get; set; }

            public decimal? POS_Price1 { get; set; }

            public decimal? POS_Total1 { get; set; }

            public decimal? POS_Total2 { get; set; }

            public string OBJ_Key { get; set; }

            public string OBJ_Street { get; set; }

            public int? OBJ_SortOrder { get; set; }

            public decimal? OBJ_Size1 { get; set; }

            public string OBJ_Material { get; set; }

            public string NodeFromKey { get; set; }

            public string NodeToKey { get; set; }

            public string ProcessKey { get; set; }
        }
    }
}
