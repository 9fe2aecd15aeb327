/*
 * Implements both the Essentials IMainThread and the core threading IMainThread on one object and
 * forwards each member to the static Xamarin.Essentials MainThread. The CoreMainThread alias tells
 * the two same-named interfaces apart.
 */
using System.Threading;
using System;
using MainThread = Xamarin.Essentials.MainThread;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using CoreMainThread = Loop.Framework.Core.Threading.IMainThread;

namespace Loop.Framework.Essentials.Implementations
{
    public class MainThreadImplementation : IMainThread, CoreMainThread
    {
        [Preserve(Conditional = true)]
        public MainThreadImplementation() { }

        bool CoreMainThread.IsMainThread => MainThread.IsMainThread;
        /// <summary>
        /// BeginInvokeOnMainThread returns void, so the caller cannot observe completion or errors.
        /// The InvokeOnMainThreadAsync overloads below return a task for that.
        /// </summary>
        void CoreMainThread.BeginInvokeOnMainThread(Action action)
            => MainThread.BeginInvokeOnMainThread(action);
        
        Task IMainThread.InvokeOnMainThreadAsync(Action action)
            => MainThread.InvokeOnMainThreadAsync(action);
        /// <summary>
        /// The generic overloads carry the callback's result back through the returned task, with T
        /// taken from the func passed in.
        /// </summary>
        Task<T> IMainThread.InvokeOnMainThreadAsync<T>(Func<T> func)
            => MainThread.InvokeOnMainThreadAsync(func);
        Task IMainThread.InvokeOnMainThreadAsync(Func<Task> funcTask)
            => MainThread.InvokeOnMainThreadAsync(funcTask);
        Task<T> IMainThread.InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
            => MainThread.InvokeOnMainThreadAsync(funcTask);
        /// <summary>
        /// Hands out the main thread's SynchronizationContext, for callers that post work to it
        /// directly.
        /// </summary>
        Task<SynchronizationContext> IMainThread.GetMainThreadSynchronizationContextAsync()
            => MainThread.GetMainThreadSynchronizationContextAsync();
    }
}
