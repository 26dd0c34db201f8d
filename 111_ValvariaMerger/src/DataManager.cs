/*
 * Copies table data between the meta and user databases of two projects, and clears a project's
 * databases. CopyProjectAsync runs CopyDatabaseAsync for the meta database and then for the user
 * database. Each pass opens one connection per side, walks the target model's tables in write
 * order, builds a SELECT of the shared columns and hands the reader to the given IBulkCopy. When
 * the target project is temporary, each copied row is tagged with the caller's order number and a
 * zero modified flag, the two extra columns named by TemporaryDatabaseModel. ClearDataAsync
 * deletes all rows table by table in reverse write order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger
{
    /// <summary>
    /// Manages data from <see cref="IValvariaProject"/> and copy it to separate connections.
    /// </summary>
    internal class DataManager
    {
        private readonly RelevantTableModelWrapper _relevantTables;
        private readonly TemporaryDatabaseModel _temporaryDBModel;
        private readonly LogContext _logContext;
        private readonly Logging.Logger _logger;

        public DataManager(TemporaryDatabaseModel temporaryDBModel, RelevantTableModelWrapper relevantTables, LogContext logContext)
        {
            _temporaryDBModel = temporaryDBModel;
            _relevantTables = relevantTables;
            _logContext = logContext;
            _logger = Logging.Logger.Get<DataManager>(logContext);
        }

        /// <summary>
        /// orderNumber is only written into rows when the target project is temporary;
        /// copyRelevantColumnsOnly narrows the columns to those listed for each table in the
        /// relevant-table set.
        /// </summary>
        public async Task CopyProjectAsync(IBulkCopy bulkCopy, IValvariaProject project, IValvariaProject targetProject, CancellationToken token, int? orderNumber = null, bool copyRelevantColumnsOnly = false)
        {
            await CopyDatabaseAsync(bulkCopy, project.MetaDatabase, targetProject.MetaDatabase, token, targetProject.IsTemporary, orderNumber, copyRelevantColumnsOnly);
            await CopyDatabaseAsync(bulkCopy, project.UserDatabase, targetProject.UserDatabase, token, targetProject.IsTemporary, orderNumber, copyRelevantColumnsOnly);
        }

        public async Task ClearDataAsync(IValvariaProject project, CancellationToken token)
        {
            await ClearDatabaseAsync(project.MetaDatabase, token);
            await ClearDatabaseAsync(project.UserDatabase, token);
        }

        private async Task CopyDatabaseAsync(IBulkCopy bulkCopy, IDatabaseHandler database, IDatabaseHandler targetDatabase, CancellationToken token,
            bool isTemporary, int? orderNumber, bool copyRelevantColumnsOnly)
        {
            using (var connection = database.CreateConnection())
            using (var targetConnection = targetDatabase.CreateConnection())
            {
                await connection.OpenAsync(token);
                await targetConnection.OpenAsync(token);
                // The target model decides which tables are copied and in what order; each name
                // must also exist in the source model, or First below throws.
                foreach (string tableName in DatabaseHelpers.GetTableNamesInWriteOrder(targetDatabase.Model).ToList())
                {
                    int rowsCount = (await database.QueryAsync<int>(connection, "SELECT COUNT(*) FROM " + tableName, token: token)).Single();
                    // An empty source table is skipped with a debug log, so no SELECT or bulk copy
                    // is issued for it.
                    if (rowsCount == 0)
                    {
                        _logger.Debug(ValvaRiaMergerTranslations.TableEmptyLog, tableName, database.Address.ShortName);
                        continue;
                    }
                    
                    TableModel table = database.Model.Tables.First(t => t.Name == tableName);
                    TableModel targetTable = targetDatabase.Model.Tables.First(t => t.Name == tableName);

                    string[] additionalColumns = new[] { _temporaryDBModel.OrderColumn, _temporaryDBModel.ModifiedColum };
                    // Copied columns are those present on both sides, minus the order and modified
                    // columns, which are never taken from the source; for example source
                    // Id,Name,Extra and target Id,Name give Id,Name.
                    IEnumerable<string> columns = table.Columns.Select(c => c.Name).Except(additionalColumns).Intersect(targetTable.Columns.Select(c => c.Name));

                    if (copyRelevantColumnsOnly)
                    {
                        columns = columns.Intersect(_relevantTables[tableName].ColumnNames);
                    }
                    
                    string columnsSql = string.Join(",", columns);

                    // For a temporary target the two extra columns are produced as constants in
                    // the SELECT and appended to the column list, so the list matches the reader's
                    // columns in order; with orderNumber 2 this gives SELECT Id,Name,2 as <order
                    // column>,0 as <modified column> FROM T.
                    if (isTemporary)
                    {
                        columnsSql += $",{orderNumber} as {_temporaryDBModel.OrderColumn}";
                        columnsSql += $",{0} as {_temporaryDBModel.ModifiedColum}";
                        columns = columns.Concat(additionalColumns);
                    }

                    string selectCommand = "SELECT " + columnsSql + " FROM " + tableName;
                    string message = string.Format(ValvaRiaMergerTranslations.CopyingTableFromLog, tableName, database.Address.ShortName);
                    // The elapsed logger wraps both the query and the bulk copy, so the logged
                    // time covers the whole table transfer.
                    using (var _ = _logContext.ElapsedLogger(message))
                    using (var reader = await database.ExecuteReaderAsync(connection, selectCommand, token: token))
                    {
                        await bulkCopy.CopyAsync(table, columns.ToList(), reader, targetConnection, token);
                    }
                }
            }
        }

        private async Task ClearDatabaseAsync(IDatabaseHandler database, CancellationToken token)
        {
            string message = string.Format(ValvaRiaMergerTranslations.ClearingDatabaseLog, database.Address.ShortName);
            using (var _ = _logContext.ElapsedLogger(message))
            using (var connection = database.CreateConnection())
            {
                await connection.OpenAsync(token);
                // Reverse write order empties the tables that the helper lists last before those
                // it lists first.
                foreach (string tableName in DatabaseHelpers.GetTableNamesInWriteOrder(database.Model).Reverse().ToList())
                {
                    await database.ExecuteAsync(connection, "DELETE FROM " + tableName, token);
                }
            }
        }
    }
}
