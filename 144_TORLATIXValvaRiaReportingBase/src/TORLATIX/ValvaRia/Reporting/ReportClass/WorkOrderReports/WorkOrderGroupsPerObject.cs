/*
 * Builds a work order report table with one row per object and one column per non-deleted work
 * group, where each cell shows performed/total positions. PrepareDataSet loads the work order's
 * positions and fills _model. SetDataBinding and DrawDynamicItems both read that model, so they
 * need PrepareDataSet to have run first. DrawDynamicItems clears the project's static table, then
 * writes a bold header line and one data line per object. Column widths are derived from the
 * container width.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Database;
using combit.Reporting.DataProviders;
using combit.Reporting.Dom;

namespace TORLATIX.ValvaRia.Reporting.ReportClass.WorkOrderReports
{
    public class WorkOrderGroupsPerObject : BaseReport
    {
        /// <summary>
        /// Root data object for binding; replaced on each PrepareDataSet and null before the first
        /// call.
        /// </summary>
        private WorkOrderGroupsPerObjectModel _model;
        /// <summary>
        /// Non-deleted work groups from the meta database, mapping WG_PK to WG_Key.
        /// </summary>
        private Dictionary<Guid, string> _workgroups;
        /// <summary>
        /// Fixed widths of the two leading columns, in the same units as container.Position.Width;
        /// the remaining width is shared by the work group columns.
        /// </summary>
        private const int COLUMN_OBJECT_NO_WIDTH = 18000;
        private const int COLUMN_OBJECT_WIDTH = 20000;
        private Guid CurrentWorkOrderId { get; }

        /// <summary>
        /// The base report gets null as its second argument. The object/inspection selection goes
        /// into the inherited field instead.
        /// </summary>
        public WorkOrderGroupsPerObject(string reportFile, ReportObjectAndInspection objectAndInspection, Guid currentWorkOrderId) : base(reportFile, null)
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
            // Exposes _model as an object data source under the binding root table name, with
            // master data mapped as fields.
            ObjectDataProvider objectDataProvider = new ObjectDataProvider(_model)
            {
                RootTableName = m_LLDataBindingDataMember
            };
            m_LL.DataSource = objectDataProvider;
            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.AsFields;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }

        /// <summary>
        /// ToDictionary throws if two rows share a WG_PK.
        /// </summary>
        private Dictionary<Guid, string> GetWorkGroups()
        {
            return m_printSettings.MetaDatabase
                .Entity
                .WORKGROUP
                .Where(t => t.WG_Deleted == null)
                .ToDictionary(f => f.WG_PK, f => f.WG_Key);
        }

        /// <summary>
        /// Only non-deleted positions of the current work order variant that carry a single method
        /// reference feed the counts below.
        /// </summary>
        private List<JOBPOS> GetDataSourcePositions()
        {
            return m_printSettings.ProjectDatabase
                .Entity
                .JOBPOS
                .Where(t => t.POS_JobVariant_FK == CurrentWorkOrderId && t.POS_SingleMethod_REF != null && t.POS_Deleted == null)
                .ToList();
        }

        protected override void PrepareDataSet()
        {
            _model = new WorkOrderGroupsPerObjectModel(GetProject());
            _workgroups = GetWorkGroups();

            List<JOBPOS> sourceData = GetDataSourcePositions();

            // Column set: the distinct work group ids used by the positions, limited to groups
            // known in _workgroups.
            sourceData
                .Where(t => t.POS_WorkGroup_REF != null)
                .Select(t => t.POS_WorkGroup_REF.Value)
                .Distinct()
                .ToList()
                .ForEach(f =>
                {
                    // A position that references a work group that is deleted or absent from the
                    // meta database gets no column, because only non-deleted groups are loaded
                    // into _workgroups.
                    if (_workgroups.TryGetValue(f, out string workGroupKey))
                    {
                        _model.UniqueWorkGroup.Add(f, workGroupKey);
                    }
                });

            // Positions lacking a work group or an object reference are left out of the rows.
            var groups = sourceData
                .Where(t=>t.POS_WorkGroup_REF != null && t.POS_Object_REF != null)
                .GroupBy(f => f.POS_Object_REF.Value);

            List<Guid> uniqueObjectIds = groups.Select(f => f.Key).Distinct().ToList();
            
            // Used only for lookups; rows are emitted in the order of groups, not in this OBJ_Key
            // order.
            Dictionary<Guid, SECTION> objKeys = m_printSettings.ProjectDatabase
                .Entity.SECTION.Where(section => uniqueObjectIds.Contains(section.OBJ_PK))
                .OrderBy(f => f.OBJ_Key)
                .ToDictionary(f => f.OBJ_PK, f => f);

            foreach (IGrouping<Guid, JOBPOS> group in groups)
            {
                GroupsPerObjectContentModel content = new GroupsPerObjectContentModel();
                // An object with no matching section still gets a row, with null sort order and
                // key.
                if (objKeys.TryGetValue(group.Key, out var value))
                {
                    content.OBJ_SortOrder = value.OBJ_SortOrder;
                    content.OBJ_Key = value.OBJ_Key;
                }

                // One status per column, even when the object has no positions in that group.
                // Example: three positions for this object and group with status null, "1" and "3"
                // give Total 3 and Done 1.
                foreach (KeyValuePair<Guid, string> uniqueGroup in _model.UniqueWorkGroup)
                {
                    int countTotal = sourceData.Where(t => t.POS_Object_REF == group.Key && t.POS_WorkGroup_REF == uniqueGroup.Key).Count();
                    // Only a non-empty status other than "0" or "1" counts as performed.
                    int countPerformed = sourceData.Where(t => t.POS_Object_REF == group.Key && t.POS_WorkGroup_REF == uniqueGroup.Key && !string.IsNullOrEmpty(t.POS_GAEBStatus) && t.POS_GAEBStatus != "0" && t.POS_GAEBStatus != "1").Count();
                    
                    content.Status.Add(new GroupStatus
                    {
                        Id = uniqueGroup.Key,
                        Done = countPerformed,
                        Total = countTotal
                    });
                }

                _model.GroupsPerObjectContent.Add(content);
            }
        }

        protected override void DrawDynamicItems(ProjectList projList)
        {
            // Both named items must exist in the loaded project. Otherwise the as-casts yield null
            // and the following member access throws.
            ObjectReportContainer container = projList.Objects["ReportContainer"] as ObjectReportContainer;
            SubItemStaticTable freeContentTable = container.SubItems["FreeContentTable"] as SubItemStaticTable;
            // Removes the existing lines so the table holds only the lines generated here.
            freeContentTable.Lines.Data.Clear();

            int countWorkGroups = _model.UniqueWorkGroup.Count;
            // Guards the division below. With no work groups no group columns are drawn, so the
            // value is unused.
            if (countWorkGroups == 0)
            {
                countWorkGroups = 1;
            }
            
            // Integer division. Example: a width of 100000 gives (100000 - 18000 - 20000) / 3 =
            // 20666 for three groups.
            string columnsSize = ((Convert.ToInt32(container.Position.Width) - COLUMN_OBJECT_NO_WIDTH - COLUMN_OBJECT_WIDTH)/countWorkGroups).ToString();
            // Header goes first so it becomes the table's first line.
            PrepareHeaderForTable(container, freeContentTable, columnsSize);
            PrepareDataForTable(freeContentTable, columnsSize);
        }

        private void PrepareDataForTable(SubItemStaticTable table, string workGroupColumnSize)
        {
            foreach (GroupsPerObjectContentModel content in _model.GroupsPerObjectContent)
            {
                // Fields must be created in the same order as in PrepareHeaderForTable so that
                // each value lines up under its heading.
                TableLineData tableLineData = new TableLineData(table.Lines.Data);
                {
                    TableFieldText allObjects = new TableFieldText(tableLineData.Fields)
                    {
                        Contents = $"\"{content.OBJ_SortOrder}\""
                    };
                    allObjects.Width = COLUMN_OBJECT_NO_WIDTH.ToString();
                }
                {
                    TableFieldText allObjects = new TableFieldText(tableLineData.Fields)
                    {
                        Contents = $"\"{content.OBJ_Key}\""
                    };
                    allObjects.Width = COLUMN_OBJECT_WIDTH.ToString();
                }
                foreach (KeyValuePair<Guid, string> workGroup in _model.UniqueWorkGroup)
                {
                    TableFieldText positions = new TableFieldText(tableLineData.Fields)
                    {
                        Contents = "\"0/0\""
                    };
                    positions.Width = workGroupColumnSize;
                    positions.AlignmentHorizontal.Alignment = "1";
                    
                    if (content.TryGetStatusValue(workGroup.Key, out GroupStatus groupStatus))
                    {
                        // A cell with 0/0 also counts as completed and is filled green.
                        if (groupStatus.IsCompleted())
                        {
                            positions.Filling.Color = "LL.Color.LightGreen";
                        }
                        positions.Contents = $"\"{groupStatus.Done}/{groupStatus.Total}\"";
                    }
                    
                }
            }
        }

        private void PrepareHeaderForTable(ObjectReportContainer container, SubItemStaticTable table, string workGroupColumnSize)
        {
            // Header line: two bold fixed headings, then one bold column per work group labelled
            // with its WG_Key.
            TableLineData tableLineData = new TableLineData(table.Lines.Data);
            {
                TableFieldText allObjects = new TableFieldText(tableLineData.Fields)
                {
                    Contents = $"\"Object no\""
                };
                allObjects.Width = COLUMN_OBJECT_NO_WIDTH.ToString();
                allObjects.Font.Bold = Boolean.TrueString;
            }
            {
                TableFieldText allObjects = new TableFieldText(tableLineData.Fields)
                {
                    Contents = $"\"Object\""
                };
                allObjects.Width = COLUMN_OBJECT_WIDTH.ToString();
                allObjects.Font.Bold = Boolean.TrueString;
            }
            foreach (KeyValuePair<Guid, string> workGroup in _model.UniqueWorkGroup)
            {
                TableFieldText positions = new TableFieldText(tableLineData.Fields)
                {
                    Contents = $"\"{workGroup.Value}\""
                };
                positions.Width = workGroupColumnSize;
                positions.AlignmentHorizontal.Alignment = "1";
                positions.Font.Bold = Boolean.TrueString;
            }
        }
        
        /// <summary>
        /// Root object bound as the report data source. It holds project header fields, the work
        /// group columns keyed by id and the per-object rows.
        /// </summary>
        protected class WorkOrderGroupsPerObjectModel : WCEntityObjectBase
        {
            public WorkOrderGroupsPerObjectModel(PROJECT project)
            {
                CopyProperties(project);
                GroupsPerObjectContent = new List<GroupsPerObjectContentModel>();
                UniqueWorkGroup = new Dictionary<Guid, string>();
            }
            
            public string PRJ_Key { get; set; }
            public string PRJ_Path { get; set; }
            public DateTime? PRJ_Date { get; set; }

            public Dictionary<Guid, string> UniqueWorkGroup { get; set; }
            
            public List<GroupsPerObjectContentModel> GroupsPerObjectContent { get; set; }
        }

        /// <summary>
        /// One table row: the object's sort order and key, plus one status per work group column.
        /// </summary>
        protected class GroupsPerObjectContentModel
        {
            public GroupsPerObjectContentModel()
            {
                Status = new List<GroupStatus>();
            }
            public int? OBJ_SortOrder { get; set; }
            public string OBJ_Key { get; set; }

            public List<GroupStatus> Status { get; set; }

            /// <summary>
            /// Returns the first status with the given id, or false with a null out value if there
            /// is none.
            /// </summary>
            public bool TryGetStatusValue(Guid id, out GroupStatus groupStatus)
            {
                groupStatus = Status.FirstOrDefault(f => f.Id == id);

                return groupStatus != null;
            }
        }

        protected class GroupStatus
        {
            public Guid Id { get; set; }
            public int Total { get; set; }
            public int Done { get; set; }

            /// <summary>
            /// True whenever every position is performed, including the 0/0 case.
            /// </summary>
            public bool IsCompleted()
            {
                return Total == Done;
            }
        }
    }
}
