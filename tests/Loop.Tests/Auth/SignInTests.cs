/*
 * Signs users in and up through AuthenticationViewModel and checks where each kind of identified
 * user is sent next. Each test builds its own AuthHost and sets up Identifies or Social.On
 * responses before signing in. It then reads the opened routes, the stored tokens and customers,
 * and the flags on the host's user. A user of an organisation starts a new loading session, while
 * blocked, unverified and unconnected users each go to their own page.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.AccountAssociation;
using Loop.App.ViewModels.Authentication;
using Loop.Core.Authentication;
using Loop.Core.Customers;
using Loop.Tests.CoreBase;
using Xunit;

namespace Loop.Tests.Auth
{
    /// <summary>
    /// Signing in and up through the sign-in domain of the API stand-in, and where the identified
    /// user goes next.
    /// </summary>
    [Collection(nameof(TestDatabase))]
    public class SignInTests
    {
        /// <summary>
        /// Runs sign-in to its end and returns the same host, so a test can set up the host and
        /// sign in within one expression.
        /// </summary>
        private static async Task<AuthHost> SignInAsync(AuthHost host)
        {
            await host.OpensAsync(host.Open<AuthenticationViewModel>().SignInCommand);
            return host;
        }

        [Fact]
        public async Task AMemberSignsInAndStartsANewSession()
        {
            // Identifies(true, "RHT") gives a verified user of the RHT organisation. Signing in
            // stores tokens and that customer, then opens the loading page flagged as a new
            // session.
            var host = await SignInAsync(new AuthHost().Identifies(true, "RHT"));

            var (route, parameters) = host.Navigation.Opened.Single();
            Assert.Equal("/NavigationPage/AuthenticationLoadingPage", route);
            Assert.True(parameters.GetValue<bool>(NavigationParameterKeys.IsNewSession));
            Assert.True(await host.Get<IAuthenticationService>().HasAuthorizationTokens());
            Assert.Equal("RHT", Assert.Single(await host.Get<ICustomerStorage>().GetCustomersAsync()).Code);
        }

        [Fact]
        public async Task ABlockedUserIsToldWhyAndClosingSignsOut()
        {
            var host = new AuthHost();
            // A 403 on the identification call, with a plain-text body, marks the user as blocked.
            host.Social.On(HttpMethod.Get, "UserIdentifications", "User is blocked", HttpStatusCode.Forbidden);

            await SignInAsync(host);
            Assert.Equal("/NavigationPage/BlockedUserPage", host.Navigation.Opened.Single().Route);

            // Closing the blocked page clears the tokens that sign-in stored and returns to the
            // authentication page, the last of the two routes opened.
            await host.OpensAsync(host.Open<BlockedUserViewModel>().CloseCommand);

            Assert.Equal("/NavigationPage/AuthenticationPage", host.Navigation.Opened.Last().Route);
            Assert.False(await host.Get<IAuthenticationService>().HasAuthorizationTokens());
        }

        [Fact]
        public async Task AnUnverifiedAccountIsAskedToVerifyItsEmailAndStaysSignedIn()
        {
            var host = await SignInAsync(new AuthHost().Identifies(false));

            Assert.Equal("/NavigationPage/EmailVerificationPage", host.Navigation.Opened.Single().Route);
            // Unlike the blocked user, the unverified one keeps the session: LoggedIn is set and
            // nothing signs out.
            Assert.True(host.User.LoggedIn);
        }

        [Fact]
        public async Task AUserOfNoOrganisationLandsOnTheUnconnectedHome()
        {
            var host = await SignInAsync(new AuthHost().Identifies(true));

            Assert.Equal("/NavigationPage/UnconnectedHomePage", host.Navigation.Opened.Single().Route);
            // This user is recorded through UnconnectedLoggedIn rather than LoggedIn.
            Assert.True(host.User.UnconnectedLoggedIn);
        }

        [Fact]
        public async Task AUserWhoseIdentificationNamesNoOrganisationsIsOfferedThemAllToConnect()
        {
            var host = new AuthHost();
            // The raw identification names no customers at all, and it still counts as a user of
            // no organisation.
            host.Social.On(HttpMethod.Get, "UserIdentifications", "{\"UserId\":1001,\"AccessAllowed\":true,\"IsAccountVerified\":true}");
            host.Social.On(HttpMethod.Get, "customers", "[{\"Id\":1,\"Name\":\"Riverside Health Trust\",\"Code\":\"RHT\"},{\"Id\":2,\"Name\":\"Hillside Community Care\",\"Code\":\"HCC\"}]");
            await SignInAsync(host);

            var connect = host.Open<ConnectOrganizationViewModel>();
            await AuthHost.UntilAsync(() => !connect.IsBusy);

            Assert.Equal("/NavigationPage/UnconnectedHomePage", host.Navigation.Opened.Single().Route);
            // With no saved organisation to leave out, the connect list offers both server
            // entries, in the order the server returned them.
            Assert.Equal(new[] { "RHT", "HCC" }, connect.Organizations.Select(x => x.Code));
        }

        [Fact]
        public async Task ARefusedSignInShowsTheSignInServersErrorAndIdentifiesNobody()
        {
            // With the host built on "/refused", sign-in is refused. Its status line becomes the
            // popup's message, and since identification never runs, Social records no request.
            var host = await SignInAsync(new AuthHost("/refused").Identifies(true, "RHT"));

            var (route, parameters) = host.Navigation.Opened.Single();
            Assert.Equal("AuthenticationErrorPopupPage", route);
            Assert.Equal("404 Not Found", parameters.GetValue<string>(NavigationParameterKeys.Message));
            Assert.Empty(host.Social.Requests);
        }

        [Fact]
        public async Task SigningUpFromTheLandingGoesToTheEmailVerification()
        {
            var host = new AuthHost().Identifies(false);

            // Sign-up goes through the registration landing first. Its own sign-up then leads to
            // email verification because the user is identified as unverified.
            await host.OpensAsync(host.Open<AuthenticationViewModel>().SignUpCommand);
            await host.OpensAsync(host.Open<RegistrationLandingViewModel>().SignUpCommand);

            Assert.Equal(new[] { "RegistrationLandingPage", "/NavigationPage/EmailVerificationPage" }, host.Navigation.Opened.Select(x => x.Route));
        }

        [Fact]
        public async Task AfterConnectingTheOnboardingStartsASessionWithTheNewOrganisation()
        {
            var host = new AuthHost().Identifies(true, "RHT");
            // Starts as an unconnected user. Accessing the app after onboarding clears that flag,
            // saves the newly connected RHT and starts a loading session.
            host.User.UnconnectedLoggedIn = true;

            await host.OpensAsync(host.Open<OnboardingViewModel>().AccessAppCommand);

            Assert.Equal("/NavigationPage/AuthenticationLoadingPage", host.Navigation.Opened.Single().Route);
            Assert.False(host.User.UnconnectedLoggedIn);
            Assert.Equal("RHT", Assert.Single(await host.Get<ICustomerStorage>().GetCustomersAsync()).Code);
        }
    }
}
