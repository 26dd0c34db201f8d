/*
 * Builds SQL statement text, and the parameter dictionaries that go with it, for finding, ranking,
 * deleting, soft-deleting and re-pointing rows in tables described by the project's table, column,
 * key and constraint models. Row filters come from GetConstraintConditionStr, which turns a
 * ConstraintWrapper's columns and values into "@column" predicates. Those same values usually
 * become the command's parameters, with extra entries merged in by ConcatParameters. The temporary
 * database model supplies an order column, which tells apart rows that share a key, and a modified
 * column, which SetModifiedColumn only ever raises. Nothing is executed here: each method returns
 * a CommandWrapper or a plain SQL string for the caller to run.
 */
using System.Collections.Immutable;
using System.Data;
using System.Globalization;
using System.Text;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectMerge;

/// <summary>
/// Instance methods read the order-column and modified-column names from the one temporary database
/// model given to the constructor; the static helpers need no instance.
/// </summary>
internal class CommandGenerator
{
    /// <summary>
    /// An order number plus how the order column must compare to it; the default NotEqual keeps
    /// rows from that order, while Equal targets only them.
    /// </summary>
    public record TargetOrderComparisonData(int TargetOrderNumber, ComparisonType ComparisonType = ComparisonType.NotEqual);

    private readonly TemporaryDatabaseModel _temporaryDBModel;

    public CommandGenerator(TemporaryDatabaseModel temporaryDatabaseModel)
    {
        _temporaryDBModel = temporaryDatabaseModel;
    }

    public static string TransformColumn(ColumnModel c, string? str = null)
    {
        return c.Type != ColumnDataType.Guid ? str ?? c.Name : $"LOWER({str ?? c.Name})";
    }

    public static string GetColumnCompare(ColumnModel c)
    {
        if (c.Type == ColumnDataType.Guid)
        {
            return $"COALESCE(LOWER({c.Name}), '')=COALESCE(LOWER(@{c.Name}), '')";
        }

        var defaultValue = GetColumnDefaultValue(c.Type);
        return $"COALESCE({c.Name}, {defaultValue})=COALESCE(@{c.Name}, {defaultValue})";
    }

    /// <summary>
    /// The Guid branch is wrapped in single quotes so the result is an SQL string literal, like the
    /// '' returned for every other type.
    /// </summary>
    public static string GetColumnDefaultValue(ColumnDataType dataType)
    {
        return dataType == ColumnDataType.Guid ? $"'{Guid.Empty}'" : "''";
    }

    /// <summary>
    /// Only SqlServer gets "+"; every other DatabaseType gets the "||" operator.
    /// </summary>
    public static string GetConcatOperator(DatabaseType databaseType)
    {
        return databaseType == DatabaseType.SqlServer ? "+" : "||";
    }

    public static string GetMaxValue(string value1, string value2)
    {
        return GetCompareValues(value1, value2, true);
    }

    public static string GetMinValue(string value1, string value2)
    {
        return GetCompareValues(value1, value2, false);
    }

    /// <summary>
    /// Both inputs are pasted in as raw SQL, so they may be literals or column names. When either
    /// side is NULL the WHEN test is not true, so the ELSE branch returns value2.
    /// </summary>
    private static string GetCompareValues(string value1, string value2, bool isMax)
    {
        return
            $"CASE WHEN {value1} {(isMax ? ">" : "<")} {value2} THEN {value1} ELSE {value2} END";
    }

    /// <summary>
    /// Groups the table by the constraint's columns, or by the expression given for each column
    /// name, and keeps groups with more than one row. When expressions is supplied it must hold a
    /// key for every constraint column, or the indexer throws. Guid columns are lowercased in both
    /// the select list and the GROUP BY, so GUIDs that differ only in case fall into one group.
    /// </summary>
    public string GetDuplicatesCommand(IConstraint constraint, IDictionary<string, string>? expressions = null)
    {
        var selectColumns = string.Join(",",
            constraint.Columns.Select(c => TransformColumn(c, expressions == null ? c.Name : expressions[c.Name]) + " as " + c.Name));
        var conditionColumns = string.Join(",",
            constraint.Columns.Select(c => TransformColumn(c, expressions == null ? c.Name : expressions[c.Name])));
        var command =
            $"SELECT {selectColumns},COUNT(*) FROM {constraint.ParentTable.Name} GROUP BY {conditionColumns} HAVING COUNT(*) > 1";
        return command;
    }

    /// <summary>
    /// Returns the order number of one row matching the constraint: the highest when max is true,
    /// otherwise the lowest. LIMIT 1 keeps only the first row after sorting.
    /// </summary>
    public CommandWrapper GetTargetOrderNumberCommand(ConstraintWrapper constraint, bool max,
        bool prioritiseUndeletedRows, IDictionary<string, string>? expressions = null)
    {
        var condition = GetConstraintConditionStr(constraint, null, expressions) ?? "";
        var orderBy = _temporaryDBModel.OrderColumn + " " + (max ? "DESC" : "ASC");
        // Puts "deleted IS NOT NULL" ahead of the order sort; undeleted rows give false there, so
        // in ascending order they come before deleted ones.
        if (prioritiseUndeletedRows && constraint.Model.ParentTable.IsDeletedColumn is not null)
        {
            orderBy = constraint.Model.ParentTable.IsDeletedColumn.Name + " " + "IS NOT NULL, " + orderBy;
        }

        return new CommandWrapper(
            $"SELECT {_temporaryDBModel.OrderColumn} FROM {constraint.Model.ParentTable.Name} WHERE {condition} ORDER BY {orderBy} LIMIT 1",
            constraint.Values);
    }

