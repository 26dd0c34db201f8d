/*
 * Build emits the parts in a fixed order no matter how the calls were chained: SELECT, an optional
 * TOP, columns, FROM, joins, WHERE, ORDER BY and LIMIT. At least one non-empty select column and a
 * FROM are required, otherwise Build returns null. This means condition-only builders can carry
 * WHERE text and parameters but cannot produce a command by themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.ProjectMerge.MergeCondition;
/// <summary>
/// Builds a SELECT for either SQLite or SQL Server. Each method appends to the builder and returns
/// it, so calls can be chained.
/// </summary>
public class MergerQueryBuilder
{
    private readonly List<string> _orderBys = new();

    private readonly List<string> _selectColumns = new();

    /// <summary>
    /// All Where, And and Or calls go to this builder, which keeps their order and their parameter
    /// values.
    /// </summary>
    private readonly MergerConditionBuilder _whereClause = new();

    private readonly List<string> _joins = new();

    private string _from = string.Empty;

    private int? _limit;

    public MergerQueryBuilder Select(params string[] columns)
    {
        this._selectColumns.AddRange(columns);
        return this;
    }

    public MergerQueryBuilder From(string fromClause)
    {
        // From replaces any earlier value instead of appending to it.
        this._from = fromClause;
        return this;
    }

    public MergerQueryBuilder Join(string joinClause)
    {
        this._joins.Add(joinClause);
        return this;
    }

    public MergerQueryBuilder Where(string condition, params object[] paramValues)
    {
        this._whereClause.Where(condition, paramValues);
        return this;
    }

    public MergerQueryBuilder And(string condition, params object[] paramValues)
    {
        this._whereClause.And(condition, paramValues);
        return this;
    }

    public MergerQueryBuilder Or(string condition, params object[] paramValues)
    {
        this._whereClause.Or(condition, paramValues);
        return this;
    }

    public MergerQueryBuilder Where(string condition, Dictionary<string, object> paramValues)
    {
        this._whereClause.Where(condition, paramValues);
        return this;
    }

    public MergerQueryBuilder And(string condition, Dictionary<string, object> paramValues)
    {
        this._whereClause.And(condition, paramValues);
        return this;
    }

    public MergerQueryBuilder Or(string condition, Dictionary<string, object> paramValues)
    {
        this._whereClause.Or(condition, paramValues);
        return this;
    }

    public MergerQueryBuilder OrderBy(string orderByClause)
    {
        this._orderBys.Add(orderByClause);
        return this;
    }

    public MergerQueryBuilder Limit(int limit)
    {
        // The limit is stored once and later rendered according to the database type passed to
        // Build.
        this._limit = limit;
        return this;
    }

    public CommandWrapper Build(DatabaseType databaseType = DatabaseType.SqLite)
    {
        if (!this._selectColumns.Any(c => !string.IsNullOrEmpty(c)) || string.IsNullOrEmpty(this._from))
        {
            return null;
        }

        var queryBuilder = new StringBuilder("SELECT ");

        // On SQL Server the limit becomes a TOP prefix. For example, Limit(1) gives "SELECT TOP 1
        // INS_StartDate FROM SECINSP ...".
        if (databaseType == DatabaseType.SqlServer && this._limit.HasValue)
        {
            queryBuilder.Append($"TOP {this._limit.Value} ");
        }

        // Unlike joins and ORDER BY entries, select columns are joined here without filtering out
        // empty entries.
        queryBuilder.Append($"{string.Join(", ", this._selectColumns)} FROM {this._from} ");

        if (this._joins.Any(x => !string.IsNullOrEmpty(x)))
        {
            queryBuilder.Append(string.Join(" ", this._joins.Where(x => !string.IsNullOrEmpty(x))) + " ");
        }

        if (this._whereClause != null && this._whereClause.HasValidConditions)
        {
            queryBuilder.Append(this._whereClause.Build());
        }

        if (this._orderBys.Any(x => !string.IsNullOrEmpty(x)))
        {
            queryBuilder.Append("ORDER BY " + string.Join(", ", this._orderBys.Where(x => !string.IsNullOrEmpty(x))) + " ");
        }

        // LIMIT is appended only for SQLite, after ORDER BY. Other database types get no row limit
        // at all.
        if (databaseType == DatabaseType.SqLite && this._limit.HasValue)
        {
            queryBuilder.Append($"LIMIT {this._limit.Value}");
        }

        var sql = queryBuilder.ToString();
        // Parameters are copied into a new dictionary, so later calls on this builder do not
        // change a command that has already been built.
        return new CommandWrapper(sql, this._whereClause?.Parameters.ToDictionary(x => x.Key, x => x.Value));
    }
}
