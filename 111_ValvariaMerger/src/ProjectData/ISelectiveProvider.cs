/*
 * Contract for reading the Guid ids of rows selected for a merge from one database. The methods
 * return related-table ids for given parent ids, inspection ids, or inspection ids together with
 * their asset ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectData;

public interface ISelectiveProvider
{
    Task<IEnumerable<Guid>> GetRelatedTableSelectedIdsAsync(RelatedTableModel table, DatabaseWrapper database, CancellationToken token);

    Task<IEnumerable<Guid>> GetInspectionSelectedIdsAsync(TableModel table, DatabaseWrapper database, CancellationToken token);

    Task<(IEnumerable<Guid> InspectionId, IEnumerable<Guid> AssetsId)> GetInspectionAndAssetSelectedIdsAsync(TableModel table, DatabaseWrapper database, CancellationToken token);
}