    /// <summary>
    /// A given number becomes NotEqual comparison data, which deletes matching rows from every
    /// other order; null deletes every matching row.
    /// </summary>
    public CommandWrapper GetDeleteRowsCommand(ConstraintWrapper constraint, int? targetOrderNumber)
    {
        return GetDeleteRowsCommand(constraint,
            targetOrderNumber is not null
                ? new TargetOrderComparisonData(targetOrderNumber.Value)
                : null);
    }

    public CommandWrapper GetDeleteRowsCommand(ConstraintWrapper constraint,
        CommandGenerator.TargetOrderComparisonData? targetOrderData = null)
    {
        // Starts from the constraint's own dictionary. ConcatParameters builds a new dictionary,
        // so adding targetOrder never alters constraint.Values.
        IDictionary<string, object> parameters = constraint.Values;

        var condition = GetConstraintConditionStr(constraint) ?? "";
        if (targetOrderData is not null)
        {
            // Only Equal produces "="; any other ComparisonType produces "<>".
            var orderEqString = targetOrderData.ComparisonType == ComparisonType.Equal ? "=" : "<>";
            condition += " AND " + _temporaryDBModel.OrderColumn + $"{orderEqString}@targetOrder";
            // The added key is "targetOrder", so ToDictionary throws if the constraint values
            // already hold a key of that name.
            parameters = ConcatParameters(parameters, "targetOrder", targetOrderData.TargetOrderNumber);
        }

        return new CommandWrapper(
            "DELETE FROM " + constraint.Model.ParentTable.Name + " WHERE " + condition, parameters);
    }

    /// <summary>
    /// Takes the table's single primary-key column (Single throws for composite keys) and inlines
    /// the ids as quoted literals through GetConstraintInConditionStr. A target order, if given, is
    /// inlined as an integer so that order's rows survive.
    /// </summary>
    public string GetDeleteRowsCommand(TableModel table, IEnumerable<string> ids, int? targetOrderNumber)
    {
        var primaryKeyName = table.PrimaryKey.Columns.Single().Name;
        var wherePkCondition = GetConstraintInConditionStr(primaryKeyName, ids.ToList());

        var command =
            $"DELETE FROM {table.Name} WHERE {wherePkCondition}";

        if (targetOrderNumber.HasValue)
        {
            command += $" AND {_temporaryDBModel.OrderColumn}<>{targetOrderNumber}";
        }

        return command;
    }

    /// <summary>
    /// Same mapping as the delete overload: a number becomes NotEqual data, and null means no order
    /// data.
    /// </summary>
    public CommandWrapper GetSetRowsAsDeletedCommand(ConstraintWrapper constraint, int? targetOrderNumber)
    {
        return GetSetRowsAsDeletedCommand(constraint,
            targetOrderNumber is not null
                ? new TargetOrderComparisonData(targetOrderNumber.Value)
                : null);
    }

    public CommandWrapper GetSetRowsAsDeletedCommand(ConstraintWrapper constraint,
        TargetOrderComparisonData? targetOrderData = null)
    {
        // Soft deletion needs a deleted column to write into, so its absence stops the build with
        // an exception.
        if (constraint.Model.ParentTable.IsDeletedColumn is null)
        {
            throw new Exception("Could not set as deleted the conflicted rows from the " +
                                constraint.Model.ParentTable.Name + " table - no _Deleted column");
        }

        var condition = GetConstraintConditionStr(constraint) ?? "";
        // The deletion mark is the current UTC time as text with milliseconds, formatted with the
        // invariant culture so the text does not depend on machine settings.
        IDictionary<string, object> parameters = ConcatParameters(constraint.Values, "is_deleted",
            DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));

        // An order predicate is also added when the constraint values carry the order column
        // itself. With no order data and Values holding the order column set to 3, this yields
        // "order<>@targetOrder" with targetOrder = 3. Rows from order 3 are then kept and the
        // other matches are marked deleted.
        if (targetOrderData is not null ||
            constraint.Values.ContainsKey(_temporaryDBModel.OrderColumn))
        {
            var orderEqString = !(targetOrderData is not null &&
                                  targetOrderData.ComparisonType == ComparisonType.Equal)
                ? "<>"
                : "=";
            condition += " AND " + _temporaryDBModel.OrderColumn + $"{orderEqString}@targetOrder";
            parameters = ConcatParameters(parameters, "targetOrder",
                targetOrderData?.TargetOrderNumber ?? constraint.Values[_temporaryDBModel.OrderColumn]);
        }

