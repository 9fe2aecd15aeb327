/*
 * Changes the culture by name or syncs it, both asynchronously; only the change call makes its
 * cancellation token optional.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Abstractions
{
    public interface ILocalizationSyncService
    {
        Task ChangeCultureInfoAsync(string name, CancellationToken? cancellationToken = null);
        Task SyncCultureInfoAsync(CancellationToken cancellationToken);
    }
}
