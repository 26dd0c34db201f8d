using System.Collections.Generic;
using Valvaria.Project.Connection;

namespace Valvaria.Project.Database
{
    /// <summary>
    /// Provides record count information from a database
    /// </summary>
    public interface IRecordCountProvider
    {
        /// <summary>
        /// Returns user database (and metadatabase if the parameter is true) record information
        /// </summary>
        IReadOnlyList<TableRecordCountInfo> GetRecordsCount(IDatabaseAddress databasePath, bool metaDb);

        /// <summary>
        /// Get user section summary data
        /// </summary>
        string GetSectionsCount(bool lateral = false);
    }
}
