/*
 * Resolves rows of one table that share a value in the unique column but carry different values in
 * the type column. RemoveDuplicatesAsync sets up the generator and logger fields, then
 * MergeKeyTypeDuplicates lists every key seen with more than one distinct type. For each such key,
 * the types on rows whose deleted column is null are read; with several types all rows of the key
 * are selected, and with one type the rows conflicting with it are selected. Selected rows lose
 * their referencing rows through a breadth-first cascade and are then deleted by id.
 * GetDuplicatesQueryCondition supplies the unique-column comparison for this table and null for
 * any other.
 */
using System.Collections.Generic;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

public class TypeMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly string _uniqueColumnName;
    private readonly string _typeColumnName;
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private LogContext _logContext;
    private Logger _logger;

    public TypeMergeStrategy(string tableName, string uniqueColumnName, string typeColumnName)
    {
        _tableName = tableName;
        _uniqueColumnName = uniqueColumnName;
        _typeColumnName = typeColumnName;
        // Only the unique and type columns are reported as relevant for the table.
        RelevantTables = new List<RelevantTableModel> { new(tableName, new[] { _uniqueColumnName, _typeColumnName }) };
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategiesProgressContibution => 4.0;

    public CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }

        return new CommandWrapper($"{CommandGenerator.GetColumnCompare(table[_uniqueColumnName])}");
    }

    public Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logContext = configuration.LogContext;
        _logger = Logger.Get<DifferentialMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.TypeConflictMergeStrategyLog, "TypeMergeStrategy", _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.TypeConflictMergeStrategyDetailsLog, "TypeMergeStrategy", _tableName, _uniqueColumnName, _typeColumnName);
        // The task is returned without awaiting; the fields above are all set before it starts.
        return MergeKeyTypeDuplicates(temporaryProject.UserDatabase, token);
    }

    /// <summary>
    /// Although public, the deletion steps it leads to use _commandGenerator and _logger, which
    /// only RemoveDuplicatesAsync assigns.
    /// </summary>
    public async Task MergeKeyTypeDuplicates(DatabaseWrapper database, CancellationToken token)
    {
        var modelTable = database.Model[_tableName];
        var duplicatedEntitiesKeysQuery = GetDuplicatedEntitiesKeysQuery(modelTable);
        // Keys are read as strings, whatever the column type.
        var duplicatedEntitiesKeys = await database.Handler.QueryAsync<string>(database.Connection, duplicatedEntitiesKeysQuery, token: token);
        await RemoveKeysWithConflictingType(modelTable, database, duplicatedEntitiesKeys, token);
    }

    private async Task RemoveKeysWithConflictingType(TableModel tableModel, DatabaseWrapper database, IEnumerable<string> duplicatedEntitiesKeys, CancellationToken token)
    {
        foreach (var key in duplicatedEntitiesKeys)
        {
            var validTypesForKeyQuery = GetValidTypesForKeyQuery(tableModel, key);
            var validTypesForDuplicatedTypes = await database.Handler.QueryAsync<string>(database.Connection, validTypesForKeyQuery, token: token);
            // Keys with no undeleted rows are skipped, so GetRowsToDelete always receives at least
            // one type.
            if (validTypesForDuplicatedTypes.Any())
            {
                var command = GetRowsToDelete(tableModel, validTypesForDuplicatedTypes, key);

                var ids = await database.Handler.QueryAsync<string>(database.Connection, command.Sql, command.Parameters, token);

                if (ids.Any())
                {
                    _logger.Debug(ValvaRiaMergerTranslations.DeletingTypeConflictingRowLog, tableModel.Name, key);
                    // Referencing rows are removed before the selected rows themselves.
                    await (CascadeDeleteRowChildrenAsync(tableModel, database, ids, _commandGenerator, token));
                    var deleteRowsCommand = _commandGenerator.GetDeleteRowsCommand(tableModel, ids, null);
                    await database.Handler.ExecuteAsync(database.Connection, deleteRowsCommand, token: token);
                }
            }
        }
    }

    private async Task CascadeDeleteRowChildrenAsync(TableModel tableModel, DatabaseWrapper database, IEnumerable<string> values, CommandGenerator commandGenerator, CancellationToken token)
    {
        // Breadth-first walk: each level's child primary keys are collected first, and the
        // referencing rows are deleted once the walk ends, deepest level first.
        var queue = new Queue<(TableModel tableModel, IEnumerable<string> ids)>();
        var deletes = new Stack<Func<Task>>();
        queue.Enqueue((tableModel, values));
        while (queue.Count > 0)
        {
            var (table, currentIds) = queue.Dequeue();
            foreach (var foreignKey in ReferencesProvider.GetReferencingForeignKeys(table, new[] { database }))
            {
                var childTableModel = foreignKey.Model.Table;

                var childIdsQueryString = commandGenerator.GetChildPrimaryKeysFromForeignKey(foreignKey.Model, currentIds);
                var childIds = await foreignKey.Database.Handler.QueryAsync<string>(foreignKey.Database.Connection, childIdsQueryString, token);
                // A table with no matching child rows is not enqueued, which is what ends the
                // walk.
                if (childIds.Any())
                {
                    queue.Enqueue((childTableModel, childIds));
                }
                //where current table is the parent, so remove the enclosing parent foreign key row
                var deleteQueryString = commandGenerator.GetForeignKeyDeleteCommand(foreignKey.Model, currentIds);
                // Each closure captures this iteration's foreign key and command string; popping
                // the stack runs the closures in reverse order of discovery.
                deletes.Push(() => foreignKey.Database.Handler.ExecuteAsync(foreignKey.Database.Connection, deleteQueryString, token));
            }
        }
        while (deletes.Count > 0)
        {
            await deletes.Pop()();
        }
    }

    private CommandWrapper GetRowsToDelete(TableModel tableModel, IEnumerable<string> validTypes, string key)
    {
        // Example: if undeleted rows for key "K" have types T1 and T2, every row with "K" is
        // selected; if only T1 is present, the rows of "K" that conflict with T1 are selected
        // instead.
        if (validTypes.Count() > 1)
        {
            _logger.Debug(ValvaRiaMergerTranslations.DeletingAllConflictingRowsLog, tableModel.Name, key);
            return _commandGenerator.GetAllRowsByKey(tableModel, tableModel[_uniqueColumnName], key);
        }
        else
        {
            // Single cannot fail here: the caller ensured at least one type, and this branch
            // allows at most one.
            Dictionary<string, object> rowData = new()
            {
                { _uniqueColumnName, key },
                { _typeColumnName, validTypes.Single() }
            };
            return _commandGenerator.GetTypeConflictingRows(tableModel, tableModel[_uniqueColumnName], tableModel[_typeColumnName], rowData);
        }
    }

    private string GetDuplicatedEntitiesKeysQuery(TableModel tableModel)
    {
        string keyColumn = $"{CommandGenerator.TransformColumn(tableModel[_uniqueColumnName])} as KeyColumn";
        string typeColumn = $"{CommandGenerator.TransformColumn(tableModel[_typeColumnName])}  as TypeColumn";
        var columns = $"{keyColumn},{typeColumn}";
        var subQuery = $"SELECT {columns} FROM {_tableName}";
        // Example: rows (K1,T1), (K1,T2) and (K2,T1) group into K1 with two distinct types and K2
        // with one, so only K1 is returned. Unlike the per-key query, this one does not filter on
        // the deleted column.
        return $"SELECT KeyColumn FROM ({subQuery}) sub GROUP BY KeyColumn HAVING COUNT(DISTINCT TypeColumn) > 1";
    }

    private string GetValidTypesForKeyQuery(TableModel tableModel, string key)
    {
        // Single quotes are doubled so the key can sit inside the quoted SQL literal; a null key
        // interpolates as nothing.
        var escapedKey = key?.Replace("'", "''");
        var tableKeyCondition = $"{CommandGenerator.TransformColumn(tableModel[_uniqueColumnName])}='{escapedKey}'" + $" AND {tableModel.IsDeletedColumn.Name} is null";
        // Grouping by the type column returns each type once.
        return $"SELECT {_typeColumnName} FROM {tableModel.Name} WHERE {tableKeyCondition} GROUP BY {_typeColumnName}";
    }

}
