/*
 * Adapts the static Xamarin.Essentials Launcher to ILauncher. It pairs string and Uri overloads
 * for checking, opening and trying to open a target, and adds opening a file request; every call
 * forwards unchanged.
 */
using System;
using Xamarin.Essentials;
using Launcher = Xamarin.Essentials.Launcher;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class LauncherImplementation : ILauncher
    {
        [Preserve(Conditional = true)]
        public LauncherImplementation() { }

        Task<bool> ILauncher.CanOpenAsync(string uri)
            => Launcher.CanOpenAsync(uri);
        Task<bool> ILauncher.CanOpenAsync(Uri uri)
            => Launcher.CanOpenAsync(uri);
        Task ILauncher.OpenAsync(string uri) => Launcher.OpenAsync(uri);
        Task ILauncher.OpenAsync(Uri uri) => Launcher.OpenAsync(uri);
        Task ILauncher.OpenAsync(OpenFileRequest request)
            => Launcher.OpenAsync(request);
        /// <summary>
        /// TryOpenAsync reports the outcome as a bool, while OpenAsync returns a plain Task with no
        /// result.
        /// </summary>
        Task<bool> ILauncher.TryOpenAsync(string uri)
            => Launcher.TryOpenAsync(uri);
        Task<bool> ILauncher.TryOpenAsync(Uri uri)
            => Launcher.TryOpenAsync(uri);
    }
}
