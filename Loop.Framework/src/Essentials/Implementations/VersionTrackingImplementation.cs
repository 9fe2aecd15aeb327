/*
 * Exposes the static Xamarin.Essentials VersionTracking through IVersionTracking. Track records
 * the current version and build. The first-launch flags, the current, previous and first-installed
 * values and both histories are all read from the library's records on each access.
 */
using System.Collections.Generic;
using Xamarin.Essentials;
using VersionTracking = Xamarin.Essentials.VersionTracking;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class VersionTrackingImplementation : IVersionTracking
    {
        [Preserve(Conditional = true)]
        public VersionTrackingImplementation() { }

        /// <summary>
        /// The flags and histories below read what Track has recorded, so the current launch counts
        /// only after Track has run.
        /// </summary>
        void IVersionTracking.Track() => VersionTracking.Track();
        /// <summary>
        /// These two checks take any version or build text, while the IsFirstLaunchForCurrent
        /// properties answer the same question for the running app.
        /// </summary>
        bool IVersionTracking.IsFirstLaunchForVersion(string version)
            => VersionTracking.IsFirstLaunchForVersion(version);
        bool IVersionTracking.IsFirstLaunchForBuild(string build)
            => VersionTracking.IsFirstLaunchForBuild(build);

        bool IVersionTracking.IsFirstLaunchEver => VersionTracking.IsFirstLaunchEver;
        bool IVersionTracking.IsFirstLaunchForCurrentVersion => VersionTracking.IsFirstLaunchForCurrentVersion;
        bool IVersionTracking.IsFirstLaunchForCurrentBuild => VersionTracking.IsFirstLaunchForCurrentBuild;
        string IVersionTracking.CurrentVersion => VersionTracking.CurrentVersion;
        string IVersionTracking.CurrentBuild => VersionTracking.CurrentBuild;
        string IVersionTracking.PreviousVersion => VersionTracking.PreviousVersion;
        string IVersionTracking.PreviousBuild => VersionTracking.PreviousBuild;
        string IVersionTracking.FirstInstalledVersion => VersionTracking.FirstInstalledVersion;
        string IVersionTracking.FirstInstalledBuild => VersionTracking.FirstInstalledBuild;
        /// <summary>
        /// Both histories come back as the library's enumerations of version or build strings,
        /// without copying or sorting.
        /// </summary>
        IEnumerable<string> IVersionTracking.VersionHistory => VersionTracking.VersionHistory;
        IEnumerable<string> IVersionTracking.BuildHistory => VersionTracking.BuildHistory;
    }
}
