/*
 * Reads Guid id columns from inspection tables or related tables. Queries can be constrained by a
 * MergerQueryBuilder configured per database short name and table name. Each public method checks
 * its input, takes the id columns from the table model, and calls PrepareConstrainedSelectCommand.
 * That method starts from the configured builder, or a new one when none is configured, and adds
 * the column list and the table. Related-table queries also add an IN condition over numbered
 * parameters before the command is built for the database type. Null comes back for a null
 * inspection table, for missing parent ids or when no command is produced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectData;

public class SelectiveProvider : ISelectiveProvider
{
    private readonly IDictionary<string, IDictionary<string, MergerQueryBuilder>> _conditionalQueryBuilders;

    public SelectiveProvider(IDictionary<string, IDictionary<string, MergerQueryBuilder>> conditionalQueryBuilders)
    {
        _conditionalQueryBuilders = conditionalQueryBuilders;
    }

    public async Task<(
        IEnumerable<Guid> InspectionId,
        IEnumerable<Guid> AssetsId
        )> GetInspectionAndAssetSelectedIdsAsync(TableModel inspTable, DatabaseWrapper database, CancellationToken token)
    {
        if (inspTable is null)
        {
            return (null, null);
        }
        
        // Only SECINSP and NODINSP are accepted, compared case-sensitively. Any other table throws
        // ArgumentException.
        if (inspTable.Name != "SECINSP" && inspTable.Name != "NODINSP")
        {
            throw new ArgumentException($"Table {inspTable.Name} is not a valid inspection table");
        }
        
        // The first primary key column is taken as the inspection id.
        var inspectionIdColumnName = inspTable.PrimaryKey.Columns.First().Name;
        // The first foreign key pointing at SECTION or NODE supplies the asset id column. If there
        // is none, the column name is null.
        var assetIdColumnName = inspTable.ForeignKeys.FirstOrDefault(f =>
            f.PrincipalTable.Name == "SECTION" || f.PrincipalTable.Name == "NODE")?.Column.Name;

        var columns = new[] { inspectionIdColumnName, assetIdColumnName };

        // Each row maps to a tuple in column order: inspection id first, then asset id.
        var values = await QuerySelectedColumnsAsync<(Guid, Guid)>(inspTable, columns, database, token);

        
        // Asset ids are deduplicated but inspection ids are not. Rows (i1, a1) and (i2, a1) give
        // inspections i1, i2 and assets a1.
        return (
            values.Select(r => r.Item1),
            values.Select(r => r.Item2).Distinct()
            );
    }
    
    public async Task<IEnumerable<Guid>> GetInspectionSelectedIdsAsync(TableModel inspTable, DatabaseWrapper database,
        CancellationToken token)
    {
        if (inspTable is null)
        {
            return null;
        }
        
        if (inspTable.Name != "SECINSP" && inspTable.Name != "NODINSP")
        {
            throw new ArgumentException($"Table {inspTable.Name} is not a valid inspection table");
        }
        
        var inspectionIdColumnName = inspTable.PrimaryKey.Columns.First().Name;
        var columns = new[] { inspectionIdColumnName};

        return await QuerySelectedColumnsAsync<Guid>(inspTable, columns, database, token);
    }

    public async Task<IEnumerable<Guid>> GetRelatedTableSelectedIdsAsync(RelatedTableModel relationTable,
        DatabaseWrapper database, CancellationToken token)
    {
        // An invalid model throws before the parent ids are checked.
        if (relationTable?.Table == null || string.IsNullOrEmpty(relationTable?.RelationColumnName))
        {
            throw new ArgumentException("Invalid table relation model");
        }
            
        // Missing or empty parent ids give null instead of an empty sequence, and no query runs.
        if (relationTable.ParentIds == null || !relationTable.ParentIds.Any())
        {
            return null;
        }

        var command = CreateRelatedTableIdsQuery(relationTable, database);
            
        return await database.Handler.QueryAsync<Guid>(database.Connection, command.Sql, command.Parameters, token);
    }

    private CommandWrapper CreateRelatedTableIdsQuery(RelatedTableModel relationTable, DatabaseWrapper database)
    {
        var idColumnName = relationTable.Table.PrimaryKey.Columns.FirstOrDefault()?.Name;

        var columns = new[] { idColumnName };

        // Three parent ids give "X IN (@p0,@p1,@p2)", where X is RelationColumnName.
        var parentIdCondition =
            $"{relationTable.RelationColumnName} IN ({string.Join(",", relationTable.ParentIds.Select((v, i) => (string)$"@p{i}"))})";
        // Parameter names match the placeholders by index, so each @pN is bound to ParentIds[N].
        var parameters = relationTable.ParentIds.Select((v, i) => new KeyValuePair<string, object>($"@p{i}", v))
            .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        var queryBuilder = PrepareConstrainedSelectCommand(relationTable.Table, columns, database.Handler.Address.ShortName);
        if (queryBuilder is null)
        {
            return null;
        }

        return queryBuilder
            .Where(parentIdCondition, parameters)
            .Build(database.Handler.Address.Type);
    }
        
    private async Task<IEnumerable<T>> QuerySelectedColumnsAsync<T>(TableModel inspTable, IEnumerable<string> columns,
        DatabaseWrapper database, CancellationToken token)
    {
        var command = PrepareConstrainedSelectCommand(inspTable, columns, database.Handler.Address.ShortName)
            ?.Build(database.Handler.Address.Type);
        if (command is null)
        {
            return null;
        }
        
        return await database.Handler.QueryAsync<T>(database.Connection, command.Sql, command.Parameters, token);
    }

    private MergerQueryBuilder PrepareConstrainedSelectCommand(TableModel table, IEnumerable<string> columns, string databaseName)
    {
        // A database with no entry leaves buildersPerTables null. A table with no entry also falls
        // back to a new, unconstrained builder.
        _conditionalQueryBuilders.TryGetValue(databaseName, out var buildersPerTables);
        
        return (buildersPerTables is not null && buildersPerTables.TryGetValue(table.Name, out var builder) ? builder : new MergerQueryBuilder())
            .Select(columns.ToArray())
            .From(table.Name);
    }
}
