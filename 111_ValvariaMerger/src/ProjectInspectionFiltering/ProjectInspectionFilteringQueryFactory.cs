/*
 * Turns a project's inspection filtering mode into per-table WHERE conditions for the SECINSP and
 * NODINSP tables. For the MostRecent modes it first runs queries against the user database to find
 * the latest INS_StartDate across both tables, and then reuses that one date for both tables. The
 * helper class at the end supplies the condition fragments and the date lookup query. Conditions
 * use the bit test from MergeConditionHelper with flag values 2 for completed and 1 for abandoned,
 * and these values travel as named parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectInspectionFiltering
{
    internal static class ProjectInspectionFilteringQueryFactory
    {
        public static async Task<Dictionary<string, MergerQueryBuilder>?> CreateQueryBuildersAsync(
            IValvariaProject project,
            CancellationToken cancellationToken = default)
        {
            var userDatabase = project.UserDatabase;
            var filteringModel = project.InspectionsFiltering;

            // The latest date is only looked up for the two MostRecent modes. Custom, Complete and
            // every other mode skip the database round trip.
            DateTime? recentDate;
            if (filteringModel.InspectionFiltering == InspectionFiltering.MostRecent ||
                filteringModel.InspectionFiltering == InspectionFiltering.MostRecentComplete)
            {
                recentDate = await GetMostRecentDateAsync(
                    userDatabase,
                    filteringModel.InspectionFiltering == InspectionFiltering.MostRecentComplete,
                    cancellationToken);
            }
            else
            {
                recentDate = null;
            }

            // Both tables receive the same mode. Only Custom differs per table, because it reads a
            // separate id list for each table name.
            var queryBuilders = new Dictionary<string, MergerQueryBuilder>
            {
                { "SECINSP", GetQueryBuilder(filteringModel, "SECINSP", recentDate) },
                { "NODINSP", GetQueryBuilder(filteringModel, "NODINSP", recentDate) }
            };

            // If at least one table has a builder, the whole dictionary is returned unchanged, so
            // it can still hold a null value for the other table.
            return queryBuilders.Any(q => q.Value != null) ? queryBuilders : null;
        }

        private static MergerQueryBuilder? GetQueryBuilder(InspectionsFilteringModel filteringModel, string tableName, DateTime? recentDate)
        {
            // The default arm covers All and any mode not listed here, and it produces no
            // condition.
            return filteringModel.InspectionFiltering switch
            {
                InspectionFiltering.Custom =>
                    GetSelctedInspectionsCommand(filteringModel.SelectedInspections, tableName),

                InspectionFiltering.MostRecent =>
                    ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryCondtion(
                        completed: false, recentDate: recentDate ?? DateTime.MaxValue),

                InspectionFiltering.MostRecentComplete =>
                    ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryCondtion(
                        completed: true, recentDate: recentDate ?? DateTime.MaxValue),

                InspectionFiltering.Complete =>
                    ProjectInspectionFilteringQueryHelper.GetInspectionCompletedQueryCondtion(),

                _ => null,
            };
        }

        /// <summary>
        /// Builds an INS_PK IN list from the ids stored for the table, with each Guid quoted and
        /// written straight into the SQL instead of passed as a parameter. For example, two ids a
        /// and b give "INS_PK IN ('a','b')".
        /// </summary>
        private static MergerQueryBuilder? GetSelctedInspectionsCommand(
            Dictionary<string, Guid[]> selectedInspections,
            string table)
        {
            // GetValueOrDefault yields null for a missing table key, and the null-conditional
            // operator carries that null through to the check below.
            string[] selectedInspectionsWithTable = selectedInspections.GetValueOrDefault(table)?
                .Select(s => $"'{s}'")
                .ToArray();

            if (selectedInspectionsWithTable == null || selectedInspectionsWithTable.Length == 0)
            {
                return null;
            }

            var selectedInspectionsWithTableStr = string.Join(",", selectedInspectionsWithTable);
            var tableQueryBuilder = new MergerQueryBuilder()
                .Where($"INS_PK IN ({selectedInspectionsWithTableStr})");

            return tableQueryBuilder;
        }

        /// <summary>
        /// Runs the top-1 start-date query on each table over a single connection, then takes the
        /// later of the two results. With nullable DateTime, LINQ Max skips nulls, so an empty
        /// table does not hide the other table's date. Only when both tables return null does the
        /// method return null.
        /// </summary>
        private static async Task<DateTime?> GetMostRecentDateAsync(
            IDatabaseHandler userDatabaseHandler,
            bool completed = false,
            CancellationToken cancellationToken = default)
        {
            // The connection is disposed when the method returns, after both queries have used it.
            using var connection = userDatabaseHandler.CreateConnection();

            // Execute the query for NODINSP
            var nodInspCommand = ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryString("NODINSP", completed)
                                .Build(userDatabaseHandler.Address.Type);

            var nodInspRecentDate = await userDatabaseHandler.ExecuteScalarAsync<DateTime?>(connection,
                                                                                             nodInspCommand.Sql,
                                                                                             nodInspCommand.Parameters,
                                                                                             cancellationToken);

            // Execute the query for SECINSP
            var secInspCommand = ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryString("SECINSP", completed)
                .Build(userDatabaseHandler.Address.Type);

            var secInspRecentDate = await userDatabaseHandler.ExecuteScalarAsync<DateTime?>(connection,
                                                                                             secInspCommand.Sql,
                                                                                             secInspCommand.Parameters,
                                                                                             cancellationToken);

            var latestInspectionDate = new DateTime?[] { secInspRecentDate, nodInspRecentDate }.Max();
            return latestInspectionDate;
        }
    }

    public static class ProjectInspectionFilteringQueryHelper
    {
        public static MergerQueryBuilder GetInspectionRecentDateQueryCondtion(bool completed, DateTime recentDate)
        {
            return new MergerQueryBuilder()
                .Where("INS_StartDate >= @recentDate", recentDate)
                .Where(completed ? MergeConditionHelper.BitCheckCondition("INS_Control", "@complatedFlag") : string.Empty, 2)
                .OrderBy("INS_StartDate DESC")
                .Limit(1);
        }

        public static MergerQueryBuilder GetInspectionCompletedQueryCondtion()
        {
            return new MergerQueryBuilder()
               .Where(MergeConditionHelper.BitCheckCondition("INS_Control", "@complatedFlag"), 2)
               .Or(MergeConditionHelper.BitCheckCondition("INS_Control", "@abandonedFlag"), 1);
        }

        /// <summary>
        /// A full query with Select and From, so Build produces SQL. On SQLite with completed=false
        /// and table NODINSP it reads "SELECT INS_StartDate FROM NODINSP ORDER BY INS_StartDate
        /// DESC LIMIT 1".
        /// </summary>
        public static MergerQueryBuilder GetInspectionRecentDateQueryString(string tableName, bool completed)
        {
            return new MergerQueryBuilder()
                .Select("INS_StartDate")
                .From(tableName)
                .Where(completed ? MergeConditionHelper.BitCheckCondition("INS_Control", "@complatedFlag") : string.Empty, 2)
                .OrderBy("INS_StartDate DESC")
                .Limit(1);
        }
    }
}
