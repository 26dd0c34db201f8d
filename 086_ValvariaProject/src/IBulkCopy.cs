/*
 * `Prepare` takes the target connection. `CopyAsync` writes rows from a source data reader into
 * the listed columns of a table model, with cancellation.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Project.Database;

namespace Valvaria.Project
{
    public interface IBulkCopy
    {
        void Prepare(IDbConnection targetConnection);
        Task CopyAsync(TableModel tableModel, IReadOnlyList<string> columns, IDataReader sourceDataReader, IDbConnection targetConnection, CancellationToken token);
    }
}
