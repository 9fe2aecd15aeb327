/*
 * Reads and writes settings by key, with Get and Set overloads for string, DateTime, bool, int,
 * double, float and long, plus key checks, removal and clearing. Every member takes an optional
 * sharedName that defaults to an empty string.
 */
using System;

namespace Loop.Core.Abstractions
{
    public interface ISettingsService
    {
        bool ContainsKey(string key, string sharedName = "");
        void ClearAll(string sharedName = "");
        void Remove(string key, string sharedName = "");
        string Get(string key, string defaultValue = "", string sharedName = "");
        /// <summary>
        /// This is the only Get overload with no default value, so callers must always pass a
        /// DateTime.
        /// </summary>
        DateTime Get(string key, DateTime defaultValue, string sharedName = "");
        bool Get(string key, bool defaultValue = false, string sharedName = "");
        /// <summary>
        /// The type of defaultValue picks the overload: Get(key, 0) binds to int, Get(key, 0L) to
        /// long and Get(key, 0.0) to double.
        /// </summary>
        int Get(string key, int defaultValue = -1, string sharedName = "");
        double Get(string key, double defaultValue = -1, string sharedName = "");
        float Get(string key, float defaultValue = -1f, string sharedName = "");
        long Get(string key, long defaultValue = -1L, string sharedName = "");
        void Set(string key, string value, string sharedName = "");
        void Set(string key, DateTime value, string sharedName = "");
        void Set(string key, bool value, string sharedName = "");
        void Set(string key, int value, string sharedName = "");
        void Set(string key, double value, string sharedName = "");
        void Set(string key, float value, string sharedName = "");
        void Set(string key, long value, string sharedName = "");   
    }
}
