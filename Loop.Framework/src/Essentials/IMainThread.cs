/*
 * Runs an action, a value-returning function or an async function on the main thread and returns
 * an awaitable task, and fetches the main thread's synchronization context; Core.Threading
 * declares another interface with this name.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials MainThread API.
    /// </summary>
    public interface IMainThread
    {
        Task InvokeOnMainThreadAsync(Action action);
        Task<T> InvokeOnMainThreadAsync<T>(Func<T> func);
        Task InvokeOnMainThreadAsync(Func<Task> funcTask);
        Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask);
        Task<SynchronizationContext> GetMainThreadSynchronizationContextAsync();
    }
}
