using System.Threading.Tasks;
using Loop.Framework.Core.Extensions;

namespace Loop.App.Services.Notifications
{
    /// <summary>
    /// Starts a ValueTask, such as SafeUpdateNotificationsUnreadCount, without awaiting it, as
    /// SafeFireAndForget does for a Task.
    /// </summary>
    public static class ValueTaskExtensions
    {
        public static void SafeFireAndForget(this ValueTask task) => task.AsTask().SafeFireAndForget();
    }
}
