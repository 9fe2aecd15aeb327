using System.Threading.Tasks;
using Loop.App.Models.Notifications;

namespace Loop.App.Services
{
    /// <summary>
    /// Opens the first screen when the app starts.
    /// </summary>
    public interface IAppNavigator
    {
        Task NavigateFromAppStart(IPushNotification pushNotification);
    }
}
