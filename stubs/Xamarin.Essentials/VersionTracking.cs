// Stand-in for Xamarin.Essentials (the device API): the app's version (from the program that runs)
// and the history of versions and builds launched, kept in the preferences.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        private static Version Version => Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0, 0, 0);

        public static string VersionString => Version.ToString(3);

        public static string BuildString => Math.Max(Version.Revision, 0).ToString();
    }

    public static class VersionTracking
    {
        private const string SharedName = "versiontracking";
        private const string VersionsKey = "versions";
        private const string BuildsKey = "builds";

        private static List<string> _versions;
        private static List<string> _builds;

        /// <summary>
        /// Records this launch: the current version and build join the histories when they are new.
        /// </summary>
        public static void Track()
        {
            // Only the first call records anything here, and the IsFirstLaunch flags stay false
            // until it runs; Xamarin.Essentials records the launch as soon as the class is first
            // used, so its flags hold without calling Track.
            if (_versions != null)
            {
                return;
            }

            _versions = Load(VersionsKey);
            _builds = Load(BuildsKey);
            IsFirstLaunchEver = _versions.Count == 0 && _builds.Count == 0;
            IsFirstLaunchForCurrentVersion = !_versions.Contains(CurrentVersion);
            IsFirstLaunchForCurrentBuild = !_builds.Contains(CurrentBuild);

            if (IsFirstLaunchForCurrentVersion)
            {
                _versions.Add(CurrentVersion);
                Preferences.Set(VersionsKey, string.Join("|", _versions), SharedName);
            }

            if (IsFirstLaunchForCurrentBuild)
            {
                _builds.Add(CurrentBuild);
                Preferences.Set(BuildsKey, string.Join("|", _builds), SharedName);
            }
        }

        public static bool IsFirstLaunchEver { get; private set; }

        public static bool IsFirstLaunchForCurrentVersion { get; private set; }

        public static bool IsFirstLaunchForCurrentBuild { get; private set; }

        public static string CurrentVersion => AppInfo.VersionString;

        public static string CurrentBuild => AppInfo.BuildString;

        public static string PreviousVersion => Previous(VersionHistory, CurrentVersion);

        public static string PreviousBuild => Previous(BuildHistory, CurrentBuild);

        public static string FirstInstalledVersion => VersionHistory.FirstOrDefault();

        public static string FirstInstalledBuild => BuildHistory.FirstOrDefault();

        public static IEnumerable<string> VersionHistory => (_versions ?? Load(VersionsKey)).ToList();

        public static IEnumerable<string> BuildHistory => (_builds ?? Load(BuildsKey)).ToList();

        public static bool IsFirstLaunchForVersion(string version) => version == CurrentVersion && IsFirstLaunchForCurrentVersion;

        public static bool IsFirstLaunchForBuild(string build) => build == CurrentBuild && IsFirstLaunchForCurrentBuild;

        private static List<string> Load(string key) =>
            Preferences.Get(key, string.Empty, SharedName).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();

        private static string Previous(IEnumerable<string> history, string current)
        {
            var list = history.ToList();
            var index = list.LastIndexOf(current);
            return index > 0 ? list[index - 1] : null;
        }
    }
}
