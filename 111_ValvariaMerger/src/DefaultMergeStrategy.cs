/*
 * Removes duplicate rows left in the temporary project after a merge, working on the meta database
 * first and then on the user database. For each database it first collapses singleton tables onto
 * one master row. It then walks the tables in write order and resolves primary key conflicts,
 * followed by unique index conflicts. All SQL comes from a CommandGenerator built from the
 * temporary database model in RemoveDuplicatesAsync. The fields set there are read by every
 * private method, so that method must run first.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

internal class DefaultMergeStrategy : IMergeStrategy
{
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private LogContext _logContext;
    private Logger _logger;

    public IReadOnlyList<RelevantTableModel> RelevantTables => Array.Empty<RelevantTableModel>();

    public double StrategiesProgressContibution => 31.9;

    /// <summary>
    /// Returns null for every table, so this strategy supplies no extra duplicate condition.
    /// </summary>
    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        return null;
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logContext = configuration.LogContext;
        _logger = Logger.Get<DefaultMergeStrategy>(configuration.LogContext);

        _logger.Info(ValvaRiaMergerTranslations.DefaultMergeStrategyyLog, nameof(DefaultMergeStrategy));

        DatabaseWrapper[] databases = [temporaryProject.MetaDatabase, temporaryProject.UserDatabase];

        foreach (var database in databases)
        {
            await ClearSingletonTablesAsync(database, databases, token);
            // Table names come back in write order and are mapped back to their models. First
            // throws if a name has no matching table in the model.
            var tables = DatabaseHelpers.GetTableNamesInWriteOrder(database.Model)
                .Select(n => database.Model.Tables.First(t => t.Name == n))
                .ToList();

            foreach (var table in tables)
            {
                var tableWrapper = new TableWrapper(table, database);

                await RemovePrimaryKeyDuplicatesAsync(tableWrapper, token);
                // With add-only merging on, the weak unique check is skipped when the unique
                // indexes are collected for this table.
                await RemoveUniqueIndexesDuplicatesAsync(tableWrapper, databases, token, configuration.Options.UseAddOnlyMerging);
            }
        }
    }

    private async Task RemovePrimaryKeyDuplicatesAsync(TableWrapper table, CancellationToken token)
    {
        // A table without a primary key can have no primary key duplicates, so it is skipped.
        if (null == table.Model.PrimaryKey)
        {
            return;
        }

        ElapsedLogger? elapsedLogger = null;
        int conflicts = 0;
        var sql = _commandGenerator.GetDuplicatesCommand(table.Model.PrimaryKey);

        using (var reader = await table.Database.Handler.ExecuteReaderAsync(table.Database.Connection, sql, token: token))
        {
            var readerColumns = reader.GetAllColumns();

            while (await reader.ReadAsync(token))
            {
                // The elapsed logger is created on the first conflict only, so a table with no
                // duplicates logs no timing. Its message lambda captures conflicts, so later
                // increments show in the count it reports.
                elapsedLogger ??= _logContext.ElapsedLogger(String.Format(ValvaRiaMergerTranslations.RemovingPrimaryKeyDuplicatesLog, table.Model.Name)
                                                                , () => $"{conflicts} conflict(s)");
                conflicts++;

                var constraint = new ConstraintWrapper(table.Model.PrimaryKey, reader.ToDictionary(readerColumns));

                _logger.Debug(ValvaRiaMergerTranslations.ResolvingPrimaryKeyLog, constraint.Values.ToLoggable());

                // The two lookups differ only in their flags. The first result is passed to the
                // delete below, and the second is compared with 0 afterwards.
                var targetOrderNumber = await QueryHelper.GetTargetOrderNumber(_commandGenerator, table.Database, constraint, token, true, true, null);

                var minTargetOrderNumber = await QueryHelper.GetTargetOrderNumber(_commandGenerator, table.Database, constraint, token, false, false, null);

                // from higher target order numbers with same values
                await QueryHelper.DeleteRowsAsync(_commandGenerator, table.Database, constraint, targetOrderNumber, token);

                // When the second lookup gives 0, the remaining row for this key is also flagged
                // as modified with the Deletion type.
                if(minTargetOrderNumber == 0)
                {
                    var updateCommand = _commandGenerator.GetUpdateIsModifiedCommand(constraint, ModificationType.Deletion);
                    await table.Database.Handler.ExecuteAsync(table.Database.Connection, updateCommand.Sql, updateCommand.Parameters, token);
                }
            }
        }

        // The logger is disposed only after the reader is closed. It stays null, and nothing is
        // timed, when the query returned no duplicate.
        elapsedLogger?.Dispose();
    }

    private Task RemoveUniqueIndexesDuplicatesAsync(TableWrapper table, DatabaseWrapper[] databases, CancellationToken token, bool skipWeakUniquesCheck) =>
        QueryHelper.RemoveUniqueIndexesDuplicatesAsync(_commandGenerator, _configuration, _logger, _logContext, table
            , databases, ReferencesProvider.GetUniqueIndexes(table.Model, skipWeakUniquesCheck), token, true, async context =>
            {
                // QueryHelper calls this once for each unique-index conflict. When deletes are
                // allowed, the rows matching the constraint in Item3 are removed outright, with
                // Item1 as the order number given to DeleteRowsAsync.
                if (_configuration.IsDeleteAvailable)
                {
                    await QueryHelper.DeleteRowsAsync(_commandGenerator, table.Database, context.Item3, context.Item1, token);
                }
                else
                {
                    // Without delete permission, participant relation tables are still deleted
                    // physically, with 0 as the order number. All other tables get a soft delete
                    // through SetRowsAsDeletedAsync instead.
                    if(_configuration.ParticipantRelationTables.Contains(table.Model.Name))// #WD-221 - handle relation tables deletion
                    {
                        await QueryHelper.DeleteRowsAsync(_commandGenerator, table.Database, context.Item3, 0, token);
                    }
                    else
                    {
                        await SetRowsAsDeletedAsync(table.Database, context.Item3, context.Item1, token);

                        // When Item2 is 0, the row identified by Item4 is also flagged as modified
                        // with the Deletion type, matching the primary key path above.
                        if (context.Item2 == 0)
                        {
                            var updateCommand = _commandGenerator.GetUpdateIsModifiedCommand(context.Item4, ModificationType.Deletion);
                            await table.Database.Handler.ExecuteAsync(table.Database.Connection, updateCommand.Sql, updateCommand.Parameters, token);
                        }
                    }
                }
            });

    private async Task ClearSingletonTablesAsync(DatabaseWrapper database, DatabaseWrapper[] databases, CancellationToken token)
    {
        // Each singleton table is reduced to a single master row. References to the table are
        // redirected to that row first, and only then are the other rows removed.
        foreach (var table in ReferencesProvider.GetSingletonTables(database.Model))
        {
            var sqlMaster = _commandGenerator.GetMasterPrimaryKeyCommand(table, 0);

            using (_logContext.ElapsedLogger(String.Format(ValvaRiaMergerTranslations.RemovingTableDuplicatesLog, table.Name)))
            {
                using (var reader = await database.Handler.ExecuteReaderAsync(database.Connection, sqlMaster, token: token))
                {
                    // A table that returns no master row is skipped. The continue leaves both
                    // using blocks, which disposes the reader and the elapsed logger.
                    if (!await reader.ReadAsync(token))
                    {
                        continue;
                    }

                    var readerColumns = reader.GetAllColumns();
                    // Singleton tables are expected to have a primary key, and the null-forgiving
                    // operator relies on that.
                    var masterPrimaryKey = new ConstraintWrapper(table.PrimaryKey!, reader.ToDictionary(readerColumns));

                    // Foreign keys are searched in both databases. This repoints references from
                    // meta data and user data to the master key before any singleton row is
                    // deleted.
                    foreach (var fk in ReferencesProvider.GetReferencingForeignKeys(table, databases))
                    {
                        using (_logContext.ElapsedLogger(String.Format(ValvaRiaMergerTranslations.UpdateTableDuplicatesLog, fk.Model.Table.Name, fk.Model.Column.Name)))
                        {
                            var sqlUpdateFK = _commandGenerator.GetForeignKeyUpdateCommand(fk.Model, masterPrimaryKey);
                            await fk.Database.Handler.ExecuteAsync(fk.Database.Connection, sqlUpdateFK.Sql, sqlUpdateFK.Parameters, token);
                        }
                    }

                    var deleteCommand = _commandGenerator.GetDeleteRowsOtherThanConstraintCommand(masterPrimaryKey);
                    await database.Handler.ExecuteAsync(database.Connection, deleteCommand.Sql, deleteCommand.Parameters, null, token);

                    await QueryHelper.DeleteRowsAsync(_commandGenerator, database, masterPrimaryKey, 0, token);
                }
            }
        }
    }

    private async Task SetRowsAsDeletedAsync(DatabaseWrapper database, ConstraintWrapper constraint, int targetOrderNumber, CancellationToken token)
    {
        // Marks rows as deleted instead of removing them. This path is used when the configuration
        // does not allow deletes.
        var updateCommand = _commandGenerator.GetSetRowsAsDeletedCommand(constraint, targetOrderNumber);

        await database.Handler.ExecuteAsync(database.Connection, updateCommand.Sql, updateCommand.Parameters, token);
    }
}
