/*
 * Finds and resolves rows that collide on unique indexes during a merge, moves foreign-key
 * references from the rows being replaced onto the kept row, and deletes or soft-deletes rows
 * together with their descendants. Every query is built by a CommandGenerator and run through the
 * Handler and Connection of a DatabaseWrapper, so the helpers hold no state of their own.
 * Duplicate resolution runs in a fixed order for each conflict: read the order numbers and the
 * keys of all matching rows, pick the kept primary key, rewrite the references, then hand the
 * result to a caller callback. Reference discovery comes from ReferencesProvider, which includes
 * inferred weak references.
 */
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;

namespace Valvaria.Merger.ProjectMerge;

/// <summary>
/// A collection of query methods for the Merger.
/// </summary>
internal class QueryHelper
{
    /// <summary>
    /// Gets the target order number for a given model.
    /// </summary>
    public static async Task<int> GetTargetOrderNumber(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        CancellationToken token,
        bool max,
        bool prioritiseUndeletedRows = false,
        IDictionary<string, string>? expressions = default)
    {
        // The generated query must return exactly one value; Single throws on zero rows or on more
        // than one.
        var maxCommand = commandGenerator.GetTargetOrderNumberCommand(constraint, max, prioritiseUndeletedRows, expressions);
        return (
            await database.Handler.QueryAsync<int>(database.Connection, maxCommand.Sql, maxCommand.Parameters, token))
            .Single()
        ;
    }

    /// <summary>
    /// Gets all primary keys in a table.
    /// </summary>
    public static async Task<IReadOnlyList<ConstraintWrapper>> GetAllPrimaryKeysAsync(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        CancellationToken token,
        IDictionary<string, string>? expressions = default)
    {
        // No order number is passed, so this asks for the keys of every row that matches the
        // constraint values rather than of one chosen row.
        var getPrimaryKeysCommand = commandGenerator.GetPrimaryKeysCommand(constraint, expressions: expressions);

        var result = new List<ConstraintWrapper>();
        await using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, getPrimaryKeysCommand.Sql, getPrimaryKeysCommand.Parameters, token);
        // Column names are read once per reader and reused for each row's dictionary.
        var readerColumns = DatabaseHelpers.GetAllColumns(reader);

        while (await reader.ReadAsync(token))
        {
            // Each row is wrapped against the parent table's primary key, whatever kind of
            // constraint was used to look the rows up.
            result.Add(new ConstraintWrapper(constraint.Model.ParentTable.PrimaryKey, DatabaseHelpers.ToDictionary(reader, readerColumns)));
        }

