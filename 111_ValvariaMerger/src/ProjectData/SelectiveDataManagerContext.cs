/*
 * Holds the settings and source foreign keys for one selective copy; each required property is set
 * once when the context is created.
 */
using System.Collections.Generic;

using Valvaria.Project.Connection;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectData;

internal class SelectiveDataManagerContext
{
    public required string DatabaseName { get; init; }

    public required DatabaseType DatabaseType { get; init; }

    public required int? OrderNumber { get; init; }

    public required bool CopyRelevantColumnsOnly { get; init; }

    public required IReadOnlyList<ForeignKeyModel> ForeignKeys { get; init; }

    /// <summary>
    /// Names of the tables the inspection phase handled; the bulk phase leaves them out.
    /// </summary>
    public readonly HashSet<string> InpsectionRelatedCopiedTables = [];
}
