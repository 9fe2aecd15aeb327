using System.Collections.Generic;

namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// Named values handed from one page or view model to the next during navigation.
    /// </summary>
    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        bool ContainsKey(string key);

        /// <summary>
        /// The value under the key converted to T, or the default of T when the key is absent.
        /// </summary>
        T GetValue<T>(string key);

        /// <summary>
        /// False, with the default of T, when the key is absent or its value is not a T.
        /// </summary>
        bool TryGetValue<T>(string key, out T value);
    }
}
