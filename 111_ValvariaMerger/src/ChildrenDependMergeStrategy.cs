/*
 * Resolves duplicate rows in a table that refers to a parent table and is referenced by child
 * tables, working in the temporary project's user and meta databases. RemoveDuplicatesAsync must
 * run first: it stores the shared model, command generator, configuration and loggers, then calls
 * MergeTableDuplicatesAsync and RemoveRowsWithNoChildrenAsync in that order. Rows count as
 * duplicates when they are equal on the configured unique columns, where date and time columns are
 * compared through SQL expressions built by UniqueColumn. In each group, the highest-ordered row
 * is merged into the lowest-ordered one only when the latter has no children and the former has
 * some. Rows left without children are then handled by one generated command, optionally narrowed
 * by value conditions.
 */
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

/// <summary>
/// Merge strategy for <see cref="tableName"/> which is dependent on <see cref="parentTableName"/>, 
/// and it has <see cref="childrenTables"/> which depend on it.
/// </summary>
public class ChildrenDependMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly string _parentTableName;
    private readonly IReadOnlyList<string> _childrenTableNames;
    private readonly IReadOnlyList<UniqueColumn> _uniqueColumns;
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private LogContext _logContext;
    private Logger _logger;
    /// <summary>
    /// Null when built with the first constructor or given a null params array;
    /// RemoveRowsWithNoChildrenAsync then adds no extra conditions.
    /// </summary>
    private readonly ValueCondition[] _childlessRowRemoveConstraints;

    public enum ColumnType
    {
        Standard,
        Date,
        Time
    }

    public struct UniqueColumn
    {
        public UniqueColumn(string name, ColumnType type)
        {
            Name = name;
            Type = type;
        }

        /// <summary>
        /// Lets a plain column name stand for a Standard column, so callers can list unique columns
        /// as strings.
        /// </summary>
        public static implicit operator UniqueColumn(string name) => new UniqueColumn(name, ColumnType.Standard);

        public string Name { get; }
        public ColumnType Type { get; }
        public bool IsStandard => Type == ColumnType.Standard;

        /// <summary>
        /// Example: Date on a non-SQL Server database gives "Date(Name)"; on SQL Server Date gives
        /// "CONVERT(DATE, Name)" and Time gives "CONVERT(TIME, Name)".
        /// </summary>
        public string Expression(DatabaseType databaseType)
        {
            if (IsStandard)
                return Name;
            if (databaseType == DatabaseType.SqlServer)
                return $"CONVERT({(Type == ColumnType.Date ? "DATE" : "TIME")}, {Name})";
            return $"{Type}({Name})";
        }

        public string ParameterExpression(DatabaseType databaseType)
        {
            if (IsStandard)
                return "@" + Name;
            // The parameter goes through DATETIME2 first and is then cast to DATE or TIME, matching
            // the column side.
            if (databaseType == DatabaseType.SqlServer)
                return $"CAST(CONVERT(DATETIME2, @{Name}) AS {(Type == ColumnType.Date ? "DATE" : "TIME")})";
            return $"{Type}(@{Name})";
        }

        public override string ToString()
        {
            return $"{Name}[{Type}]";
        }
    }


    /// <summary>
    /// Leaves _childlessRowRemoveConstraints null and registers only the unique column names as
    /// relevant.
    /// </summary>
    public ChildrenDependMergeStrategy(string tableName, string parentTable, IReadOnlyList<UniqueColumn> uniqueColumns,
        IReadOnlyList<string> childrenTableNames)
    {
        _tableName = tableName;
        _parentTableName = parentTable;
        _childrenTableNames = childrenTableNames;
        _uniqueColumns = uniqueColumns;
        RelevantTables = new[]
        {
            new RelevantTableModel(tableName, uniqueColumns.Select((c) => c.Name))
        };
    }

    public ChildrenDependMergeStrategy(string tableName, string parentTable, IReadOnlyList<UniqueColumn> uniqueColumns,
        IReadOnlyList<string> childrenTableNames, params ValueCondition[] childlessRowRemoveConstraints)
    {
        _tableName = tableName;
        _parentTableName = parentTable;
        _childrenTableNames = childrenTableNames;
        _uniqueColumns = uniqueColumns;
        _childlessRowRemoveConstraints = childlessRowRemoveConstraints;

        // A null constraint array falls back to an empty list. Union drops names shared by the
        // conditions and the unique columns, so each relevant column appears once.
        var childlessRowRemoveConstraintsColumnNames = _childlessRowRemoveConstraints?.Select((cn) => cn.ColumnName) ?? new List<string>();
        var colunmNames = childlessRowRemoveConstraintsColumnNames.Union(_uniqueColumns.Select((c) => c.Name));
        RelevantTables = new[]
        {
            new RelevantTableModel(tableName, colunmNames)
        };
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    public double StrategiesProgressContibution => 12.7;

    #region IMergeStrategy implementation

    public async Task RemoveDuplicatesAsync(
        ProjectWrapper temporaryProject,
        TemporaryDatabaseModel temporaryDBModel,
        MergerConfiguration configuration,
        CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logContext = configuration.LogContext;
        _logger = Logger.Get<ChildrenDependMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.ChildrenDependMergeStrategyLog, nameof(ChildrenDependMergeStrategy), _tableName);
        _logger.Debug(
            ValvaRiaMergerTranslations.ChildrenDependMergeStrategyDetailsLog,
            nameof(ChildrenDependMergeStrategy),
            _tableName,
            string.Join(",", _uniqueColumns),
            string.Join(",", _childrenTableNames));
        await MergeTableDuplicatesAsync(
            temporaryProject.UserDatabase,
            temporaryProject.MetaDatabase,
            token);
        await RemoveRowsWithNoChildrenAsync(
            temporaryProject.UserDatabase,
            _childlessRowRemoveConstraints,
            token);
    }

    public CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
            return null;
        var query = string.Join(" AND ", _uniqueColumns.Select((c) =>
        {
            var column = table[c.Name];
            return CommandGenerator.TransformColumn(
                    column,
                    c.Expression(databaseType)
                ) +
                "=" +
                CommandGenerator.TransformColumn(
                    column,
                    c.ParameterExpression(databaseType)
                );
        }));
        return new CommandWrapper(query, null);
    }

    #endregion //IMergeStrategy implementation


    private async Task MergeTableDuplicatesAsync(DatabaseWrapper database, DatabaseWrapper metaDatabase, CancellationToken token)
    {
        _logger.Debug(ValvaRiaMergerTranslations.FindingAndMergingDuplicatesLog);

        var table = database.Model[_tableName];
        // Child tables and their foreign key columns are resolved once and reused for every
        // children count below.
        var childrenCountCommandParameters = GetChildrenParameters(database, table);

        //Additional query condition for non-standard comparison
        var expressions = _uniqueColumns.ToDictionary(c => c.Name,
            c => c.Expression(database.Handler.Address.Type));

        // Groups rows by all unique columns; the expressions map makes date and time columns
        // compare on their converted values, so a Date column groups values from the same day.
        var constraintModel = new IndexModel(table, "", _uniqueColumns.Select((c) => table[c.Name]).ToArray(), false);
        var command = _commandGenerator.GetDuplicatesCommand(constraintModel, expressions);
        using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, command, token: token);
        var readerColumns = reader.GetAllColumns();
        while (await reader.ReadAsync(token))
        {
            var constraint = new ConstraintWrapper(constraintModel, reader.ToDictionary(readerColumns));
            _logger.Debug(
                ValvaRiaMergerTranslations.ChildrenResolvingPotentialConflictLog,
                constraint.Values.ToLoggable());
            // Source is the row with the highest order number and target the lowest; when they
            // coincide there is nothing to merge. Example: a group holding order numbers 2, 4 and
            // 7 compares only the rows at 7 and 2, and the row at 4 is left as it is.
            var sourceOrderNumber = await QueryHelper.GetTargetOrderNumber(
                _commandGenerator,
                database,
                constraint,
                token,
                max: true,
                expressions: expressions);
            var targetOrderNumber = await QueryHelper.GetTargetOrderNumber(
                _commandGenerator,
                database,
                constraint,
                token,
                max: false,
                expressions: expressions);
            if (sourceOrderNumber == targetOrderNumber)
                continue;

            var sourcePrimaryKey = await QueryHelper.GetMasterPrimaryKeyAsync(
                _commandGenerator,
                database,
                constraint,
                sourceOrderNumber,
                token,
                expressions: expressions);
            var targetPrimaryKey = await QueryHelper.GetMasterPrimaryKeyAsync(
                _commandGenerator,
                database,
                constraint,
                targetOrderNumber,
                token,
                expressions: expressions);

            // Each count comes from GetTotalChildrenCountCommand over the configured child tables;
            // Single expects exactly one result row.
            var countChildrenCommand =
                _commandGenerator.GetTotalChildrenCountCommand(sourcePrimaryKey, childrenCountCommandParameters);
            var sourceChildrenCount =
                (await database.Handler.QueryAsync<int>(
                    database.Connection,
                    countChildrenCommand.Sql,
                    countChildrenCommand.Parameters,
                    token)).Single();
            var command2 = _commandGenerator.GetTotalChildrenCountCommand(targetPrimaryKey, childrenCountCommandParameters);
            var targetChildrenCount =
                (await database.Handler.QueryAsync<int>(
                    database.Connection,
                    command2.Sql,
                    command2.Parameters,
                    token)).Single();

            // Merges only when the target has no children and the source has at least one.
            // Example: target 0 and source 3 merges; target 1 and source 3, or both 0, leave the
            // group unchanged.
            if (targetChildrenCount != 0 || sourceChildrenCount <= 0) continue;
            
            _logger.Debug(
                ValvaRiaMergerTranslations.MergingIntoLog,
                sourcePrimaryKey.Values.ToLoggable(),
                targetPrimaryKey.Values.ToLoggable());
            // Both the meta and the user database are handed to the helper, meta first, with the
            // target key and order number passed before the source ones.
            await QueryHelper.SwitchReferencingForeingKeysAndMergeAsync(
                _commandGenerator,
                new TableWrapper(table, database),
                new[] { metaDatabase, database },
                targetPrimaryKey,
                sourcePrimaryKey,
                targetOrderNumber,
                sourceOrderNumber,
                _logger,
                _logContext,
                token);
        }
    }

    private async Task RemoveRowsWithNoChildrenAsync(
        DatabaseWrapper database,
        ValueCondition[] childlessRowRemoveConstraints,
        CancellationToken token)
    {
        _logger.Debug(ValvaRiaMergerTranslations.RemovingNoChildrenRows);

        var table = database.Model[_tableName];
        // The foreign key to the parent table is matched by exact, case-sensitive name and may be
        // absent, in which case null reaches the command generator.
        var foreignKey = table.ForeignKeys.FirstOrDefault(k => k.PrincipalTable.Name == _parentTableName);
        // A composite primary key throws before any command runs.
        if (table.PrimaryKey.Columns.Count > 1)
            throw new Exception("Tables with multicolumn primary keys not supported");
        // Without value conditions no extra filter is passed.
        var additionalConstrains = childlessRowRemoveConstraints == null
            ? null
            : ValueCondition.GetConstaintExpresssions(childlessRowRemoveConstraints);

        var childrenParameters = GetChildrenParameters(database, table);

        //Additional query condition for non-standard comparison
        var expressions = _uniqueColumns
            .Where(c => c.Type is ColumnType.Date or ColumnType.Time)
            .OrderBy(c => c.Type != ColumnType.Date)
            .ToDictionary(c => c.Name,
            c => c.Expression(database.Handler.Address.Type));
        // Only Date and Time unique columns are passed as expressions here, Date columns first
        // because OrderBy sorts false before true. Standard columns are left out of the map.
        var command = _commandGenerator.GetSetRowsAsDeletedWithNotChildrenCommand(
            table.PrimaryKey,
            foreignKey,
            childrenParameters,
            expressions,
            additionalConstrains);
        await database.Handler.ExecuteAsync(database.Connection, command.Sql, command.Parameters, token: token);
    }


    /// <summary>
    /// Pairs each child table name with the column of its first foreign key whose principal table
    /// name equals this table's name exactly. First throws when a child table has no such key.
    /// </summary>
    private IReadOnlyList<(string tableName, string fkColumn)> GetChildrenParameters(
        DatabaseWrapper database,
        TableModel tableModel)
    {
        var childrenParameters = _childrenTableNames.Select(t =>
            (t, database.Model[t].ForeignKeys.First(f => f.PrincipalTable.Name.Equals(tableModel.Name)).Column.Name))
            .ToList();
        return childrenParameters;
    }
}
