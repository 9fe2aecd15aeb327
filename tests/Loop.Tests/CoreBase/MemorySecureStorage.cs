using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Abstractions;

namespace Loop.Tests.CoreBase
{
    /// <summary>
    /// Secure storage kept in memory, beside the in-memory settings of the App tests.
    /// </summary>
    internal class MemorySecureStorage : ISecureStorageService
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public Task<string> GetAsync(string key) => Task.FromResult(_values.TryGetValue(key, out var value) ? value : null);
        public Task SetAsync(string key, string value) { _values[key] = value; return Task.CompletedTask; }
        public bool Remove(string key) => _values.Remove(key);
        public void RemoveAll() => _values.Clear();
    }
}