        return result;
    }

    /// <summary>
    /// Retrieves a primary key for a specified row with a given order number.
    /// </summary>
    public static async Task<ConstraintWrapper> GetMasterPrimaryKeyAsync(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        int targetOrderNumber,
        CancellationToken token,
        bool prioritiseUndeletedRows = false,
        IDictionary<string, string>? expressions = default)
    {
        // Unlike GetAllPrimaryKeysAsync, this narrows the lookup to the single row carrying
        // targetOrderNumber.
        var masterPrimaryKeyCommand = commandGenerator.GetPrimaryKeysCommand(constraint, targetOrderNumber, prioritiseUndeletedRows, expressions);
        await using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, masterPrimaryKeyCommand.Sql, masterPrimaryKeyCommand.Parameters, token);
        var readerColumns = DatabaseHelpers.GetAllColumns(reader);
        // Only the first row is read, and the result of ReadAsync is not checked.
        await reader.ReadAsync(token);

        return new ConstraintWrapper(constraint.Model.ParentTable.PrimaryKey, DatabaseHelpers.ToDictionary(reader, readerColumns));
    }

    /// <summary>
    /// Deletes a row or all rows in table matching an optional target order number.
    /// </summary>
    public static async Task DeleteRowsAsync(
        CommandGenerator commandGenerator,
        DatabaseWrapper database,
        ConstraintWrapper constraint,
        int? targetOrderNumber,
        CancellationToken token)
    {
        // A null targetOrderNumber is passed through to the generator; the summary describes this
        // as removing every row matching the constraint.
        var deleteRowCommand = commandGenerator.GetDeleteRowsCommand(constraint, targetOrderNumber);
        await database.Handler.ExecuteAsync(database.Connection, deleteRowCommand.Sql, deleteRowCommand.Parameters, token);
    }

    /// <summary>
    /// Reads all data from a given Data reader.
    /// </summary>
    public static async Task<IReadOnlyList<IDictionary<string, object>>> ReadAllDataAsync(
        DbDataReader reader,
        CancellationToken token)
    {
        // Reads the reader to its end and builds one column-to-value dictionary per row; an empty
        // result set gives an empty list.
        var readerColumns = DatabaseHelpers.GetAllColumns(reader);
        var result = new List<IDictionary<string, object>>();

        while (await reader.ReadAsync(token))
        {
            result.Add(DatabaseHelpers.ToDictionary(reader, readerColumns));
        }

        return result;
    }

    /// <summary>
    /// Resolves duplicate values in unique indexes. Also redirects foreign keys referencing the duplicate rows to the kept row.
    /// </summary>
    /// <param name="commandGenerator">The command generator to use for the query.</param>
    /// <param name="configuration">Merger configuration file.</param>
    /// <param name="logger">Logger to output the operation progress to.</param>
    /// <param name="logContext">Log context to create more logs from.</param>
    /// <param name="table">Table wrapper to extract duplicate rows from.</param>
    /// <param name="databases">Tables to check for foreign keys in.</param>
    /// <param name="indexes">Indexes to check for conflicts.</param>
    /// <param name="token">Cancellation token.</param>
    /// <param name="sourceWins">Indicates whether source database takes precedence over the target database.</param>
    /// <param name="postProcessFunc">Action to be performed on a row after merging. Input is (targetOrderNumber, secondaryOrderNumber, secondaryConstraint, masterPrimaryKey).</param>
    public static async Task RemoveUniqueIndexesDuplicatesAsync(
        CommandGenerator commandGenerator,
        MergerConfiguration configuration,
        Logger logger,
        LogContext logContext,
        TableWrapper table,
        IReadOnlyList<DatabaseWrapper> databases,
        IReadOnlyList<IndexModel> indexes,
        CancellationToken token,
        bool sourceWins,
        Func<(int targetOrderNumber, int secondaryOrderNumber, ConstraintWrapper secondaryConstraint, ConstraintWrapper masterPrimaryKey), Task> postProcessFunc)
    {
        // Each index is handled on its own: its duplicate groups are read, and each group is
        // resolved before the next row of the reader is read.
        foreach (var index in indexes)
        {
            // The elapsed logger is created on the first conflict only, so indexes without
            // duplicates produce no log entry; its message lambda reads the captured conflicts
            // counter when the log is written, so it reports the final count.
            ElapsedLogger? indexLogger = null;
            int conflicts = 0;

            var allDuplicatesCommand = commandGenerator.GetDuplicatesCommand(index);
            // The reader is declared inside the loop, so it is disposed at the end of each index's
            // iteration.
            await using var reader = await table.Database.Handler.ExecuteReaderAsync(table.Database.Connection, allDuplicatesCommand, null, token);
            var readerColumns = DatabaseHelpers.GetAllColumns(reader);

            while (await reader.ReadAsync(token))
            {
                indexLogger ??= logContext.ElapsedLogger(
                    string.Format(ValvaRiaMergerTranslations.RemovingUniqueIndexLog, table.Model.Name, index.Name),
                    () => $"{conflicts} conflict(s)");
                conflicts++;

                // Each duplicate row holds the index column values shared by the colliding rows,
                // and becomes a constraint over the index columns.
                var constraint = new ConstraintWrapper(index, DatabaseHelpers.ToDictionary(reader, readerColumns));
                logger.Debug(ValvaRiaMergerTranslations.ResolvingUniqueIndexLog, constraint.Values.ToLoggable());

                // Fetch order numbers
                var targetOrderNumberTask = GetTargetOrderNumber(commandGenerator, table.Database, constraint, token, sourceWins, true);
                // The max flag is inverted from the target lookup and undeleted rows are not
                // prioritised, so the two lookups are asked for different rows of the same
                // duplicate group.
                var secondaryOrderNumberTask = GetTargetOrderNumber(commandGenerator, table.Database, constraint, token, !sourceWins, false);
                // All rows in the group are collected so every one of them can have its references
                // redirected, not only the secondary row.
                var allPrimaryKeysTask = GetAllPrimaryKeysAsync(commandGenerator, table.Database, constraint, token);

                // The three lookups only read data and do not depend on each other, so they are
                // awaited together.
                await Task.WhenAll(targetOrderNumberTask, secondaryOrderNumberTask, allPrimaryKeysTask);

                var targetOrderNumber = targetOrderNumberTask.Result;
                var secondaryOrderNumber = secondaryOrderNumberTask.Result;
                var allPrimaryKeys = allPrimaryKeysTask.Result;

                // Fetch primary keys
                var masterPrimaryKeyTask = GetMasterPrimaryKeyAsync(commandGenerator, table.Database, constraint, targetOrderNumber, token, true);
                // The master lookup prioritises undeleted rows while the secondary lookup does
                // not, matching the way the two order numbers were obtained.
                var secondaryPrimaryKeyTask = GetMasterPrimaryKeyAsync(commandGenerator, table.Database, constraint, secondaryOrderNumber, token, false);
                await Task.WhenAll(masterPrimaryKeyTask, secondaryPrimaryKeyTask);

                var masterPrimaryKey = masterPrimaryKeyTask.Result;
                var secondaryPrimaryKey = secondaryPrimaryKeyTask.Result;
                // References go to the master key when deletion is available or the secondary
                // order number is positive; for example, with deletion unavailable and a secondary
                // order number of 0, the secondary row's key is kept instead.
                var finalPrimaryKey = configuration.IsDeleteAvailable || secondaryOrderNumber > 0
                    ? masterPrimaryKey
                    : secondaryPrimaryKey;

                // Update referencing children
                foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(table.Model, databases))
                {
                    // This logger lives for one foreign key and is disposed when that loop
                    // iteration ends.
                    using var updatingChildLogger = logContext.ElapsedLogger(
                        string.Format(ValvaRiaMergerTranslations.QueryHelperUpdatingChildrenLog, foreignKey.Model.Table.Name, foreignKey.Model.Column.Name),
                        () => $"conflict number {conflicts}");

                    // Each key in the group, including the kept key itself, gets an update that
                    // points its referencing rows at finalPrimaryKey.
                    foreach (var primaryKey in allPrimaryKeys)
                    {
                        var commandWrapper = commandGenerator.GetForeignKeyUpdateCommand(
                            foreignKey.Model,
                            finalPrimaryKey,
                            primaryKey);
                        await foreignKey.Database.Handler.ExecuteAsync(
                            foreignKey.Database.Connection,
                            commandWrapper.Sql,
                            commandWrapper.Parameters,
                            token);
                    }
                }

                // The callback receives masterPrimaryKey even when finalPrimaryKey was the
                // secondary key, and it runs only after all references for this conflict are
                // updated.
                await postProcessFunc( (targetOrderNumber,
                        secondaryOrderNumber,
                        constraint,
                        masterPrimaryKey)
                );
            }

            // Closes the per-index log before moving on to the next index; nothing is logged for
            // an index that had no conflicts, so the logger stays null.
            indexLogger?.Dispose();
            indexLogger = null;
        }
    }

    /// <summary>
    /// Switches references from a secondary constraint to a master and merges secondary row into the master row.
    /// </summary>
    public static async Task SwitchReferencingForeingKeysAndMergeAsync(
        CommandGenerator commandGenerator,
        TableWrapper table,
        IReadOnlyList<DatabaseWrapper> databases,
        ConstraintWrapper masterConstraint,
        ConstraintWrapper secondaryConstraint,
        long masterOrderNumber,
        long secondaryOrderNumber,
        Logger logger,
        LogContext logContext,
        CancellationToken token)
    {
        // Referenced children
        foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(table.Model, databases))
        {
            // References are moved to the master before the secondary row is deleted further down,
            // so referencing rows are not left pointing at a removed row.
            using var updatingChildLogger = logContext.ElapsedLogger(string.Format(ValvaRiaMergerTranslations.QueryHelperUpdatingChildrenLog, foreignKey.Model.Table.Name, foreignKey.Model.Column.Name));
            // The update rewrites foreign keys equal to the secondary constraint values so they
            // hold the master constraint values.
            var commandWrapper = commandGenerator.GetForeignKeyUpdateCommand(
                foreignKey.Model,
                masterConstraint,
                secondaryConstraint);
            await foreignKey.Database.Handler.ExecuteAsync(
                foreignKey.Database.Connection,
                commandWrapper.Sql,
                commandWrapper.Parameters,
                token);
        }

        // Update row
        var secondaryRowCommand = commandGenerator.GetRowCommand(secondaryConstraint, secondaryOrderNumber);
        // The secondary row is read in full so its values can be applied to the master row.
        await using (var secondaryReader = await table.Database.Handler.ExecuteReaderAsync(
            table.Database.Connection,
            secondaryRowCommand.Sql,
            secondaryRowCommand.Parameters,
            token))
        {
            var secondaryReaderColumns = DatabaseHelpers.GetAllColumns(secondaryReader);

            // Only the first returned row is used as the source of the merge.
            await secondaryReader.ReadAsync(token);

            var row = DatabaseHelpers.ToDictionary(secondaryReader, secondaryReaderColumns);
            // The generator receives the master constraint, the master order number and the
            // secondary row's values, and builds one update against the master row.
            var rowUpdateCommand = commandGenerator.GetRowDifferentialUpdateCommand(masterConstraint, masterOrderNumber, row);
            await table.Database.Handler.ExecuteAsync(
                table.Database.Connection,
                rowUpdateCommand.Sql,
                rowUpdateCommand.Parameters,
                token);
        }

        // Delete source row
        await DeleteRowsAsync(
            commandGenerator,
            table.Database,
            secondaryConstraint,
            masterOrderNumber == secondaryOrderNumber ? null : (int)masterOrderNumber,
            token);
    }

    /// <summary>
    /// Deletes the foreign key children recursively from a table.
    /// </summary>
    public static Task CascadeDeleteRowChildrenAsync(
        TableModel tableModel,
        DatabaseWrapper database,
        CommandGenerator commandGenerator,
        ConstraintWrapper constraint,
        CancellationToken token)
    {
        // Shared traversal with isPermanentDelete set to true, so descendant rows are removed.
        return CascadeRowChildrenAsync(tableModel, database, commandGenerator, constraint, true, token);
    }

    /// <summary>
    /// Sets the foreign key children DEL field as 1 recursively starting with the root table.
    /// </summary>
    public static Task CascadeSetRowAsDeletedChildrenAsync(
        TableModel tableModel,
        DatabaseWrapper database,
        CommandGenerator commandGenerator,
        ConstraintWrapper constraint,
        CancellationToken token)
    {
        // Shared traversal with isPermanentDelete set to false, so descendant rows are flagged as
        // deleted where the table allows it.
        return CascadeRowChildrenAsync(tableModel, database, commandGenerator, constraint, false, token);
    }

    /// <summary>
    /// Performs a cascade deleting operation that removes or sets to <c>DEL = 1</c> the row children recursively,
    /// starting from a root table.
    /// </summary>
    public static async Task CascadeRowChildrenAsync(
        TableModel tableModel,
        DatabaseWrapper database,
        CommandGenerator commandGenerator,
        ConstraintWrapper constraint,
        bool isPermanentDelete,
        CancellationToken token)
    {
        // Breadth-first traversal: each queue entry is a table plus the primary key of one row
        // whose referencing children still need handling.
        var queue = new Queue<(TableModel tableModel, ConstraintWrapper constraint)>();
        queue.Enqueue((tableModel, constraint));

        while (queue.Count > 0)
        {
            var (parentTableModel, currentConstraint) = queue.Dequeue();
            // Only the given database is searched for referencing foreign keys, so children in
            // other databases are not reached.
            foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(parentTableModel, [database]))
            {
                var childTableModel = foreignKey.Model.Table;
                // Child keys are read before the delete or flag command runs, so the children are
                // still found and queued for their own descendants.
                var commandWrapper = commandGenerator.GetChildPrimaryKeysFromForeignKey(foreignKey.Model, currentConstraint);
                await using (var reader = await database.Handler.ExecuteReaderAsync(database.Connection, commandWrapper.Sql, commandWrapper.Parameters, token))
                {
                    var readerColumns = DatabaseHelpers.GetAllColumns(reader);
                    while (await reader.ReadAsync(token))
                    {
                        var childConstraint = new ConstraintWrapper(childTableModel.PrimaryKey, DatabaseHelpers.ToDictionary(reader, readerColumns));
                        // Children are queued even when no command is generated for their table,
                        // so their own descendants are still visited.
                        queue.Enqueue((childTableModel, childConstraint));
                    }
                }

                var deleteCommandWrapper = GenerateDeleteOrSetAsDeletedCommand(commandGenerator, foreignKey.Model, currentConstraint, isPermanentDelete);
                if (deleteCommandWrapper is not null)
                {
                    await foreignKey.Database.Handler.ExecuteAsync(foreignKey.Database.Connection, deleteCommandWrapper.Sql, deleteCommandWrapper.Parameters, token);
                }
            }
        }
    }

    /// <summary>
    /// Picks a hard delete, a soft-delete update, or nothing for the children that reference the
    /// parent row through one foreign key.
    /// </summary>
    private static CommandWrapper? GenerateDeleteOrSetAsDeletedCommand(
        CommandGenerator commandGenerator,
        ForeignKeyModel foreignKeyModel,
        ConstraintWrapper parentConstraint,
        bool isPermanentDelete)
    {
        if (isPermanentDelete)
        {
            return commandGenerator.GetForeignKeyDeleteCommand(foreignKeyModel, parentConstraint);
        }

        // Soft deletion needs the child table to have an IsDeleted column; without one the method
        // returns null and that child table is left unchanged.
        if (foreignKeyModel.Table.IsDeletedColumn is not null)
        {
            return commandGenerator.GetForeignKeySetAsDeletedCommand(foreignKeyModel, parentConstraint);
        }

        // Returning null when there is no IsDeleted column to cascade update as deleted.
        return null;
    }
}
