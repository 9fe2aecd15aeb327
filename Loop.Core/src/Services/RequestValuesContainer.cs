using System.Collections.Generic;
using Loop.Core.Abstractions;

namespace Loop.Core.Services
{
    /// <summary>
    /// The values every request carries as headers; adding a key again replaces its value.
    /// </summary>
    public class RequestValuesContainer : IRequestValuesContainer
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public IEnumerable<KeyValuePair<string, string>> KeyValues => _values;

        public void AddValue(string key, string value)
        {
            _values[key] = value;
        }
    }
}
