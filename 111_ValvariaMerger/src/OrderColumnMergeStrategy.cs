/*
 * Resolves rows that share a primary key value in one table of the temporary user database,
 * choosing which copy to keep by a configured ordering column. Each primary key value that occurs
 * more than once is fetched as a Guid. For each, a query picks the temporary order value of the
 * first copy when sorted by the ordering column, with ties going to the larger order value. That
 * value is passed, with a primary key constraint, to the generated delete command.
 * RemoveDuplicatesAsync sets the generator, model and logger fields before the helpers read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

public class OrderColumnMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    /// <summary>
    /// Names the column that decides which duplicate is kept and the direction it is sorted in.
    /// </summary>
    private readonly OrderColumn _orderColumn;
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private LogContext _logContext;
    private Logger _logger;

    public OrderColumnMergeStrategy(string tableName, OrderColumn orderColumn)
    {
        _tableName = tableName;
        _orderColumn = orderColumn;
        // Only the ordering column is listed as relevant.
        RelevantTables = new[] { new RelevantTableModel(tableName, new[] { _orderColumn.ColumnName }) };
    }

    public double StrategiesProgressContibution => 2d;
    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public CommandWrapper GetDuplicatesQueryCondition(TableModel table, 
        IDictionary<string, object> row, DatabaseType databaseType)
    {
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
            return null;
        // Duplicates are matched on the ordering column alone.
        return new CommandWrapper(CommandGenerator.GetColumnCompare(table[_orderColumn.ColumnName]));
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject,
        TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logContext = configuration.LogContext;
        _logger = Logger.Get<OrderColumnMergeStrategy>(configuration.LogContext);

        _logger.Info(ValvaRiaMergerTranslations.OrderColumnMergeStrategyLog,
            nameof(OrderColumnMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.OrderColumnMergeStrategyDetailsLog,
            nameof(OrderColumnMergeStrategy),
            _tableName, _orderColumn.ColumnName, _orderColumn.Ordering);

        // This runs a single pass: every duplicated key is handled once.
        await MergeTableDuplicatesAsync(temporaryProject.UserDatabase, token);
    }

    private async Task MergeTableDuplicatesAsync(DatabaseWrapper database, CancellationToken token)
    {
        var tableModel = database.Model[_tableName];
        string query = GetDuplicatedPrimaryKeyQuery(tableModel);
        // QueryAsync<Guid> expects the key column to hold Guid values.
        var ids = await database.Handler.QueryAsync<Guid>(database.Connection, query, token: token);
        // Primary keys are handled one at a time on the shared connection.
        foreach (var id in ids)
        {
            await RemovePrimaryKeyDuplicates(database, tableModel, id, token);
        }
    }

    private async Task RemovePrimaryKeyDuplicates(DatabaseWrapper database, TableModel tableModel,
        Guid id, CancellationToken token)
    {
        var command = GetTargetOrderToPreserveCommand(tableModel, id);
        // FirstOrDefault yields 0 when the query returns no row, and that 0 is then passed to the
        // delete command.
        var targetOrder = (await database.Handler.QueryAsync<int>(database.Connection, 
            command.Sql, command.Parameters, token)).FirstOrDefault();
        var constraint = new ConstraintWrapper(tableModel.PrimaryKey, 
            new Dictionary<string, object> { [tableModel.PrimaryKey.Name] = id});
        var deleteCommand = _commandGenerator.GetSetRowsAsDeletedCommand(constraint, targetOrder);
        await database.Handler.ExecuteAsync(database.Connection, deleteCommand.Sql,
            deleteCommand.Parameters, token: token);
    }

    private string GetDuplicatedPrimaryKeyQuery(TableModel tableModel)
    {
        // A null PrimaryKey or Columns counts as no columns, so a missing key is
        // rejected here.
        if((tableModel.PrimaryKey?.Columns?.Count() ?? 0) < 1)
            throw new ArgumentException("Table does not have a primary key");

        // Only the first primary key column is grouped on, so a composite key is checked by its
        // first column alone.
        var primaryColumn = tableModel.PrimaryKey.Columns.FirstOrDefault().Name;
        return $"SELECT {primaryColumn} FROM {_tableName} GROUP BY {primaryColumn} HAVING COUNT(*) > 1";
    }
    
    private CommandWrapper GetTargetOrderToPreserveCommand(TableModel tableModel, Guid id)
    {
        // Example: copies with ordering values 5 and 9 under Descending pick the row with 9; if
        // both are 9, the larger temporary order value wins through the DESC tiebreak. The primary
        // key's name serves as both column name and parameter name.
        return new CommandWrapper($"SELECT {_temporaryDBModel.OrderColumn} FROM {_tableName} " +
            $"WHERE {tableModel.PrimaryKey.Name} = @{tableModel.PrimaryKey.Name} " +
            $"ORDER BY {_orderColumn.ColumnName} {GetColumnOrderingString(_orderColumn)}, {_temporaryDBModel.OrderColumn} DESC" +
            $" LIMIT 1", new Dictionary<string, object> { [tableModel.PrimaryKey.Name] = id });
    }
    
    /// <summary>
    /// Any value other than Ascending sorts descending.
    /// </summary>
    private string GetColumnOrderingString(OrderColumn orderColumn) => 
        orderColumn.Ordering == Ordering.Ascending ? "ASC" : "DESC";

    public enum Ordering
    {
        Ascending,
        Descending
    }
    
    /// <summary>
    /// The properties are settable, so the class can be filled with an object initializer;
    /// ColumnName is inserted into the SQL text exactly as written.
    /// </summary>
    public class OrderColumn
    {
        public string ColumnName { get; set; }
        public Ordering Ordering { get; set; }
    }
}
