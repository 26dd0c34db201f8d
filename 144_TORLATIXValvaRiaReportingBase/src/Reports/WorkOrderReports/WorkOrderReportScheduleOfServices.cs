/*
 * Builds the data for a schedule-of-services report on one work order. PrepareDataSet loads the
 * project, every relevant JOBPOS row and a lookup of work process keys. It then turns each
 * top-level position of the work order's job into a content row, taking quantities, totals and a
 * process name from the matching single-method and detail positions. SetDataBinding hands the
 * finished model to the report engine; it reads _model, so it only has data after PrepareDataSet
 * has filled it.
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
    public class WorkOrderReportScheduleOfServices : BaseReport
    {
        /// <summary>
        /// Primary key of the JOBVAR row: it finds the job in GetDataSourcePositions and filters
        /// single-method positions in GetMethodPositions.
        /// </summary>
        private Guid CurrentWorkOrderId { get; }
        private WorkOrderScheduleOfServicesModel _model;
        /// <summary>
        /// Loaded once per PrepareDataSet and searched again for every content row; it holds rows
        /// ordered by POS_Distance.
        /// </summary>
        private List<JOBPOS> _methodPositions;
        /// <summary>
        /// WP_PK to WP_Key for work processes that are not deleted; GetProcessName resolves its
        /// names here.
        /// </summary>
        private Dictionary<Guid, string> _workprocs;

        public WorkOrderReportScheduleOfServices(string reportFile,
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

        /// <summary>
        /// AutoMasterMode.AsFields lets the report walk the nested content list as a child table
        /// of the root model.
        /// </summary>
        protected override void SetDataBinding()
        {
            // The root table name matches the DataMember set below, so the report binds to this
            // model's root table.
            var model = new ObjectDataProvider(_model)
            {
                RootTableName = m_LLDataBindingDataMember
            };

            m_LL.DataSource = model;
            m_LL.AutoMasterMode = LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        protected override void PrepareDataSet()
        {
            _model = new WorkOrderScheduleOfServicesModel(GetProject());
            // Both lookups must be filled before the loop, because GetProcessName and the quantity
            // queries read them.
            _methodPositions = GetMethodPositions();
            _workprocs = GetWorkProcesses();

            var methodsPositions = GetDataSourcePositions();
            // Rises for every row except type "T09", so a T09 row shares the group of the row
            // before it. Types T01, T09, T09, T02 give groups 1, 1, 1, 2, and a leading T09 gets
            // 0.
            var positionGroup = 0;

            foreach (var itemMethod in methodsPositions)
            {
                var itemContent = new ScheduleOfServicesContentModel();
                // The row is added before it is filled, so T02 rows stay in the list even though
                // they skip the rest of the loop.
                _model.ScheduleOfServicesContent.Add(itemContent);
                itemContent.CopyProperties(itemMethod);

                if (itemMethod.POS_Type != "T09")
                {
                    positionGroup++;
                }
                itemContent.GroupPosition = positionGroup;

                // T02 rows get only the copied position data and a group number; their quantities
                // and totals stay 0 and ProcessName stays null.
                if (itemMethod.POS_Type == "T02")
                {
                    continue;
                }
                itemContent.ProcessName = GetProcessName(itemMethod);

                // Sums POS_Quantity1 of the single-method positions with the same item number; it
                // is 0 when none match.
                itemContent.VaQuantity = _methodPositions
                    .Where(t => t.POS_ItemNo == itemMethod.POS_ItemNo &&
                        t.POS_SingleMethod_REF.HasValue &&
                        t.POS_Quantity1.HasValue)
                    .Select(t => (decimal)t.POS_Quantity1)
                    .DefaultIfEmpty(0)
                    .Sum();

                // Matched by POS_Number rather than item number, and only invoiced positions (with
                // an invoice name) that carry POS_Quantity2 count.
                itemContent.RaQuantity = _methodPositions
                    .Where(t => t.POS_Number == itemMethod.POS_Number &&
                        !string.IsNullOrEmpty(t.V_POS_InvoiceName) &&
                        t.POS_Quantity2.HasValue)
                    .Select(f => (decimal)f.POS_Quantity2)
                    .DefaultIfEmpty(0)
                    .Sum();

                // Takes POS_Total1 from the same-item position with the highest POS_Number that
                // has one. With numbers 3 (100) and 5 (40) the result is 40, and it is 0 if none
                // has a total.
                itemContent.VaGp = _methodPositions
                    .Where(t => t.POS_ItemNo == itemMethod.POS_ItemNo &&
                        (t.POS_Number == itemMethod.POS_Number || t.POS_Total1.HasValue))
                    .OrderByDescending(t => t.POS_Number)
                    .FirstOrDefault(f => f.POS_Total1.HasValue)?.POS_Total1 ?? 0;

                // Same selection as VaGp, but using POS_Total2 and only over positions that have
                // an invoice name.
                itemContent.ReGp = _methodPositions
                    .Where(t => t.POS_ItemNo == itemMethod.POS_ItemNo &&
                        (t.POS_Number == itemMethod.POS_Number || t.POS_Total2.HasValue) &&
                        !string.IsNullOrEmpty(t.V_POS_InvoiceName))
                    .OrderByDescending(t => t.POS_Number)
                    .FirstOrDefault(f => f.POS_Total2.HasValue)?.POS_Total2 ?? 0;
            }
        }

        /// <summary>
        /// Uses the same highest-POS_Number rule as VaGp, here on POS_WorkProc_REF. It returns an
        /// empty string when no position has a reference or the referenced process is missing from
        /// _workprocs, for example because it is deleted.
        /// </summary>
        private string GetProcessName(JOBPOS itemMethod)
        {
            var innerMethodPosition = _methodPositions
                .Where(f => f.POS_ItemNo == itemMethod.POS_ItemNo &&
                    (f.POS_Number == itemMethod.POS_Number || f.POS_WorkProc_REF.HasValue))
                .OrderByDescending(t => t.POS_Number)
            .FirstOrDefault(f => f.POS_WorkProc_REF.HasValue);

            if (innerMethodPosition == null ||
                innerMethodPosition.POS_WorkProc_REF == null ||
                !_workprocs.ContainsKey(innerMethodPosition.POS_WorkProc_REF.Value))
            {
                return string.Empty;
            }

            return _workprocs[innerMethodPosition.POS_WorkProc_REF.Value];
        }

        private Dictionary<Guid, string> GetWorkProcesses()
        {
            return m_printSettings.MetaDatabase.Entity.WORKPROC
                .Where(t => t.WP_Deleted == null)
                .ToDictionary(f => f.WP_PK, f => f.WP_Key);
        }

        private List<JOBPOS> GetMethodPositions()
        {
            // Keeps non-deleted single-method positions of this work order, plus detail positions
            // with an item number. The detail positions are not limited by work order or job.
            return m_printSettings.ProjectDatabase.Entity.JOBPOS
                    .Where(t => t.POS_Deleted == null &&
                    // single method and detailed positions
                    ((t.POS_JobVariant_FK == CurrentWorkOrderId && t.POS_SingleMethod_REF != null) ||
                        // detailed method positions
                        t.POS_SingleMethod_REF == null && !string.IsNullOrEmpty(t.POS_ItemNo)))
                    .OrderBy(t => t.POS_Distance)
                    .ToList();
        }

        private List<JOBPOS> GetDataSourcePositions()
        {
            // FirstOrDefault yields null when no JOBVAR row has this id, and the report then gets
            // no content rows.
            var jobPk = m_printSettings.ProjectDatabase.Entity.JOBVAR
                .Where(f => f.JV_PK == CurrentWorkOrderId)
                .Select(f => f.JV_Job_FK).FirstOrDefault();

            if (jobPk == null)
            {
                return new List<JOBPOS>(0);
            }

            // Top-level positions of the job: not single-method, not deleted, with a position
            // value and a type other than "NUL". They are ordered by POS_Position, which also sets
            // the order of the report rows.
            return m_printSettings.ProjectDatabase.Entity.JOBPOS
                .Where(t => t.POS_Job_FK == jobPk &&
                    t.POS_SingleMethod_REF == null &&
                    t.POS_Deleted == null &&
                    t.POS_Position != null &&
                    t.POS_Type != "NUL")
                .OrderBy(t => t.POS_Position).ToList();
        }

        /// <summary>
        /// Root row of the report; ScheduleOfServicesContent is the list that
        /// AutoMasterMode.AsFields exposes as a child table.
        /// </summary>
        protected class WorkOrderScheduleOfServicesModel : WCEntityObjectBase
        {
            public WorkOrderScheduleOfServicesModel(PROJECT project)
            {
                CopyProperties(project);
                ScheduleOfServicesContent = new List<ScheduleOfServicesContentModel>();
            }

            public string PRJ_Key { get; set; }

            public string PRJ_Path { get; set; }

            public DateTime? PRJ_Date { get; set; }

            public List<ScheduleOfServicesContentModel> ScheduleOfServicesContent { get; set; }
        }

        protected class ScheduleOfServicesContentModel : WCEntityObjectBase
        {
            public int GroupPosition { get; set; }

            public string POS_Type { get; set; }

            public string POS_ItemNo { get; set; }

            public string POS_Text1 { get; set; }

            public int? POS_Number { get; set; }

            public decimal? POS_Quantity1 { get; set; }

            public string POS_Unit { get; set; }

            public decimal? POS_Price1 { get; set; }

            public decimal? POS_Total1 { get; set; }

            public decimal? POS_Total2 { get; set; }

            public string ProcessName { get; set; }

            public decimal VaQuantity { get; set; }

            /// <summary>
            /// Fraction of the planned quantity, not a percentage: VaQuantity 30 over POS_Quantity1
            /// 120 gives 0.25. It is null when the plan is missing or zero, so there is no division
            /// by zero.
            /// </summary>
            public decimal? VaPercent =>
                POS_Quantity1 == null || POS_Quantity1 == 0
                ? (decimal?)null
                : VaQuantity / POS_Quantity1;

            public decimal RaQuantity { get; set; }

            /// <summary>
            /// Same rule as VaPercent, using the invoiced quantity: RaQuantity 60 over 120 gives
            /// 0.5.
            /// </summary>
            public decimal? RaPercent =>
                POS_Quantity1 == null || POS_Quantity1 == 0
                ? (decimal?)null
                : RaQuantity / POS_Quantity1;

            /// <summary>
            /// Planned total as quantity times unit price: 120 × 2.5 gives 300. It is zero when
            /// either value is missing.
            /// </summary>
            public decimal LvGp => POS_Quantity1 == null || POS_Price1 == null
                ? decimal.Zero
                : (decimal)POS_Quantity1 * (decimal)POS_Price1;

            public decimal VaGp { get; set; }

            public decimal ReGp { get; set; }
        }
    }
}
