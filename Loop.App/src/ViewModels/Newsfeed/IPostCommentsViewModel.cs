/*
 * Declares a settable post id and an asynchronous handler that receives a NotificationModel.
 */
using System.Threading.Tasks;
using Loop.App.Models.Notifications;

namespace Loop.App.ViewModels.Newsfeed
{
    public interface IPostCommentsViewModel
    {
        int PostId { get; set; }

        Task HandleNotification(NotificationModel notification);
    }
}
