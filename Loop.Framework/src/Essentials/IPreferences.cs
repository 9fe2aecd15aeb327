/*
 * Stores typed key-value preferences of string, bool, int, double, float, long and DateTime
 * values; each read takes a default that is returned when the key is absent, and keys can be
 * checked, removed or cleared. Every operation also has an overload that takes sharedName, which
 * addresses a named preference store instead of the default one.
 */
using System;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials Preferences API.
    /// </summary>
    public interface IPreferences
    {
        bool ContainsKey(string key);
        void Remove(string key);
        void Clear();
        /// <summary>
        /// Get and Set overload on the type of the default or value argument, so the argument's
        /// type chooses the stored type: Get(key, 0) reads an int, while Get(key, 0L) reads a long.
        /// </summary>
        string Get(string key, string defaultValue);
        bool Get(string key, bool defaultValue);
        int Get(string key, int defaultValue);
        double Get(string key, double defaultValue);
        float Get(string key, float defaultValue);
        long Get(string key, long defaultValue);
        void Set(string key, string value);
        void Set(string key, bool value);
        void Set(string key, int value);
        void Set(string key, double value);
        void Set(string key, float value);
        void Set(string key, long value);
        /// <summary>
        /// Each member from here repeats one above with sharedName appended.
        /// </summary>
        bool ContainsKey(string key, string sharedName);
        void Remove(string key, string sharedName);
        void Clear(string sharedName);
        string Get(string key, string defaultValue, string sharedName);
        bool Get(string key, bool defaultValue, string sharedName);
        int Get(string key, int defaultValue, string sharedName);
        double Get(string key, double defaultValue, string sharedName);
        float Get(string key, float defaultValue, string sharedName);
        long Get(string key, long defaultValue, string sharedName);
        void Set(string key, string value, string sharedName);
        void Set(string key, bool value, string sharedName);
        void Set(string key, int value, string sharedName);
        void Set(string key, double value, string sharedName);
        void Set(string key, float value, string sharedName);
        void Set(string key, long value, string sharedName);
        /// <summary>
        /// DateTime follows the same pattern, with and without sharedName.
        /// </summary>
        DateTime Get(string key, DateTime defaultValue);
        void Set(string key, DateTime value);
        DateTime Get(string key, DateTime defaultValue, string sharedName);
        void Set(string key, DateTime value, string sharedName);
    }
}
