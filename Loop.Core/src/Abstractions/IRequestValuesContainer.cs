/*
 * Collects string key/value pairs through AddValue and exposes them as an enumerable sequence.
 */
using System.Collections.Generic;

namespace Loop.Core.Abstractions
{
    public interface IRequestValuesContainer
    {
        IEnumerable<KeyValuePair<string, string>> KeyValues { get; }

        void AddValue(string key, string value);
    }
}
