/*
 * Checks the first screen the real AppNavigator opens for the stored user, and the screens the
 * real LoginHandler ends on. Each test builds a fresh UserContext over in-memory settings, so a
 * user starts signed out. Tests set identification and login flags first, then start. StartAsync
 * requires exactly one route. The login tests wire NotificationHandler and NotificationNavigator
 * by hand around the same recorder, so the home route and any push target appear in one list, in
 * order.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.App.Services.Implementations;
using Loop.App.Services.Notifications;
using Loop.App.Utilities;
using Loop.Core.Services;
using Loop.Core.Settings;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace Loop.Tests.App
{
    /// <summary>
    /// The first screen the app opens, chosen by the real AppNavigator from the user stored on the
    /// device, and the screens the sign-in ends on.
    /// </summary>
    public class StartNavigationTests
    {
        private readonly RecordingNavigationService _navigation = new RecordingNavigationService();
        /// <summary>
        /// The two nulls fill the context's remaining constructor arguments, which these tests do
        /// not exercise.
        /// </summary>
        private readonly UserContext _user = new UserContext(new MemorySettings(), null, null);

        private async Task<(string Route, INavigationParameters Parameters)> StartAsync(IPushNotification push = null)
        {
            // Single makes the test fail if app start opens no route or more than one.
            await new AppNavigator(_navigation, _user).NavigateFromAppStart(push);
            return _navigation.Opened.Single();
        }

        [Fact]
        public async Task SignedOutUserSignsIn()
        {
            Assert.Equal("/NavigationPage/AuthenticationPage", (await StartAsync()).Route);
        }

        [Fact]
        public async Task BlockedUserSeesWhy()
        {
            // The account is verified, so it is the block alone that chooses the blocked page over
            // the home flow.
            await _user.AcceptIdentificationAsync(new UserIdentification { Blocked = true, IsAccountVerified = true });
            _user.LoggedIn = true;

            Assert.Equal("/NavigationPage/BlockedUserPage", (await StartAsync()).Route);
        }

        [Fact]
        public async Task SignedInUserWithEmailToVerifyIsAskedToVerifyIt()
        {
            await _user.AcceptIdentificationAsync(new UserIdentification { IsAccountVerified = false });
            _user.LoggedIn = true;

            Assert.Equal("/NavigationPage/EmailVerificationPage", (await StartAsync()).Route);
        }

        [Fact]
        public async Task SignedInUserResumesTheSessionWithThePushNotification()
        {
            await _user.AcceptIdentificationAsync(new UserIdentification { IsAccountVerified = true });
            _user.LoggedIn = true;
            // The payload names a comment on a profile timeline for post 501.
            var push = PushNotification.Create(null, "New comment", "Sam commented", "{\"type\":\"CommentProfileTimeline\",\"postId\":501}");

            var (route, parameters) = await StartAsync(push);

            Assert.Equal("/NavigationPage/AuthenticationLoadingPage", route);
            // Starting from a stored login resumes the session instead of beginning a new one. The
            // push object is handed on unchanged, which Assert.Same checks.
            Assert.False(parameters.GetValue<bool>(NavigationParameterKeys.IsNewSession));
            Assert.Same(push, parameters.GetValue<IPushNotification>(NavigationParameterKeys.Notification));
        }

        [Fact]
        public async Task UnconnectedUserResumesTheSessionAndLandsOnTheUnconnectedHome()
        {
            // Only the unconnected flag is set; no identification is stored.
            _user.UnconnectedLoggedIn = true;

            Assert.Equal("/NavigationPage/AuthenticationLoadingPage", (await StartAsync()).Route);

            // The loading page is already in the list, so the home route is read as the last one.
            await LoginHandler().LoginUnconnectedAsync();

            Assert.Equal("/NavigationPage/UnconnectedHomePage", _navigation.Opened.Last().Route);
        }

        [Fact]
        public async Task SignInEndsOnHomeThenOpensThePushNotificationsTarget()
        {
            var push = PushNotification.Create(null, "New comment", "Sam commented", "{\"type\":\"CommentProfileTimeline\",\"postId\":501}");

            await LoginHandler().LoginAsync(push);

            // Home opens first and the push target second. The CommentProfileTimeline type leads
            // to the comments page, with post id 501 read back from its parameters.
            Assert.Equal(new[] { "/NavigationPage/HomePage", "PostCommentsPage" }, _navigation.Opened.Select(x => x.Route));
            Assert.Equal(501, _navigation.Opened[1].Parameters.GetValue<int>(NavigationParameterKeys.PostId));
            Assert.True(_user.LoggedIn);
        }

        [Fact]
        public async Task PushNotificationWithoutTargetShowsTheFailurePopup()
        {
            // A payload that is not JSON gives no target, so the failure popup follows home.
            await LoginHandler().LoginAsync(PushNotification.Create(null, "Hello", "Hello", "not json"));

            Assert.Equal(new[] { "/NavigationPage/HomePage", "NotificationNavigationFailedPopupPage" }, _navigation.Opened.Select(x => x.Route));
        }

        private LoginHandler LoginHandler()
        {
            // An empty configuration is enough here, since only the image URL helper takes it.
            var configuration = new AppConfiguration(new ConfigurationBuilder().Build());
            var handler = new NotificationHandler(_navigation, _navigation);
            var navigator = new NotificationNavigator(_navigation, new NotificationModelMapper(new ImageUrlHelper(configuration)), handler);
            return new LoginHandler(_navigation, navigator, _user);
        }
    }
}
