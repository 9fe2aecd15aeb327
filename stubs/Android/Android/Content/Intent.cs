// Stand-in for Android.Content.Intent: which activity to open, with its extras (and the link a
// VIEW intent carries).
using System;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        SingleTop = 0x20000000,
        ClearTask = 0x00008000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        private Bundle _extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public string Action { get; set; }

        /// <summary>The activity class this intent opens.</summary>
        public Type Component { get; set; }

        public ActivityFlags Flags { get; set; }

        /// <summary>
        /// Data can be set only through the constructor here, while Android's Intent also offers
        /// SetData.
        /// </summary>
        public Android.Net.Uri Data { get; }

        public string DataString => Data?.ToString();

        /// <summary>A copy of the extras, or null when there are none, as on Android.</summary>
        public Bundle Extras => _extras == null || _extras.IsEmpty ? null : new Bundle(_extras);

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent PutExtras(Bundle extras)
        {
            (_extras ??= new Bundle()).PutAll(extras);
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (_extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            (_extras ??= new Bundle()).PutInt(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            (_extras ??= new Bundle()).PutBoolean(name, value);
            return this;
        }

        public string GetStringExtra(string name) => _extras?.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => _extras?.GetInt(name, defaultValue) ?? defaultValue;

        public bool HasExtra(string name) => _extras?.ContainsKey(name) ?? false;

        public override string ToString() => $"Intent {{ act={Action} cmp={Component?.Name} {(_extras == null ? "" : _extras.ToString())} }}";
    }
}
