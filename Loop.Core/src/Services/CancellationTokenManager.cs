/*
 * Keeps one CancellationTokenSource per name behind a single lock, so callers on different threads
 * can register names, fetch tokens and cancel every source at once.
 */
using System.Collections.Generic;
using System.Threading;
using Loop.Core.Abstractions;

namespace Loop.Core.Services
{
    /// <summary>
    /// One cancellation source per name. Asking for a name that was never added adds it.
    /// </summary>
    public class CancellationTokenManager : ICancellationTokenManager
    {
        /// <summary>
        /// Entries leave the map only through DestroyCancellationTokens, which empties it.
        /// </summary>
        private readonly Dictionary<string, CancellationTokenSource> _sources = new Dictionary<string, CancellationTokenSource>();
        private readonly object _lock = new object();

        public void AddCancellationToken(string name)
        {
            lock (_lock)
            {
                // Adding a name that exists keeps its source, so tokens handed out earlier stay
                // tied to it.
                if (!_sources.ContainsKey(name))
                {
                    _sources[name] = new CancellationTokenSource();
                }
            }
        }

        public void AddCancellationTokens(params string[] names)
        {
            foreach (var name in names)
            {
                AddCancellationToken(name);
            }
        }

        public CancellationToken GetCancellationToken(string name)
        {
            lock (_lock)
            {
                if (!_sources.TryGetValue(name, out var source))
                {
                    _sources[name] = source = new CancellationTokenSource();
                }

                return source.Token;
            }
        }

        public void DestroyCancellationTokens()
        {
            lock (_lock)
            {
                foreach (var source in _sources.Values)
                {
                    // Cancel runs before Dispose so every token already handed out sees the
                    // cancellation. After Clear, asking for the same name again gives a fresh
                    // source that is not cancelled.
                    source.Cancel();
                    source.Dispose();
                }

                _sources.Clear();
            }
        }
    }
}
