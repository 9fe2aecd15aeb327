/*
 * Wraps IPreferences so that every read and write takes an optional shared store name. A null or
 * empty name goes to the overload without a name, and any other name goes to the overload that
 * targets that named store. Get and Set come in one overload per stored type. Each Get passes the
 * caller's default through to the store.
 */
using System;
using Loop.Core.Abstractions;
using Loop.Framework.Essentials;

namespace Loop.Core.Services
{
    /// <summary>
    /// Settings kept in the device preferences; an empty sharedName uses the default store.
    /// </summary>
    public class SettingsService : ISettingsService
    {
        private readonly IPreferences _preferences;

        public SettingsService(IPreferences preferences)
        {
            _preferences = preferences;
        }

        /// <summary>
        /// Only the store chosen by sharedName is checked, so a key held in another named store is
        /// not seen.
        /// </summary>
        public bool ContainsKey(string key, string sharedName = "")
            => IsDefault(sharedName) ? _preferences.ContainsKey(key) : _preferences.ContainsKey(key, sharedName);

        public void ClearAll(string sharedName = "")
        {
            // With no name the call clears the default store. Pass a name to clear that store
            // instead.
            if (IsDefault(sharedName)) _preferences.Clear(); else _preferences.Clear(sharedName);
        }

        public void Remove(string key, string sharedName = "")
        {
            if (IsDefault(sharedName)) _preferences.Remove(key); else _preferences.Remove(key, sharedName);
        }

        /// <summary>
        /// The string default is empty, while the numeric overloads default to -1. A missing
        /// numeric key therefore reads as -1 unless the caller passes another value.
        /// </summary>
        public string Get(string key, string defaultValue = "", string sharedName = "")
            => IsDefault(sharedName) ? _preferences.Get(key, defaultValue) : _preferences.Get(key, defaultValue, sharedName);

        /// <summary>
        /// DateTime has no default value here, so callers always supply one.
        /// </summary>
        public DateTime Get(string key, DateTime defaultValue, string sharedName = "")
            => IsDefault(sharedName) ? _preferences.Get(key, defaultValue) : _preferences.Get(key, defaultValue, sharedName);

        /// <summary>
        /// A missing bool reads as false by default, so false alone cannot tell a stored false from
        /// an absent key. Use ContainsKey when that matters.
        /// </summary>
        public bool Get(string key, bool defaultValue = false, string sharedName = "")
            => IsDefault(sharedName) ? _preferences.Get(key, defaultValue) : _preferences.Get(key, defaultValue, sharedName);

        /// <summary>
        /// The overload is chosen by the default's type: Get(key, 0) picks the int version and
        /// Get(key, 0.0) picks the double one. A value stored as one numeric type should be read
        /// back with the same type.
        /// </summary>
        public int Get(string key, int defaultValue = -1, string sharedName = "")
            => IsDefault(sharedName) ? _preferences.Get(key, defaultValue) : _preferences.Get(key, defaultValue, sharedName);

        public double Get(string key, double defaultValue = -1, string sharedName = "")
            => IsDefault(sharedName) ? _preferences.Get(key, defaultValue) : _preferences.Get(key, defaultValue, sharedName);

        public float Get(string key, float defaultValue = -1f, string sharedName = "")
            => IsDefault(sharedName) ? _preferences.Get(key, defaultValue) : _preferences.Get(key, defaultValue, sharedName);

        public long Get(string key, long defaultValue = -1L, string sharedName = "")
            => IsDefault(sharedName) ? _preferences.Get(key, defaultValue) : _preferences.Get(key, defaultValue, sharedName);

        /// <summary>
        /// Each Set writes to the store that its matching Get reads, chosen by sharedName in the
        /// same way.
        /// </summary>
        public void Set(string key, string value, string sharedName = "")
        {
            if (IsDefault(sharedName)) _preferences.Set(key, value); else _preferences.Set(key, value, sharedName);
        }

        public void Set(string key, DateTime value, string sharedName = "")
        {
            if (IsDefault(sharedName)) _preferences.Set(key, value); else _preferences.Set(key, value, sharedName);
        }

        public void Set(string key, bool value, string sharedName = "")
        {
            if (IsDefault(sharedName)) _preferences.Set(key, value); else _preferences.Set(key, value, sharedName);
        }

        public void Set(string key, int value, string sharedName = "")
        {
            if (IsDefault(sharedName)) _preferences.Set(key, value); else _preferences.Set(key, value, sharedName);
        }

        public void Set(string key, double value, string sharedName = "")
        {
            if (IsDefault(sharedName)) _preferences.Set(key, value); else _preferences.Set(key, value, sharedName);
        }

        public void Set(string key, float value, string sharedName = "")
        {
            if (IsDefault(sharedName)) _preferences.Set(key, value); else _preferences.Set(key, value, sharedName);
        }

        public void Set(string key, long value, string sharedName = "")
        {
            if (IsDefault(sharedName)) _preferences.Set(key, value); else _preferences.Set(key, value, sharedName);
        }

        /// <summary>
        /// Null and empty both mean the default store. A whitespace-only name counts as a named
        /// store.
        /// </summary>
        private static bool IsDefault(string sharedName) => string.IsNullOrEmpty(sharedName);
    }
}
