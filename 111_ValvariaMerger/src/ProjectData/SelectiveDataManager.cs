/*
 * Copies a selected subset of a source project's data into a temporary project in two phases that
 * share one SelectiveDataManagerContext. The first phase asks the selective provider which segment
 * and node inspections are selected, and which asset rows go with them. It inserts those rows one
 * by one, then follows foreign keys breadth first to copy dependent rows, recording every table it
 * handles. The second phase bulk copies the remaining non-empty tables of the meta and user
 * databases, skipping the recorded tables. Copied rows get the given order number and a modified
 * value of 0 in the temporary database's extra columns.
 */
using TORLATIX.ValvaRia.Template;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System;

using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;

using System.Linq;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Project.Connection;
using System.Data.Common;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger.ProjectData;

internal class SelectiveDataManager
{
    private readonly RelevantTableModelWrapper _relevantTables;
    private readonly TemporaryDatabaseModel _temporaryDBModel;
    private readonly Logger _logger;
    private readonly LogContext _logContext;

    /// <summary>
    /// Answers which inspection, asset and related-table ids are selected; it is the
    /// SelectiveProvider built in Create over the conditional query builders.
    /// </summary>
    private ISelectiveProvider _selectiveHandler;

    private SelectiveDataManager(
        TemporaryDatabaseModel temporaryDBModel,
        RelevantTableModelWrapper relevantTables,
        SelectiveProvider selectiveHandler,
        LogContext logContext)
    {
        _relevantTables = relevantTables;
        _temporaryDBModel = temporaryDBModel;
        _logContext = logContext;
        _logger = Logger.Get<SelectiveDataManager>(logContext);
        _selectiveHandler = selectiveHandler;
    }

    /// <summary>
    /// Returns null when conditionalQueryBuilders is null or empty, so callers get a manager only
    /// when at least one selection condition exists and must check for null.
    /// </summary>
    public static SelectiveDataManager Create(
        TemporaryDatabaseModel temporaryDBModel,
        RelevantTableModelWrapper relevantTables,
        IDictionary<string, IDictionary<string, MergerQueryBuilder>> conditionalQueryBuilders,
        LogContext logContext)

        => conditionalQueryBuilders is { Count: > 0 }
            ? new SelectiveDataManager(
                temporaryDBModel,
                relevantTables,
                new SelectiveProvider(conditionalQueryBuilders),
                logContext)
            : null;

    /// <summary>
    /// Copyes a most significant information from a source project to the temporary project.
    /// </summary>
    /// <param name="bulkCopy">Strategy that will be used for copying data between systems.</param>
    /// <param name="sourceProject">The project which data will be copied from.</param>
    /// <param name="temporaryProject">The target project will contain new data.</param>
    /// <param name="token">Cancelation token</param>
    /// <param name="orderNumber">Number that represents a new valid order number for inspections.</param>
    /// <param name="copyRelevantColumnsOnly">Determines if we should copy only relevant columns.</param>
    /// <returns>An awaitable task</returns>
    public async Task CopyProjectAsync(IBulkCopy bulkCopy, IValvariaProject sourceProject, IValvariaProject temporaryProject, CancellationToken token, int? orderNumber = default, bool copyRelevantColumnsOnly = false)
    {
        // These two guards fix the direction: rows flow only from a non-temporary project into a
        // temporary one.
        if (sourceProject.IsTemporary)
        {
            throw new ArgumentException("Source project cannot be temporary", nameof(sourceProject));
        }

        if (!temporaryProject.IsTemporary)
        {
            throw new ArgumentException("Data could not be copied to not temporary project", nameof(temporaryProject));
        }

        using var sourceProjectWrapper = await ProjectWrapper.CreateAsync(sourceProject, token);
        using var temporaryProjectWrapper = await ProjectWrapper.CreateAsync(temporaryProject, token, temporaryProject);

        // Foreign keys are gathered from every table of the source user database, so the
        // related-table traversal follows the source schema.
        var managerContext = CreateContext(sourceProjectWrapper, orderNumber, copyRelevantColumnsOnly);

        // The inspection phase must run first: it fills InpsectionRelatedCopiedTables, which the
        // bulk phase reads to leave those tables out. Swapping the two calls would bulk copy those
        // tables in full.
        await CopyInspectionTablesAsync(sourceProjectWrapper.UserDatabase, temporaryProjectWrapper.UserDatabase, managerContext, token);
        await CopyTablesAsync(bulkCopy, sourceProjectWrapper, temporaryProjectWrapper, managerContext, token);
    }

