/*
 * Fills in a missing project coordinate system during a merge. RemoveDuplicatesAsync stores the
 * temporary database model, command generator and logger in fields, which the private helpers
 * read, so it must run first. It then reads each PROJECT row of the user database, sorted by the
 * temporary model's order column. If the lowest-ordered row already has a coordinate system,
 * nothing changes. Otherwise the first non-empty value in that order is written to all PROJECT
 * rows.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

public class CoordinateSystemMergeStrategy : IMergeStrategy
{
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private Logger _logger;

    public double StrategiesProgressContibution => 1;

    public IReadOnlyList<RelevantTableModel> RelevantTables => [new RelevantTableModel("PROJECT", ["PRJ_SystemCoordinate"])];

    /// <summary>
    /// Returns null for every table, so this strategy adds no duplicate condition to the merge.
    /// </summary>
    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        return null;
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logger = Logger.Get<CoordinateSystemMergeStrategy>(configuration.LogContext);

        _logger.Info(ValvaRiaMergerTranslations.CoordinateSystemMergeStrategyLog, nameof(CoordinateSystemMergeStrategy), "PROJECT");
        await HandleCoordinateSystemMergeAsync(temporaryProject.UserDatabase, token);
    }

    private async Task HandleCoordinateSystemMergeAsync(DatabaseWrapper database, CancellationToken token)
    {
        var orderedCoordinateSystems = await GetTargetOrderedMergeCoordinateSystems(database, token);

        // An empty PROJECT table only produces a warning, because there is no row to take a value
        // from or to update.
        if (orderedCoordinateSystems.Count() == 0)
        {
            _logger.Warn(ValvaRiaMergerTranslations.NoProjectDataFoundForMergeProjectsLog, nameof(CoordinateSystemMergeStrategy));
            return;
        }

        // The row with the lowest order number wins. If that row already holds a value, the values
        // in later rows are ignored and nothing is written.
        if (!string.IsNullOrEmpty(orderedCoordinateSystems.FirstOrDefault()))
        {
            return;
        }

        // For example, order numbers 0, 1 and 2 holding an empty string, null and UTM give UTM,
        // which then replaces the value in every PROJECT row. If all values are empty, nothing is
        // written.
        var coordinateSys = orderedCoordinateSystems.FirstOrDefault(c => !string.IsNullOrEmpty(c));
        if (!string.IsNullOrEmpty(coordinateSys))
        {
            _logger.Debug(ValvaRiaMergerTranslations.CoordinateSystemMergeStrategyUpdatingCoordinateSystemLog, nameof(CoordinateSystemMergeStrategy), coordinateSys);
            var updateAllProjectRowCommand = GetUpdateAllProjectRowCoordinateSystemCommand(coordinateSys);
            await database.Handler.ExecuteAsync(database.Connection, updateAllProjectRowCommand.Sql, updateAllProjectRowCommand.Parameters, null, token);
        }
    }

    private async Task<List<string>> GetTargetOrderedMergeCoordinateSystems(DatabaseWrapper database, CancellationToken token)
    {
        var sql = $"SELECT PRJ_SystemCoordinate, {_temporaryDBModel.OrderColumn} FROM PROJECT";

        return (await database.Handler.QueryAsync<(string CoordinateSystem, int OrderNumber)>(database.Connection, sql, token))
            .OrderBy(c => c.OrderNumber)
            .Select(c => c.CoordinateSystem)
            .ToList();
    }

    private CommandWrapper GetUpdateAllProjectRowCoordinateSystemCommand(string coordinateSys)
    {
        // The UPDATE has no WHERE clause, so it covers every PROJECT row. The generator adds the
        // modification-tracking assignment for an update.
        var sql = $"UPDATE PROJECT " +
                  $"SET PRJ_SystemCoordinate = @PRJ_SystemCoordinate, {_commandGenerator.SetModifiedColumn(ModificationType.Update)}";

        Dictionary<string, object?> parameters = new()
        {
            {"PRJ_SystemCoordinate", coordinateSys}
        };

        return new CommandWrapper(sql, parameters);
    }

}
