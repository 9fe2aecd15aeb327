// Stand-in for Xamarin.Essentials (the device API): preferences kept in a JSON file per shared name
// under the app-data folder; values are stored as invariant text.
using System;
using System.Globalization;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private const string DefaultStore = "default";

        public static bool ContainsKey(string key) => ContainsKey(key, null);
        public static void Remove(string key) => Remove(key, null);
        public static void Clear() => Clear(null);
        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);
        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, null);
        public static int Get(string key, int defaultValue) => Get(key, defaultValue, null);
        public static double Get(string key, double defaultValue) => Get(key, defaultValue, null);
        public static float Get(string key, float defaultValue) => Get(key, defaultValue, null);
        public static long Get(string key, long defaultValue) => Get(key, defaultValue, null);
        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, null);
        public static void Set(string key, string value) => Set(key, value, null);
        public static void Set(string key, bool value) => Set(key, value, null);
        public static void Set(string key, int value) => Set(key, value, null);
        public static void Set(string key, double value) => Set(key, value, null);
        public static void Set(string key, float value) => Set(key, value, null);
        public static void Set(string key, long value) => Set(key, value, null);
        public static void Set(string key, DateTime value) => Set(key, value, null);

        public static bool ContainsKey(string key, string sharedName) => Store(sharedName, x => x.ContainsKey(key));

        public static void Remove(string key, string sharedName) => Store(sharedName, x => x.Remove(key));

        public static void Clear(string sharedName) => Store(sharedName, x => { x.Clear(); return true; });

        public static string Get(string key, string defaultValue, string sharedName) => Read(key, sharedName) ?? defaultValue;
        public static bool Get(string key, bool defaultValue, string sharedName) => Read(key, sharedName) is string v ? bool.Parse(v) : defaultValue;
        public static int Get(string key, int defaultValue, string sharedName) => Read(key, sharedName) is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static double Get(string key, double defaultValue, string sharedName) => Read(key, sharedName) is string v ? double.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float Get(string key, float defaultValue, string sharedName) => Read(key, sharedName) is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static long Get(string key, long defaultValue, string sharedName) => Read(key, sharedName) is string v ? long.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static DateTime Get(string key, DateTime defaultValue, string sharedName) => Read(key, sharedName) is string v ? DateTime.FromBinary(long.Parse(v, CultureInfo.InvariantCulture)) : defaultValue;

        /// <summary>
        /// Setting a null string removes the key.
        /// </summary>
        public static void Set(string key, string value, string sharedName) => Write(key, value, sharedName);
        public static void Set(string key, bool value, string sharedName) => Write(key, value.ToString(), sharedName);
        public static void Set(string key, int value, string sharedName) => Write(key, value.ToString(CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, double value, string sharedName) => Write(key, value.ToString("R", CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, float value, string sharedName) => Write(key, value.ToString("R", CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, long value, string sharedName) => Write(key, value.ToString(CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, DateTime value, string sharedName) => Write(key, value.ToBinary().ToString(CultureInfo.InvariantCulture), sharedName);

        private static string Read(string key, string sharedName) => Store(sharedName, x => x.TryGetValue(key, out var value) ? value : null);

        private static void Write(string key, string value, string sharedName) => Store(sharedName, x =>
        {
            if (value == null)
            {
                x.Remove(key);
            }
            else
            {
                x[key] = value;
            }

            return true;
        });

        private static T Store<T>(string sharedName, Func<System.Collections.Generic.Dictionary<string, string>, T> change)
        {
            var name = string.IsNullOrEmpty(sharedName) ? DefaultStore : sharedName;
            return AppData.Update($"preferences.{name}.json", change);
        }
    }
}
