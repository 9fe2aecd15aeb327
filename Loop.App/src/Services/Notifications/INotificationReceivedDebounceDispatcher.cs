/*
 * Declares a dispatcher that receives, as a Task-returning delegate, the work to run when a
 * notification is received.
 */
using System;
using System.Threading.Tasks;

namespace Loop.App.Services.Notifications
{
    public interface INotificationReceivedDebounceDispatcher
    {
        Task NotificationReceivedAsync(Func<Task> action);
    }
}
