/*
 * Builds a per-object progress table for one work order: for each object, and for each work
 * process used in the order, it shows how many job positions are done out of the total.
 * PrepareDataSet must run first, because it fills _model, which both SetDataBinding and
 * DrawDynamicItems read. To fill it, PrepareDataSet loads the order's positions and picks the
 * distinct processes that still exist as columns. It then groups positions by object and records a
 * Done/Total status for every object and column. DrawDynamicItems replaces the rows of the static
 * table inside "ReportContainer" with a bold header row and one row per object.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using combit.Reporting.DataProviders;
using combit.Reporting.Dom;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports
{
    public class WorkOrderProcessesPerObject : BaseReport
    {
        private Guid CurrentWorkOrderId { get; }
        private WorkOrderProcessesPerObjectModel _model;
        private Dictionary<Guid, string> _processes;
        /// <summary>
        /// The two leading columns have fixed widths; DrawDynamicItems shares whatever container
        /// width is left equally among the process columns.
        /// </summary>
        private const int COLUMN_OBJECT_NO_WIDTH = 19000;
        private const int COLUMN_OBJECT_WIDTH = 20000;

        /// <summary>
        /// The second base argument is passed as null, and objectAndInspection goes into the
        /// inherited field instead.
        /// </summary>
        public WorkOrderProcessesPerObject(string reportFile, ReportObjectAndInspection objectAndInspection, Guid currentWorkOrderId)
            : base(reportFile, null)
        {
            CurrentWorkOrderId = currentWorkOrderId;
            m_objectAndInspection = objectAndInspection;
        }

        /// <summary>
        /// Maps each non-deleted process's primary key to its key text, which later becomes a
        /// column heading and the filter deciding which processes get a column.
        /// </summary>
        private Dictionary<Guid, string> GetAllProcesses()
        {
            return m_printSettings.MetaDatabase.Entity.WORKPROC
                .Where(t => t.WP_Deleted == null)
                .ToDictionary(f => f.WP_PK, f => f.WP_Key);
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
            var dataProvider = new ObjectDataProvider(_model)
            {
                RootTableName = m_LLDataBindingDataMember,
            };

            m_LL.DataSource = dataProvider;
            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        /// <summary>
        /// Every count in PrepareDataSet comes from this single list: undeleted positions of the
        /// current work order that carry a single-method reference.
        /// </summary>
        private List<JOBPOS> GetDataSourcePositions()
        {
            return m_printSettings.ProjectDatabase.Entity.JOBPOS
                .Where(t => t.POS_JobVariant_FK == CurrentWorkOrderId && t.POS_SingleMethod_REF != null && t.POS_Deleted == null)
                .ToList();
        }

        protected override void PrepareDataSet()
        {
            _model = new WorkOrderProcessesPerObjectModel(GetProject());
            _processes = GetAllProcesses();

            var jobPositions = GetDataSourcePositions();

            // Distinct is needed because Dictionary.Add throws on a key already present, and many
            // positions usually share one process.
            jobPositions
                .Where(t => t.POS_WorkProc_REF.HasValue)
                .Select(t => t.POS_WorkProc_REF.Value)
                .Distinct()
                .ToList()
                .ForEach(f =>
                {
                    // Processes that are not among the non-deleted processes get no column.
                    if (_processes.TryGetValue(f, out string processName))
                        _model.UniqueProcesses.Add(f, processName);
                });

            // Positions with no process or no object produce no row; each remaining object becomes
            // one group and, later, one table row.
            var jobPositionProcesses = jobPositions
                .Where(t => t.POS_WorkProc_REF.HasValue && t.POS_Object_REF.HasValue)
                .GroupBy(f => f.POS_Object_REF.Value);

            var uniqueObjectIds = jobPositionProcesses
                .Select(f => f.Key)
                .Distinct()
                .ToList();

            // Object data is looked up in SECTION by primary key, so rows can show the object's
            // sort order and key.
            var sectionOrdersDictionary = m_printSettings.ProjectDatabase.Entity.SECTION
                .Where(section => uniqueObjectIds.Contains(section.OBJ_PK))
                .OrderBy(f => f.OBJ_Key)
                .ToDictionary(f => f.OBJ_PK, f => f);

            foreach (var process in jobPositionProcesses)
            {
                var processPerObject = new ProcessPerObjectContentModel();

                // When no section matches, OBJ_SortOrder and OBJ_Key stay null and the row's first
                // two cells print empty.
                if (sectionOrdersDictionary.TryGetValue(process.Key, out SECTION section))
                {
                    processPerObject.OBJ_SortOrder = section.OBJ_SortOrder;
                    processPerObject.OBJ_Key = section.OBJ_Key;
                }

                // Every row gets a status for every column, even for processes the object has none
                // of; those get Total 0 and Done 0. Example: an object with three positions of
                // process P whose GAEB statuses are "2", "3" and "1" gets Total 3 and Done 2,
                // shown as "2/3".
                foreach (var uniqueProcess in _model.UniqueProcesses)
                {
                    var descriptionsCount = jobPositions.Count(t => t.POS_Object_REF == process.Key && t.POS_WorkProc_REF == uniqueProcess.Key);
                    // A position counts as done only when its GAEB status is non-empty and is
                    // neither "0" nor "1".
                    var doneDescriptionsCount = jobPositions.Count(t => t.POS_Object_REF == process.Key && t.POS_WorkProc_REF == uniqueProcess.Key && !string.IsNullOrEmpty(t.POS_GAEBStatus) && t.POS_GAEBStatus != "0" && t.POS_GAEBStatus != "1");

                    processPerObject.Status.Add(new ProcessStatus
                    {
                        Id = uniqueProcess.Key,
                        Done = doneDescriptionsCount,
                        Total = descriptionsCount
                    });
                }

                _model.ProcessesPerObjectContent.Add(processPerObject);
            }
        }

        protected override void DrawDynamicItems(ProjectList projList)
        {
            var reportFooter = projList.Objects["ReportContainer"] as ObjectReportContainer;
            var table = reportFooter.SubItems["FreeContentTable"] as SubItemStaticTable;

            // Rows already present in the table are removed so only the rows built below remain.
            table.Lines.Data.Clear();

            var processesCount = _model.UniqueProcesses.Count;
            // Falls back to 1 to avoid dividing by zero when no process qualified; the table then
            // has only the two object columns.
            if (processesCount == 0) processesCount = 1;

            // Example: a container width of 79000 with two processes gives (79000 - 19000 - 20000)
            // / 2 = 20000 per column; integer division drops any remainder.
            var processColumnSize = ((Convert.ToInt32(reportFooter.Position.Width) - COLUMN_OBJECT_NO_WIDTH - COLUMN_OBJECT_WIDTH) / processesCount).ToString();

            PrepareHeaderForTable(reportFooter, table, processColumnSize);
            PrepareDataForTable(table, processColumnSize);
        }

        private void PrepareDataForTable(SubItemStaticTable table, string processColumnSize)
        {
            foreach (var process in _model.ProcessesPerObjectContent)
            {
                var rowData = new TableLineData(table.Lines.Data);

                // Contents are wrapped in double quotes so each value is written as a string
                // literal in the field's expression.
                new TableFieldText(rowData.Fields) { Contents = $"\"{process.OBJ_SortOrder}\"", Width = COLUMN_OBJECT_NO_WIDTH.ToString() };
                new TableFieldText(rowData.Fields) { Contents = $"\"{process.OBJ_Key}\"", Width = COLUMN_OBJECT_WIDTH.ToString() };

                foreach (var description in _model.UniqueProcesses)
                {
                    var columnProcessValue = new TableFieldText(rowData.Fields)
                    {
                        Contents = "\"0/0\"",
                        Width = processColumnSize,
                    };

                    columnProcessValue.AlignmentHorizontal.Alignment = "1";

                    // The "0/0" default survives only if the row lacks a status for this column,
                    // which PrepareDataSet avoids by adding one per unique process.
                    if (process.TryGetStatusValue(description.Key, out ProcessStatus processStatus))
                    {
                        // IsCompleted is also true for 0/0, so cells of processes the object does
                        // not have are coloured green as well.
                        if (processStatus.IsCompleted()) columnProcessValue.Filling.Color = "LL.Color.LightGreen";

                        columnProcessValue.Contents = $"\"{processStatus.Done}/{processStatus.Total}\"";
                    }
                }
            }
        }

        private void PrepareHeaderForTable(ObjectReportContainer container, SubItemStaticTable table, string processColumnSize)
        {
            // The header is created as an ordinary data line before any object rows, which makes
            // it the table's first row.
            var dataLine = new TableLineData(table.Lines.Data);

            new TableFieldText(dataLine.Fields) { Contents = $"\"Object no\"" , Width = COLUMN_OBJECT_NO_WIDTH.ToString(), Font = { Bold = "True" } };
            new TableFieldText(dataLine.Fields) { Contents = $"\"Object\"", Width = COLUMN_OBJECT_WIDTH.ToString(), Font = { Bold = "True" } };

            foreach (var desc in _model.UniqueProcesses)
            {
                new TableFieldText(dataLine.Fields) { Contents = "\"" + desc.Value + "\"", Width = processColumnSize, AlignmentHorizontal = { Alignment = "1" }, Font = { Bold = "True" } };
            }
        }

        /// <summary>
        /// The constructor copies the project's values through the base class's CopyProperties,
        /// then creates the empty collections that PrepareDataSet fills.
        /// </summary>
        protected class WorkOrderProcessesPerObjectModel : WCEntityObjectBase
        {
            public WorkOrderProcessesPerObjectModel(PROJECT project)
            {
                CopyProperties(project);

                ProcessesPerObjectContent = new List<ProcessPerObjectContentModel>();
                UniqueProcesses = new Dictionary<Guid, string>();
            }

            public string PRJ_Key { get; set; }
            public string PRJ_Path { get; set; }
            public DateTime? PRJ_Date { get; set; }
            public List<ProcessPerObjectContentModel> ProcessesPerObjectContent { get; set; }
            public Dictionary<Guid, string> UniqueProcesses { get; set; }
        }

        protected class ProcessPerObjectContentModel
        {
            public ProcessPerObjectContentModel()
            {
                Status = new List<ProcessStatus>();
            }

            public int? OBJ_SortOrder { get; set; }
            public string OBJ_Key { get; set; }

            public List<ProcessStatus> Status { get; set; }

            /// <summary>
            /// Returns the first status with the given process id, or false with a null status when
            /// none exists.
            /// </summary>
            public bool TryGetStatusValue(Guid id, out ProcessStatus groupStatus)
            {
                groupStatus = Status.FirstOrDefault(f => f.Id == id);
                return groupStatus != null;
            }
        }

        protected class ProcessStatus
        {
            public Guid Id { get; set; }
            public int Total { get; set; }
            public int Done { get; set; }

            /// <summary>
            /// Done can never exceed Total, because the done positions are a filtered subset of the
            /// same positions, so equality means every counted position is done.
            /// </summary>
            public bool IsCompleted()
            {
                return Total == Done;
            }
        }
    }
}
