/*
 * Asynchronous sync entry points for everything, for a roster reset, and for app features; only
 * SyncAppFeatures lacks a default for its nullable token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Abstractions
{
    public interface ISynchronizationService
    {
        Task SyncAll(CancellationToken? cancellationToken = null);
        Task ResetRosterAsync(CancellationToken? cancellationToken = null);

        Task SyncAppFeatures(CancellationToken? cancellationToken);
    }
}
