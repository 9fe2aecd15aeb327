using System;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.App.Services.Notifications
{
    /// <summary>
    /// Runs the action once for a burst of notifications: each new one restarts a short wait, and
    /// only the last action of the burst runs.
    /// </summary>
    public class NotificationReceivedDebounceDispatcher : INotificationReceivedDebounceDispatcher
    {
        private static readonly TimeSpan Interval = TimeSpan.FromSeconds(1);
        private CancellationTokenSource _pending;

        public async Task NotificationReceivedAsync(Func<Task> action)
        {
            var pending = new CancellationTokenSource();
            Interlocked.Exchange(ref _pending, pending)?.Cancel();

            try
            {
                await Task.Delay(Interval, pending.Token);
            }
            catch (TaskCanceledException)
            {
                return;
            }

            await action();
        }
    }
}
