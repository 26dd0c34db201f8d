/*
 * Fills per-object grouping values for a project view grouped by inspection data. LoadData takes,
 * for each node or section/lateral id, its newest non-deleted inspection that passes the active
 * filter. If an operator column is grouped, it resolves operator keys from the meta database in
 * one query. It then writes each GroupingItems column into groupByData for ids with an inspection,
 * using a translated status for the status column. LoadRehabGroupingData does nothing.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    public class InspectionDataStrategy : IGroupByDataStrategy
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy.InspectionDataStrategy";
        /// <summary>
        /// LoadData reads each item's BoundColumn and hands this list to groupByData.Add for ids
        /// not yet present.
        /// </summary>
        public List<GroupByItem> GroupingItems { get; set; } = new List<GroupByItem>();

        /// <summary>
        /// Pseudo column filled by GetInspectionStatus instead of from an entity property.
        /// </summary>
        public const string InspectionStatusGroupingColumn = "GIS_InspectionStatus";

        private WCUSEREntities _context;
        private SewerItemType _type;

        /// <summary>
        /// Its value comes from the operator key lookup rather than from the inspection entity.
        /// </summary>
        private string _operatorColumn = "INS_Operator_REF|OP_Key"; // It is not possible group by OPERATOR table in VALVARIA

        public InspectionDataStrategy(SewerItemType type)
        {
            _type = type;
        }

        public void LoadData(IEnumerable<Guid> mainObjectIds, ObjectContext objectContext, CustomGroupByData groupByData, bool isLateral)
        {
            // The passed context must be a WCUSEREntities, otherwise the cast throws
            // InvalidCastException.
            _context = (WCUSEREntities)objectContext;

            bool needOperator = GroupingItems.Any(item => item.BoundColumn == _operatorColumn);
            Dictionary<Guid, EntityObject> insps = new Dictionary<Guid, EntityObject>();
            if (_type == SewerItemType.Node)
            {
                TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition filter = ViewModelDataProvider.GetActiveFilterOrNull(SewerItemType.Node);

                // After ExecuteQuery, rows are ordered by start date, then start time, descending,
                // so First in each group is the latest inspection of that node.
                var nodeInsps =
                     TORLATIX.ValvaRia.Database.Filter.VxFilterProvider.VxFilter.PrepareQuery<NODINSP>("NODE", filter, _context)
                            .AppendQuery(query => query.Where(insp => mainObjectIds.Contains(insp.INS_Node_FK) && insp.INS_Deleted == null))
                            .ExecuteQuery()
                            .OrderByDescending(insp => insp.INS_StartDate)
                            .ThenByDescending(insp => insp.INS_StartTime)
                            .GroupBy(insp => insp.INS_Node_FK);

                foreach (var item in nodeInsps)
                {
                    insps.Add(item.Key, item.First());
                }
            }
            else
            {
                // Laterals and sections both read SECINSP; isLateral only picks which active
                // filter applies.
                TORLATIX.ValvaRia.Database.Filter.VXFilterQueryDefinition filter = ViewModelDataProvider.GetActiveFilterOrNull(isLateral ? SewerItemType.Lateral : SewerItemType.Section);
                var sectionInsps = TORLATIX.ValvaRia.Database.Filter.VxFilterProvider.VxFilter.PrepareQuery<SECINSP>("SECTION", filter, _context)
                            .AppendQuery(query => query.Where(insp => mainObjectIds.Contains(insp.INS_Section_FK) && insp.INS_Deleted == null))
                            .ExecuteQuery()
                            .OrderByDescending(insp => insp.INS_StartDate)
                            .ThenByDescending(insp => insp.INS_StartTime)
                            .GroupBy(insp => insp.INS_Section_FK);

                foreach (var item in sectionInsps)
                {
                    insps.Add(item.Key, item.First());
                }
            }

            var operatorsKeys = new Dictionary<Guid, string>();
            if (needOperator)
            {
                var operatorsIds = insps.Values
                                        .Where(insp => insp.GetValue("INS_Operator_REF") != null)
                                        .Select(insp => (Guid)insp.GetValue("INS_Operator_REF"))
                                        .Distinct();

                // Operator keys come from the meta database context as a map from OP_PK to OP_Key.
                TORLATIX.ValvaRia.WCProject.CurrentProject.MetaDatabase.ExecuteAction(metaDBContext =>
                {
                    operatorsKeys = metaDBContext.OPERATOR.Where(oper => operatorsIds.Contains(oper.OP_PK))
                                                          .ToDictionary(oper => oper.OP_PK, oper => oper.OP_Key);
                });
            }

            // Ids without an inspection still get an entry, but no column values are written for
            // them.
            foreach (Guid mainObjectId in mainObjectIds) //We need go through mainObjectIds since insps have not entity for all of them
            {
                if (!groupByData.ContainsKey(mainObjectId))
                {
                    groupByData.Add(mainObjectId, GroupingItems);
                }

                if (insps.TryGetValue(mainObjectId, out EntityObject insp))
                {

                    if (needOperator)
                    {
                        // With no operator reference Guid.Empty is looked up; when no key matches,
                        // operatorKey is left null and stored as such.
                        operatorsKeys.TryGetValue((Guid?)insp.GetValue("INS_Operator_REF") ?? Guid.Empty, out string operatorKey);
                        groupByData[mainObjectId][_operatorColumn] = operatorKey;
                    }

                    foreach (GroupByItem item in GroupingItems.Where(item => item.BoundColumn != _operatorColumn))
                    {
                        if (item.BoundColumn == InspectionStatusGroupingColumn)
                        {
                            // Cast assumes the picked NODINSP or SECINSP entity implements
                            // IObjectInspection.
                            groupByData[mainObjectId][item.BoundColumn] = GetInspectionStatus((IObjectInspection)insp);
                        }
                        else
                        {
                            groupByData[mainObjectId][item.BoundColumn] = insp.GetValue(item.BoundColumn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flags are checked in priority order: Old first, then Combined (split by Abandoned), then
        /// Abandoned, then Started. For example, an inspection both Abandoned and Started yields
        /// Abandoned, and none set gives an empty string.
        /// </summary>
        private object GetInspectionStatus(IObjectInspection insp)
        {
            if (insp.V_INS_Old)
            {
                return Translation.Txt(CLASS_NAME, "InspectionStatusOld", "Archival");
            }
            else if (insp.V_INS_Combined)
            {
                if (insp.V_INS_Abandoned)
                {
                    return Translation.Txt(CLASS_NAME, "InspectionStatusCombinedAbandoned", "Combined - missing part");
                }
                else
                {
                    return Translation.Txt(CLASS_NAME, "InspectionStatusCombinedComplated", "Combined");
                }
            }
            else if (insp.V_INS_Abandoned)
            {
                return Translation.Txt(CLASS_NAME, "InspectionStatusAbandoned", "Abandoned");
            }
            else if (insp.V_INS_Started)
            {
                return Translation.Txt(CLASS_NAME, "InspectionStatusStarted", "Started");
            }
            else
            {
                return string.Empty;
            }
        }

        public void LoadRehabGroupingData<T>(IEnumerable<Guid> mainObjectIds, TORLATIX.Core.UI.Infrastructure.GridModelBindingList<T> rows, WCUSEREntities context, CustomGroupByData groupByData) where T : EditModelBase
        {
            //at the moment, this shouldn't be reached because rehab grouping is not implemented
        }
    }
}
