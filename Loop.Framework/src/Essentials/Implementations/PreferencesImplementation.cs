/*
 * Maps IPreferences onto the static Xamarin.Essentials Preferences store. It offers typed Get and
 * Set overloads for string, bool, int, double, float, long and DateTime, plus ContainsKey, Remove
 * and Clear. Each comes in a default form and a form that takes a shared container name. Every
 * member forwards directly, so stored values, defaults and container handling all come from the
 * library.
 */
using System;
using Xamarin.Essentials;
using Preferences = Xamarin.Essentials.Preferences;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    /// <summary>
    /// Every member is an explicit interface implementation, so it can be reached only through an
    /// IPreferences reference and not through this class type.
    /// </summary>
    public class PreferencesImplementation : IPreferences
    {
        [Preserve(Conditional = true)]
        public PreferencesImplementation() { }

        bool IPreferences.ContainsKey(string key)
            => Preferences.ContainsKey(key);
        /// <summary>
        /// This wrapper adds no existence check before Remove, so a missing key is left to the
        /// library to handle.
        /// </summary>
        void IPreferences.Remove(string key)
            => Preferences.Remove(key);
        void IPreferences.Clear()
            => Preferences.Clear();
        /// <summary>
        /// Get returns defaultValue when the key is absent. The overload is chosen by the static
        /// type of defaultValue: Get("count", 0) binds to the int version, while Get("count", 0L)
        /// binds to the long version.
        /// </summary>
        string IPreferences.Get(string key, string defaultValue)
            => Preferences.Get(key, defaultValue);
        bool IPreferences.Get(string key, bool defaultValue)
            => Preferences.Get(key, defaultValue);
        int IPreferences.Get(string key, int defaultValue)
            => Preferences.Get(key, defaultValue);
        double IPreferences.Get(string key, double defaultValue)
            => Preferences.Get(key, defaultValue);
        float IPreferences.Get(string key, float defaultValue)
            => Preferences.Get(key, defaultValue);
        long IPreferences.Get(string key, long defaultValue)
            => Preferences.Get(key, defaultValue);
        /// <summary>
        /// Set is also chosen by the static type of value, so 1.5f goes to the float overload and
        /// 1.5 goes to the double overload.
        /// </summary>
        void IPreferences.Set(string key, string value)
            => Preferences.Set(key, value);
        void IPreferences.Set(string key, bool value)
            => Preferences.Set(key, value);
        void IPreferences.Set(string key, int value)
            => Preferences.Set(key, value);
        void IPreferences.Set(string key, double value)
            => Preferences.Set(key, value);
        void IPreferences.Set(string key, float value)
            => Preferences.Set(key, value);
        void IPreferences.Set(string key, long value)
            => Preferences.Set(key, value);

        /// <summary>
        /// The sharedName overloads pass the container name through unchanged, which lets callers
        /// keep entries apart by name. Each one mirrors a default-store member above, with
        /// sharedName as the last argument.
        /// </summary>
        bool IPreferences.ContainsKey(string key, string sharedName)
            => Preferences.ContainsKey(key, sharedName);
        void IPreferences.Remove(string key, string sharedName)
            => Preferences.Remove(key, sharedName);
        /// <summary>
        /// Clear() with no name works on the default store, while this overload names the container
        /// it acts on.
        /// </summary>
        void IPreferences.Clear(string sharedName)
            => Preferences.Clear(sharedName);
        string IPreferences.Get(string key, string defaultValue, string sharedName)
            => Preferences.Get(key, defaultValue, sharedName);
        bool IPreferences.Get(string key, bool defaultValue, string sharedName)
            => Preferences.Get(key, defaultValue, sharedName);
        int IPreferences.Get(string key, int defaultValue, string sharedName)
            => Preferences.Get(key, defaultValue, sharedName);
        double IPreferences.Get(string key, double defaultValue, string sharedName)
            => Preferences.Get(key, defaultValue, sharedName);
        float IPreferences.Get(string key, float defaultValue, string sharedName)
            => Preferences.Get(key, defaultValue, sharedName);
        long IPreferences.Get(string key, long defaultValue, string sharedName)
            => Preferences.Get(key, defaultValue, sharedName);
        void IPreferences.Set(string key, string value, string sharedName)
            => Preferences.Set(key, value, sharedName);
        void IPreferences.Set(string key, bool value, string sharedName)
            => Preferences.Set(key, value, sharedName);
        void IPreferences.Set(string key, int value, string sharedName)
            => Preferences.Set(key, value, sharedName);
        void IPreferences.Set(string key, double value, string sharedName)
            => Preferences.Set(key, value, sharedName);
        void IPreferences.Set(string key, float value, string sharedName)
            => Preferences.Set(key, value, sharedName);
        void IPreferences.Set(string key, long value, string sharedName)
            => Preferences.Set(key, value, sharedName);

        /// <summary>
        /// The DateTime overloads sit apart from the others but forward the same way, and the
        /// library decides how dates are stored.
        /// </summary>
        DateTime IPreferences.Get(string key, DateTime defaultValue)
            => Preferences.Get(key, defaultValue);
        void IPreferences.Set(string key, DateTime value)
            => Preferences.Set(key, value);
        DateTime IPreferences.Get(string key, DateTime defaultValue, string sharedName)
            => Preferences.Get(key, defaultValue, sharedName);
        void IPreferences.Set(string key, DateTime value, string sharedName)
            => Preferences.Set(key, value, sharedName);
    }
}
