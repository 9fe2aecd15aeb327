/*
 * Runs async work only after a quiet period, so that only the last of several rapid calls
 * executes. Each call cancels the previous call's token source, waits, and then invokes the
 * function with its own token. Cancellation and disposal exceptions are swallowed, so superseded
 * calls return quietly.
 */
using Loop.Core.Application.Abstractions;
using Loop.Core.Application.Utilities;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Application.Services
{
    public class DebounceDispatcher : IDebounceDispatcher, IDisposable
    {
        /// <summary>
        /// Holds the latest call's source; each new call replaces it, so an earlier waiting call
        /// sees its token cancelled.
        /// </summary>
        private CustomCancellationTokenSource _debounceCts;

        public async Task DebounceAsync(Func<CancellationToken, Task> func, int milliseconds = 500)
        {
            try
            {
                // 如果有正在进行的刷新任务，取消
                if (_debounceCts != null && !_debounceCts.IsDisposed)
                {
                    _debounceCts?.Cancel();
                }

                // 创建新的 CancellationTokenSource
                var cts = new CustomCancellationTokenSource();
                _debounceCts = cts;

                using (cts)
                {
                    // With the default 500 ms, two calls 200 ms apart make the first Delay throw,
                    // so only the second runs func.
                    await Task.Delay(milliseconds, cts.Token); // 延迟执行
                    cts.Token.ThrowIfCancellationRequested();
                    await func(cts.Token);
                    cts.Cancel();
                }
            }
            catch (TaskCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            catch (AggregateException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Dispose()
        {
            if (_debounceCts == null) return;

            if (_debounceCts.IsDisposed) return;

            // Cancels a call still waiting in its delay so its function never runs.
            _debounceCts.Cancel();
            _debounceCts.Dispose();
        }

        ~DebounceDispatcher()
        {
            Dispose();
        }
    }
}
