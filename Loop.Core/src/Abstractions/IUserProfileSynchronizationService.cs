/*
 * Synchronizes the user's profile info asynchronously; the cancellation token is nullable and may
 * be omitted.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Abstractions
{
    public interface IUserProfileSynchronizationService
    {
        /// <summary>
        /// Synchronizes user profile settings.
        /// </summary>
        Task SyncUserProfileInfoAsync(CancellationToken? cancellationToken = null);
    }
}
