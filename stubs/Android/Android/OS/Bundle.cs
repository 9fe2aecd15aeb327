// Stand-in for Android.OS.Bundle: a map of keys to values, as activities and intents carry them.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            PutAll(other);
        }

        public int Size() => _values.Count;

        public bool IsEmpty => _values.Count == 0;

        public ICollection<string> KeySet() => _values.Keys.ToList();

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public object Get(string key) => _values.TryGetValue(key, out var value) ? value : null;

        public void PutAll(Bundle other)
        {
            if (other == null)
            {
                return;
            }
            foreach (var pair in other._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        public void PutString(string key, string value) => _values[key] = value;

        public void PutInt(string key, int value) => _values[key] = value;

        public void PutLong(string key, long value) => _values[key] = value;

        public void PutBoolean(string key, bool value) => _values[key] = value;

        public void PutStringArray(string key, string[] value) => _values[key] = value;

        /// <summary>
        /// A value that is not a string comes back here as its ToString text, so PutInt 5 reads as
        /// "5"; Android's GetString gives null for it.
        /// </summary>
        public string GetString(string key) => Get(key)?.ToString();

        public int GetInt(string key, int defaultValue = 0) => Get(key) is int value ? value : defaultValue;

        public long GetLong(string key, long defaultValue = 0) => Get(key) is long value ? value : defaultValue;

        public bool GetBoolean(string key, bool defaultValue = false) => Get(key) is bool value ? value : defaultValue;

        public string[] GetStringArray(string key) => Get(key) as string[];

        public override string ToString() => "Bundle[{" + string.Join(", ", _values.Select(p => p.Key + "=" + p.Value)) + "}]";
    }
}
