// Stand-in for Xamarin.Essentials (the device API): the main thread is the UI thread of the
// Xamarin.Forms platform the host set up; without one, the calling thread counts as the main thread.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => !HasPlatform || !Device.IsInvokeRequired;

        /// <summary>
        /// Whether the host set up the Forms platform (before that, Forms throws on being asked).
        /// </summary>
        private static bool HasPlatform
        {
            get
            {
                try
                {
                    return Device.PlatformServices != null;
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs the action at once on the main thread, else queues it there.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
            {
                action();
            }
            else
            {
                Device.BeginInvokeOnMainThread(action);
            }
        }

        public static Task InvokeOnMainThreadAsync(Action action) =>
            InvokeOnMainThreadAsync(() => { action(); return Task.FromResult(true); });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func) =>
            InvokeOnMainThreadAsync(() => Task.FromResult(func()));

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) =>
            InvokeOnMainThreadAsync(async () => { await funcTask(); return true; });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            if (IsMainThread)
            {
                return funcTask();
            }

            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    completion.SetResult(await funcTask());
                }
                catch (Exception ex)
                {
                    completion.SetException(ex);
                }
            });
            return completion.Task;
        }

        public static Task<SynchronizationContext> GetMainThreadSynchronizationContextAsync() =>
            InvokeOnMainThreadAsync(() => SynchronizationContext.Current);
    }
}
