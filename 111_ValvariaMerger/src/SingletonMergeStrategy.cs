/*
 * Removes surplus rows from one configured table in the user database of a temporary project, for
 * tables where only one row should meet the selection conditions. RemoveDuplicatesAsync stores the
 * database model, a CommandGenerator and a logger in fields, then runs a query built from the
 * unique columns, order columns and condition expressions. Each row that query returns becomes a
 * primary-key constraint, its referencing rows are cascade-deleted, and then the row itself is
 * marked deleted. GetDuplicatesQueryCondition needs none of that stored state and only yields a
 * WHERE fragment for the configured table.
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

/// <summary>
///     Merge strategy which removes duplicates for tables in which only one row of the table
///     should meet the specified criteria
/// </summary>
public class SingletonMergeStrategy : IMergeStrategy
{
    /// <summary>
    /// Name of the single table handled; GetDuplicatesQueryCondition compares against it
    /// case-insensitively.
    /// </summary>
    private readonly string _tableName;
    private readonly IReadOnlyList<string> _orderColumns;
    private readonly IReadOnlyList<string> _uniqueColumns;
    private readonly ValueCondition[] _selectionConditions;
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private LogContext _logContext;
    private Logger _logger;

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategiesProgressContibution => 2.4;

    public SingletonMergeStrategy(string tableName, IReadOnlyList<string> orderColumns, IReadOnlyList<string> uniqueColumns,
        params ValueCondition[] selectionConditions)
    {
        _tableName = tableName;
        _orderColumns = orderColumns;
        _uniqueColumns = uniqueColumns;
        _selectionConditions = selectionConditions;
        // Relevant columns are the order columns, then the unique columns, then each condition's
        // column, with repeats kept; e.g. order ["A"], unique ["B"] and one condition on "C" give
        // A, B, C.
        var relevantColumns = _orderColumns.Concat(_uniqueColumns).Concat(selectionConditions.Select(s => s.ColumnName));
        RelevantTables = new List<RelevantTableModel> { new(tableName, relevantColumns) };
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        // The private steps below read these fields and are reached only through this method.
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logContext = configuration.LogContext;
        _logger = Logger.Get<SingletonMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.SingletonMergeStrategyLog, "SingletonMergeStrategy", _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.SingletonMergeStrategyDetailsLog, "SingletonMergeStrategy", _tableName, _uniqueColumns, _orderColumns);
        await RemoveRowsIfMoreThanOneMeetCriteria(temporaryProject.UserDatabase, token);
    }

    public CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        // Any other table yields null rather than a condition.
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }

        var expressions = ValueCondition.GetConstaintExpresssions(_selectionConditions);
        // Expressions are joined with "AND " between them, so a single condition is returned as it
        // is.
        var whereClause = string.Join("AND ", expressions.Select(e => e.Value));

        return new CommandWrapper($@"{whereClause}");
    }

    private async Task RemoveRowsIfMoreThanOneMeetCriteria(DatabaseWrapper database, CancellationToken token)
    {
        if (_selectionConditions is null)
        {
            throw new ArgumentNullException(nameof(_selectionConditions));
        }
        var table = database.Model[_tableName];
        // Each row read later becomes a constraint over table.PrimaryKey, so tables whose primary
        // key has more than one column are rejected.
        if (table.PrimaryKey.Columns.Count > 1)
        {
            throw new Exception("Tables with multicolumn primary keys not supported");
        }

        var valuestraints = ValueCondition.GetConstaintExpresssions(_selectionConditions);

        // Every row this query returns is removed; nothing here filters the rows any further.
        var command = _commandGenerator.GetRowsIfMoreThanSingleCommand(table, _uniqueColumns, _orderColumns, valuestraints);
        using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, command.Sql, command.Parameters, token);
        var readerColumns = Valvaria.Project.Helpers.DatabaseHelpers.GetAllColumns(reader);
        while (await reader.ReadAsync(token))
        {
            // The whole reader row supplies the constraint's values, keyed by the reader column
            // names collected once above.
            var constraint = new ConstraintWrapper(table.PrimaryKey,
                Valvaria.Project.Helpers.DatabaseHelpers.ToDictionary(reader, readerColumns));
            await RemoveDuplicatedRow(database, constraint, token);
        }
    }

    private async Task RemoveDuplicatedRow(DatabaseWrapper database, ConstraintWrapper constraint, CancellationToken token)
    {
        _logger.Debug(ValvaRiaMergerTranslations.SingletonMergeRemoveExcessRows);
        var modelTable = database.Model[_tableName];
        // The delete command is built first but runs only after the rows that reference this row
        // have been removed.
        var deleteCommand = _commandGenerator.GetSetRowsAsDeletedCommand(constraint, 2);
        await QueryHelper.CascadeDeleteRowChildrenAsync(modelTable, database, _commandGenerator, constraint, token);
        await database.Handler.ExecuteAsync(database.Connection, deleteCommand.Sql, deleteCommand.Parameters, token);

    }

}
