/*
 * Answers platform questions through Xamarin.Essentials DeviceInfo, moves work onto the UI thread
 * with MainThread, and quits through the current Application. It passes window-background changes
 * on to the injected platform window manager.
 */
using System;
using System.Threading.Tasks;
using Loop.Presentation.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// The platform operations the view models ask for: which platform runs, the main thread,
    /// the window's background and closing the app.
    /// </summary>
    public class DeviceService : IDeviceService
    {
        private readonly IPlatformWindowManager _platformWindowManager;

        public DeviceService(IPlatformWindowManager platformWindowManager)
        {
            _platformWindowManager = platformWindowManager;
        }

        public bool IsAndroid => DeviceInfo.Platform == DevicePlatform.Android;

        public bool IsiOS => DeviceInfo.Platform == DevicePlatform.iOS;

        /// <summary>
        /// The null-conditional call makes this a no-op when no Application exists yet.
        /// </summary>
        public void CloseMainWindow() => Application.Current?.Quit();

        public Task SetDefaultWindowBackgroundAsync() => _platformWindowManager.SetDefaultWindowBackgroundAsync();

        public Task SetLoadingBackgroundWindowAsync() => _platformWindowManager.SetLoadingWindowBackgroundAsync();

        /// <summary>
        /// Queues the action and returns at once; use the async overload to await completion and
        /// observe its exceptions.
        /// </summary>
        public void InvokeOnMainThread(Action action) => MainThread.BeginInvokeOnMainThread(action);

        public Task InvokeOnMainThreadAsync(Func<Task> func) => MainThread.InvokeOnMainThreadAsync(func);
    }
}
