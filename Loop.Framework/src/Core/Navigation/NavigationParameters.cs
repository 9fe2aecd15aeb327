/*
 * Holds parameters as an ordered list of key/value pairs that may repeat a key, and converts
 * values on lookup. GetValue relies on TryGetValue, which returns the first entry under the key
 * that can become a T; an entry that cannot is skipped in favour of a later one with the same key.
 * The internal constructor copies another set and records how the page was reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// Ordered key/value parameters; the navigation service also records on it how the receiving
    /// page was reached (see NavigationParametersExtensions.GetNavigationMode).
    /// </summary>
    public class NavigationParameters : INavigationParameters
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public NavigationParameters()
        {
        }

        /// <summary>
        /// A null source gives an empty set that carries only the mode; adding to either set
        /// afterwards leaves the other unchanged.
        /// </summary>
        internal NavigationParameters(INavigationParameters source, NavigationMode mode)
        {
            if (source != null)
            {
                _entries.AddRange(source);
            }

            NavigationMode = mode;
        }

        /// <summary>
        /// Parameters made with the public constructor count as New.
        /// </summary>
        internal NavigationMode NavigationMode { get; set; } = NavigationMode.New;

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Any(x => x.Key == key);

        public T GetValue<T>(string key)
        {
            // The success flag is dropped, so a missing or unconvertible value reads as the
            // default of T.
            TryGetValue(key, out T value);
            return value;
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            foreach (var entry in _entries)
            {
                if (entry.Key != key)
                {
                    continue;
                }

                if (entry.Value is T typed)
                {
                    value = typed;
                    return true;
                }

                // A value handed on as null is there, as null (callers fall back on it).
                if (entry.Value == null && default(T) == null)
                {
                    value = default;
                    return true;
                }

                // Enum names are parsed against the underlying type, so "Back" read as
                // NavigationMode? gives NavigationMode.Back.
                if (entry.Value is string name && (Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)).IsEnum
                    && Enum.TryParse(Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), name, out var member))
                {
                    value = (T)member;
                    return true;
                }

                // For example, a stored int 5 read as long gives 5L, while "abc" read as int
                // throws FormatException, which is caught so the search goes on.
                if (entry.Value is IConvertible && typeof(IConvertible).IsAssignableFrom(Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)))
                {
                    try
                    {
                        value = (T)Convert.ChangeType(entry.Value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
                        return true;
                    }
                    catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                    {
                    }
                }
            }

            value = default;
            return false;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