        // Writes the timestamp into the deleted column and raises the modified column to at least
        // Deletion in the same UPDATE.
        var setString = constraint.Model.ParentTable.IsDeletedColumn.Name +
                        "=@is_deleted, " + SetModifiedColumn(ModificationType.Deletion);
        return new CommandWrapper(
            $"UPDATE {constraint.Model.ParentTable.Name} SET {setString} WHERE {condition}",
            parameters);
    }

    /// <summary>
    /// Raises only the modified column on rows matching the constraint; the constraint values serve
    /// as the parameters.
    /// </summary>
    public CommandWrapper GetUpdateIsModifiedCommand(ConstraintWrapper constraint, ModificationType modification)
    {
        var setString = SetModifiedColumn(modification);
        return new CommandWrapper(
            $"UPDATE {constraint.Model.ParentTable.Name} SET {setString} WHERE {GetConstraintConditionStr(constraint)}",
            constraint.Values);
    }

    /// <summary>
    /// Lists primary-key values of matching rows, sorted ascending by the order column because no
    /// direction is given. A target order is inlined as an equality, and the optional
    /// undeleted-first ordering works as in GetTargetOrderNumberCommand.
    /// </summary>
    public CommandWrapper GetPrimaryKeysCommand(ConstraintWrapper constraint, int? targetOrderNumber = null,
        bool prioritiseUndeletedRows = false, IDictionary<string, string>? expressions = null)
    {
        var columns = string.Join(",",
            constraint.Model.ParentTable.PrimaryKey.Columns.Select(c => c.Name));

        var condition = GetConstraintConditionStr(constraint, null, expressions) ?? "";
        var orderBy = _temporaryDBModel.OrderColumn ?? "";
        if (targetOrderNumber is not null)
        {
            condition += $" AND {_temporaryDBModel.OrderColumn}={targetOrderNumber}";
        }

        if (prioritiseUndeletedRows && constraint.Model.ParentTable.IsDeletedColumn is not null)
        {
            orderBy = constraint.Model.ParentTable.IsDeletedColumn.Name + " " + "IS NOT NULL, " + orderBy;
        }

        return new CommandWrapper($"SELECT {columns} FROM {constraint.Model.ParentTable.Name} WHERE {condition} ORDER BY {orderBy}",
            constraint.Values);
    }

    public CommandWrapper GetForeignKeyUpdateCommand(ForeignKeyModel foreignKey, ConstraintWrapper masterConstraint,
        ConstraintWrapper constraint)
    {
        var setString = foreignKey.Column.Name +
                        "=@" + masterConstraint.Model.ParentTable.PrimaryKey.Columns.Single().Name + "_master";
        setString += ", " + SetModifiedColumn(ModificationType.UpdatedRelation);

        var conditionString = foreignKey.Column.Name
                              + "=@" + constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name;

        return new CommandWrapper(
            $"UPDATE {foreignKey.Table.Name} SET {setString} WHERE {conditionString}",
            ConcatParameters(constraint.Values, masterConstraint.Values.Select(p =>
                new KeyValuePair<string, object>(p.Key + "_master", p.Value))));
    }

    /// <summary>
    /// Soft-deletes child rows whose foreign key holds the constraint row's key. A null foreign key
    /// or table also ends in the exception below, because deletedColumn is then null.
    /// </summary>
    public CommandWrapper GetForeignKeySetAsDeletedCommand(ForeignKeyModel foreignKey, ConstraintWrapper constraint)
    {
        var deletedColumn = foreignKey?.Table?.IsDeletedColumn;
        if (deletedColumn is null)
        {
            throw new Exception("Could not set as deleted the conflicted rows from the " +
                                foreignKey?.Table?.Name + " table - no _Deleted column");
        }
        var updateExpression = deletedColumn.Name +
                               "=@is_deleted, " + SetModifiedColumn(ModificationType.Deletion);

        var conditionString = foreignKey.Column.Name
                              + "=@" + constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name;
        var command =
            $"UPDATE {foreignKey.Table.Name} SET {updateExpression} WHERE {conditionString}";
        IDictionary<string, object> parameters = ConcatParameters(constraint.Values, "is_deleted",
            DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));

        return new CommandWrapper(command, parameters);
    }

    /// <summary>
    /// Deletes child rows pointing at the constraint row's key. When the values carry the order
    /// column, only children in that same order are removed, matched through the existing order
    /// parameter.
    /// </summary>
    public CommandWrapper GetForeignKeyDeleteCommand(ForeignKeyModel foreignKey, ConstraintWrapper constraint)
    {
        var condition = foreignKey.Column.Name
                        + "=@" + constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name;
        if (constraint.Values.ContainsKey(_temporaryDBModel.OrderColumn))
        {
            condition += " AND " + _temporaryDBModel.OrderColumn + "=@" + _temporaryDBModel.OrderColumn;
        }

        return new CommandWrapper(
            "DELETE FROM " + foreignKey.Table.Name + " WHERE " + condition, constraint.Values);
    }

    /// <summary>
    /// Inlines the values as a quoted IN list instead of passing parameters.
    /// </summary>
    public string GetForeignKeyDeleteCommand(ForeignKeyModel foreignKey, IEnumerable<string> values)
    {
        var condition = GetConstraintInConditionStr(foreignKey.Column.Name, values.ToList<string>());

        return "DELETE FROM " + foreignKey.Table.Name + " WHERE " + condition;
    }

    /// <summary>
    /// Selects primary keys of child rows pointing at the constraint row. When the constraint
    /// values carry the order column, that column is both filtered on and added to the select list,
    /// so each returned key comes with its order.
    /// </summary>
    public CommandWrapper GetChildPrimaryKeysFromForeignKey(ForeignKeyModel foreignKey,
        ConstraintWrapper constraint)
    {
        var condition = foreignKey.Column.Name
                        + "=@" + constraint.Model.ParentTable.PrimaryKey.Columns.Single().Name;
        IEnumerable<string> primaryKeySelect = foreignKey.Table.PrimaryKey.Columns.Select(c => c.Name);
        if (constraint.Values.ContainsKey(_temporaryDBModel.OrderColumn))
        {
            condition += " AND " + _temporaryDBModel.OrderColumn + "=@" + _temporaryDBModel.OrderColumn;
            primaryKeySelect = primaryKeySelect.Append(_temporaryDBModel.OrderColumn);
        }

        var columns = string.Join(",", primaryKeySelect);

        return new CommandWrapper(
            $"SELECT {columns} FROM {foreignKey.Table.Name} WHERE {condition}",
            constraint.Values);
    }

    /// <summary>
    /// Builds the IN list from the given ids as quoted literals, so the SQL string carries no
    /// parameters.
    /// </summary>
    public string GetChildPrimaryKeysFromForeignKey(ForeignKeyModel foreignKey, IEnumerable<string> ids)
    {
        var condition = GetConstraintInConditionStr(foreignKey.Column.Name, ids.Select((v) => v.ToString()).ToList());
        var columns = string.Join(",", foreignKey.Table.PrimaryKey.Columns.Select(c => c.Name));

        return $"SELECT {columns} FROM {foreignKey.Table.Name} WHERE {condition}";
    }

    /// <summary>
    /// Selects primary-key values of every row in one order, with the order number inlined.
    /// </summary>
    public string GetMasterPrimaryKeyCommand(TableModel table, int targetOrderNumber)
    {
        var columns = string.Join(",",
            table.PrimaryKey.Columns.Select(c => c.Name));

        return $"SELECT {columns} FROM {table.Name} WHERE {_temporaryDBModel.OrderColumn}={targetOrderNumber}";
    }

    /// <summary>
    /// Selects every column, or only the listed ones, for rows matching the constraint, with an
    /// optional order number inlined as an equality.
    /// </summary>
    public CommandWrapper GetRowCommand(ConstraintWrapper constraint, long? targetOrderNumber = null, IReadOnlyList<string>? columnNames = null)
    {
        var condition = GetConstraintConditionStr(constraint);

        if (targetOrderNumber is not null)
        {
            condition += $" AND {_temporaryDBModel.OrderColumn}={targetOrderNumber}";
        }

        return new CommandWrapper(
            $"SELECT {(columnNames is null ? "*" : string.Join(",", columnNames))} FROM {constraint.Model.ParentTable.Name} WHERE {condition}",
            constraint.Values);
    }

    public CommandWrapper GetTypeConflictingRows(TableModel tableModel, ColumnModel keyColumn, ColumnModel typeColumn,
        IDictionary<string, object> values)
    {
        var columns = string.Join(",", tableModel.PrimaryKey.Columns.Select(c => TransformColumn(c)));
        var condition = $"{TransformColumn(keyColumn)}=LOWER(@{keyColumn.Name})" +
                        $" AND {TransformColumn(typeColumn)} != LOWER(@{typeColumn.Name})" +
                        $" AND {tableModel.IsDeletedColumn!.Name} is not null";

        var command =
            $"SELECT {columns} FROM {tableModel.Name} WHERE {condition}";

        return new CommandWrapper(command, values);
    }
    
    /// <summary>
    /// Wraps a single key column in an ad-hoc unique index model with an empty name. GetRowCommand
    /// can then filter on it with a plain equality, since no comparison types are given.
    /// </summary>
    public CommandWrapper GetAllRowsByKey(TableModel tableModel, ColumnModel keyColumn, string key)
    {
        var constraint = new ConstraintWrapper(new IndexModel(tableModel, "", new[] { keyColumn }, true),
            new Dictionary<string, object>()
            {
                { keyColumn.Name, key }
            });
        
        return GetRowCommand(constraint);
    }

    public CommandWrapper GetDeleteRowsOtherThanConstraintCommand(ConstraintWrapper constraint)
    {
        var condition = GetConstraintConditionStr(constraint, false);

        return new CommandWrapper(
            "DELETE FROM " + constraint.Model.ParentTable.Name + " WHERE " + condition, constraint.Values);
    }

    /// <summary>
    /// Sets every foreign-key value that differs from the given single-column key to that key, and
    /// marks those rows UpdatedRelation.
    /// </summary>
    public CommandWrapper GetForeignKeyUpdateCommand(ForeignKeyModel foreignKey, ConstraintWrapper primaryKey)
    {
        var setString = foreignKey.Column.Name +
                        "=@" + primaryKey.Model.Columns.Single().Name;
        setString += ", " + SetModifiedColumn(ModificationType.UpdatedRelation);

        var conditionString = foreignKey.Column.Name + "<>@" + primaryKey.Model.Columns.Single().Name;

        return new CommandWrapper(
            $"UPDATE {foreignKey.Table.Name} SET {setString} WHERE {conditionString}",
            primaryKey.Values);
    }

    /// <summary>
    /// Each update value is pasted in as raw SQL, not as a parameter; only the WHERE clause uses
    /// the constraint's parameters.
    /// </summary>
    public CommandWrapper GetColumnUpdateByConstraintCommand(ConstraintWrapper constraint,
        params (string columnName, string value)[] updates)
    {
        var setString = string.Join(", ", updates.Select(u => u.columnName + "=" + u.value));
        setString += ", " + SetModifiedColumn(ModificationType.UpdatedRelation);

        var conditionString = GetConstraintConditionStr(constraint);

        return new CommandWrapper(
            $"UPDATE {constraint.Model.ParentTable.Name} SET {setString} WHERE {conditionString}", constraint.Values);
    }

    public CommandWrapper GetRowDifferentialUpdateCommand(ConstraintWrapper constraint, long targetOrderNumber,
        IDictionary<string, object> updates)
    {
        var ignoredColumns = constraint.Model.ParentTable.PrimaryKey.Columns.Select(c => c.Name).Concat(new[]
        {
            _temporaryDBModel.ModifiedColum,
            _temporaryDBModel.OrderColumn,
        }).ToList();
        var columns = updates.Select(p => p.Key).Where(l => !ignoredColumns.Any(r => r.Equals(l)));

        var columnsIfNotNull = string.Join(", ", columns.Select(c => $"{c}=COALESCE(@{c},{c})"));
        columnsIfNotNull += ", " + SetModifiedColumn(ModificationType.Modified);
        // Constraint values are renamed with a "con_" prefix so they cannot clash with update
        // parameters of the same column name, such as the primary key.
        var whereCondition = GetConstraintConditionStr(constraint, "con_");
        whereCondition += " AND " + _temporaryDBModel.OrderColumn + $"={targetOrderNumber}";

        var command = $"UPDATE {constraint.Model.ParentTable.Name} SET {columnsIfNotNull} WHERE {whereCondition}";
        var pars = ConcatParameters(updates, constraint.Values.ToDictionary(p => "con_" + p.Key, p => p.Value));
        return new CommandWrapper(
            command,
            pars);
    }

    /// <summary>
    /// Builds one predicate per model column, joined with AND. The value is looked up by a
    /// case-insensitive key match, and First throws if no key matches. Null and DBNull values
    /// become IS NULL or IS NOT NULL, because an equality with NULL never matches in SQL. Parameter
    /// names use the model column name plus the optional prefix. An expression, when given,
    /// replaces the column on the left side.
    /// </summary>
    public static string GetConstraintConditionStr(ConstraintWrapper constraint, bool equal,
        string? namePrefix = null, IDictionary<string, string>? expressions = null)
    {
        return string.Join(" AND ", constraint.Model.Columns.Select(c =>
        {
            var valueName = constraint.Values.Keys.First(v => v.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase));
            object value = constraint.Values[valueName];

            return expressions == null
                ? !equal
                    ? value is null or DBNull
                        ? c.Name + " is not null"
                        : TransformColumn(c, c.Name) + "<>" + TransformColumn(c, "@" + namePrefix + c.Name)
                    : value is null or DBNull
                        ? c.Name + " is null"
                        : TransformColumn(c, c.Name) + "=" + TransformColumn(c, "@" + namePrefix + c.Name)
                : !equal
                    ? value is null or DBNull
                        ? expressions[c.Name] + " is not null"
                        : TransformColumn(c, expressions[c.Name]) + "<>" + TransformColumn(c, "@" + namePrefix + c.Name)
                    : value is null or DBNull
                        ? expressions[c.Name] + " is null"
                        : TransformColumn(c, expressions[c.Name]) + "=" + TransformColumn(c, "@" + namePrefix + c.Name);
        }));
    }

    /// <summary>
    /// Like the boolean overload, but each column's operator comes from constraint.Types, keyed by
    /// the value name. When Types is null the Equal default stands. When Types is present,
    /// TryGetValue overwrites comparisonType with the stored value, or with the enum's zero value
    /// if the key is missing.
    /// </summary>
    public static string GetConstraintConditionStr(ConstraintWrapper constraint, string? namePrefix = null,
        IDictionary<string, string>? expressions = null)
    {
        return string.Join(" AND ",
            constraint.Model.Columns.Select(c =>
            {
                var valueName = constraint.Values.Keys.First(v => v.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase));
                object value = constraint.Values[valueName];
                var comparisonType = ComparisonType.Equal;
                constraint.Types?.TryGetValue(valueName, out comparisonType);

                return expressions == null
                    ? comparisonType != ComparisonType.Equal
                        ? value is null or DBNull
                            ? c.Name + " is not null"
                            : TransformColumn(c, c.Name) + "<>" + TransformColumn(c, "@" + namePrefix + c.Name)
                        : value is null or DBNull
                            ? c.Name + " is null"
                            : TransformColumn(c, c.Name) + "=" + TransformColumn(c, "@" + namePrefix + c.Name)
                    : comparisonType != ComparisonType.Equal
                        ? value is null or DBNull
                            ? expressions[c.Name] + " is not null"
                            : TransformColumn(c, expressions[c.Name]) + "<>" + TransformColumn(c, "@" + namePrefix + c.Name)
                        : value is null or DBNull
                            ? expressions[c.Name] + " is null"
                            : TransformColumn(c, expressions[c.Name]) + "=" + TransformColumn(c, "@" + namePrefix + c.Name);
            }));
    }

    /// <summary>
    /// Returns null for a null or empty list. Otherwise it builds a quoted IN list with single
    /// quotes doubled, so ["a", "o'b"] gives "Col IN ('a','o''b')". A null element becomes ''.
    /// </summary>
    public static string? GetConstraintInConditionStr(string columnName, IList<string> values)
    {
        if (values is null || values.Count == 0)
        {
            return null;
        }

        if(values.Count < 2)
        {
            return columnName + " IN ('" + values[0]?.Replace("'", "''") + "')";
        }

        // Adds a comma after every element except the last, so the parenthesised list has no
        // trailing separator.
        StringBuilder? valuesBuilder = new StringBuilder();
        valuesBuilder.Append("(");
        for (var i = 0; i < values.Count; i++)
        {
            var escapedValue = values[i]?.Replace("'", "''");
            if(values.Count - 1 == i){
                valuesBuilder.Append($"'{escapedValue}'");
            }
            else
            {
                valuesBuilder.Append($"'{escapedValue}',");
            }
        }
        valuesBuilder.Append(")");

        var command = $"{columnName} IN {valuesBuilder.ToString()}";
        return command;
    }

    public CommandWrapper GetTotalChildrenCountCommand(ConstraintWrapper primaryKey,
        IReadOnlyList<(string tableName, string primaryKeyColumnName)> parameters)
    {
        return new CommandWrapper(
            "SELECT " + string.Join(" + ",
                parameters.Select(p =>
                    $"(SELECT COUNT(*) FROM {p.tableName} WHERE {p.primaryKeyColumnName}=@{primaryKey.Model.Columns.Single().Name})")),
            primaryKey.Values);
    }

    /// <summary>
    /// Counts children per row with correlated subqueries aliased _COUNT. It keeps rows with no
    /// children, rows that are undeleted when a deleted column is given, and rows matching the
    /// optional constraint. It sorts by each order expression descending and then by the order
    /// column descending, and takes the first row.
    /// </summary>
    public CommandWrapper GetNewestRowPKWithNoChildrenCommand(PrimaryKeyModel primaryKey, ColumnModel? deletedColumn,
        IReadOnlyList<(string tableName, string primaryKeyColumnName)> parameters,
        IReadOnlyList<string> orderExpressions, ConstraintWrapper? rowRemoveConstraint = null, IDictionary<string, string>? expressions = null)
    {
        var pkColumn = primaryKey.Columns.Single().Name;
        string rowRemoveConstraintCondition = rowRemoveConstraint is not null
            ? GetConstraintConditionStr(rowRemoveConstraint, expressions: expressions)!
            : string.Empty;
        string whereCondition = "_COUNT = 0";
        whereCondition = deletedColumn is null
            ? whereCondition
            : whereCondition + " AND " + deletedColumn.Name + " IS NULL";
        whereCondition = string.IsNullOrEmpty(rowRemoveConstraintCondition)
            ? whereCondition
            : whereCondition + " AND " + rowRemoveConstraintCondition;
        
        var command =
            $"SELECT {pkColumn}, ({string.Join(" + ", parameters.Select(p => $"(SELECT COUNT(*) FROM {p.tableName} WHERE {p.primaryKeyColumnName}={pkColumn})"))}) AS _COUNT\r\n" +
            $"                      FROM {primaryKey.ParentTable.Name} WHERE {whereCondition} ORDER BY {string.Join(",", orderExpressions.Select(e => e + " DESC"))}, {_temporaryDBModel.OrderColumn} DESC LIMIT 1";
        // Only the optional constraint's values are passed as parameters; without a constraint the
        // wrapper gets null.
        IDictionary<string, object>? parameters1 = rowRemoveConstraint?.Values;
        var wrapper = new CommandWrapper(command, parameters1);
        return wrapper;
    }

    /// <summary>
    /// Nests three queries. The inner one lists undeleted rows with their child counts. The middle
    /// one numbers rows within each foreign-key partition, by child count descending and then by
    /// the order expressions descending. The outer one returns keys with no children and a row
    /// number above 1. With counts 2, 0, 0 under one parent, the numbers are 1, 2, 3 and the last
    /// two rows are returned.
    /// </summary>
    public string GetRowsWithNoChildrenToDeleteCommand(PrimaryKeyModel primaryKey, ForeignKeyModel foreignKey,
        IReadOnlyList<(string tableName, string primaryKeyColumnName)> parameters,
        Dictionary<string, string> orderColumnExpressions, IDictionary<string, string>? expressions = null)
    {
        if (primaryKey.ParentTable.IsDeletedColumn is null)
        {
            throw new Exception("Could not set as deleted the conflicted rows from the " +
                                primaryKey.ParentTable.Name + " table - no _Deleted column");
        }

        var pkColumn = primaryKey.Columns.Single().Name;
        var parentKey = foreignKey.Column.Name;
        // Dictionary values are used in the middle query's ORDER BY, while the keys are selected
        // in the inner query. The values must therefore refer to columns the inner query exposes.
        var orderColumnsDesc = string.Join(", ", orderColumnExpressions.Select(o => o.Value + " DESC"));
        var rowNumberAlias = "_ORDER";
        var mainRequestChildrenCountString = "childrenCount";
        // Expression values are raw predicates joined with AND. Their keys are column names
        // carried through both inner levels so the outer WHERE can refer to them.
        var rowRemoveConstraintCondition = expressions != null ? string.Join(" AND ", expressions.Values) : string.Empty;
        var constraintColumnNames = expressions != null ? expressions.Select(t => t.Key) : null;

        var constraintColumnsForSelect = constraintColumnNames is not null && constraintColumnNames.Count() > 0
            ? string.Join(",", constraintColumnNames)
            : null;

        string whereCondition = mainRequestChildrenCountString + " < 1 AND " + rowNumberAlias + " > 1";
        whereCondition = string.IsNullOrEmpty(rowRemoveConstraintCondition)
            ? whereCondition
            : whereCondition + " AND " + rowRemoveConstraintCondition;

        var selectColumns = $"{pkColumn}," +
                            $" row_number() OVER (PARTITION BY {parentKey} ORDER BY {mainRequestChildrenCountString} DESC, {string.Join(",", new[] { orderColumnsDesc })}) AS {rowNumberAlias}," +
                            $" {mainRequestChildrenCountString}";
        selectColumns = constraintColumnsForSelect is null ? selectColumns : selectColumns + ", " + constraintColumnsForSelect;


        var innerQuery = GetRowsWithNoChildrenToDeleteCommandInnerQuery(primaryKey,
                parentKey, parameters, orderColumnExpressions, rowRemoveConstraintCondition, constraintColumnsForSelect);

        var result = $"SELECT {pkColumn} " +
               $"FROM " +
               $"(SELECT {selectColumns} " +
               $"FROM ({innerQuery}) innerSubQuery) subQuery " +
               $"WHERE {whereCondition}";
        return result;
    }

    /// <summary>
    /// Selects undeleted rows of the parent table together with their key, their foreign-key
    /// column, the order columns and the summed child count.
    /// </summary>
    private string GetRowsWithNoChildrenToDeleteCommandInnerQuery(PrimaryKeyModel primaryKey, string parentKey,
        IReadOnlyList<(string tableName, string primaryKeyColumnName)> parameters,
        Dictionary<string, string> orderColumnExpressions,
        string? rowRemoveConstraintCondition = null, string? constraintColumnNames = null)
    {
        var parent = primaryKey.ParentTable.IsDeletedColumn;
        if (parent is null)
        {
            throw new Exception("Could not set as deleted the conflicted rows from the " +
                                primaryKey.ParentTable.Name + " table - no _Deleted column");
        }

        var pkColumn = primaryKey.Columns.Single().Name;
        var orderColumns = string.Join(", ", orderColumnExpressions.Select(o => o.Key));
        var childrenCountParameter = GetChildrenCountParameter(parameters.Select(p => p.tableName),
            rowRemoveConstraintCondition);
        var selectColumns = $"{pkColumn}, {parentKey}, {orderColumns}, {childrenCountParameter}";
        selectColumns = constraintColumnNames is null ? selectColumns : selectColumns + ", " + constraintColumnNames;
        // Each child table is grouped by its foreign-key column into a "{table}_count" column and
        // LEFT JOINed on that column matching the primary key. Rows with no children get NULL
        // there.
        var leftJoins = string.Join("\n",
            parameters.Select(p =>
                $"LEFT JOIN (SELECT {p.primaryKeyColumnName}," +
                $" COUNT(*) AS {p.tableName.ToLower()}_count FROM {p.tableName} GROUP BY {p.primaryKeyColumnName}) AS {p.tableName}_Count ON {p.primaryKeyColumnName}={pkColumn}"));

        var whereCondition = parent.Name + " IS NULL";

        var result = $"SELECT {selectColumns} " +
                     $"FROM {primaryKey.ParentTable.Name} {leftJoins} " +
                     $"WHERE {whereCondition}";
        return result;
    }

    /// <summary>
    /// Turns tables ["A", "B"] into "(COALESCE(a_count, 0) + COALESCE(b_count, 0)) as
    /// childrenCount". COALESCE makes rows missing from a LEFT JOIN count as zero.
    /// </summary>
    private string GetChildrenCountParameter(IEnumerable<string> tables, string? rowRemoveConstraintCondition = null)
    {
        var mainRequestChildrenCountString = "childrenCount";
        
        var sumOperation = string.Join(" + ", tables.Select(t => $"COALESCE({t.ToLower()}_count, 0)"));
        sumOperation = "(" + sumOperation + ")" + $" as {mainRequestChildrenCountString}";
        
        return sumOperation;
    }

    /// <summary>
    /// Wraps the keys chosen by GetRowsWithNoChildrenToDeleteCommand in an UPDATE that sets the
    /// deleted timestamp and raises the modified column. Expressions are inlined, so is_deleted is
    /// the only parameter.
    /// </summary>
    public CommandWrapper GetSetRowsAsDeletedWithNotChildrenCommand(PrimaryKeyModel primaryKey, ForeignKeyModel foreignKey,
        IReadOnlyList<(string tableName, string primaryKeyColumnName)> parameters,
        Dictionary<string, string> orderColumnExpressions, IDictionary<string, string>? expressions = null)
    {
        var pkColumn = primaryKey.Columns.Single().Name;
        if (primaryKey.ParentTable.IsDeletedColumn is null)
        {
            throw new Exception("Could not set as deleted the conflicted rows from the " +
                                primaryKey.ParentTable.Name + " table - no _Deleted column");
        }

        var columnsCondition = GetRowsWithNoChildrenToDeleteCommand(primaryKey, foreignKey, parameters,
            orderColumnExpressions, expressions);
        var condition = pkColumn + " IN (" + columnsCondition + ")";

        var updateExpression = primaryKey.ParentTable.IsDeletedColumn.Name +
                               "=@is_deleted, " + SetModifiedColumn(ModificationType.Deletion);
        var command =
            $"UPDATE {primaryKey.ParentTable.Name} SET {updateExpression} WHERE {condition}";

        IDictionary<string, object> parameters1 = new Dictionary<string, object>()
        {
            { "is_deleted", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) },
        };
        var wrapper = new CommandWrapper(command, parameters1);
        return wrapper;
    }

    /// <summary>
    /// Numbers undeleted rows within each group of equal unique-column values, by the order columns
    /// descending. It returns the key of every row after the first in each group, further filtered
    /// by the expression predicates. expressions must not be null, because its keys and values are
    /// read directly. Union keeps the key column from appearing twice in the select list.
    /// </summary>
    public CommandWrapper GetRowsIfMoreThanSingleCommand(TableModel tableModel, IReadOnlyList<string>? uniqueColumns,
        IReadOnlyList<string>? orderColumns, IDictionary<string, string>? expressions = null)
    {
        var pkColumn = tableModel.PrimaryKey.Columns.Single().Name;
        var isDeletedColumn = tableModel.IsDeletedColumn?.Name;

        var notDeletedCondition = string.IsNullOrEmpty(isDeletedColumn) ? "" : $" WHERE {isDeletedColumn} is null";
        var selectExpression = string.Join(", ", expressions.Keys.Union(new[] { pkColumn }));
        var orderExpression = string.Join(", ", orderColumns?.Select(c => c + " DESC"));
        var partitionCondition = string.Join(", ", uniqueColumns);
        var cte = $"WITH CTE AS (" +
                  $"SELECT {selectExpression}, ROW_NUMBER() OVER (PARTITION BY {partitionCondition} ORDER BY {orderExpression}) row_num " +
                  $"FROM {tableModel.Name}{notDeletedCondition})";
        var expressionCondition = string.Join(" AND ", expressions.Values);
        expressionCondition = string.IsNullOrEmpty(expressionCondition) ? expressionCondition : $"AND {expressionCondition}";

        // No parameters are attached; every value in this query is inlined SQL.
        var command = $"{cte}\n" +
                      $"SELECT {pkColumn} FROM CTE WHERE row_num > 1 {expressionCondition}";
        return new CommandWrapper(command);
    }

    public string GetUpdateDatabseCondition(ConstraintWrapper constraint)
    {
        var condition = GetConstraintConditionStr(constraint);
        var deleted = constraint.Model.ParentTable.IsDeletedColumn;
        var primaryKeyColumns = constraint.Model.ParentTable.PrimaryKey.Columns;

        var isAnyPrimaryKeyInConstraints = constraint.Model.Columns.Where(c =>
                primaryKeyColumns.Contains(c))
            .ToList().Count > 0;

        if (deleted is null || isAnyPrimaryKeyInConstraints)
        {
            return condition;
        }

        return $"{condition} AND ({deleted.Name}=@{deleted.Name} OR @{_temporaryDBModel.ModifiedColum}={2})";
    }

    /// <summary>
    /// Sets the modified column to the larger of the new type's integer value and its stored value,
    /// so it never goes down. Stored 1 with new value 3 becomes 3, while stored 3 with new value 1
    /// stays 3. A NULL stored value stays NULL through the CASE.
    /// </summary>
    internal string SetModifiedColumn(ModificationType modificationType)
    {
        return _temporaryDBModel.ModifiedColum + "=(" +
               GetMaxValue(((int)modificationType).ToString(), _temporaryDBModel.ModifiedColum) + ")";
    }

    /// <summary>
    /// Convenience overload that adds one key and value to the dictionary.
    /// </summary>
    private IDictionary<string, object> ConcatParameters(IDictionary<string, object> l, string key, object value)
    {
        return ConcatParameters(l, new KeyValuePair<string, object>[] { new(key, value) });
    }

    /// <summary>
    /// Builds a new dictionary and leaves both inputs untouched. ToDictionary throws if the two
    /// sides share a key.
    /// </summary>
    private IDictionary<string, object> ConcatParameters(IDictionary<string, object> l,
        IEnumerable<KeyValuePair<string, object>> r)
    {
        return l.Concat(r).ToDictionary(p => p.Key, p => p.Value);
    }
}
