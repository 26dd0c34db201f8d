/*
 * Asynchronous action that receives the whole merge configuration and a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;

namespace Valvaria.Merger;

public interface IPostMergeAction
{
    Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token);
}