    private SelectiveDataManagerContext CreateContext(ProjectWrapper sourceProjectWrapper, int? orderNumber, bool copyRelevantColumnsOnly)
    {
        return new SelectiveDataManagerContext
        {
            OrderNumber = orderNumber,
            CopyRelevantColumnsOnly = copyRelevantColumnsOnly,
            DatabaseName = sourceProjectWrapper.UserDatabase.Handler.Address.ShortName,
            DatabaseType = sourceProjectWrapper.UserDatabase.Handler.Address.Type,
            ForeignKeys = sourceProjectWrapper.UserDatabase.Model.Tables
                .Select(t => t.ForeignKeys)
                .SelectMany(f => f)
                .ToList()
        };
    }

    private async Task CopyInspectionTablesAsync(DatabaseWrapper database, DatabaseWrapper temporaryDatabase, SelectiveDataManagerContext managerContext, CancellationToken token)
    {
        // FirstOrDefault gives null when the source model lacks the table, and the overload then
        // throws ArgumentNullException, so both inspection tables must exist in the source model.
        var segmentInspectionTable = database.Model.Tables.FirstOrDefault(t => t.Name == TableNames.SEGMENT_INSPECTION);
        var nodeInspectionTable = database.Model.Tables.FirstOrDefault(t => t.Name == TableNames.NODE_INSPECTION);

        // Segment runs before node, and both add to the same exclusion set in the context.
        await CopyInspectionTablesAsync(segmentInspectionTable, database, temporaryDatabase, managerContext, token);
        await CopyInspectionTablesAsync(nodeInspectionTable, database, temporaryDatabase, managerContext, token);
    }

    private async Task CopyInspectionTablesAsync(
       TableModel inspectionTable,
       DatabaseWrapper database,
       DatabaseWrapper temporaryDatabase,
       SelectiveDataManagerContext managerContext,
       CancellationToken token)
    {
        if (inspectionTable == null)
        {
            throw new ArgumentNullException(nameof(inspectionTable));
        }

        if (inspectionTable.Name != TableNames.SEGMENT_INSPECTION &&
            inspectionTable.Name != TableNames.NODE_INSPECTION)
        {
            throw new ArgumentException(nameof(inspectionTable));
        }

        // Returns the selected inspection ids together with the asset ids used to copy the parent
        // table's rows.
        var (inspectionIds, assetIds) = await _selectiveHandler.GetInspectionAndAssetSelectedIdsAsync(inspectionTable, database, token);

        // With no selected inspections (null or empty), nothing is inserted here, but a fixed list
        // of segment or node tables is still marked as handled, so the bulk phase leaves them
        // empty in the temporary project.
        if (inspectionIds?.Any() != true)
        {
            FillCopiedInspectionRelatedTables(inspectionTable, managerContext);

            return;
        }

        // This is the segment or node table that the inspection table references, found through
        // its foreign keys.
        var parentTable = GetInspectionParenTable(inspectionTable);

        // Copy inspections
        await CopyTableAsync(database, temporaryDatabase, inspectionTable, managerContext, inspectionIds, token);
        // Asset rows are copied by primary key from assetIds.
        await CopyTableAsync(database, temporaryDatabase, parentTable, managerContext, assetIds, token);

        // Recording both names keeps the bulk phase from copying these tables a second time in
        // full.
        managerContext.InpsectionRelatedCopiedTables.Add(inspectionTable.Name);
        managerContext.InpsectionRelatedCopiedTables.Add(parentTable.Name);

        // Copy inspections related (copied) tables
        var relations = GetRelatedTablesToCopy(managerContext, inspectionTable, parentTable, inspectionIds, assetIds);
        await CopyRelatedTablesAsync(relations, database, temporaryDatabase, managerContext, token);
    }

    private IEnumerable<RelatedTableModel> GetRelatedTablesToCopy(
        SelectiveDataManagerContext managerContext,
        TableModel inspectionTable,
        TableModel parentTable,
        IEnumerable<Guid> inspectionIds,
        IEnumerable<Guid> assetIds)
    {
        // Each foreign key whose principal is the inspection table yields a relation made of the
        // dependent table, its foreign key column and the inspection ids to match in that column;
        // keys on the parent table get assetIds the same way.
        var inspectionRelatedTables = GetForeignKeysToProcess(managerContext, inspectionTable)
            .Select(f => new RelatedTableModel(f.Table, f.Column.Name, inspectionIds)).ToList();

        var assetRelatedTables = GetForeignKeysToProcess(managerContext, parentTable)
            .Select(f => new RelatedTableModel(f.Table, f.Column.Name, assetIds)).ToList();

        var relations = inspectionRelatedTables.Concat(assetRelatedTables);
        return relations;
    }

