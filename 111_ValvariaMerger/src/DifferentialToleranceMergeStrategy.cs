/*
 * Collapses near-duplicate rows in one table of the temporary user database. Rows count as
 * duplicates when their exact-match columns are equal and each tolerance column differs by no more
 * than that column's precision. RemoveDuplicatesAsync stores the per-run generator, configuration
 * and logger in fields, then calls MergeTableDuplicatesAsync again and again. That method finds
 * groups sharing the exact-match values, sorts each group with SortData, tests neighbouring rows
 * with AreSimilar and hands the first matching pair to MergeChangesAsync. Because each merge
 * changes the data being scanned, the scan stops after one merge and starts over, ending when a
 * full pass finds nothing to merge.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

public class DifferentialToleranceMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    /// <summary>
    /// Columns with zero precision must match exactly; the others are tolerance columns compared in
    /// AreSimilar, and both kinds may be mixed in one list.
    /// </summary>
    private readonly UniqueColumn[] _uniqueColumns;
    /// <summary>
    /// These fields are set on each RemoveDuplicatesAsync call and read by the private helpers,
    /// which run only from that call.
    /// </summary>
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private LogContext _logContext;
    private Logger _logger;

    public DifferentialToleranceMergeStrategy(string tableName, params UniqueColumn[] uniqueColumns)
    {
        _tableName = tableName;
        _uniqueColumns = uniqueColumns;
        // Both kinds of unique column are reported as relevant, not just the exact-match ones.
        RelevantTables = new[] { new RelevantTableModel(tableName, uniqueColumns.Select(c => c.Name)) };
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }
    public double StrategiesProgressContibution => 11.2d;

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject,
        TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logContext = configuration.LogContext;
        _logger = Logger.Get<DifferentialToleranceMergeStrategy>(configuration.LogContext);

        _logger.Info(ValvaRiaMergerTranslations.DifferentialToleranceMergeStrategyLog,
            nameof(DifferentialToleranceMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.DifferentialToleranceMergeStrategyDetailsLog,
            nameof(DifferentialToleranceMergeStrategy), _tableName, string.Join(",", _uniqueColumns));
            
        while (await MergeTableDuplicatesAsync(temporaryProject.UserDatabase, temporaryProject.MetaDatabase, token));
    }

    public CommandWrapper GetDuplicatesQueryCondition(TableModel table, 
        IDictionary<string, object> row, DatabaseType databaseType)
    {
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
            return null;
        // Only exact-match columns go into the condition, since tolerance columns are matched by
        // AreSimilar rather than by equality; with no exact-match columns the joined text is
        // empty.
        return new CommandWrapper(string.Join(" AND ", _uniqueColumns.Where(c => c.IsStandard)
            .Select(c => CommandGenerator.GetColumnCompare(table[c.Name]))));
    }
    
    private async Task<bool> MergeTableDuplicatesAsync(DatabaseWrapper database,
        DatabaseWrapper metaDatabase, CancellationToken token)
    {
        var tableModel = database.Model[_tableName];
        // Tolerance columns are read as decimals and subtracted, so a tolerance column whose model
        // type isn't Decimal aborts the run before any query.
        if (_uniqueColumns.Any(c => !c.IsStandard && tableModel[c.Name].Type != ColumnDataType.Decimal))
            throw new Exception("Tolerance bounds (precision) could not be checked for not decimal field");
        // A unique index over the exact-match columns alone, so the duplicates command groups rows
        // that agree on those and ignores the tolerance columns.
        var baseConstraintModel = new IndexModel(tableModel, "",
            _uniqueColumns.Where(c => c.IsStandard).Select(c => tableModel[c.Name]).ToArray(), true);
        var command = _commandGenerator.GetDuplicatesCommand(baseConstraintModel);
        using var reader = await database.Handler.ExecuteReaderAsync(
            database.Connection, command, token: token);
        var readerColumns = reader.GetAllColumns();
        while (await reader.ReadAsync(token))
        {
            var baseWrapper = new ConstraintWrapper(baseConstraintModel,
                reader.ToDictionary(readerColumns));
            _logger.Debug(ValvaRiaMergerTranslations.ResolvingPotentialConflictLog, baseWrapper.Values.ToLoggable());
            // Fetches every row of the group with its unique columns, primary key and temporary
            // order column, which SortData, AreSimilar and MergeChangesAsync all read.
            var rowCommand = _commandGenerator.GetRowCommand(baseWrapper, null,
                _uniqueColumns.Select(c => c.Name)
                    .Concat(tableModel.PrimaryKey.Columns.Select(c => c.Name))
                    .Concat(new[] { _temporaryDBModel.OrderColumn }).ToList());
            IReadOnlyList<IDictionary<string, object>> rows = await QueryHelper.ReadAllDataAsync(await database.Handler.ExecuteReaderAsync(database.Connection,
                rowCommand.Sql, rowCommand.Parameters, token), token);
            // After sorting, rows[i] has an order value no smaller than rows[i + 1]; Distinct then
            // drops rows that RowsComparer treats as equal.
            rows = SortData(rows, tableModel).Distinct(new RowsComparer()).ToList();
            
            // Only neighbours are compared, so two similar rows separated in sort order by a
            // dissimilar row are not paired in this pass.
            for (int i = 0; i < rows.Count - 1; i++)
            {
                // A pair merges only when the earlier row's order value is positive; rows[i]
                // becomes the source and rows[i + 1] the target.
                if (AreSimilar(rows[i], rows[i + 1])
                    && TemporaryDatabaseModel.GetTemporaryColumnValue(rows[i][_temporaryDBModel.OrderColumn]) > 0)
                {
                    _logger.Debug(ValvaRiaMergerTranslations.ResolvinglConflictLog, rows[i], rows[i+1]);
                    await MergeChangesAsync(rows[i], rows[i + 1], tableModel, database, metaDatabase, token);
                    // Returning after one merge makes RemoveDuplicatesAsync start a fresh pass
                    // over the changed data.
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Sorts by temporary order value descending, then by each tolerance column ascending as
    /// decimal (null ranks lowest for decimal?), then by the primary key columns, which fixes which
    /// rows end up next to each other.
    /// </summary>
    private IEnumerable<IDictionary<string, object>> SortData(IReadOnlyList<IDictionary<string, object>> rows, TableModel tableModel)
    {
        var orderedList = rows.OrderByDescending(r =>
            TemporaryDatabaseModel.GetTemporaryColumnValue(r[_temporaryDBModel.OrderColumn]));
        foreach (var column in _uniqueColumns.Where(c => !c.IsStandard))
        {
            orderedList = orderedList.ThenBy(r => ReadValue(r[column.Name]));
        }
        foreach (var column in tableModel.PrimaryKey.Columns)
        {
            orderedList = orderedList.ThenBy(r => r[column.Name]);
        }

        return orderedList;
    }

    private bool AreSimilar(IDictionary<string, object> l, IDictionary<string, object> r)
    {
        // `==` on object operands compares references, so it holds for two nulls or two DBNull
        // values; otherwise both values must be non-null and within precision. Example: with
        // precision 0.01, 10.004 and 10.012 differ by 0.008 and match, while 10.004 and 10.020
        // differ by 0.016 and do not.
        return _uniqueColumns.Where(c => !c.IsStandard).All(c => l[c.Name] == r[c.Name]
            || (!IsNull(l[c.Name]) && !IsNull(r[c.Name]) && Math.Abs(ReadValue(l[c.Name]).Value - ReadValue(r[c.Name]).Value) <= c.Precision));
    }

    private Task MergeChangesAsync(IDictionary<string, object> source, 
        IDictionary<string, object> target, TableModel tableModel, DatabaseWrapper database,
        DatabaseWrapper metaDatabase, CancellationToken token)
    {
        var targetOrder = TemporaryDatabaseModel.GetTemporaryColumnValue(target[_temporaryDBModel.OrderColumn]);
        var sourceOrder = TemporaryDatabaseModel.GetTemporaryColumnValue(source[_temporaryDBModel.OrderColumn]);

        // Both rows are identified by every table column the query returned, using the target's
        // keys for both; this works because both rows come from the same query.
        var sqlId = new ConstraintWrapper(
            new IndexModel(tableModel, "", tableModel.Columns.Where(c => target.Keys.Contains(c.Name)).ToList(), false),
            target);
        var otherSqlId = new ConstraintWrapper(
            new IndexModel(tableModel, "",
                tableModel.Columns.Where(c => target.Keys.Contains(c.Name)).ToList(), false),
            source);
        // Both databases, meta first, are passed with the two row identities and their order
        // values; how the merge proceeds is left to this helper.
        return QueryHelper.SwitchReferencingForeingKeysAndMergeAsync(_commandGenerator,
            new TableWrapper(tableModel, database), new[] { metaDatabase, database }, sqlId, otherSqlId,
            targetOrder, sourceOrder, _logger, _logContext, token);
    }
    
    private bool IsNull(object value) => value == null || value is DBNull;

    /// <summary>
    /// Long and double are converted and anything else is unboxed as decimal, which throws
    /// InvalidCastException for other boxed types such as int; null and DBNull give null.
    /// </summary>
    private decimal? ReadValue(object value)
    {
        if (IsNull(value)) return null;
        
        return value.GetType().Equals(typeof(long)) ? (decimal)(long)value 
            : value.GetType().Equals(typeof(double)) ? Convert.ToDecimal(value)
            : (decimal)value;
    }

    public readonly struct UniqueColumn
    {
        public UniqueColumn(string name, decimal precision)
        {
            Name = name;
            Precision = precision;
        }
        
        public string Name { get; }
        public decimal Precision { get; }

        /// <summary>
        /// Zero precision means exact match, and the implicit string conversion produces such a
        /// column, so a bare column name can be passed to the constructor.
        /// </summary>
        public bool IsStandard => Precision == decimal.Zero;

        /// <summary>
        /// This form, e.g. Amount[0.01], is what the debug log shows through string.Join.
        /// </summary>
        public override string ToString() => $"{Name}[{Precision}]";

        public static implicit operator UniqueColumn(string name) => new(name, decimal.Zero);
    }
    
    /// <summary>
    /// Used by Distinct in MergeTableDuplicatesAsync; Equals walks the left row's keys, so both
    /// rows must carry the same keys, as rows from one query do.
    /// </summary>
    private class RowsComparer : IEqualityComparer<IDictionary<string, object>>
    {
        public bool Equals(IDictionary<string, object> l, IDictionary<string, object> r)
        {
            return l.Keys.All(k => l[k] == r[k]);
        }

        public int GetHashCode(IDictionary<string, object> obj)
        {
            // The hash is order-dependent, seeded with 19 and multiplied by 31 per value; null
            // hashes as 0, and overflow wraps in the default unchecked context.
            return obj.Values.Aggregate(19, (acc, v) => acc * 31 + (v ?? 0).GetHashCode());
        }
    }
}
