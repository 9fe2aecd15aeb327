/*
 * Coalesces bursts of calls. Each call cancels the previous delay, starts a new one, and shares a
 * single TaskCompletionSource with every call since the last run. When a delay ends without being
 * superseded, the pending slot is cleared and only that call's function runs, completing the
 * shared task with its result or exception. The non-generic subclass adapts Task-returning
 * functions and plain Actions to the bool form.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Services
{
    public class ManagedDebounceDispatcher : ManagedDebounceDispatcher<bool>
    {
        public ManagedDebounceDispatcher(int interval) : base(interval)
        {
        }

        public Task DebounceAsync(Func<Task> action)
        {
            return base.DebounceAsync(async () =>
            {
                await action();
                return true;
            });
        }

        public void Debounce(Action action)
        {
            // Task.Run runs the action on the thread pool. The returned task is discarded, so the
            // caller neither waits for the action nor sees its outcome.
            Func<Task<bool>> task = () => Task.Run(() => { action(); return true; });
            this.DebounceAsync(task);
        }
    }

    /// <summary>
    /// Runs only the last of the calls made within the interval, once the interval has passed
    /// without a newer call; every coalesced caller gets the result of that one run.
    /// </summary>
    public class ManagedDebounceDispatcher<T>
    {
        private readonly int _interval;
        private readonly object _lock = new object();
        private CancellationTokenSource _delayCts;
        private TaskCompletionSource<T> _pending;

        public ManagedDebounceDispatcher(int interval)
        {
            _interval = interval;
        }

        public Task<T> DebounceAsync(Func<Task<T>> func)
        {
            CancellationTokenSource delayCts;
            TaskCompletionSource<T> pending;

            lock (_lock)
            {
                _delayCts?.Cancel();
                _delayCts = delayCts = new CancellationTokenSource();
                // ??= reuses the same completion source for every call coalesced into the next
                // run. RunContinuationsAsynchronously keeps awaiters' continuations from running
                // inline inside TrySetResult.
                pending = _pending ??= new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            }

            RunAfterIntervalAsync(func, delayCts, pending);
            return pending.Task;
        }

        private async void RunAfterIntervalAsync(Func<Task<T>> func, CancellationTokenSource delayCts, TaskCompletionSource<T> pending)
        {
            try
            {
                await Task.Delay(_interval, delayCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            lock (_lock)
            {
                // A delay can finish just as a newer call replaces _delayCts; a superseded timer
                // stops here. Clearing _pending under the lock gives callers arriving after this
                // point a fresh task instead of this run's result.
                if (_delayCts != delayCts)
                {
                    return;
                }

                _pending = null;
            }

            try
            {
                pending.TrySetResult(await func().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                pending.TrySetException(ex);
            }
        }
    }
}