    private async Task CopyRelatedTablesAsync(
        IEnumerable<RelatedTableModel> relations,
        DatabaseWrapper database,
        DatabaseWrapper temporaryDatabase,
        SelectiveDataManagerContext managerContext,
        CancellationToken token)
    {
        // The queue gives a breadth-first walk; copiedIdsByTable remembers, per table name, which
        // ids have already been inserted, across all relations that reach that table.
        var relationQueue = new Queue<RelatedTableModel>(relations);
        var copiedIdsByTable = new Dictionary<string, HashSet<Guid>>();

        while (relationQueue.Count > 0)
        {
            var currentRelation = relationQueue.Dequeue();
            // An empty or null id set skips the insert, but on the first visit the table's
            // dependants are still queued with that set, and the table is still marked as handled
            // so the bulk copy excludes it.
            var tableIds = await _selectiveHandler.GetRelatedTableSelectedIdsAsync(currentRelation, database, token);

            // Example: a first relation to table T yields ids a and b; both are new, so they are
            // inserted and T's dependants are queued with a and b. A later relation yielding b and
            // c inserts only c and queues c. One yielding just b inserts and queues nothing.
            var firstVisit = !copiedIdsByTable.TryGetValue(currentRelation.Table.Name, out var copiedIds);
            if (firstVisit)
            {
                copiedIds = new HashSet<Guid>();
                copiedIdsByTable[currentRelation.Table.Name] = copiedIds;
            }

            // Only rows not yet copied for this table are inserted and passed on to dependants.
            var newIds = tableIds?.Where(copiedIds.Add).ToList();

            // copiedIds.Add inside the filter both records and deduplicates, since it returns
            // false for an id already present; ToList makes it run once per id before these
            // checks.
            if (newIds?.Any() is true)
            {
                await CopyTableAsync(database, temporaryDatabase, currentRelation.Table, managerContext, newIds, token);
            }

            // Dependants are queued again only when new rows were copied, so a cycle in the
            // foreign keys ends once no new ids appear.
            if (firstVisit || newIds?.Any() is true)
            {
                // Dependants receive newIds, not tableIds, so they are matched only against rows
                // inserted in this pass.
                GetForeignKeysToProcess(managerContext, currentRelation.Table).ToList()
                    .ForEach(f => relationQueue.Enqueue(new RelatedTableModel(f.Table, f.Column.Name, newIds)));
            }

            // The table is marked even when no row was inserted, so the bulk phase skips it either
            // way.
            managerContext.InpsectionRelatedCopiedTables.Add(currentRelation.Table.Name);
        }
    }

    /// <summary>
    /// Returns the principal table of the first foreign key on the inspection table that targets
    /// the segment or node table, or null if there is none; any other input table throws.
    /// </summary>
    private TableModel GetInspectionParenTable(TableModel inspectionTable)
    {
        if (inspectionTable.Name != TableNames.SEGMENT_INSPECTION &&
            inspectionTable.Name != TableNames.NODE_INSPECTION)
        {
            throw new ArgumentException(nameof(inspectionTable));
        }

        return inspectionTable.ForeignKeys
            .FirstOrDefault(f =>
                f.PrincipalTable.Name == TableNames.SEGMENT ||
                f.PrincipalTable.Name == TableNames.NODE)
            ?.PrincipalTable;
    }

    /// <summary>
    /// Picks, from all source foreign keys, those whose principal is the given table, dropping keys
    /// whose dependent is an inspection table, so the walk never re-enters the inspection tables,
    /// which take rows only from their own selection.
    /// </summary>
    private IEnumerable<ForeignKeyModel> GetForeignKeysToProcess(SelectiveDataManagerContext managerContext, TableModel table)
    {
        return managerContext.ForeignKeys
            .Where(f => f.PrincipalTable.Name == table.Name &&
            f.Table.Name != TableNames.SEGMENT_INSPECTION &&
            f.Table.Name != TableNames.NODE_INSPECTION);
    }

    private async Task CopyTablesAsync(
        IBulkCopy bulkCopy,
        ProjectWrapper sourceProject,
        ProjectWrapper temporaryProject,
        SelectiveDataManagerContext managerContext,
        CancellationToken token)
    {
        // Meta database before user database; the same exclusion set applies to both by table
        // name.
        await CopyTablesAsync(bulkCopy, sourceProject.MetaDatabase, temporaryProject.MetaDatabase, managerContext, token);

        await CopyTablesAsync(bulkCopy, sourceProject.UserDatabase, temporaryProject.UserDatabase, managerContext, token);
    }

