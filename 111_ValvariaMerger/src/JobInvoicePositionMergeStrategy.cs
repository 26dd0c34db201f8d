/*
 * Removes duplicate job invoice positions in the temporary user database. It finds POS_JobPos_REF
 * values shared by more than one row that is not marked deleted, then marks as deleted each row
 * with those references whose temporary order column equals 1. The references are processed in
 * chunks, each written as a literal IN list, and every affected primary key is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

public class JobInvoicePositionMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;

    public JobInvoicePositionMergeStrategy()
    {
        _tableName = "JOBINVPOS";
        // Both the key and the reference column are listed as relevant, though the duplicate
        // condition compares only the reference.
        RelevantTables = new[] { new RelevantTableModel(_tableName, ["POS_PK", "POS_JobPos_REF"]) }; 
    }
    public double StrategiesProgressContibution => 2d;

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; private set; }

    public CommandWrapper GetDuplicatesQueryCondition(TableModel table, 
        IDictionary<string, object> row, DatabaseType databaseType)
    {
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
            return null;
        return new CommandWrapper(CommandGenerator.GetColumnCompare(table["POS_JobPos_REF"]));
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject,
        TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        var database = temporaryProject.UserDatabase;
        // Only rows with a null POS_Deleted count toward duplicates.
        var duplicatedValues = await database.Handler.QueryAsync<Guid>(database.Connection,
            $"SELECT POS_JobPos_REF FROM {_tableName} WHERE POS_Deleted IS NULL GROUP BY POS_JobPos_REF HAVING COUNT(*) > 1",
            token: token);

        // When nothing is duplicated, no table model, generator or logger is created.
        if (duplicatedValues.Any())
        {
            var tableModel = database.Model[_tableName];
            var commandGenerator = new CommandGenerator(temporaryDBModel);
            var logger = Logger.Get<JobInvoicePositionMergeStrategy>(configuration.LogContext);
            
            // Chunks of 3000 cap the IN list size; 7000 references give chunks of 3000, 3000 and
            // 1000.
            foreach(var jobPosRefIds in duplicatedValues.Chunk(3000))
            {
                // Guids format as hex digits and hyphens, so quoting them inline gives valid
                // literals.
                var identifiers = String.Join(',', jobPosRefIds.Select(jobPosRefId => $"'{jobPosRefId}'"));
                var itemsToPreserve = await database.Handler.QueryAsync<Guid>(database.Connection,
                    $"SELECT POS_PK FROM {_tableName} WHERE POS_JobPos_REF IN ({identifiers}) AND {temporaryDBModel.OrderColumn} = 1",
                    token: token);
                
                foreach (var id in itemsToPreserve)
                {
                    var constraint = new ConstraintWrapper(tableModel.PrimaryKey, 
                        new Dictionary<string, object> { [tableModel.PrimaryKey.Name] = id});
                    // Each selected key is marked deleted with its own command, passing order
                    // argument 0.
                    var deleteCommand = commandGenerator.GetSetRowsAsDeletedCommand(constraint, 0);
                    await database.Handler.ExecuteAsync(database.Connection, deleteCommand.Sql, deleteCommand.Parameters, token: token);
                    
                    logger.Info(ValvaRiaMergerTranslations.JobInvPosIgnoredFromSourceLog, id);
                }
            }
        }
    }
}
