/*
 * Declares asynchronous handling of one NotificationModel through a ValueTask, plus a synchronous
 * call that builds navigation parameters from the same model.
 */
using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Services.Notifications
{
    public interface INotificationHandler
    {
        ValueTask Handle(NotificationModel notification);

        INavigationParameters GetNavigationParameters(NotificationModel notification);
    }
}
