/*
 * Builds rehab grouping data from job positions. It loads the JOBPOS records of the grid's main
 * objects, optionally narrowed by the job-position conditions of the active filter tab, and turns
 * each object's positions into distinct rows of display text. Each grid row that is not a clone
 * gets fresh external ids, one per grouping row, and each id is stored with its row in the shared
 * CustomGroupByData. Lookups of work process keys, work group keys and GAEB status captions are
 * cached in the instance, so one instance reuses them across all rows it handles.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Core.Extensions;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    internal class JobPosDataStrategy : IGroupByDataStrategy
    {
        /// <summary>
        /// Translation context for the texts this class shows.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy.JobPosDataStrategy";

        public List<GroupByItem> GroupingItems { get; set; } = new List<GroupByItem>();

        private readonly SewerItemType _type;

        /// <summary>
        /// Cache from work process reference to its key. A key that was not found is cached as an
        /// empty string, so it is not queried again.
        /// </summary>
        private readonly Dictionary<Guid, string> _workProcValues = new Dictionary<Guid, string>();

        private readonly Dictionary<Guid, string> _workGroupValues = new Dictionary<Guid, string>();

        /// <summary>
        /// Built on the first status lookup and stays null until then.
        /// </summary>
        private Dictionary<string, string> _gaebStatusValues;

        public JobPosDataStrategy(SewerItemType type)
        {
            _type = type;
        }

        /// <summary>
        /// The rows are copied with ToArray before the loop. An object with no job positions still
        /// gets one placeholder grouping row, so every processed row ends up with at least one
        /// external id.
        /// </summary>
        public void LoadRehabGroupingData<T>(IEnumerable<Guid> mainObjectIds, GridModelBindingList<T> rows, WCUSEREntities context, CustomGroupByData groupByData) where T : EditModelBase
        {
            // Get all JOBPOS instances for all relevant object Ids.
            var objectJobPosXRef = GetJobPositions(mainObjectIds, context).GroupBy(x => x.POS_Object_REF.Value, x => x)
                                                                          .ToDictionary(x => x.Key, x => x.ToList());

            // loop through all grid rows
            foreach (var row in rows.Where(row => !row.IsClone).ToArray())
            {
                // The entry may already exist, and Dictionary.Add would throw on a repeated key.
                if (!groupByData.ContainsKey(row.Id))
                {
                    groupByData.Add(row.Id, GroupingItems);
                }

                List<Dictionary<string, object>> groupingRows = null;

                if (objectJobPosXRef.TryGetValue(row.Id, out var jobPosRows))
                {
                    // Find/build all grouping rows for the given jobPosRows data
                    groupingRows = GetDistinctValues(jobPosRows);
                }
                else
                {
                    // Every column of the single placeholder row shows the translated "No rehab
                    // defined".
                    groupingRows = new List<Dictionary<string, object>>();
                    var groupingRow = GroupingItems.ToDictionary(item => item.BoundColumn, item => (object)null);
                    groupingRows.Add(groupingRow);

                    foreach (var groupingItem in GroupingItems)
                    {
                        groupingRow[groupingItem.BoundColumn] = Translation.Txt(CLASS_NAME, "MissingJobPos", "No rehab defined");
                    }
                }

                // Assign grouping ids to the row and add the grouping rows to the custom grouping data dictionary 
                row.GroupByExternalId = new List<Guid>();

                foreach (var groupingRow in groupingRows)
                {
                    // A new Guid per grouping row keeps the Add below from colliding with existing
                    // keys.
                    var externalId = Guid.NewGuid();
                    row.GroupByExternalId.Add(externalId);

                    groupByData.Add(externalId, groupingRow);
                }
            }
        }

        private IQueryable<JOBPOS> GetJobPositions(IEnumerable<Guid> mainObjectIds, WCUSEREntities context)
        {
            // check if we have a current tab defined and use it to filter the jobpos data
            var filter = (VxFilter)VxFilterProvider.VxFilter;

            // A null tab or null conditions makes the comparison false and falls through to the
            // unfiltered query.
            if (filter.ActiveTabQuery?.Conditions?.Count > 0)
            {
                var query = new VXFilterQueryDefinition();

                // Keeps only conditions on job-position columns: work process or work group
                // references by prefix, WP_Key or WG_Key by suffix, and the status and item number
                // columns. If none remain, the unfiltered query is used.
                query.Conditions = filter.ActiveTabQuery.Conditions.Where(c => (c.Column.StartsWith("POS_WorkProc_REF") || c.Column.StartsWith("POS_WorkGroup_REF") ||
                                                                                c.Column.EndsWith("WP_Key") || c.Column.EndsWith("WG_Key") ||
                                                                                (c.Column == "POS_GAEBStatus") || (c.Column == "POS_ItemNo"))).ToList();

                if (query.Conditions.Count > 0)
                {
                    // Both paths apply the same restriction: not deleted, and belonging to one of
                    // the main objects.
                    return filter.PrepareQuery<JOBPOS>(nameof(JOBPOS), query, context)
                                 .AppendQuery(query => query.Where(x => x.POS_Deleted == null && mainObjectIds.Contains(x.POS_Object_REF.Value)))
                                 .ExecuteQuery()
                                 .AsQueryable();
                }
            }

            // return all jobpositions if no tab filter is defined
            return context.JOBPOS.Where(x => x.POS_Deleted == null && mainObjectIds.Contains(x.POS_Object_REF.Value));
        }

        /// <summary>
        /// Gets the grouping row data for the given jobpos data rows
        /// </summary>
        /// <param name="jobPosRows"></param>
        /// <returns></returns>
        private List<Dictionary<string, object>> GetDistinctValues(List<JOBPOS> jobPosRows)
        {
            // Builds one dictionary per job position. Columns not named in the switch stay null,
            // and a null value is shown as "Not defined". The Distinct at the end then removes
            // rows that JobPosValuesEqualityComparer treats as equal.
            var data = new List<Dictionary<string, object>>();
            var notDefinedText = Translation.Txt(CLASS_NAME, "NotDefinedValue", "Not defined");

            foreach (var jobPosRow in jobPosRows)
            {
                var groupingRow = GroupingItems.ToDictionary(item => item.BoundColumn, item => (object)null);
                data.Add(groupingRow);

                foreach (var groupingItem in GroupingItems)
                {
                    switch (groupingItem.BoundColumn)
                    {
                        case "POS_GAEBStatus":
                            groupingRow[groupingItem.BoundColumn] = GetGAEBStatusString(jobPosRow) ?? notDefinedText;
                            break;
                        case "V_POS_InvoiceName":
                            groupingRow[groupingItem.BoundColumn] = jobPosRow.V_POS_InvoiceName ?? notDefinedText;
                            break;
                        case "POS_WorkGroup_REF":
                            groupingRow[groupingItem.BoundColumn] = GetWorkGroup(jobPosRow) ?? notDefinedText;
                            break;
                        case "POS_WorkProc_REF":
                            groupingRow[groupingItem.BoundColumn] = GetWorkProcess(jobPosRow) ?? notDefinedText;
                            break;
                        case "POS_ItemNo":
                            groupingRow[groupingItem.BoundColumn] = jobPosRow.POS_ItemNo ?? notDefinedText;
                            break;
                    }
                }
            }

            return data.Distinct(new JobPosValuesEqualityComparer()).ToList();
        }

        public void LoadData(IEnumerable<Guid> mainObjectIds, ObjectContext objectContext, CustomGroupByData groupByData, bool isLateral)
        {
        }

        private string GetWorkProcess(JOBPOS jobpos)
        {
            // A null or empty reference returns null, which the caller shows as "Not defined".
            if (jobpos.POS_WorkProc_REF == null || jobpos.POS_WorkProc_REF == Guid.Empty)
            {
                return null;
            }

            var pKey = jobpos.POS_WorkProc_REF.Value;
            if (!_workProcValues.TryGetValue(pKey, out var workProc))
            {
                // Reads WP_Key from the metadata database, skipping deleted entries. A missing
                // entry gives an empty string, which is not null, so the caller shows it as is
                // instead of "Not defined".
                workProc = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKPROC.Where(x => x.WP_Deleted == null && x.WP_PK == jobpos.POS_WorkProc_REF).Select(x => x.WP_Key).FirstOrDefault() ?? string.Empty;
                _workProcValues[pKey] = workProc;
            }

            return workProc;
        }

        private string GetWorkGroup(JOBPOS jobpos)
        {
            if (jobpos.POS_WorkGroup_REF == null || jobpos.POS_WorkGroup_REF == Guid.Empty)
            {
                return null;
            }

            var pKey = jobpos.POS_WorkGroup_REF.Value;
            if (!_workGroupValues.TryGetValue(pKey, out var workGroup))
            {
                // Same lookup as GetWorkProcess, against WORKGROUP and WG_Key.
                workGroup = TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKGROUP.Where(x => x.WG_Deleted == null && x.WG_PK == jobpos.POS_WorkGroup_REF).Select(x => x.WG_Key).FirstOrDefault() ?? string.Empty;
                _workGroupValues[pKey] = workGroup;
            }

            return workGroup;
        }

        private string GetGAEBStatusString(JOBPOS jobpos)
        {
            if (jobpos.POS_GAEBStatus == null)
            {
                return null;
            }

            if (_gaebStatusValues == null)
            {
                // build text for specific gaeb status
                var list = TemplateCatalogProvider.GetWCTemplate(_type == SewerItemType.Node ? TORLATIX.ValvaRia.WCProject.CurrentProject.CurrentTemplateNode.Id() : TORLATIX.ValvaRia.WCProject.CurrentProject.CurrentTemplateSection.Id())
                                                  .GetValueList("JOBPOS", "POS_GAEBStatus", "");

                // cache the gaeb status values
                if (list is not null)
                {
                    // Maps each item's key, or the first sub-item's value when the key is null, to
                    // the first sub-item's value. ToDictionary throws if two items end up with the
                    // same key.
                    _gaebStatusValues = list.Items.ToDictionary(x => x.Key ?? x.Value.Items.FirstOrDefault().Value, x => x.Value.Items.FirstOrDefault().Value);
                }
                else
                {
                    _gaebStatusValues = new Dictionary<string, string>();
                }
            }

            // A status code with no caption in the template is returned unchanged.
            if (!_gaebStatusValues.TryGetValue(jobpos.POS_GAEBStatus, out var value))
            {
                value = jobpos.POS_GAEBStatus;
            }

            return value;
        }
    }
}
