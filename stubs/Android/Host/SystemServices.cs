// The system services that Context.GetSystemService hands out, one of each for the process.
using System.Collections.Concurrent;

namespace Android.Content
{
    internal static class SystemServices
    {
        private static readonly ConcurrentDictionary<string, Java.Lang.Object> services = new ConcurrentDictionary<string, Java.Lang.Object>();

        public static Java.Lang.Object Get(string name) => services.GetOrAdd(name, Create);

        /// <summary>
        /// Only these two names give a service here; Android also gives others, such as the alarm
        /// service.
        /// </summary>
        private static Java.Lang.Object Create(string name) => name switch
        {
            Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
            Context.NotificationService => new Android.App.NotificationManager(),
            _ => null,
        };
    }
}