    private async Task CopyTablesAsync(
        IBulkCopy bulkCopy,
        DatabaseWrapper database,
        DatabaseWrapper temporaryDatabase,
        SelectiveDataManagerContext managerContext,
        CancellationToken token)
    {
        // Names come from the temporary database's model while rows are read from the source, so
        // each name must also exist in the source model, since First throws otherwise.
        var tableNames = DatabaseHelpers.GetTableNamesInWriteOrder(temporaryDatabase.Model);
        if (managerContext?.InpsectionRelatedCopiedTables != null)
        {
            // Remove inspection related tables that will be copied using CopyInspectionTablesAsync method
            tableNames = tableNames.Except(managerContext.InpsectionRelatedCopiedTables);
        }

        foreach (var tableName in tableNames)
        {
            // A COUNT(*) per table lets empty source tables be skipped with a debug log before any
            // select is built.
            var rowCount = (await database.Handler.QueryAsync<int>(database.Connection, $"SELECT COUNT(*) FROM {tableName}", null, token))
                    .Single();

            if (rowCount == 0)
            {
                _logger.Debug(ValvaRiaMergerTranslations.TableEmptyLog, tableName, database.Handler.Address.ShortName);
                continue;
            }

            var table = database.Model.Tables.First(t => t.Name == tableName);
            var tempTable = temporaryDatabase.Model.Tables
                .First(t => t.Name == tableName);

            // Source select expressions and destination names are built in the same order, so they
            // line up index by index.
            var (destinationColumns, sourceSelectColumns) = GetColumnData(table, managerContext);

            var command = new MergerQueryBuilder()
                .Select([.. sourceSelectColumns])
                .From(table.Name)?
                .Build(managerContext.DatabaseType);

            // A null command or destination list skips the table without logging.
            if (command == null || destinationColumns == null)
            {
                continue;
            }

            using (_logContext.ElapsedLogger(string.Format(ValvaRiaMergerTranslations.CopyingTableFromLog, tableName, database.Handler.Address.ShortName)))
            {
                using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, command.Sql, command.Parameters, token);

                await bulkCopy.CopyAsync(table, [.. destinationColumns.ToList()], reader, temporaryDatabase.Connection, token);
            }
        }
    }

    /// <summary>
    /// Example: for columns Id and Name with OrderNumber 7, the source list is Id, Name, "7 as" the
    /// order column and "0 as" the modified column, and the destination list is Id, Name, the order
    /// column and the modified column.
    /// </summary>
    private (IEnumerable<string> destinationColumns, IEnumerable<string> sourceSelectColumns) GetColumnData(
        TableModel table,
        SelectiveDataManagerContext managerContext)
    {
        var columns = GetRelevantColumnNames(table, managerContext);
        var temporaryColumns = GetTemporaryColumns(managerContext);

        var source = columns.Concat(temporaryColumns.sourceSelectColumns).ToList();
        var destination = columns.Concat(temporaryColumns.destinationColumns).ToList();
        return (destination, source);
    }

    private List<string> GetRelevantColumnNames(TableModel table, SelectiveDataManagerContext managerContext)
    {
        var columnNames = table.Columns.Select(c => c.Name).ToList();
        // With CopyRelevantColumnsOnly, the table's columns are intersected with the relevant
        // columns registered for that table name; Intersect keeps the table's own column order.
        if (managerContext?.CopyRelevantColumnsOnly == true)
        {
            columnNames = columnNames.Intersect(
                _relevantTables[table.Name].ColumnNames)
                .ToList();
        }

        return columnNames;
    }

    private (List<string> destinationColumns, List<string> sourceSelectColumns) GetTemporaryColumns(
        SelectiveDataManagerContext managerContext)
    {
        // A null OrderNumber is written as NULL; the modified column is always 0.
        var temporaryColumns = new (string ColumnName, int? SelectValue)[]
        {
            (_temporaryDBModel.OrderColumn, managerContext?.OrderNumber),
            (_temporaryDBModel.ModifiedColum, 0),
        };

        var tempColumnList = temporaryColumns.Select(c => c.ColumnName).ToList();
        // Values are inlined as SQL literals aliased to the column name, so OrderNumber 5 gives "5
        // as" followed by the order column name.
        var commandColumnList = temporaryColumns.Select(c => $"{c.SelectValue?.ToString() ?? "NULL"} as {c.ColumnName}").ToList();
        return (tempColumnList, commandColumnList);
    }

    /// <summary>
    /// Copies the rows whose primary key is in ids, one INSERT per row. The select list includes
    /// the constant order and modified expressions, so their aliases appear among the reader
    /// columns and are inserted along with the data.
    /// </summary>
    private async Task CopyTableAsync(
        DatabaseWrapper database,
        DatabaseWrapper temporaryDatabase,
        TableModel tableModel,
        SelectiveDataManagerContext managerContext,
        IEnumerable<Guid> ids,
        CancellationToken token)
    {
        var (_, selectList) = GetColumnData(tableModel, managerContext);
        var copyCommand = GetCopyRowDataCommand(tableModel, selectList, ids, managerContext.DatabaseType);

        using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, copyCommand.Sql, copyCommand.Parameters, token);
        var readerColumns = DatabaseHelpers.GetAllColumns(reader);

        while (await reader.ReadAsync(token))
        {
            // Cancellation is checked on every row as well as by each awaited call.
            token.ThrowIfCancellationRequested();

            var rowData = DatabaseHelpers.ToDictionary(reader, readerColumns);

            var command = CreateInsertRowCommand(tableModel.Name, rowData);
            if (command == null)
            {
                continue;
            }

            await temporaryDatabase.Handler.ExecuteAsync(temporaryDatabase.Connection, command.Sql, command.Parameters, token);
        }
    }

    private CommandWrapper GetCopyRowDataCommand(
        TableModel tableModel,
        IEnumerable<string> columnExpressions,
        IEnumerable<Guid> ids,
        DatabaseType databaseType)
    {
        // Callers must pass a non-empty id set, because an IN clause needs at least one value.
        if (ids is null || !ids.Any())
        {
            throw new ArgumentException("IDs cannot be null or empty", nameof(ids));
        }

        // Only the first primary key column is matched, so composite keys are filtered on their
        // first part alone.
        var primaryKeyColumnName = tableModel.PrimaryKey.Columns.First().Name;

        var queryBuilder = new MergerQueryBuilder()
            .Select([.. columnExpressions])
            .From(tableModel.Name);

        // Example: ids g1 and g2 with key column Id give Id IN ('g1','g2'), with each Guid written
        // as a quoted literal.
        string conditionString = $"{primaryKeyColumnName} IN ({string.Join(",", ids.Select(v => $"'{v}'"))})";

        return queryBuilder.Where(conditionString).Build(databaseType);
    }

    private CommandWrapper CreateInsertRowCommand(string tableName, Dictionary<string, object> rowData)
    {
        if (string.IsNullOrEmpty(tableName))
        {
            throw new ArgumentException("Table name cannot be null or empty", nameof(tableName));
        }

        // An empty row returns null, and CopyTableAsync then skips the insert.
        if (rowData == null || !rowData.Any())
        {
            return null;
        }

        var columns = rowData.Keys.ToList();
        // Each column name doubles as its parameter name: keys A and B give INSERT INTO T (A, B)
        // VALUES (@A, @B), with rowData supplying the values.
        return new($"INSERT INTO {tableName} ({string.Join(", ", columns)}) VALUES ({string.Join(", ", columns.Select(c => "@" + c))})", rowData);
    }

    /// <summary>
    /// Used when no inspection is selected: marks the fixed segment or node table family as
    /// handled; any other table name adds nothing.
    /// </summary>
    private void FillCopiedInspectionRelatedTables(TableModel inspTable, SelectiveDataManagerContext managerContext)
    {
        if (inspTable.Name == TableNames.SEGMENT_INSPECTION)
        {
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_INSPECTION);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_ATTRIBUTE);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_HISTORY);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_SOCKET);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_MESSAGE);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_MANHOLE_PROTOCOL);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_OBSERVATION);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_OBSERVATION_MAP_MATCH);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.SEGMENT_INSPECTION_STATISTICS);

            return;
        }

        if (inspTable.Name == TableNames.NODE_INSPECTION)
        {
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_INSPECTION);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_SOCKET);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_PART);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_ENTRY);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_BUILDING);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_MESSAGE);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_PROTOCOL);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_HISTORY);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_ATTRIBUTE);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_OBSERVATION);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_OBSERVATION_MAP_MATCH);
            managerContext.InpsectionRelatedCopiedTables.Add(TableNames.NODE_INSPECTION_STATISTICS);

            return;
        }
    }
}
