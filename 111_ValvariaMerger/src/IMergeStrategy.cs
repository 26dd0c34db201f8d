/*
 * Contract for a pluggable merge strategy. A strategy lists its relevant tables and builds a
 * per-row duplicate query condition for a given database type. It also removes duplicates from the
 * temporary project asynchronously, using the merge configuration and a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger;

public interface IMergeStrategy
{
    double StrategiesProgressContibution { get; }

    IReadOnlyList<RelevantTableModel> RelevantTables { get; }

    CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row,
        DatabaseType databaseType);

    Task RemoveDuplicatesAsync(
        ProjectWrapper temporaryProject,
        TemporaryDatabaseModel temporaryDBModel,
        MergerConfiguration configuration,
        CancellationToken token);
}
