using System.Linq;
using System.Threading.Tasks;
using Loop.App.Controls.TabBadge;
using Loop.App.Pages.HomeMenu;
using Loop.App.Services.Notifications;
using Loop.Droid.Services.PushNotifications;
using Loop.Tests.People;
using Xunit;
using static Loop.Tests.Auth.AuthHost;

namespace Loop.Tests.App
{
    /// <summary>
    /// The home shell: the unread counts the badge service keeps show on the messages and
    /// notifications tabs, and a count of none takes the badge away.
    /// </summary>
    public class HomeTests
    {
        [Fact]
        public async Task TheUnreadCountsShowAsBadgesOnTheirTabs()
        {
            var app = await PeopleApp.StartAsync();
            var home = await Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(() => new HomePage());
            var badges = new NotificationBadgeService(new NotificationPlatformBadgeService());

            badges.SetMessagesCount(3);
            badges.UpdateNotificationsCount(2);
            await UntilAsync(() => home.Children.Any(x => TabBadge.GetBadgeText(x) == "2"));

            Assert.Equal(new[] { null, null, null, "3", "2" }, home.Children.Select(TabBadge.GetBadgeText));
            badges.SetMessagesCount(0);
            await UntilAsync(() => TabBadge.GetBadgeText(home.Children[3]) == string.Empty);
        }
    }
}
