using System.Threading;

namespace Loop.Core.Abstractions
{
    /// <summary>
    /// Keeps one cancellation token per name for a view model, so its work can be cancelled
    /// together when it is destroyed.
    /// </summary>
    public interface ICancellationTokenManager
    {
        void AddCancellationToken(string name);

        void AddCancellationTokens(params string[] names);

        CancellationToken GetCancellationToken(string name);

        /// <summary>
        /// Cancels every token and forgets them.
        /// </summary>
        void DestroyCancellationTokens();
    }
}
