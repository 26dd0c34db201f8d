/*
 * Declares the reads callers make against the Lucity REST API: a page of work orders and their
 * total count, a connection check, a credential check and a filter check, each returned as a
 * LucityOperationResult. Both work order reads default to the same filter expression, so a count
 * and its pages agree unless a caller overrides one of them.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Services
{
    /// <summary>
    /// The reads of the Lucity REST API, each giving an operation result instead of throwing.
    /// </summary>
    public interface ILucityApiService
    {
        /// <summary>
        /// skip and take pick the page; the filter, the order field and the sort direction can each
        /// be replaced per call, and the count read takes only the filter.
        /// </summary>
        Task<LucityOperationResult<List<LucityWorkOrder>>> GetWorkOrders(int skip, int take, CancellationToken cancellationToken = default, string filterOverride = "WKORDER WHERE WO_STAT_CD<950", string orderBy = "WorkOrderNumber", string sort = "DESC");
        Task<LucityOperationResult<int>> GetWorkOrdersCount(CancellationToken cancellationToken = default, string filterOverride = "WKORDER WHERE WO_STAT_CD<950");
        Task<LucityOperationResult<double>> CheckConnection(string serverUrl, CancellationToken cancellationToken = default);
        Task<LucityOperationResult<bool>> ValidateCredentials(string serverUrl, string clientId, string clientSecret, CancellationToken cancellationToken = default);
        Task<LucityOperationResult<int>> ValidateFilter(string filter = null, CancellationToken cancellationToken = default);
    }
}
