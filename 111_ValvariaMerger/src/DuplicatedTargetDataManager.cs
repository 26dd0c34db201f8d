/*
 * Copies rows of a non-temporary target project into a temporary project, so the temporary
 * databases hold the target data that collides with, or is referenced by, rows already there.
 * CopyTargetProjectAsync opens wrappers for both projects and runs three steps in order: whole
 * singleton tables, then target rows matching any temporary row whose order is above zero, then
 * target rows whose foreign keys point at rows already copied. Every row this class copies gets
 * order 0 and modified 0, which is how the later steps and the duplicate check tell target data
 * apart. The second step buffers per-row SELECTs in the counter and bulkSelectSql fields and runs
 * them as UNION ALL batches, so one instance must not run two copies at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

namespace Valvaria.Merger
{
    internal class DuplicatedTargetDataManager
    {
        /// <summary>
        /// Number of buffered SELECTs after which the next one is added and the whole batch runs,
        /// so a batch holds up to 401 statements.
        /// </summary>
        private const int maxSelectStatementsInBatchSql = 400;
        private readonly RelevantTableModelWrapper _relevantTables;
        private readonly TemporaryDatabaseModel _temporaryDBModel;
        private readonly MergerConfiguration _configuration;
        private readonly Logging.Logger _logger;
        /// <summary>
        /// Count of SELECTs currently held in bulkSelectSql; both are reset when a batch runs and
        /// after each table.
        /// </summary>
        private int counter;

        private StringBuilder bulkSelectSql = new StringBuilder();
        
        public DuplicatedTargetDataManager(TemporaryDatabaseModel temporaryDBModel, RelevantTableModelWrapper relevantTables, MergerConfiguration configuration)
        {
            _relevantTables = relevantTables;
            _temporaryDBModel = temporaryDBModel;
            _configuration = configuration;
            _logger = Logging.Logger.Get<DuplicatedTargetDataManager>(configuration.LogContext);
        }

        public async Task CopyTargetProjectAsync(IValvariaProject targetProject, IValvariaProject temporaryProject, CancellationToken token)
        {
            if (targetProject.IsTemporary)
            {
                throw new ArgumentException("Target project could not be temporary", nameof(targetProject));
            }

            if (!temporaryProject.IsTemporary)
            {
                throw new ArgumentException("Data could not be copied to not temporary project", nameof(temporaryProject));
            }

            // Both wrappers stay open through all three steps, which read and write through the
            // Handler and Connection of their database wrappers.
            using (var targetProjectWrapper = await ProjectWrapper.CreateAsync(targetProject, token))
            using (var temporaryProjectWrapper = await ProjectWrapper.CreateAsync(temporaryProject, token, targetProject))
            {
                // Order matters: the referencing step reads the temporary rows with order 0, which
                // exist only after the first two steps have inserted them.
                await CopySingletonTablesAsync(targetProjectWrapper, temporaryProjectWrapper, token);
                await CopyTablesAsync(targetProjectWrapper, temporaryProjectWrapper, token);
                await CopyReferencingDataAsync(targetProjectWrapper, temporaryProjectWrapper, token);
            }
        }

        private async Task CopySingletonTablesAsync(ProjectWrapper targetProject, ProjectWrapper temporaryProject, CancellationToken token)
        {
            await CopySingletonTablesAsync(targetProject.MetaDatabase, temporaryProject.MetaDatabase, token);
            await CopySingletonTablesAsync(targetProject.UserDatabase, temporaryProject.UserDatabase, token);
        }

        /// <summary>
        /// Singleton tables are copied whole, without conditions, from the target database into the
        /// temporary one.
        /// </summary>
        private async Task CopySingletonTablesAsync(DatabaseWrapper targetDatabase, DatabaseWrapper temporaryDatabase, CancellationToken token)
        {
            var tables = ReferencesProvider.GetSingletonTables(targetDatabase.Model);
            foreach (var table in tables)
            {
                PrepareSelectCommand(table, out var columns, out var selectCommand);
                await CopyDataAsync(table, targetDatabase, temporaryDatabase, token, columns, selectCommand);
            }
        }

        private async Task CopyTablesAsync(ProjectWrapper targetProject, ProjectWrapper temporaryProject, CancellationToken token)
        {
            await CopyTablesAsync(targetProject.MetaDatabase, temporaryProject.MetaDatabase, token);
            await CopyTablesAsync(targetProject.UserDatabase, temporaryProject.UserDatabase, token);
        }
        
        private async Task CopyTablesAsync(DatabaseWrapper targetDatabase, DatabaseWrapper temporaryDatabase, CancellationToken token)
        {
            // Non-singleton tables are visited in name order; only temporary rows with order above
            // zero are looked up, which excludes the order-0 rows this class inserts.
            var tables = targetDatabase.Model.Tables.Except(ReferencesProvider.GetSingletonTables(targetDatabase.Model))
                                             .ToList().OrderBy(s => s.Name);

            var targetDatabaseType = targetDatabase.Handler.Address.Type;

            foreach (var table in tables)
            {
                //select data from temporary project and check condition by queary against target project
                var selectCommand = $"SELECT * FROM {table.Name} WHERE {_temporaryDBModel.OrderColumn} > 0";
                // Unique-index conditions carry no values of their own; their placeholders can
                // only be filled from the parameters of the other conditions, and the primary-key
                // condition below carries the whole row.
                var primaryKeysConditions = ReferencesProvider.GetUniqueIndexes(table, false).Select(i =>
                    new CommandWrapper(string.Join(" AND ", i.Columns.Select(CommandGenerator.GetColumnCompare))));
                var primaryKeyCompareColumns =
                    table.PrimaryKey.Columns.Select(CommandGenerator.GetColumnCompare);
                PrepareSelectCommand(table, out var columns, out var selectSql);
                using (var reader =
                    await temporaryDatabase.Handler.ExecuteReaderAsync(temporaryDatabase.Connection,
                        selectCommand, token: token))
                {
                    var readerColumns = reader.GetAllColumns();
                    while (await reader.ReadAsync(token))
                    {
                        var row = reader.ToDictionary(readerColumns);
                        // Per row, the conditions are the non-null custom strategy conditions, the
                        // unique-index conditions and the primary-key condition; CopyDataAsync
                        // joins them with OR, so a target row matching any of them is selected.
                        var conditions = _configuration.Options.CustomMergeStrategies
                            .Select(s => s.GetDuplicatesQueryCondition(table, row, targetDatabaseType))
                            .Where(c => c != null)
                            .Concat(primaryKeysConditions)
                            .Concat(new[]
                                {new CommandWrapper(string.Join(" AND ", primaryKeyCompareColumns), row)}).ToList();
                        // Source and destination are swapped here: rows are selected from the
                        // target project and inserted into the temporary one, and executeBatch
                        // true buffers the SELECT until the batch is full.
                        await CopyDataAsync(table, targetDatabase, temporaryDatabase, token, columns, selectSql, conditions, true);
                    }
                    // Whatever is still buffered for this table runs as one unbatched query, since
                    // its values are already inlined.
                    if (bulkSelectSql.ToString() != string.Empty)
                    {
                        var bulkSelectSqlTrimmedFromLastUnion = RemoveLastUnionFromQuery(bulkSelectSql.ToString());

                        await CopyDataAsync(table, targetDatabase, temporaryDatabase, token, columns, bulkSelectSqlTrimmedFromLastUnion);
                    }

                    //reseting counter and clear buffer
                    counter = 0;
                    bulkSelectSql = new StringBuilder();
                }
            }
        }

        /// <summary>
        /// Strips one trailing UNION ALL and any whitespace after it, ignoring case; for "SELECT
        /// a\nUNION ALL\n" the result is "SELECT a\n".
        /// </summary>
        internal string RemoveLastUnionFromQuery(string sql)
        {
            return System.Text.RegularExpressions.Regex.Replace(sql, @"UNION\s+ALL\s*$", "",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        private async Task CopyReferencingDataAsync(ProjectWrapper targetProject, ProjectWrapper temporaryProject, CancellationToken token)
        {
            // Here the source side is the target project and the destination is the temporary
            // project.
            var sourceDatabases = new [] { targetProject.MetaDatabase, targetProject.UserDatabase };
            var targetDatabases = new [] { temporaryProject.MetaDatabase, temporaryProject.UserDatabase };
            // The second pass also follows references from the rows the first pass inserted, since
            // those carry order 0 as well.
            await CopyReferencingDataAsync(sourceDatabases, targetDatabases, token);
            await CopyReferencingDataAsync(sourceDatabases, targetDatabases, token);
        }

        private async Task CopyReferencingDataAsync(IReadOnlyList<DatabaseWrapper> sourceDatabases, IReadOnlyList<DatabaseWrapper> targetDatabases, CancellationToken token)
        {
            foreach (var database in sourceDatabases)
            {
                // Databases are paired by model name; Single throws if none, or several, of the
                // temporary databases share the name.
                var targetDatabase = targetDatabases.Single(d => d.Model.Name.Equals(database.Model.Name));
                var tables = DatabaseHelpers.GetTableNamesInWriteOrder(database.Model).Except(ReferencesProvider.GetSingletonTables(database.Model).Select(t => t.Name));
                foreach (var tableName in tables)
                {
                    var table = database.Model[tableName];
                    var referencingKeys = ReferencesProvider.GetReferencingForeignKeys(table, sourceDatabases);
                    if (referencingKeys.Any())
                    {
                        // Requires a single-column primary key, since Single throws otherwise;
                        // order 0 selects the rows already copied from the target project.
                        var selectCommand = $"SELECT {table.PrimaryKey.Columns.Single().Name} FROM {table.Name} WHERE {_temporaryDBModel.OrderColumn}=0";
                        using var reader = await targetDatabase.Handler.ExecuteReaderAsync(targetDatabase.Connection, selectCommand, token: token);
                        var readerColumns = reader.GetAllColumns();
                        while (await reader.ReadAsync(token))
                        {
                            var primaryKey = reader.ToDictionary(readerColumns);
                            foreach (var reference in referencingKeys)
                            {
                                PrepareSelectCommand(reference.Model.Table, out var columns, out var referenceSelectCommand);
                                var source = reference.Database;
                                var target = targetDatabases.Single(d => d.Model.Name.Equals(source.Model.Name));
                                // Matches referencing rows whose foreign-key column equals this
                                // key; CopyDataAsync inlines the key's value into the SQL.
                                var condition = new CommandWrapper(reference.Model.Column.Name + "=@" + primaryKey.Keys.Single(), primaryKey);
                                await CopyDataAsync(reference.Model.Table, source, target, token, columns, referenceSelectCommand, new[] {condition});
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Appends the OR-joined conditions to selectCommand, inlines every parameter as a literal,
        /// then either runs the query or, with executeBatch, buffers it for a UNION ALL batch.
        /// </summary>
        private async Task CopyDataAsync(TableModel table, DatabaseWrapper source, DatabaseWrapper target, CancellationToken token,
            List<string> columns, string selectCommand, IReadOnlyList<CommandWrapper> conditions = null, bool executeBatch = false)
        {
            var parameters = new Dictionary<string, object>();
            if (conditions != null && conditions.Count > 0)
            {
                selectCommand += " WHERE " + string.Join(" OR ", conditions.Select(c => "(" + c.Sql + ")"));
                // Parameters of all conditions are merged into one dictionary; for a repeated
                // name, the value from the later condition wins.
                foreach (var parameter in conditions.Where(c => c.Parameters != null).SelectMany(c => c.Parameters))
                {
                    parameters[parameter.Key] = parameter.Value;
                }
                
                
                foreach (var parameter in parameters.OrderByDescending(p => p.Key.Length))
                {
                    var parameterName = "@" + parameter.Key;
                    // Values are inlined as quoted strings with single quotes doubled, so the
                    // finished SQL can be batched without parameters; a null becomes NULL.
                    var parameterValue = ToSqlLiteral(parameter.Value);
                    // Longer names are replaced first, so a shorter name sharing the prefix, for
                    // example @Id inside @IdParent, does not hit them.
                    selectCommand = selectCommand.Replace(parameterName, parameterValue);
                }
            }

            if (executeBatch)
            {
                // Below the limit the SELECT is only buffered and nothing is inserted; at the
                // limit it is appended too and the batch runs, so with 400 the 401st call runs 401
                // statements and resets counter to 0.
                if (counter < maxSelectStatementsInBatchSql)
                {
                    bulkSelectSql.AppendLine(selectCommand);
                    bulkSelectSql.AppendLine("UNION ALL");
                    counter++;

                    return;
                }
                else
                {
                    counter = 0;

                    bulkSelectSql.AppendLine(selectCommand);
                    bulkSelectSql.AppendLine("UNION ALL");
                    var bulkSelectSqlTrimmedFromLastUnion = RemoveLastUnionFromQuery(bulkSelectSql.ToString());
                    bulkSelectSql = new StringBuilder();
                    await InsertDataIfMatched(table, source, target, columns, parameters, bulkSelectSqlTrimmedFromLastUnion, token, executeBatch);
                }
            }
            else
            {
                await InsertDataIfMatched(table, source, target, columns, parameters, selectCommand, token, executeBatch);
            }
        }

        /// <summary>
        /// Runs sqlString against source and inserts each returned row into target, unless target
        /// already holds an order-0 row with the same primary key.
        /// </summary>
        private async Task InsertDataIfMatched(TableModel table, DatabaseWrapper source, DatabaseWrapper target, 
            List<string> columns, Dictionary<string, object> parameters, string sqlString, CancellationToken token, bool executeBatch = false)
        {
            if (executeBatch)
            {
                // Batched SQL already has its values inlined, so the parameters are dropped before
                // the query runs.
                parameters?.Clear();
            }

            using (var reader = await source.Handler.ExecuteReaderAsync(source.Connection, sqlString, parameters, token))
            {
                var readerColumns = reader.GetAllColumns();

                _logger.Debug(ValvaRiaMergerTranslations.DuplicatedTargetCopyingTableFromyLog, table.Name, source.Handler.Address.ShortName);
                while (await reader.ReadAsync(token))
                {
                    // Insert parameters are named after the columns, so each row dictionary needs
                    // a key for every column; the list from PrepareSelectCommand matches the
                    // SELECT it builds.
                    var insertCommand = $"INSERT INTO {table.Name} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", columns.Select(c => "@" + c))})";
                    var primaryKeyCompare = string.Join(" AND ", table.PrimaryKey.Columns.Select(c => c.Name + "=@" + c.Name));
                    var primaryKeyCompareCommand = $"SELECT COUNT(*) FROM {table.Name} WHERE {_temporaryDBModel.OrderColumn}=0 AND {primaryKeyCompare}";
                    var row = reader.ToDictionary(readerColumns);
                    if ((await target.Handler.QueryAsync<int>(target.Connection, primaryKeyCompareCommand, row, token)).Single() > 0)
                    {
                        //prevent error original data sample_temp.dbf does not contain original target project ids 
                        //when sample.dbf already merged twice and "existing" is true
                        continue;
                    }
                    await target.Handler.ExecuteAsync(target.Connection, insertCommand, row, token);
                }
            }
        }

        /// <summary>
        /// Turns a value into SQL text: null as NULL, a DateTime as quoted invariant text with
        /// milliseconds, and anything else as quoted invariant text with single quotes doubled, so
        /// it's becomes 'it''s'.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            switch (value)
            {
                case null:
                    return "NULL";
                case DateTime dateTime:
                    return $"'{dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)}'";
                default:
                    return $"'{Convert.ToString(value, CultureInfo.InvariantCulture)?.Replace("'", "''")}'";
            }
        }

        /// <summary>
        /// Builds the column list and SELECT for copying into the temporary database: the table's
        /// relevant columns plus the order and modified columns, both set to the constant 0;
        /// relevant columns Id,Name give SELECT Id,Name,0 as &lt;order column&gt;,0 as &lt;modified
        /// column&gt; FROM T.
        /// </summary>
        private void PrepareSelectCommand(TableModel table, out List<string> columns, out string selectCommand)
        {
            columns = _relevantTables[table.Name].ColumnNames.ToList();
            string columnsSql = string.Join(",", columns);
            columnsSql += $",0 as {_temporaryDBModel.OrderColumn}";
            columnsSql += $",{0} as {_temporaryDBModel.ModifiedColum}";
            columns = columns.Concat(new[] { _temporaryDBModel.OrderColumn, _temporaryDBModel.ModifiedColum }).ToList();
            selectCommand = "SELECT " + columnsSql + " FROM " + table.Name;
        }
    }
}
