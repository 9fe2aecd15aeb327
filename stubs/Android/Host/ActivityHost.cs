// The stand-in's activity manager: creates activities from intents, runs their lifecycle on the
// main thread and keeps the back stack, as Android does for the launcher and for StartActivity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public static class ActivityHost
    {
        private static readonly List<Activity> stack = new List<Activity>();

        /// <summary>Raised on the main thread when the top activity changes, and when the last one finishes (null).</summary>
        public static event Action<Activity> TopChanged;

        public static Activity Top
        {
            get
            {
                lock (stack)
                {
                    return stack.LastOrDefault();
                }
            }
        }

        /// <summary>
        /// What the home screen does: finds the activity marked MainLauncher in the app's assembly and
        /// starts it with a launch intent that carries the given extras. Given a link, what a browser
        /// does: starts the activity whose intent filter takes the link, with a VIEW intent of it.
        /// </summary>
        public static void Launch(Assembly app, IEnumerable<KeyValuePair<string, string>> extras, string link = null)
        {
            var uri = link == null ? null : new Uri(link);
            var launcher = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (uri == null
                ? t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true
                : t.GetCustomAttributes<IntentFilterAttribute>().Any(f => Takes(f, uri))));
            var intent = link == null ? new Intent(Intent.ActionMain) : new Intent(Intent.ActionView, Android.Net.Uri.Parse(link));
            intent.Component = launcher;
            intent.Flags = ActivityFlags.NewTask;
            foreach (var extra in extras)
            {
                intent.PutExtra(extra.Key, extra.Value);
            }
            Start(intent, Application.Context);
        }

        /// <summary>
        /// Whether an intent filter takes a browser's link: the VIEW action, the browsable category,
        /// the link's scheme, its host ("*" takes any) and the start of its path.
        /// </summary>
        private static bool Takes(IntentFilterAttribute filter, Uri link) =>
            filter.Actions.Contains(Intent.ActionView) && filter.Categories?.Contains(Intent.CategoryBrowsable) == true
            && filter.DataSchemes?.Contains(link.Scheme) == true && (filter.DataHost == "*" || filter.DataHost == link.Host)
            && link.AbsolutePath.StartsWith(filter.DataPathPrefix ?? "/");

        public static void Start(Intent intent, Context from)
        {
            var type = intent.Component ?? throw new ActivityNotFoundException($"No activity found to handle {intent}");
            Looper.MainLooper.Post(() =>
            {
                var top = Top;
                var attribute = type.GetCustomAttribute<ActivityAttribute>();
                if (top != null && top.GetType() == type && attribute?.LaunchMode == LaunchMode.SingleTop)
                {
                    top.Intent = intent;
                    top.PerformNewIntent(intent);
                    return;
                }

                top?.PerformPause();
                var activity = (Activity)Activator.CreateInstance(type);
                activity.Intent = intent;
                lock (stack)
                {
                    stack.Add(activity);
                }
                activity.PerformCreate(null);
                if (activity.IsFinishing)
                {
                    // An activity that finishes in OnCreate is destroyed without being shown.
                    lock (stack)
                    {
                        stack.Remove(activity);
                    }
                    activity.PerformDestroy();
                    top?.PerformResume();
                    return;
                }
                activity.PerformStart();
                activity.PerformResume();
                if (top != null && !top.IsFinishing)
                {
                    top.PerformStop();
                    if (top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                    {
                        // A NoHistory activity does not stay on the back stack once left.
                        lock (stack)
                        {
                            stack.Remove(top);
                        }
                        top.PerformDestroy();
                    }
                }
                TopChanged?.Invoke(activity);
            });
        }

        internal static void Finished(Activity activity)
        {
            Looper.MainLooper.Post(() =>
            {
                bool wasTop;
                lock (stack)
                {
                    wasTop = stack.LastOrDefault() == activity;
                    if (!stack.Remove(activity))
                    {
                        return;
                    }
                }
                if (wasTop)
                {
                    activity.PerformPause();
                    var below = Top;
                    if (below != null)
                    {
                        below.PerformStart();
                        below.PerformResume();
                    }
                    activity.PerformStop();
                    activity.PerformDestroy();
                    TopChanged?.Invoke(below);
                }
                else
                {
                    activity.PerformStop();
                    activity.PerformDestroy();
                }
            });
        }
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}
