/*
 * Keeps settings for one test in a single dictionary, with no file or device storage behind it.
 * Each value is keyed by its shared name, a slash and its own key, so "User" in the default store
 * becomes "/User" and "User" under "auth" becomes "auth/User". Values are stored boxed as their
 * own type and cast back on reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Abstractions;

namespace Loop.Tests.App
{
    /// <summary>
    /// Settings kept in memory, so each test starts from its own stored user.
    /// </summary>
    internal class MemorySettings : ISettingsService
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// The cast unboxes to exactly T: a value stored through the int Set and read through the
        /// long Get throws InvalidCastException instead of converting.
        /// </summary>
        private T Read<T>(string key, T defaultValue, string sharedName) => _values.TryGetValue(sharedName + "/" + key, out var value) ? (T)value : defaultValue;

        private void Write(string key, object value, string sharedName) => _values[sharedName + "/" + key] = value;

        public bool ContainsKey(string key, string sharedName = "") => _values.ContainsKey(sharedName + "/" + key);
        /// <summary>
        /// With the default empty name the prefix is "/", so only the default store is cleared.
        /// Keys under "auth" start "auth/" and survive. The ToList copies the matches first,
        /// because a Dictionary cannot be changed while its keys are enumerated.
        /// </summary>
        public void ClearAll(string sharedName = "") { foreach (var key in _values.Keys.Where(k => k.StartsWith(sharedName + "/")).ToList()) _values.Remove(key); }
        public void Remove(string key, string sharedName = "") => _values.Remove(sharedName + "/" + key);
        public string Get(string key, string defaultValue = "", string sharedName = "") => Read(key, defaultValue, sharedName);
        public DateTime Get(string key, DateTime defaultValue, string sharedName = "") => Read(key, defaultValue, sharedName);
        public bool Get(string key, bool defaultValue = false, string sharedName = "") => Read(key, defaultValue, sharedName);
        public int Get(string key, int defaultValue = -1, string sharedName = "") => Read(key, defaultValue, sharedName);
        public double Get(string key, double defaultValue = -1, string sharedName = "") => Read(key, defaultValue, sharedName);
        public float Get(string key, float defaultValue = -1f, string sharedName = "") => Read(key, defaultValue, sharedName);
        public long Get(string key, long defaultValue = -1L, string sharedName = "") => Read(key, defaultValue, sharedName);
        /// <summary>
        /// A null string is stored as it is, so a later Get finds the key and returns null rather
        /// than the default.
        /// </summary>
        public void Set(string key, string value, string sharedName = "") => Write(key, value, sharedName);
        public void Set(string key, DateTime value, string sharedName = "") => Write(key, value, sharedName);
        public void Set(string key, bool value, string sharedName = "") => Write(key, value, sharedName);
        public void Set(string key, int value, string sharedName = "") => Write(key, value, sharedName);
        public void Set(string key, double value, string sharedName = "") => Write(key, value, sharedName);
        public void Set(string key, float value, string sharedName = "") => Write(key, value, sharedName);
        public void Set(string key, long value, string sharedName = "") => Write(key, value, sharedName);
    }
}
