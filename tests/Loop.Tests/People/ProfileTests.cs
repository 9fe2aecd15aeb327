/*
 * Drives the people screens through PeopleApp. Each test starts a fresh app, opens a view model by
 * navigation route and waits for its loading flags to settle. It then runs commands and checks
 * either the view model's properties or the parameters handed to the screen it moved to.
 * OpenProfileAsync is the shared way into a profile and has to be awaited before any profile field
 * is read. All the tests sit in the PresentationApp collection, so xUnit runs them one after
 * another rather than in parallel.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Connections.Popups;
using Loop.App.ViewModels.GlobalSearch;
using Loop.App.ViewModels.Insights;
using Loop.App.ViewModels.UserProfile;
using Loop.App.ViewModels.UserProfile.Popups;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Framework;
using Loop.Tests.Presentation;
using Xunit;
using static Loop.Tests.Auth.AuthHost;

namespace Loop.Tests.People
{
    /// <summary>
    /// Profiles, editing one's own, its settings and photos; searching everyone; insights.
    /// </summary>
    [Collection(nameof(PresentationApp))]
    public class ProfileTests
    {
        /// <summary>
        /// Opens the profile for the given id and returns only once Profile is set and both IsBusy
        /// and IsRefreshing are false, so callers always assert on a settled view model.
        /// </summary>
        private static async Task<UserProfileViewModel> OpenProfileAsync(PeopleApp app, int id)
        {
            var profile = await app.OpenAsync<UserProfileViewModel>(NavigationRoutes.UserProfile,
                new NavigationParameters { { NavigationParameterKeys.UserProfileId, id } });
            await UntilAsync(() => profile.Profile != null && !profile.IsBusy && !profile.IsRefreshing);
            return profile;
        }

        [Fact]
        public async Task TheUsersProfileShowsTheirBioDetailsAndPosts()
        {
            var app = await PeopleApp.StartAsync();

            // Id 1001 is the signed-in user here, which the IsMyProfile assert depends on; the
            // expected name, bio, detail and post all come from the data seeded for that id.
            var profile = await OpenProfileAsync(app, 1001);

            Assert.True(profile.IsMyProfile);
            Assert.Equal("Sam Taylor", profile.Title);
            Assert.Equal("Staff nurse, ward 7.", profile.Description);
            // Single() both picks the detail and fails the test if there are zero details or
            // several.
            Assert.Equal("Staff nurse", profile.InfoDetails.Single().DisplayText);
            Assert.Equal(503, profile.TimelinePosts.Single().PostId);
        }

        [Fact]
        public async Task SomeoneBlockedFromTheirProfilesOptionsIsBlocked()
        {
            var app = await PeopleApp.StartAsync();
            // Showing options on 1004 opens the not-connected options popup, so this id must be
            // someone the user has no connection with.
            var profile = await OpenProfileAsync(app, 1004);

            var options = await app.RunToAsync<NotConnectedAdditionalOptionsPopupViewModel>(profile.ShowOptionsCommand);
            // Each popup fills its Connection after it opens, so its command only runs once that
            // is set.
            await UntilAsync(() => options.Connection != null);
            var confirm = await app.RunToAsync<BlockConnectionPopupViewModel>(options.BlockConnectionCommand);
            await UntilAsync(() => confirm.Connection != null);
            // The check is the wait condition itself: confirming the block has to leave the
            // profile flagged as needing a refresh.
            await app.RunAsync(confirm.ConfirmCommand, () => profile.NeedsRefresh);
        }

        [Fact]
        public async Task ProfileDetailsWithoutANameAreRefusedAndTheBioIsEditedApart()
        {
            var app = await PeopleApp.StartAsync();
            var details = await app.OpenAsync<ManageProfileDetailsViewModel>(NavigationRoutes.ManageProfileDetails);
            // The form loads asynchronously, so the test waits for the stored first name before
            // making any edits.
            await UntilAsync(() => details.FirstName == "Sam");

            // A whitespace-only first name counts as missing. Saving then opens a message screen
            // instead of saving, and that screen gets one combined message.
            details.FirstName = " ";
            await app.RunToAsync<RecordingViewModel>(details.SaveCommand);
            // The message screen opens as a RecordingViewModel, whose last parameters hold the
            // Messages list; Single() requires exactly one message.
            Assert.Equal("Enter your first name, last name and display name.",
                ((RecordingViewModel)app.Current).LastParameters.GetValue<System.Collections.Generic.IEnumerable<string>>(NavigationParameterKeys.Messages).Single());
            // Closing returns to the details screen, which keeps the blank name until the next
            // line replaces it.
            await app.CloseAsync();

            details.FirstName = "Samantha";
            var bio = await app.RunToAsync<EditFieldViewModel>(details.EditBioCommand);
            await UntilAsync(() => bio.FieldValue != null);
            // A 600-character bio brings CharsLeft to exactly 0, which ties the test to the bio's
            // length limit.
            bio.FieldValue = new string('x', 600);
            Assert.Equal(0, bio.CharsLeft);
            bio.FieldValue = "Charge nurse, ward 7.";
            // Saving the bio goes back to the details screen, and Description then takes the new
            // text.
            await app.RunAsync(bio.SaveCommand, () => app.Current == details);
            await UntilAsync(() => details.Description == "Charge nurse, ward 7.");

            // Once the name is valid, saving goes back to the host screen with RefreshProfile set
            // to true.
            await app.RunAsync(details.SaveCommand, () => app.Current == app.HostViewModel);
            Assert.True(app.HostViewModel.LastParameters.GetValue<bool>(NavigationParameterKeys.RefreshProfile));
        }

        [Fact]
        public async Task LeavingChangedDetailsAsksFirst()
        {
            var app = await PeopleApp.StartAsync();
            var details = await app.OpenAsync<ManageProfileDetailsViewModel>(NavigationRoutes.ManageProfileDetails);
            await UntilAsync(() => details.FirstName == "Sam");
            // A single changed field is enough to make going back ask for confirmation.
            details.LastName = "Taylor-Reed";

            var confirm = await app.RunToAsync<UserProfileConfirmPopupViewModel>(details.BaseNavigateBackCommand);
            // Confirming lets the back navigation through to the host.
            await app.RunAsync(confirm.ConfirmCommand, () => app.Current == app.HostViewModel);
        }

        [Fact]
        public async Task TheUsersPostingsComeFromTheirRosterDetails()
        {
            var app = await PeopleApp.StartAsync();

            var postings = await app.OpenAsync<UserProfilePostingsViewModel>(NavigationRoutes.UserProfilePostings);
            // The first load has to finish before the refresh is run, so that the postings checked
            // afterwards are the refreshed ones.
            await UntilAsync(() => !postings.IsBusy);
            // Pulled to refresh, they come from the roster API rather than what is stored.
            await app.RunAsync(postings.RefreshCommand, () => postings.PersonPostings.Any());

            // The match is exact, capitalisation included, on the posting name the roster returns.
            Assert.Contains("Staff Nurse", postings.PersonPostings.Select(x => x.PostingName));
        }

        [Fact]
        public async Task HidingTheProfileShowsWhatTheServiceAnswers()
        {
            var app = await PeopleApp.StartAsync();
            var settings = await app.OpenAsync<ProfileSettingsViewModel>(NavigationRoutes.ProfileSettings);
            await UntilAsync(() => settings.IsProfileVisible);

            // The setter runs through OnMainThread because setting it starts the service call;
            // afterwards the test waits for IsBusy to clear.
            await app.OnMainThread(() =>
            {
                settings.IsProfileVisible = false;
                return Task.CompletedTask;
            });
            await UntilAsync(() => !settings.IsBusy);

            // After the service has answered, the switch is still off, so the shown value follows
            // the service's reply.
            Assert.False(settings.IsProfileVisible);
        }

        [Fact]
        public async Task AProfilesPhotosOpenOneByOne()
        {
            var app = await PeopleApp.StartAsync();
            var photos = await app.OpenAsync<UserProfilePhotosVIewModel>(NavigationRoutes.UserProfilePhotos,
                new NavigationParameters { { NavigationParameterKeys.ProfileId, 1001 } });
            // Profile 1001 has two photos. Opening the second checks that the popup gets that
            // photo's URL and not the first one's.
            await UntilAsync(() => photos.Photos.Count == 2);

            var photo = await app.RunToAsync<UserProfilePhotoPopupViewModel>(photos.OpenPhotoCommand, photos.Photos[1]);
            await UntilAsync(() => photo.PhotoURL != null);

            Assert.EndsWith("photo-2.png", photo.PhotoURL);
        }

        [Fact]
        public async Task SearchingFindsPeopleGroupsAndPagesAndOpensAGroup()
        {
            var app = await PeopleApp.StartAsync();
            var search = await app.OpenAsync<GlobalSearchViewModel>(NavigationRoutes.GlobalSearch);

            // Searching for "ward" has to yield three results; the line after it requires exactly
            // one of them to be a group.
            await app.RunAsync(search.SearchItemsCommand, () => search.Results.Count == 3, "ward");
            var group = search.Results.Single(x => x.ResultType == LuceneSearchableType.Group);
            await app.RunAsync(search.OpenResultCommand, () => app.Current is RecordingViewModel, group);

            // Opening the group result navigates with the group's id, 201 in the search data,
            // under SelectedGroupId.
            Assert.Equal(201, ((RecordingViewModel)app.Current).LastParameters.GetValue<int>(NavigationParameterKeys.SelectedGroupId));
        }

        [Fact]
        public async Task APagesInsightsShowItsFiveStatistics()
        {
            var app = await PeopleApp.StartAsync();

            // SelectedPageId 301 chooses the page whose insights are loaded.
            var insights = await app.OpenAsync<InsightsViewModel>(NavigationRoutes.Insights,
                new NavigationParameters { { NavigationParameterKeys.SelectedPageId, 301 } });
            await UntilAsync(() => insights.InsightsModel != null);

            Assert.Equal("Page insights", insights.Title);
            // The arrays are compared in order: posts 12, comments 30, likes 85, interactions 127
            // and followers 240.
            Assert.Equal(new[] { 12, 30, 85, 127, 240 }, new[]
            {
                insights.InsightsModel.TotalPosts, insights.InsightsModel.TotalComments, insights.InsightsModel.TotalLikes,
                insights.InsightsModel.TotalInteractions, insights.InsightsModel.TotalFollowers
            });
        }
    }
}
