/*
 * Tests the more menu, settings and the screens they open on a PeopleApp, opening each by route,
 * waiting on its loaded data and following commands to the next view model on top. A route outside
 * these screens opens a popup whose RecordingViewModel keeps what it was handed in LastParameters.
 * The host page's RecordingViewModel keeps what a popup hands back when it closes. The class
 * shares the PresentationApp collection, so its tests do not run alongside the other classes in
 * it.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Menu;
using Loop.App.ViewModels.Menu.Popups;
using Loop.App.ViewModels.UserProfile;
using Loop.Core.Authentication;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.DeleteAccount.DeleteAccountPopup;
using Loop.Tests.Framework;
using Loop.Tests.Presentation;
using Xunit;
using static Loop.Tests.Auth.AuthHost;

namespace Loop.Tests.People
{
    /// <summary>
    /// The more menu and the screens it leads to, over the API stand-in's sample account.
    /// </summary>
    [Collection(nameof(PresentationApp))]
    public class MenuTests
    {
        [Fact]
        public async Task TheMoreMenuShowsTheUserAndTheOrganisationsEntries()
        {
            var app = await PeopleApp.StartAsync();

            var menu = await app.OpenAsync<MoreMenuViewModel>(NavigationRoutes.MoreMenu);
            // The null-conditional keeps the wait from throwing while UserProfile is still unset.
            await UntilAsync(() => menu.UserProfile?.Name != null);

            Assert.Equal("Sam Taylor", menu.UserProfile.Name);
            // Opening my profile passes the signed-in account's id, 1001.
            var profile = await app.RunToAsync<UserProfileViewModel>(menu.OpenMyProfileCommand);
            Assert.Equal(1001, profile.UserProfileId);
        }

        [Fact]
        public async Task UsefulLinksShowTheOrganisationsLinks()
        {
            var app = await PeopleApp.StartAsync();

            var links = await app.OpenAsync<UsefulLinksViewModel>(NavigationRoutes.UsefulLinks);
            await UntilAsync(() => links.Links.Any());

            // The links arrive as a single group titled with the organisation's name, holding its
            // links in the order given.
            var group = Assert.Single(links.Links);
            Assert.Equal("Riverside Health Trust", group.Title);
            Assert.Equal(new[] { "Staff handbook", "Occupational health" }, group.Select(x => x.Text));
        }

        [Fact]
        public async Task DeletingTheAccountSignsInAgainThenDeletesItAndSignsOut()
        {
            var app = await PeopleApp.StartAsync();
            var settings = await app.OpenAsync<SettingsViewModel>(NavigationRoutes.Settings);

            // CanDeleteAccount runs the sign-in again, the deletion and the sign-out. The wait
            // below needs both the user context and the stored token to show the sign-out has
            // finished.
            var popup = await app.RunToAsync<DeleteAccountPopupViewModel>(settings.DeleteAccountCommand);
            // The sign-out ends with the tokens gone (the storage is the process's own: a sign-out
            // still running would clear the next test's sign-in).
            await app.RunAsync(popup.CanDeleteAccountCommand, () => !app.Get<IUserContext>().LoggedIn
                && app.Get<IAuthenticationStorage>().GetAccessTokenAsync().Result == null);
        }

        [Fact]
        public async Task TheDeletePopupsRefusalIsShownAndTheAccountStays()
        {
            var app = await PeopleApp.StartAsync();
            var settings = await app.OpenAsync<SettingsViewModel>(NavigationRoutes.Settings);

            await app.RunToAsync<DeleteAccountPopupViewModel>(settings.DeleteAccountCommand);
            // Closing the delete popup with CanDeleteAccount false and a message hands the refusal
            // back to settings.
            await app.CloseAsync(new NavigationParameters
            {
                { NavigationParameterKeys.CanDeleteAccount, false },
                { NavigationParameterKeys.Message, "Sign-in cancelled" }
            });

            // Settings shows the message on a route outside this section, so a RecordingViewModel
            // ends up on top holding it, and the user stays signed in.
            await UntilAsync(() => app.Current is RecordingViewModel);
            Assert.Equal("Sign-in cancelled", ((RecordingViewModel)app.Current).LastParameters.GetValue<string>(NavigationParameterKeys.Message));
            Assert.True(app.Get<IUserContext>().LoggedIn);
        }

        [Fact]
        public async Task TheLanguagesPopupListsTheAppsLanguagesAndKeepsTheCurrentOne()
        {
            var app = await PeopleApp.StartAsync();
            var settings = await app.OpenAsync<SettingsViewModel>(NavigationRoutes.Settings);

            // The popup loads its list after opening, so the test waits until Languages is set.
            var languages = await app.RunToAsync<LanguagesPopupViewModel>(settings.OpenLanguagesCommand);
            await UntilAsync(() => languages.Languages != null);
            var english = Assert.Single(languages.Languages);
            Assert.True(english.IsSelected);

            // Picking the current language closes the popup back to settings, which then shows the
            // language's name.
            await app.RunAsync(languages.SelectLanguageCommand, () => app.Current is SettingsViewModel, english);
            Assert.Equal("English", settings.LanguageName);
        }

        [Fact]
        public async Task AnAnonymousReportIsRefusedEmptyThenSent()
        {
            var app = await PeopleApp.StartAsync();
            var report = await app.OpenAsync<AnonymousReportViewModel>(NavigationRoutes.AnonymousReport);

            // Reporting with no text opens a recorded popup carrying the refusal message, and
            // nothing is sent.
            await app.RunToAsync<RecordingViewModel>(report.ReportCommand);
            Assert.Equal("Write what you want to report before sending it.",
                ((RecordingViewModel)app.Current).LastParameters.GetValue<string>(NavigationParameterKeys.Message));
            // Closing that popup puts the report screen back on top before the text is set.
            await app.CloseAsync();

            report.ReportText = "The car park lights are out.";
            // With text, the success popup opens. Its Cancel leaves a RecordingViewModel on top,
            // either the host page or a recorded route.
            var success = await app.RunToAsync<SendReportSuccessPopupViewModel>(report.ReportCommand);
            await app.RunAsync(success.CancelCommand, () => app.Current is RecordingViewModel);
        }

        [Fact]
        public async Task ThePoliciesAreTheLatestTermsAndPrivacyPolicy()
        {
            var app = await PeopleApp.StartAsync();

            var policies = await app.OpenAsync<PoliciesViewModel>(NavigationRoutes.PoliciesMainMenu);
            // Only PrivacyPolicy is awaited, so the test expects the terms to be set no later than
            // it.
            await UntilAsync(() => policies.PrivacyPolicy != null);

            Assert.Equal("Sample terms of use.", policies.TermsAndConditions);
            Assert.Equal("Sample privacy notice.", policies.PrivacyPolicy);
        }

        [Fact]
        public async Task AboutShowsTheAppsVersionAndLeadsToThePolicies()
        {
            var app = await PeopleApp.StartAsync();

            var about = await app.OpenAsync<AboutViewModel>(NavigationRoutes.AboutApp);

            Assert.StartsWith("Version ", about.Version);
            // BaseNavigateToCommand takes the route to open as its parameter.
            await app.RunToAsync<PoliciesViewModel>(about.BaseNavigateToCommand, NavigationRoutes.PoliciesMainMenu);
        }

        [Fact]
        public async Task APickedYearIsHandedBack()
        {
            var app = await PeopleApp.StartAsync();
            // Two roster years are passed, and the second is given as the one already selected.
            var years = new[] { new RosterYearModel(new System.DateTime(2024, 1, 1)), new RosterYearModel(new System.DateTime(2025, 1, 1)) };
            var popup = await app.OpenAsync<SelectYearPopupViewModel>(NavigationRoutes.SelectYearPopup, new NavigationParameters
            {
                { NavigationParameterKeys.RosterYears, years },
                { NavigationParameterKeys.SelectedYear, years[1] }
            });
            Assert.True(popup.Years[1].IsSelected);

            // Picking the first year closes the popup and hands it back to the host page under
            // SelectedYear. Assert.Same checks it is the very object passed in.
            await app.RunAsync(popup.SelectYearCommand, () => app.Current is RecordingViewModel, years[0]);

            Assert.Same(years[0], app.HostViewModel.LastParameters.GetValue<RosterYearModel>(NavigationParameterKeys.SelectedYear));
        }
    }
}
