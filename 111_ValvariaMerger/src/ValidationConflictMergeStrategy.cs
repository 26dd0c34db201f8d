/*
 * Resolves the configured merge conflicts in the temporary project's user database by running SQL
 * updates and deletes. RemoveDuplicatesAsync must run first, because it stores the temporary
 * database model, command generator, configuration and logger that every later step reads.
 * MergeConflictsAsync then handles each conflict in turn and sends it to the table resolver or the
 * singleton resolver, depending on whether the table is a singleton. For table conflicts, the
 * non-selected manual rows are deleted or flagged, with children cascaded, and automatic rows get
 * a fresh primary key with their children repointed. GetDuplicatesQueryCondition separately builds
 * an OR condition over the unique columns of validators that reported errors.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.ProjectValidationSolving;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;
using ModificationType = Valvaria.Project.Model.ModificationType;

namespace Valvaria.Merger
{
    public class ValidationConflictMergeStrategy : IMergeStrategy
    {
        /// <summary>
        /// Set by RemoveDuplicatesAsync. It supplies the order and modified column names used in
        /// all hand-built SQL here, so the private builders depend on that call having run.
        /// </summary>
        private TemporaryDatabaseModel _temporaryDBModel;
        private CommandGenerator _commandGenerator;
        private MergerConfiguration _configuration;
        private LogContext _logContext;
        private Logger _logger;
        private IList<IConflict> _mergeConflicts;
        private readonly IValidationSolverManager _solverManager;
        private readonly IReadOnlyDictionary<string, IEnumerable<ValidationTableModel>> _validatorTables;
        public double StrategiesProgressContibution => 1;

        public ValidationConflictMergeStrategy(IValidationSolverManager solverManager, IEnumerable<IValidator> validators)
        {
            _solverManager = solverManager;
            // Keyed by the validator's runtime type name, and validators without a table model are
            // skipped. ToDictionary throws if two remaining validators share a type name.
            _validatorTables = validators.Where(v => v.ValidationTableModel != null).ToDictionary(v => v.GetType().Name, v => v.ValidationTableModel);
        }

        /// <summary>
        /// Recomputed on each access. Table models with the same name from different validators are
        /// combined through ValidationTableModel.Concat, so each table name appears once.
        /// </summary>
        public IReadOnlyList<RelevantTableModel> RelevantTables => _validatorTables
        .SelectMany(v => v.Value ?? Array.Empty<ValidationTableModel>())
        .GroupBy(t => t.Name)
        .Select(g => ValidationTableModel.Concat(g))
        .Select(t => new RelevantTableModel(t.Name, t.Columns.Keys)).ToList();

        public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject,
            TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
        {
            _temporaryDBModel = temporaryDBModel;
            _commandGenerator = new CommandGenerator(temporaryDBModel);
            _configuration = configuration;
            _mergeConflicts = configuration.Options.MergeConflicts;
            _logContext = configuration.LogContext;
            _logger = Logger.Get<ValidationConflictMergeStrategy>(configuration.LogContext);
            _logger.Info(ValvaRiaMergerTranslations.ValidationConflictMergeStrategyLog,
                nameof(ValidationConflictMergeStrategy));
            _logger.Debug(ValvaRiaMergerTranslations.ValidationConflictMergeStrategyDetailsLog, 
                nameof(ValidationConflictMergeStrategy), _mergeConflicts.Select(c => c.TableName));

            // Only the user database of the temporary project is processed.
            await MergeConflictsAsync(temporaryProject.UserDatabase, token);
        }

        public CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
        {
            // Error keys are matched against the validator type names used as keys in
            // _validatorTables. A null or empty error set means there is nothing to check, so no
            // condition is returned.
            HashSet<string> reportedValidators =_solverManager.GetValidationErrors()?.Keys.ToHashSet();

            if (reportedValidators == null || reportedValidators.Count < 1)
            {
                return null;
            }

            var validatorTables = _validatorTables.Where(t => reportedValidators.Contains(t.Key)).SelectMany(t => t.Value)
                .Where(t => t.Name == table.Name).ToList();

            if (validatorTables == null || validatorTables.Count() < 1)
            {
                return null;
            }

            // Each unique column becomes one column comparison, and the comparisons are joined
            // with OR. A row therefore matches when any single unique column matches.
            IEnumerable<ValidationColumnModel> uniqueValidationColumns = ValidationTableModel.Concat(validatorTables).Columns.Values.Where(c => c.IsUnique);
            
            return new CommandWrapper(string.Join(" OR ", uniqueValidationColumns
                .Select(c => CommandGenerator.GetColumnCompare(table[c.Name]))), null);
        }

        public async Task MergeConflictsAsync(DatabaseWrapper database, CancellationToken token)
        {
            // Computed once per call, so every conflict in the loop is checked against the same
            // singleton set.
            ImmutableHashSet<string> singletonTables = ReferencesProvider.GetSingletonTables(database.Model).Select(t => t.Name)
                .ToImmutableHashSet();

            // Conflicts are resolved one after another, each awaited before the next, on the same
            // connection. An earlier resolution may therefore change rows that a later one reads.
            foreach (IConflict conflict in _configuration.Options.MergeConflicts)
            {
                TableModel tableModel = database.Model[conflict.TableName];
                var columns = string.Join(", ", conflict.Columns);
                _logger.Debug("Resolving duplicates for Table: " + tableModel.Name + " columns: " + columns);

                await ResolveConflictAsync(database, tableModel, singletonTables, conflict, token);
            }
        }

        private async Task ResolveConflictAsync(DatabaseWrapper database, TableModel tableModel, ImmutableHashSet<string> singletonTables, IConflict conflict, CancellationToken token)
        {
            // The conflict type must agree with the kind of table. A TableConflict on a singleton
            // table, or a SingletonTableConflict on an ordinary table, reaches the warning branch
            // and changes nothing.
            if (conflict is TableConflict tableConflict && !singletonTables.Contains(tableModel.Name))
            {
                await ResolveTableConflictAsync(database, tableModel, tableConflict, token);
            }
            else if (conflict is SingletonTableConflict singletonTableConflict && singletonTables.Contains(tableModel.Name))
            {
                await ResolveSingletonTableConflictAsync(database, tableModel, singletonTableConflict, token);
            }
            else
            {
                // With no index set, -1 is used, and ElementAtOrDefault returns null for it and
                // for any out-of-range index. The log then shows an empty identifier.
                string conflictIdentifier = conflict.Items.ElementAtOrDefault(conflict.SelectedItemIndex ?? -1)?.Identifier ?? String.Empty;
                _logger.Warn(ValvaRiaMergerTranslations.ValidationConflictMergeStrategyConflictResolveFailedLog, conflictIdentifier, conflict.TableName);
            }
        }

        private async Task ResolveSingletonTableConflictAsync(DatabaseWrapper database, TableModel tableModel, SingletonTableConflict singletonTableConflict, CancellationToken token)
        {
            IEnumerable<string> columns = singletonTableConflict.Columns;
            // A missing or out-of-range selection leaves this singleton conflict unresolved, and
            // nothing is logged.
            SingletonTableConflictItem selectedItem = singletonTableConflict.SpecificItems.ElementAtOrDefault(singletonTableConflict.SelectedItemIndex ?? -1);
            if (selectedItem == null)
            {
                return;
            }

            int targetOrder = selectedItem.TargetOrder;
            // The command copies the conflicting columns from the row with the selected target
            // order onto every row of the table, since its UPDATE has no WHERE clause.
            CommandWrapper updateCommand = GetSingletonTableUpdateCommand(tableModel, columns, targetOrder);

            await database.Handler.ExecuteAsync(
               database.Connection,
               updateCommand.Sql,
               updateCommand.Parameters,
               token);
        }

        private async Task ResolveTableConflictAsync(DatabaseWrapper database, TableModel tableModel, TableConflict conflict, CancellationToken token)
        {
            TableConflictItem selectedItem = GetSelectedTableConflictItem(conflict);
            if (selectedItem == null)
            {
                return;
            }
            // Every item other than the selected one is processed. Manual items are removed;
            // automatic items are re-keyed.
            IEnumerable<TableConflictItem> removeItems = conflict.SpecificItems.Except(new[] { selectedItem });
            bool hasDeletionPrimaryKeyDuplicates = removeItems.Count(i => i.Id == selectedItem.Id && i.ResolutionType == ResolutionType.Manual) > 0;
            // Items are processed one at a time on the shared connection; each one targets its own id and target order.
            foreach (TableConflictItem item in removeItems)
            {
                await ProcessTableConflictItemAsync(database, tableModel, item, selectedItem, token);
            }

            if (hasDeletionPrimaryKeyDuplicates)
            {
                // The constraint carries the selected item's id and target order, so only the kept
                // row is marked.
                ConstraintWrapper constraint = GetConflictConstraintWrapper(tableModel, selectedItem);

                CommandWrapper command =
                    _commandGenerator.GetUpdateIsModifiedCommand(constraint, ModificationType.Modified);

                await database.Handler.ExecuteAsync(
                    database.Connection,
                    command.Sql,
                    command.Parameters,
                    token);
            }
        }

        /// <summary>
        /// Picks the item to keep, in this order: the explicit SelectedItemIndex; otherwise the
        /// single non-automatic item; otherwise, when there are no non-automatic items, the first
        /// automatic one. With two or more non-automatic items and no index it returns null and the
        /// conflict is skipped. Examples: [Automatic, Manual, Manual] gives null; [Automatic,
        /// Automatic] gives the first.
        /// </summary>
        private TableConflictItem GetSelectedTableConflictItem(TableConflict conflict)
        {
            if (conflict?.SpecificItems == null)
            {
                return null;
            }

            TableConflictItem selectedItem =
                conflict.SpecificItems.ElementAtOrDefault(conflict.SelectedItemIndex ?? -1);

            if (selectedItem != null)
            {
                return selectedItem;
            }

            IEnumerable<TableConflictItem> manualItems = conflict
                .SpecificItems.Where(i => i.ResolutionType != ResolutionType.Automatic);
            int manualItemsCount = manualItems.Count();
            if (manualItemsCount == 1)
            {
                return manualItems.FirstOrDefault();
            }
            return manualItemsCount == 0
                ? conflict.SpecificItems.FirstOrDefault(i => i.ResolutionType == ResolutionType.Automatic)
                : null;
        }

        private async Task ProcessTableConflictItemAsync(DatabaseWrapper database, TableModel tableModel, TableConflictItem item, TableConflictItem selectedItem, CancellationToken token)
        {
            switch (item.ResolutionType)
            {
                case ResolutionType.Manual:
                    // Hard delete when the configuration allows deletion, or when the item shares
                    // the kept row's primary key value. Otherwise the row is only flagged as
                    // deleted.
                    bool isDelete = _configuration.IsDeleteAvailable || item.Id == selectedItem.Id;
                    await RemoveTableConflictItemAsync(database, tableModel, item, isDelete, token);
                    break;
                case ResolutionType.Automatic:
                    // Automatic items keep their row but take a new Guid as primary key, and only
                    // at this item's target order.
                    Guid replacementId = Guid.NewGuid();
                    CommandWrapper command = GetForeignKeyReplaceCommand(tableModel, replacementId, item.Id, item.TargetOrder);

                    await database.Handler.ExecuteAsync(
                        database.Connection,
                        command.Sql,
                        command.Parameters,
                        token);

                    // Children are matched by the old id and the same target order. References
                    // coming from other target orders keep pointing at the old id.
                    await UpdateRowChildrenReferenceAsync(
                        tableModel,
                        database,
                        replacementId,
                        item.Id,
                        item.TargetOrder,
                        token);
                    break;
            }
        }

        private async Task RemoveTableConflictItemAsync(DatabaseWrapper database, TableModel tableModel, TableConflictItem item, bool isDelete, CancellationToken token)
        {
            ConstraintWrapper constraint = GetConflictConstraintWrapper(tableModel, item);
            // Restricts the delete or flag to rows with exactly this item's target order. Rows
            // from other orders that share the id stay untouched.
            var comparison = new CommandGenerator.TargetOrderComparisonData(item.TargetOrder, ComparisonType.Equal);

            CommandWrapper command =
                isDelete
                    ? _commandGenerator.GetDeleteRowsCommand(constraint, comparison)
                    : _commandGenerator.GetSetRowsAsDeletedCommand(constraint, comparison);

            await database.Handler.ExecuteAsync(
                database.Connection,
                command.Sql,
                command.Parameters,
                token);

            // The same constraint and isDelete flag are passed on, so child rows are handled in
            // the same mode as the parent row.
            await QueryHelper.CascadeRowChildrenAsync(tableModel, database, _commandGenerator, constraint, isDelete, token);
        }

        /// <summary>
        /// Identifies a row by the first primary-key column plus the order column. For a composite
        /// key, only the first column is used.
        /// </summary>
        private ConstraintWrapper GetConflictConstraintWrapper(TableModel tableModel, TableConflictItem item)
        {
            PrimaryKeyModel primaryKey = tableModel.PrimaryKey;
            // First() throws if the table has no primary-key columns.
            string idColumnName = primaryKey.Columns.First().Name;
            string orderColumnName = _temporaryDBModel.OrderColumn;

            var propertyValues = new Dictionary<string, object>
            {
                [idColumnName] = item.Id,
                [orderColumnName] =item.TargetOrder
            };

            return new ConstraintWrapper(primaryKey, propertyValues);
        }

        private CommandWrapper GetSingletonTableUpdateCommand(TableModel tableModel, IEnumerable<string> columns,
            int targetOrder)
        {
            IEnumerable<ColumnModel> columnModels = tableModel.Columns.Where(c => columns.Contains(c.Name));

            // Example: columns A and B with target order 2 produce "UPDATE T SET A = (SELECT A
            // FROM T WHERE <order> = @<order>), B = (...)" with the parameter set to 2. Each
            // subquery must yield at most one row for that order.
            Func<string, string> getColumnCondition =
                (string c) => $"{c} = (SELECT {c} FROM {tableModel.Name} WHERE {_temporaryDBModel.OrderColumn} = @{_temporaryDBModel.OrderColumn})";

            string conditionSql = string.Join(", ",
                columnModels.Select(c => getColumnCondition(c.Name)));

            string sql = $"UPDATE {tableModel.Name} SET {conditionSql}";

            // The parameter name equals the order column name, matching the @ placeholder built
            // above.
            var parameters = new Dictionary<string, object> { [_temporaryDBModel.OrderColumn] = targetOrder };

            return new CommandWrapper(sql, parameters);
        }

        private async Task UpdateRowChildrenReferenceAsync(TableModel tableModel, DatabaseWrapper database, Guid replacementId, Guid currentId, int targetOrder, CancellationToken token)
        {
            // Referencing foreign keys are looked up only within this database. Each command runs
            // on the connection of the database that owns the key.
            IEnumerable<ForeignKeyWrapper> foreignKeys = ReferencesProvider.GetReferencingForeignKeys(tableModel, new[] { database });
            foreach (ForeignKeyWrapper fkWrapper in foreignKeys)
            {
                CommandWrapper command = GetForeignKeyUpdateCommand(fkWrapper.Model, replacementId, currentId, targetOrder);

                await fkWrapper.Database.Handler.ExecuteAsync(
                    fkWrapper.Database.Connection,
                    command.Sql,
                    command.Parameters,
                    token);
            }
        }

        private CommandWrapper GetForeignKeyUpdateCommand(ForeignKeyModel foreignKey, Guid replacementId, Guid currentId, int targetOrder)
        {
            // Both the old id and the order column are matched, so children from other merge
            // sources keep their reference.
            string condition =
                $"{foreignKey.Column.Name}=@currentId AND {_temporaryDBModel.OrderColumn}=@{_temporaryDBModel.OrderColumn}";

            string sql =
                $"UPDATE {foreignKey.Table.Name} SET {foreignKey.Column.Name}=@replacementId WHERE {condition}";

            var parameters = new Dictionary<string, object>
            {
                ["replacementId"] = replacementId,
                ["currentId"] = currentId,
                [_temporaryDBModel.OrderColumn] = targetOrder
            };

            return new CommandWrapper(sql, parameters);
        }

        private CommandWrapper GetForeignKeyReplaceCommand(TableModel tableModel, Guid replacementId, Guid currentId, int targetOrder)
        {
            string primaryKeyField = tableModel.PrimaryKey.Columns.First().Name;
            const string replacementIdName = "replacementId";
            const string currentIdName = "currentId";

            // Besides swapping the key, the command sets the modified column to Modified, marking
            // the re-keyed row as changed.
            string sql = $"UPDATE {tableModel.Name} " +
                         $"SET {primaryKeyField}=@{replacementIdName}," +
                         $" {_temporaryDBModel.ModifiedColum}=@{_temporaryDBModel.ModifiedColum} " +
                         $"WHERE {primaryKeyField}=@{currentIdName} AND {_temporaryDBModel.OrderColumn}=@{_temporaryDBModel.OrderColumn}";

            var parameters = new Dictionary<string, object>
            {
                [replacementIdName] = replacementId,
                [currentIdName] = currentId,
                [_temporaryDBModel.OrderColumn] = targetOrder,
                [_temporaryDBModel.ModifiedColum] = ModificationType.Modified
            };

            return new CommandWrapper(sql, parameters);
        }
    }
}
