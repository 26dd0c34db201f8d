/*
 * Reads inspection rows from the NODINSP and SECINSP tables through an IDatabaseHandler, and
 * counts how many inspections a filtering mode selects. GetCustomSelectedInspectionsAsync builds a
 * plain SELECT for each table and joins the two result sets. GetInspectionCountAsync picks a
 * counting method from the InspectionFiltering mode: it counts every row, counts rows from the
 * table with the latest start date, or totals the GUIDs already chosen in the custom selection.
 * Each database method opens its own connection, awaits its queries one after the other on it, and
 * disposes it at the end.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectInspectionFiltering;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;
using Logger = Valvaria.Merger.Logging.Logger;

namespace Valvaria.Merger.App.Features.InspectionFiltering
{
    internal class InspectionFilteringService
    {
        readonly ILogger _logger = Logger.Get<InspectionFilteringService>();

        /// <summary>
        /// Returns the NODINSP rows first and then the SECINSP rows, loaded without paging, ordered
        /// by INS_Key within each table.
        /// </summary>
        public async Task<IEnumerable<InspectionsFilteringItemModel>> GetCustomSelectedInspectionsAsync(IDatabaseHandler userDatabaseHandler, CancellationToken cancellationToken = default)
        {
            using (var connection = userDatabaseHandler.CreateConnection())
            {
                var nodInspTask =  userDatabaseHandler.QueryAsync<InspectionsFilteringItemModel>(connection, GetInspectionQueryString("NODINSP", "INS_Key"));
                await nodInspTask;
                var secInspTask = userDatabaseHandler.QueryAsync<InspectionsFilteringItemModel>(connection, GetInspectionQueryString("SECINSP", "INS_Key"));
                // Both queries share one connection and run one after the other; the results are read
                // only after both finish.
                await Task.WhenAll(nodInspTask, secInspTask);
                // A null query result is treated as an empty set, so Concat never sees null.
                var nodInsp = nodInspTask.Result ?? Enumerable.Empty<InspectionsFilteringItemModel>();
                var secInsp = secInspTask.Result ?? Enumerable.Empty<InspectionsFilteringItemModel>();

                return nodInsp.Concat(secInsp);
            }
        }

        /// <summary>
        /// Returns null for an enum value that no case handles, and on any exception, cancellation
        /// included, which is logged and not rethrown. The Custom mode is counted from the model
        /// alone, without a database query.
        /// </summary>
        public async Task<int?> GetInspectionCountAsync(IDatabaseHandler userDatabaseHandler, InspectionsFilteringModel filteringModel, CancellationToken cancellationToken = default)
        { 
            try
            {
                switch (filteringModel.InspectionFiltering)
                {
                    case Valvaria.Project.Model.InspectionFiltering.All:
                        var count = await GetInspectionCount(userDatabaseHandler, cancellationToken);
                        return count;

                    case Valvaria.Project.Model.InspectionFiltering.MostRecent:
                        var mostRecentNonCompleted = await GetMostRecentInspectionCountAsync(userDatabaseHandler, false, cancellationToken);
                        return mostRecentNonCompleted;

                    case Valvaria.Project.Model.InspectionFiltering.MostRecentComplete:
                        var mostRecentCompleted = await GetMostRecentInspectionCountAsync(userDatabaseHandler, true, cancellationToken);
                        return mostRecentCompleted;

                    case Valvaria.Project.Model.InspectionFiltering.Custom:
                        var customCount = CountSelectedInspections(filteringModel);
                        return customCount;
                }
                return null;
            }
            catch (Exception ex)
            {
                _logger.Error($"{ValvaRiaProjectTranslations.FailGetSchemaVersionLog}{ex.ToString()}");
                return null;
            }
        }

        /// <summary>
        /// First reads the latest inspection date from each table, limited to completed inspections
        /// when completed is true. The table with the later date gets a row query, and the number
        /// of ids it returns is the result. When neither table has a date, no query runs and the
        /// result is 0.
        /// </summary>
        private async Task<int?> GetMostRecentInspectionCountAsync(IDatabaseHandler userDatabaseHandler, bool completed = false, CancellationToken cancellationToken = default)
        {
            using (var connection = userDatabaseHandler.CreateConnection())
            {
                var nodInspCommand = ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryString("NODINSP", completed).Build(userDatabaseHandler.Address.Type);
                var nodInspRecentDate = await userDatabaseHandler.ExecuteScalarAsync<DateTime?>(connection, nodInspCommand.Sql, nodInspCommand.Parameters, cancellationToken);
                var secInspCommand = ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryString("SECINSP", completed).Build(userDatabaseHandler.Address.Type);
                var secInspRecentDate = await userDatabaseHandler.ExecuteScalarAsync<DateTime?>(connection, secInspCommand.Sql, secInspCommand.Parameters, cancellationToken);


                var command = GetMostRecentInspectionCountCommand(secInspRecentDate, nodInspRecentDate, completed,  userDatabaseHandler.Address.Type);
                var inspectionIds = command == null ? Array.Empty<Guid>() : await userDatabaseHandler.QueryAsync<Guid>(connection, command.Sql, command.Parameters, cancellationToken);

                // A null result from QueryAsync counts as 0.
                return inspectionIds?.Count() ?? 0;
            }
        }

        /// <summary>
        /// Chooses the table whose latest date is newer. On equal dates SECINSP wins because of the
        /// &gt;= test. If only one table has a date, that table is used. Null means neither table
        /// has a date, and the caller then skips the query.
        /// </summary>
        private CommandWrapper GetMostRecentInspectionCountCommand(DateTime? secInspRecentDate, DateTime? nodInspRecentDate, bool completed = false, DatabaseType databaseType = default)
        {
            if (secInspRecentDate.HasValue && nodInspRecentDate.HasValue)
            {
                return (secInspRecentDate >= nodInspRecentDate) ? GetInspectionRecentDateCountQueryString("SECINSP", completed, secInspRecentDate.Value, databaseType) :
                    GetInspectionRecentDateCountQueryString("NODINSP", completed, nodInspRecentDate.Value, databaseType);
            }
            else if (secInspRecentDate.HasValue)
            {
                return GetInspectionRecentDateCountQueryString("SECINSP", completed, secInspRecentDate.Value, databaseType);
            }
            else if (nodInspRecentDate.HasValue)
            {
                return GetInspectionRecentDateCountQueryString("NODINSP", completed, nodInspRecentDate.Value, databaseType);
            }

            return null;
        }

        /// <summary>
        /// Total row count of both tables, each queried separately with count(*) and then added.
        /// </summary>
        private async Task<int> GetInspectionCount(IDatabaseHandler userDatabaseHandler, CancellationToken cancellationToken)
        {
            using (var connection = userDatabaseHandler.CreateConnection())
            {
                var nodInspCount = await userDatabaseHandler.ExecuteScalarAsync<int>(connection, "SELECT count(*) FROM NODINSP");
                var secInspCount = await userDatabaseHandler.ExecuteScalarAsync<int>(connection, "SELECT count(*) FROM SECINSP");

                return nodInspCount + secInspCount;
            }
        }

        /// <summary>
        /// Adds up the GUID array lengths of every table in the selection. For example, NODINSP
        /// with 3 GUIDs and SECINSP with a null array gives 3. A null model or a null dictionary
        /// gives 0.
        /// </summary>
        private int CountSelectedInspections(InspectionsFilteringModel? filteringModel)
        {
            return filteringModel?.SelectedInspections?.Sum(i => i.Value?.Length ?? 0) ?? 0;
        }

        /// <summary>
        /// Builds raw SQL by string concatenation. Column lists and joins come from
        /// InspectionsFilteringItemModel helpers, the parent key is aliased as Parent, and the
        /// table name is selected as the literal SourceTable so each row records where it came
        /// from. With the defaults, such as ("NODINSP", "INS_Key"), there is no WHERE and no LIMIT.
        /// </summary>
        private string GetInspectionQueryString(string tableName, string orderBy , string lastValueStr = null, int limit = 0)
        {
            var selectClause = "SELECT INS_PK, INS_Key, " + InspectionsFilteringItemModel.GetSectionObjColumnNames(tableName) + InspectionsFilteringItemModel.GetParentFkColumnName(tableName) +
                               " as Parent, INS_StartTime, INS_StartDate, INS_InspectedLength, INS_InspectionDir, INS_Control, '" + tableName + "' as SourceTable";
            var fromClause = $"FROM " + tableName + " " + InspectionsFilteringItemModel.GetParentFKJoinClause(tableName) + InspectionsFilteringItemModel.GetToNodeFromNodeJoinClause(tableName);
            var whereClause = string.IsNullOrEmpty(lastValueStr) ? string.Empty : $"WHERE " + orderBy + " > " + lastValueStr;
            var limitClause = limit > 0 ? $"LIMIT {limit}" : string.Empty;

             // lastValueStr requires a positive limit; a limit with no lastValueStr is allowed and
             // only adds LIMIT.
             if (limit == 0 &&  !(string.IsNullOrEmpty(lastValueStr)))
                throw new ArgumentException("Please provide the variables limit and lastValueStr at the same time.");

            return $"{selectClause} {fromClause} {whereClause} ORDER BY {orderBy} {limitClause}";
        }


        /// <summary>
        /// Parameterized query for INS_PK rows on or after the day of recentDate. The time is
        /// dropped by formatting it as yyyy-MM-dd. When completed is true, a bit condition on
        /// INS_Control with the value 2 is added. Rows are ordered newest first and the query is
        /// built with Limit(1).
        /// </summary>
        private CommandWrapper GetInspectionRecentDateCountQueryString(string tableName, bool completed, DateTime recentDate, DatabaseType databaseType = default)
        {
            var command = new Merger.ProjectMerge.MergeCondition.MergerQueryBuilder().Select(new[] { "INS_PK" })
                .From(tableName)
                .Where("INS_StartDate >= @recentDate", recentDate.Date.ToString("yyyy-MM-dd"))
                .Where(completed ? Merger.ProjectMerge.MergeCondition.MergeConditionHelper.BitCheckCondition("INS_Control", "@complatedFlag") : string.Empty, 2)
                .OrderBy("INS_StartDate DESC")
                .Limit(1)
                .Build(databaseType);

            return command;
        }
    }
}
