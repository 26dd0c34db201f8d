/*
 * Copies the merged temporary project into an existing project without clearing it first. For each
 * table, in the order the helper gives for the target model, rows with a positive order and an
 * inserting modification state are bulk-copied in. A second pass then reads rows marked for
 * update, ordered by the order column, and turns each into UPDATE statements keyed on every unique
 * index and the primary key. The meta database is handled before the user database.
 */
using System.Data;
using System.Data.Common;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

internal class SmartDataManager
{
    private readonly RelevantTableModelWrapper _relevantTables;

    private readonly TemporaryDatabaseModel _temporaryDBModel;
    private readonly CommandGenerator _commandGenerator;

    private readonly LogContext _logContext;
    private readonly Logger _logger;

    public SmartDataManager(TemporaryDatabaseModel temporaryDBModel, RelevantTableModelWrapper relevantTables, LogContext logContext)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _relevantTables = relevantTables;
        _logContext = logContext;
        _logger = Logger.Get<SmartDataManager>(logContext);
    }

    public async Task CopyProjectAsync(IBulkCopy bulkCopy, IValvariaProject project, IValvariaProject targetProject, CancellationToken token)
    {
        await CopyDatabaseAsync(bulkCopy, project.MetaDatabase, targetProject.MetaDatabase, token);
        await CopyDatabaseAsync(bulkCopy, project.UserDatabase, targetProject.UserDatabase, token);
    }

    private async Task CopyDatabaseAsync(IBulkCopy bulkCopy, IDatabaseHandler database, IDatabaseHandler targetDatabase, CancellationToken token)
    {
        using var connection = database.CreateConnection();
        using var targetConnection = targetDatabase.CreateConnection();

        await connection.OpenAsync(token);
        await targetConnection.OpenAsync(token);

        // Tables are taken from the target model; a table missing from the source model makes
        // First throw.
        foreach (var tableName in DatabaseHelpers.GetTableNamesInWriteOrder(targetDatabase.Model).ToList())
        {
            var rowsCount = (await database.QueryAsync<int>(connection, $"SELECT COUNT(*) FROM {tableName}", token: token)).Single();
            // Empty source tables are skipped with a debug log, so neither pass runs for them.
            if (rowsCount == 0)
            {
                _logger.Debug(ValvaRiaMergerTranslations.SmartTableEmptyLog, tableName, database.Address.ShortName);
                continue;
            }

            var table = targetDatabase.Model.Tables.First(t => t.Name == tableName);
            var relevantTable = database.Model.Tables.First(t => t.Name == tableName);

            // Columns copied are the target table's columns minus the two temporary columns, kept
            // only where the source table also has them.
            List<string> columns = table.Columns
                                        .Select(c => c.Name)
                                        .Except(new[] { _temporaryDBModel.OrderColumn, _temporaryDBModel.ModifiedColum })
                                        .Intersect(relevantTable.Columns.Select(c => c.Name))
                                        .ToList();

            string columnNamesStr = string.Join(",", columns);

            // Insert pass: only rows from source projects (order above 0) whose state is neither
            // SourceNotInserted nor NewTargetNotInserted.
            string condition = $"{_temporaryDBModel.OrderColumn} > 0 " +
                               $"AND {_temporaryDBModel.ModifiedColum} <> {(int)ModificationType.SourceNotInserted} " +
                               $"AND {_temporaryDBModel.ModifiedColum} <> {(int)ModificationType.NewTargetNotInserted}";

            var sql = $"SELECT {columnNamesStr} FROM {tableName} WHERE {condition}";

            using (_logContext.ElapsedLogger(string.Format(ValvaRiaMergerTranslations.CopyingSourceLog, tableName, database.Address.ShortName)))
            using (var reader = await database.ExecuteReaderAsync(connection, sql, token: token))
            {
                await bulkCopy.CopyAsync(table, columns, reader, targetConnection, token);
            }

            // Update pass: target rows (order 0) in UpdateTempTarget, UpdateRealTarget or
            // NewTargetNotInserted state, and source rows in SourceNotInserted state.
            condition = $"({_temporaryDBModel.OrderColumn} = 0 AND {_temporaryDBModel.ModifiedColum} = {(int)ModificationType.UpdateTempTarget})" +
                        $" OR " +
                        $"({_temporaryDBModel.OrderColumn} = 0 AND {_temporaryDBModel.ModifiedColum} = {(int)ModificationType.UpdateRealTarget})" +
                        $" OR " +
                        $"({_temporaryDBModel.OrderColumn} > 0 AND {_temporaryDBModel.ModifiedColum} = {(int)ModificationType.SourceNotInserted})" +
                        $" OR " +
                        $"({_temporaryDBModel.OrderColumn} = 0 AND {_temporaryDBModel.ModifiedColum} = {(int)ModificationType.NewTargetNotInserted})";
            // Ordering by the order column applies target rows first and then sources in their
            // order, so when several rows update the same record, the later source's values are
            // the ones that remain.
            sql = $"SELECT {columnNamesStr},{_temporaryDBModel.ModifiedColum} FROM {tableName} WHERE {condition} ORDER BY {_temporaryDBModel.OrderColumn}";

            int updatesCount = 0;
            using (_logContext.ElapsedLogger(string.Format(ValvaRiaMergerTranslations.PerformingUpdatesLog, tableName, database.Address.ShortName),
                         () => $"{updatesCount} update(s)"))
            using (var reader = await database.ExecuteReaderAsync(connection, sql, token: token))
            {
                var readerColumns = reader.GetAllColumns();
                while (await reader.ReadAsync(token))
                {
                    updatesCount++;

                    var columnValues = reader.ToDictionary(readerColumns);
                    var columnTypes = table.Columns.ToDictionary(c => c.Name, c => c.Type);

                    // The modification column is selected only in this pass, so the update mode of
                    // each row can be read here.
                    var modificationType = (ModificationType)TemporaryDatabaseModel.GetTemporaryColumnValue(columnValues[_temporaryDBModel.ModifiedColum]);

                    // For UpdateTempTarget and NewTargetNotInserted rows, only columns listed as
                    // relevant are updated; _relevantTables must then have an entry for the table,
                    // or the indexer throws.
                    bool relevantTablesOnly = modificationType == ModificationType.UpdateTempTarget || modificationType == ModificationType.NewTargetNotInserted;

                    // Primary key columns are never SET, since they identify the row.
                    var columnNames = columns
                                      .Where(l => !table.PrimaryKey.Columns.Any(r => r.Name.Equals(l)))
                                      .Where(c => !relevantTablesOnly || _relevantTables[tableName].ColumnNames.Contains(c))
                                      .ToList();
                    // A row with nothing left to set is skipped, though it still counts toward
                    // updatesCount.
                    if (columnNames.Count == 0)
                    {
                        continue;
                    }

                    // The same row values are applied once per unique index and once for the
                    // primary key, each time matched through that constraint's columns.
                    var allUniqueIndexes = ReferencesProvider.GetUniqueIndexes(table, false)
                                                             .Cast<IConstraint>()
                                                             .Concat(new[] { table.PrimaryKey });

                    foreach (var uniqueIndex in allUniqueIndexes)
                    {
                        var constraint = new ConstraintWrapper(uniqueIndex, columnValues);
                        var constraintCondition = _commandGenerator.GetUpdateDatabseCondition(constraint);

                        // UpdateRealTarget uses COALESCE, so a null source value keeps the
                        // existing one: Name=COALESCE(@Name,Name) with @Name null leaves Name
                        // unchanged; the other modes overwrite, nulls included.
                        sql = $"UPDATE {tableName} " +
                              $"SET {string.Join(",", columnNames.Select(c => modificationType == ModificationType.UpdateRealTarget ? $"{c}=COALESCE(@{c},{c})" : $"{c}=@{c}"))} " +
                              $"WHERE {constraintCondition}";
                        // All read values, the modification column included, are passed as
                        // parameters with types taken from the target table's columns.
                        await targetDatabase.ExecuteAsync(targetConnection, sql, columnValues, columnTypes, token);
                    }
                }
            }
        }
    }
}
