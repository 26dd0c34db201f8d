/*
 * Resolves duplicate values in one unique column of one table in the temporary user database. It
 * appends a numeric suffix to all but one row of each duplicate group instead of deleting or
 * merging rows. RemoveDuplicatesAsync must run first, because it stores the database model,
 * command generator, configuration and logger that the private helpers read.
 * RenameTableDuplicatesAsync repeatedly queries for duplicate groups, keeps the row with the
 * highest order number unchanged and renames the others, asking CheckKeyIsUsed whether each
 * candidate value is already taken. GetDuplicatesQueryCondition supplies the matching comparison
 * for rows of this table and returns null for any other table.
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

public class AddOnlyMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly string _uniqueColumnName;
    /// <summary>
    /// Set by RemoveDuplicatesAsync and null until then, so the private helpers only work after
    /// that call.
    /// </summary>
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private Logger _logger;


    public AddOnlyMergeStrategy(string tableName, string uniqueColumnName)
    {
        _tableName = tableName;
        _uniqueColumnName = uniqueColumnName;
        // The single relevant table lists the unique column as its only relevant column.
        RelevantTables = new[] { new RelevantTableModel(tableName, new[] { uniqueColumnName }) };
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }


    public double StrategiesProgressContibution => 2;

    #region IMergeStrategy implementation

    public Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject,
        TemporaryDatabaseModel temporaryDBModel,
        MergerConfiguration configuration,
        CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logger = Logger.Get<AddOnlyMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.AddOnlyMergeLog, nameof(AddOnlyMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.AddOnlyMergeDetailsLog, nameof(AddOnlyMergeStrategy), _tableName, _uniqueColumnName);
        return RenameTableDuplicatesAsync(temporaryProject.UserDatabase, token);
    }

    /// <summary>
    /// Ignores the row argument. For the configured table (name compared case-insensitively) it
    /// returns only the comparison built by CommandGenerator.GetColumnCompare, with no parameter
    /// values; for every other table it returns null.
    /// </summary>
    public CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
            return null;

        var condition = new KeyValuePair<string, IDictionary<string, object>>(
            CommandGenerator.GetColumnCompare(table[_uniqueColumnName]),
            null);
        return new CommandWrapper(condition.Key, condition.Value);
    }

    #endregion //IMergeStrategy implementation

    private async Task RenameTableDuplicatesAsync(DatabaseWrapper database, CancellationToken token)
    {
        var table = database.Model[_tableName];
        // When the table has an IsDeleted column it joins the duplicate key, so a deleted row and
        // a live row with the same value fall into different groups.
        var columns = table.IsDeletedColumn == null
            ? new[] { table[_uniqueColumnName] }
            : new[] { table[_uniqueColumnName], table.IsDeletedColumn };
        // Index model over those columns, used here to build the duplicates query.
        var constraintModel = new IndexModel(table, "", columns, true);
        var basePrimaryKey = table.PrimaryKey;
        // The primary key is swapped for the order column for the duration of the loop, so
        // duplicates are identified by order number; it is restored when the loop ends, also on
        // an exception.
        table.PrimaryKey = new PrimaryKeyModel(
            name: "",
            parentTable: table,
            columns: new[] { new ColumnModel(table, _temporaryDBModel.OrderColumn, false, ColumnDataType.Integer) });

        try
        {
        var depth = 0;
        // Each pass reads every current duplicate group and renames rows; the query is repeated
        // until a pass reads no rows.
        while (true)
        {
            ++depth;
            // Guard against endless renaming.
            if (depth > 1000)
                throw new Exception($"Too many {_tableName} duplicates, stopped at depth {depth}");

            var command = _commandGenerator.GetDuplicatesCommand(constraintModel);
            using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, command, token: token);
            var readerColumns = reader.GetAllColumns();
            var any = false;
            while (await reader.ReadAsync(token))
            {
                any = true;
                var constraint = new ConstraintWrapper(constraintModel, reader.ToDictionary(readerColumns));
                _logger.Debug(
                    ValvaRiaMergerTranslations.ResolvingDuplicatesLog,
                    _tableName,
                    depth,
                    constraint.Values.ToLoggable());
                // The row with the highest order number keeps its value; minPrimaryKey identifies
                // that row by its order number alone, matching the swapped primary key.
                var maxOrderNumber = await QueryHelper.GetTargetOrderNumber(
                    _commandGenerator,
                    database,
                    constraint,
                    token,
                    max: true);
                var minPrimaryKey = new ConstraintWrapper(
                    table.PrimaryKey,
                    new Dictionary<string, object>
                    {
                        [_temporaryDBModel.OrderColumn] = (long)maxOrderNumber
                    });

                var duplicatesPrimaryKeys = await QueryHelper.GetAllPrimaryKeysAsync(_commandGenerator, database, constraint, token);
                // Every other row of the group is combined with the group's key values, so each
                // update below targets exactly that row.
                var merges = duplicatesPrimaryKeys
                    .Where(p => !AreEqual(p, minPrimaryKey))
                    .Select(p => ConstraintWrapper.Concat(p, constraint));
                // mergeIndex is shared by all rows of one group, so each renamed row gets a
                // different suffix. Example: rows valued A at order numbers 1, 2 and 3 keep A at
                // 3; if A.1 is free they become A.1 and A.2, and if A.1 already exists index 1 is
                // skipped and they become A.2 and A.3.
                var mergeIndex = 0;
                foreach (var merge in merges)
                {
                    bool conflictNewKey;
                    // Skips suffixes whose result is already taken in the unique column.
                    do
                    {
                        ++mergeIndex;
                        var oldKeyValues = merge.Values
                            .Where(x => x.Key.Equals(_uniqueColumnName, StringComparison.InvariantCultureIgnoreCase))
                            .ToDictionary(x => _uniqueColumnName, y => y.Value);
                        // Without an entry for the unique column in the merged values, the current
                        // index is taken without checking.
                        if (oldKeyValues.Count > 0)
                        {
                            var keyOfNewKeyValues =
                                oldKeyValues.ToDictionary(x => x.Key, y => (object) $"{y.Value}.{mergeIndex}");
                            conflictNewKey = CheckKeyIsUsed(database, keyOfNewKeyValues);
                        }
                        else
                        {
                            conflictNewKey = false;
                        }

                    } while (conflictNewKey);
                    
                    var concatOperator = CommandGenerator.GetConcatOperator(database.Handler.Address.Type);
                    // The suffix is appended in SQL with the dialect's concatenation operator;
                    // COALESCE turns a null value into an empty string first.
                    var newValue = $"COALESCE({_uniqueColumnName}, '') {concatOperator} '.{mergeIndex}'";
                    var command1 = _commandGenerator.GetColumnUpdateByConstraintCommand(
                        merge,
                        (_uniqueColumnName, newValue));
                    await database.Handler.ExecuteAsync(database.Connection, command1.Sql, command1.Parameters,
                        token: token);
                }
            }

            if (!any)
                break;
        }
        }
        finally
        {
            table.PrimaryKey = basePrimaryKey;
        }
    }

    /// <summary>Controls for unallowability in unique column</summary>
    private bool CheckKeyIsUsed(DatabaseWrapper database, Dictionary<string, object> newKeyParameter)
    {
        // Counts rows in the temporary table whose unique column equals the candidate value, with
        // the address's CaseInsensitiveExpression appended to the comparison.
        var selectWhere = $"{_uniqueColumnName} = @{_uniqueColumnName}" +
                          $"{database.Handler.Address.CaseInsensitiveExpression}";
        var command = $"SELECT count(1) FROM {_tableName} WHERE {selectWhere}";
        
        var hasConflict = database.Handler.ExecuteScalar<int>(database.Connection, command, newKeyParameter) > 0;

        if (hasConflict == false)
        {
            // When only duplicated data is copied into an existing project, the target project's
            // database is checked too. A suffix that is free in the temporary table but used in
            // the target then counts as taken. That check opens its own connection, which is
            // disposed afterwards.
            if (_configuration.Options.Efficiency == MergerEfficiency.CopyDuplicatedDataOnly &&
                _configuration.NewProject.Target == MergerTarget.ExistingProject)
            {
                using var connection = _configuration.TargetProject.UserDatabase.CreateConnection();
                // with target database
                var command2 = $"SELECT count(1) FROM {_tableName} WHERE {_uniqueColumnName} = @{_uniqueColumnName}" +
                               $"{_configuration.TargetProject.UserDatabase.Address.CaseInsensitiveExpression}";
                hasConflict |= _configuration.TargetProject.UserDatabase.ExecuteScalar<int>(connection, command2,
                    newKeyParameter) > 0;
            }
        }

        return hasConflict;
    }


    private bool AreEqual(ConstraintWrapper l, ConstraintWrapper r)
    {
        // True when every key-value pair of l also appears in r. Extra pairs in r are ignored, and
        // an empty l counts as equal.
        return !l.Values.Except(r.Values).Any();
    }
}
