/*
 * Drives the notifications view model against a stubbed notifications API that returns two unread
 * notifications. The first one's metadata names a comment on post 501, and the second has an
 * unknown type. Selecting each notification is checked by the route the recording navigation
 * opens. Mark-all-as-read runs through the options popup, and the result it goes back with is
 * handed to the list.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Home.Popups;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Xunit;

namespace Loop.Tests.Social
{
    public class NotificationsTests
    {
        private readonly SocialHost _host = new SocialHost();

        private async Task<NotificationsViewModel> OpenNotificationsAsync()
        {
            // Metadata is a JSON string nested inside the JSON, so its quotes are escaped twice:
            // "" for the verbatim C# string and \" for the inner JSON.
            _host.Api.On(HttpMethod.Get, "notifications/v1/notifications/get", @"[
                { ""Id"": ""7d1f2c3a-0001-4c55-9a10-000000000001"", ""IsRead"": false, ""Body"": ""Alex commented on your post."",
                  ""Metadata"": ""{\""type\"":\""CommentProfileTimeline\"",\""postId\"":501}"" },
                { ""Id"": ""7d1f2c3a-0002-4c55-9a10-000000000002"", ""IsRead"": false, ""Body"": ""Something new."",
                  ""Metadata"": ""{\""type\"":\""Unknown\""}"" } ]");
            var notifications = _host.Open<NotificationsViewModel>();
            await AuthHost.UntilAsync(() => notifications.Notifications.Count == 2);
            return notifications;
        }

        [Fact]
        public async Task A_notification_opens_what_it_is_about_and_one_without_a_target_says_so()
        {
            var notifications = await OpenNotificationsAsync();

            await _host.OpensAsync(notifications.NotificationSelectedCommand, notifications.Notifications[0]);
            Assert.Equal(NavigationRoutes.PostComments, _host.LastOpened.Route);
            Assert.Equal(501, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.PostId));

            // The second tap waits until the command can run again, so it is not pressed while the
            // first selection still holds the command.
            await AuthHost.UntilAsync(() => notifications.NotificationSelectedCommand.CanExecute(null));
            await _host.OpensAsync(notifications.NotificationSelectedCommand, notifications.Notifications[1]);
            Assert.Equal(NavigationRoutes.NotificationNavigationFailedPopup, _host.LastOpened.Route);
        }

        [Fact]
        public async Task Marking_all_as_read_from_the_options_clears_them_and_tells_the_server()
        {
            _host.Api.On(HttpMethod.Put, "notifications/v1/notifications/markallasread", "");
            var notifications = await OpenNotificationsAsync();
            var options = _host.Open<NotificationsOptionsPopupViewModel>();

            // Runs the popup's command until it navigates back. The parameters it went back with
            // are then given to the notifications screen, as if the popup had closed onto it.
            await AuthHost.RunAsync(options.MarkAllAsReadCommand, () => _host.Navigation.WentBack.Any());
            SocialHost.Return(notifications, (NavigationParameters)_host.Navigation.WentBack.Single());

            // Both the local read flags and the PUT request go in one condition, so the wait ends
            // only when the later of the two has happened.
            await AuthHost.UntilAsync(() => notifications.Notifications.All(x => x.IsRead)
                && _host.Api.RequestsTo("notifications/v1/notifications/markallasread").Any());
        }
    }
}
