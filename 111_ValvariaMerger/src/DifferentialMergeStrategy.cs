/*
 * Resolves duplicates in one named table, matching rows on a caller-chosen set of unique columns.
 * The constructor fixes the table and columns. RemoveDuplicatesAsync sets up the command
 * generator, configuration and loggers that the merge step reads, then runs that step on the user
 * database. For each conflict, the merge step reads a row, applies it through a differential
 * update and deletes the duplicate rows. GetDuplicatesQueryCondition gives the wider merge the
 * same column comparison for this table.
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

public class DifferentialMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly IReadOnlyList<string> _uniqueColumns;
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private LogContext _logContext;
    private Logger _logger;

    public DifferentialMergeStrategy(string tableName, params string[] uniqueColumns)
    {
        _tableName = tableName;
        _uniqueColumns = uniqueColumns;

        // RelevantTables reports just this table with its unique columns.
        RelevantTables = [new RelevantTableModel(tableName, uniqueColumns)];
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategiesProgressContibution => 5.6;

    public Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logContext = configuration.LogContext;
        _logger = Logger.Get<DifferentialMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.DifferentialMergeStrategyLog, $"{nameof(DifferentialMergeStrategy)}", _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.DifferentialMergeStrategyDetailsLog, $"{nameof(DifferentialMergeStrategy)}", _tableName, String.Join(", ", _uniqueColumns));

        return MergeTableDuplicatesAsync(temporaryProject.UserDatabase, temporaryProject.MetaDatabase, token);
    }

    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        // Table names are compared ignoring case. Any other table gets null, meaning this strategy
        // adds no condition for it.
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }

        // For example, unique columns A and B give the comparison for A, then AND, then the
        // comparison for B. No parameters are attached.
        return new CommandWrapper(String.Join(" AND ", _uniqueColumns.Select(c => CommandGenerator.GetColumnCompare(table[c]))), null);
    }

    private async Task MergeTableDuplicatesAsync(DatabaseWrapper database, DatabaseWrapper metaDatabase, CancellationToken token)
    {
        var tableModel = database.Model[_tableName];

        var indexColumns = _uniqueColumns.Select(c => tableModel[c]).ToArray();

        // When the table has an is-deleted column, it joins the key. A deleted row and a live row
        // with the same unique values then fall under different keys.
        if (tableModel.IsDeletedColumn is not null)
        {
            indexColumns = indexColumns.Append(tableModel.IsDeletedColumn!).ToArray();
        }

        // The unique index is built here from the chosen columns rather than read from the schema.
        // It serves only as the grouping key passed to QueryHelper, so its name is left empty.
        var index = new IndexModel(tableModel, String.Empty, indexColumns, isUnique: true);
        // The list is shared across callbacks, so the column list is read from the first reader
        // and reused for later conflicts.
        var readerColumns = new List<string>();

        await QueryHelper.RemoveUniqueIndexesDuplicatesAsync(_commandGenerator, _configuration, _logger, _logContext,
            new TableWrapper(tableModel, database), [metaDatabase, database], [index], token, false, async context =>
            {
                _logger.Debug(ValvaRiaMergerTranslations.ResolvingDuplicatesDifferentialLog, _tableName, context.Item3.Values.ToLoggable());
                var readCommand = _commandGenerator.GetRowCommand(context.Item3, context.Item2);
                using (var reader = await database.Handler.ExecuteReaderAsync(database.Connection, readCommand.Sql, readCommand.Parameters, token: token))
                {
                    if (!readerColumns.Any())
                    {
                        readerColumns = reader.GetAllColumns();
                    }

                    await reader.ReadAsync(token);
                    var row = reader.ToDictionary(readerColumns);
                    // The update is built from the row just read, the constraint in Item3 and the
                    // order number in Item1. DeleteRowsAsync then removes the rows for that same
                    // constraint and order number.
                    var updateCommand = _commandGenerator.GetRowDifferentialUpdateCommand(context.Item3, context.Item1, row);

                    // The update and the delete run one after the other on the same connection.
                    await database.Handler.ExecuteAsync(database.Connection, updateCommand.Sql, updateCommand.Parameters, token);
                    await QueryHelper.DeleteRowsAsync(_commandGenerator, database, context.Item3, context.Item1, token);
                }                
            });
    }
}
