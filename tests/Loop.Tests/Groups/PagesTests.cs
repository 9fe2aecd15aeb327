/*
 * Drives the page screens' view models through a GroupsHost, which opens a view model with
 * navigation parameters and records the routes it navigates to, the go-backs and the requests it
 * sends. Each test opens a screen and waits, through UntilAsync or RunAsync, for a load or command
 * to show an effect. It then checks view model state, the last opened route and its parameters, or
 * the JSON bodies of recorded requests. A screen that would get an answer from a popup is given
 * one by calling OnNavigatedTo with GroupsHost.Back parameters, as if that popup had just closed
 * on it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Pages;
using Loop.App.Utilities;
using Loop.App.ViewModels.Pages;
using Loop.App.ViewModels.Pages.Popups;
using Loop.Core.Customers;
using Loop.Core.Features;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;
using Xunit;
using static Loop.Tests.Auth.AuthHost;

namespace Loop.Tests.Groups
{
    /// <summary>
    /// The pages' screens: the pages screen, a new page, a page's followers and admins, its
    /// settings and its actions.
    /// </summary>
    public class PagesTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test works with a host of its
        /// own.
        /// </summary>
        private readonly GroupsHost _host = new GroupsHost();

        /// <summary>
        /// Selecting a listed page opens its newsfeed, and creating a page stays unavailable for
        /// this organisation even though it has the Loop_CanCreatePage feature.
        /// </summary>
        [Fact]
        public async Task PagesScreenShowsOwnedAndFollowedPagesAndANewPageNeedsTheOrganisationsLeave()
        {
            _host.WithOrganisations(new Customer { Id = 1, Code = "RHT", Name = "Riverside Health Trust", AppFeatures = new AppFeatures { Loop_CanCreatePage = new AppFeature() } });
            var viewModel = _host.Open<PagesViewModel>();
            // Two groups are expected, and the Select(x => x.Single()) below needs each to hold
            // exactly one page; Single throws on any other count.
            await UntilAsync(() => viewModel.PagesContent.Count == 2);

            // By the order asserted below (302 then 301), PagesContent[1][0] is page 301.
            // Selecting it navigates, so the wait ends once any route is opened.
            await RunAsync(viewModel.SelectPageCommand, () => _host.Navigation.Opened.Any(), viewModel.PagesContent[1][0]);

            Assert.Equal(new[] { 302, 301 }, viewModel.PagesContent.Select(x => x.Single().Id));
            Assert.False(viewModel.CreateNewPageCommand.CanExecute(null));
            Assert.Equal(NavigationRoutes.PageNewsfeed, _host.LastOpened.Route);
            Assert.Equal(301, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.SelectedPageId));
        }

        /// <summary>
        /// A nameless page is refused with the warning popup; a named one sends CreatePage and then
        /// opens the new page's newsfeed.
        /// </summary>
        [Fact]
        public async Task NewPageNeedsANameAndOnceMadeOpensItsNewsfeed()
        {
            // The page is made for organisation 1, and the CreatePage body must carry that id as
            // CustomerIds.
            var viewModel = _host.Open<CreateNewPageViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedTrusts, new[] { 1 } } });

            // With no name, the command opens the warning popup, which is the first opened route
            // checked below. The Single() on CreatePage requests below proves this attempt sent
            // nothing.
            await RunAsync(viewModel.CreatePageCommand, () => _host.Navigation.Opened.Count == 1);
            viewModel.PageName = "Ward 7 News";
            await RunAsync(viewModel.CreatePageCommand, () => _host.Navigation.Opened.Count == 2);

            Assert.Equal(NavigationRoutes.PageSettingsWarningPopup, _host.Navigation.Opened[0].Route);
            Assert.Contains("\"CustomerIds\":[1]", _host.RequestsTo("Pages/CreatePage").Single().Body);
            // The route joins the go-back-two-pages prefix and the newsfeed route, so leaving the
            // new-page screen and opening the newsfeed happen in one navigation.
            Assert.Equal(NavigationRoutes.GoBackTwoPages + NavigationRoutes.PageNewsfeed, _host.LastOpened.Route);
            // The newsfeed is opened with the created page's id, 304, as SelectedPageId.
            Assert.Equal(304, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.SelectedPageId));
        }

        /// <summary>
        /// Adding an admin and removing one each send an EditPage request for page 302.
        /// </summary>
        [Fact]
        public async Task PageAdminsAddedAndRemovedAreSavedWithThePage()
        {
            // IsAdmin marks the viewer as an admin of page 302 for this screen.
            var viewModel = _host.Open<PageFollowersViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.SelectedPageId, 302 },
                { NavigationParameterKeys.IsAdmin, true }
            });
            // Waits for two followers and one admin to load before the first follower is picked.
            await UntilAsync(() => viewModel.Followers.Count == 2 && viewModel.Admins.Count == 1);
            var alex = viewModel.Followers[0];

            // This acts as the admin picker returning the current admin plus the follower. The
            // view model saves the page at once with an EditPage request.
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters
            {
                { NavigationParameterKeys.SelectedAdmins, new List<AdminCell> { viewModel.Admins[0], alex } }
            }));
            await UntilAsync(() => _host.RequestsTo("Pages/EditPage").Count() == 1);
            // SelectedTab is set to 1 before an admin is selected; with it, the selection opens
            // the remove-admin popup checked below.
            viewModel.SelectedTab = 1;
            await RunAsync(viewModel.SelectFollowerCommand, () => _host.Navigation.Opened.Any(), viewModel.Admins[0]);
            // The remove-admin popup's answer, Remove = true, is handed back and leads to the
            // second save.
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.Remove, true } }));
            await UntilAsync(() => _host.RequestsTo("Pages/EditPage").Count() == 2);

            // The saves are listed in the order they were sent.
            var saves = _host.RequestsTo("Pages/EditPage").Select(r => r.Body).ToList();
            Assert.Contains("\"PageName\":\"Ward 7 Updates\"", saves[0]);
            // The ids follow the order of the handed-back list: the existing admin first, then the
            // follower.
            Assert.Contains("\"AdminUserIds\":[1003,1002]", saves[0]);
            Assert.Equal(NavigationRoutes.PageRemoveAdminPopup, _host.LastOpened.Route);
            Assert.Contains("\"AdminUserIds\":[]", saves[1]);
        }

        /// <summary>
        /// A blank name is refused, and leaving with an unsaved change asks first and never saves.
        /// </summary>
        [Fact]
        public async Task PageSettingsRefuseAnEmptyNameAndAskBeforeLeavingWithChanges()
        {
            var viewModel = _host.Open<PageSettingsViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedPageId, 302 } });
            // Waits for the page's stored name to load before it is changed.
            await UntilAsync(() => viewModel.PageName == "Ward 7 Updates");

            // An edit-name screen hands back a name of one space. Done treats it as empty and
            // opens the warning popup.
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.EditName, " " } }));
            await RunAsync(viewModel.DoneCommand, () => _host.Navigation.Opened.Count == 1);
            // Going back while a change is unsaved opens the confirm popup instead of leaving.
            await RunAsync(viewModel.BaseNavigateBackCommand, () => _host.Navigation.Opened.Count == 2);
            // The confirm popup's answer to leave. Only after it does the screen go back, and no
            // EditPage request is sent at any point.
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { NavigationParameterKeys.ShouldNavigateBack, true } }));
            await UntilAsync(() => _host.Navigation.WentBack.Any());

            Assert.Equal(NavigationRoutes.PageSettingsWarningPopup, _host.Navigation.Opened[0].Route);
            Assert.Equal(NavigationRoutes.PageSettingsConfirmPopup, _host.Navigation.Opened[1].Route);
            Assert.Empty(_host.RequestsTo("Pages/EditPage"));
        }

        /// <summary>
        /// Each row gives: created by the user, default page, organisation page admin, expected
        /// CanDeletePage. The creator may delete unless it is the default page, an organisation
        /// page admin may delete, and a user who is neither may not. IsTrustPage is true in every
        /// row.
        /// </summary>
        [Theory]
        [InlineData(true, false, false, true)]
        [InlineData(true, true, false, false)]
        [InlineData(false, false, true, true)]
        [InlineData(false, false, false, false)]
        public void PageIsDeletedByItsCreatorOrAnOrganisationsPageAdminButNotWhenItIsTheDefaultPage(
            bool createdByUser, bool isDefaultPage, bool isOrganisationPageAdmin, bool canDelete)
        {
            var options = _host.Open<PageDetailsOptionsPopupViewModel>(new NavigationParameters
            {
                { NavigationParameterKeys.SelectedPageId, 301 },
                { NavigationParameterKeys.IsPageCreatedByCurrentUser, createdByUser },
                { NavigationParameterKeys.IsDefaultPage, isDefaultPage },
                { NavigationParameterKeys.IsTrustPage, true },
                { NavigationParameterKeys.IsOrganisationPageAdmin, isOrganisationPageAdmin }
            });

            // CanDeletePage is read right after Open with no wait, so it is settled from the
            // opening parameters alone.
            Assert.Equal(canDelete, options.CanDeletePage);
        }

        /// <summary>
        /// A page picked from an organisation's moderation list opens with the moderator flag and
        /// that organisation's id.
        /// </summary>
        [Fact]
        public async Task ModeratingPagesOpensAPageAsItsOrganisationsModerator()
        {
            // The organisation is given as TrustId = 1 and comes out as CustomerId on the page it
            // opens.
            var viewModel = _host.Open<ModeratingPagesViewModel>(new NavigationParameters { { NavigationParameterKeys.TrustId, 1 } });
            await UntilAsync(() => viewModel.Pages.Count == 1);

            await RunAsync(viewModel.SelectPageCommand, () => _host.Navigation.Opened.Any(), viewModel.Pages[0]);

            Assert.True(_host.LastOpened.Parameters.GetValue<bool>(NavigationParameterKeys.IsAdminOrModerator));
            Assert.Equal(1, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.CustomerId));
        }

        [Fact]
        public async Task PageNewsfeedShowsThePageAndItsPostsAndOnlyItsAdminsWrite()
        {
            var viewModel = _host.Open<PageNewsfeedViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedPageId, 301 } });
            // Both flags are awaited because the asserts below read the page's details and its
            // posts.
            await UntilAsync(() => viewModel.IsPageInfoLoaded && !viewModel.IsBusy);

            // The info popup receives the page's organisation names as a List<string> under
            // Trusts.
            await RunAsync(viewModel.ShowInformationPopupCommand, () => _host.Navigation.Opened.Any());

            Assert.Equal("Staff Wellbeing", viewModel.PageName);
            Assert.Equal(840, viewModel.FollowersNumber);
            Assert.Single(viewModel.TimelinePosts);
            Assert.True(viewModel.IsLikedPage);
            // The write box stays hidden although the page is liked, so liking or following a page
            // does not let the viewer write on it.
            Assert.False(viewModel.IsWriteSomethingVisible);
            Assert.Equal(NavigationRoutes.PageNewsfeedInfoPopup, _host.LastOpened.Route);
            Assert.Equal(new[] { "Riverside Health Trust" }, _host.LastOpened.Parameters.GetValue<List<string>>(NavigationParameterKeys.Trusts));
        }

        /// <summary>
        /// The options popup is opened for the page this newsfeed loaded, by passing on its id.
        /// </summary>
        [Fact]
        public async Task PageActionsAreForThePageTheNewsfeedLoaded()
        {
            var viewModel = _host.Open<PageNewsfeedViewModel>(new NavigationParameters { { NavigationParameterKeys.SelectedPageId, 301 } });
            await UntilAsync(() => viewModel.IsPageInfoLoaded && !viewModel.IsBusy);

            await RunAsync(viewModel.ShowOptionsCommand, () => _host.Navigation.Opened.Any());

            Assert.Equal(NavigationRoutes.PageDetailsOptionsPopup, _host.LastOpened.Route);
            Assert.Equal(301, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.SelectedPageId));
        }

        /// <summary>
        /// The remove-admin popup hands on Remove = true only after the separate confirmation popup
        /// has been confirmed.
        /// </summary>
        [Fact]
        public async Task AdminRemovalIsConfirmedBeforeThePopupHandsItOn()
        {
            // The popup is opened with only a title, which it keeps and shows.
            var popup = _host.Open<PageRemoveAdminPopupViewModel>(new NavigationParameters { { NavigationParameterKeys.Title, "Priya Shah" } });

            // Removing opens the confirmation popup rather than answering straight away.
            await RunAsync(popup.RemoveAdminCommand, () => _host.Navigation.Opened.Any());
            // The confirmation is opened separately through the host and confirmed. The parameters
            // it goes back with are the first WentBack entry.
            var confirmation = _host.Open<PageRemoveAdminConfirmationPopupViewModel>();
            await RunAsync(confirmation.ConfirmCommand, () => _host.Navigation.WentBack.Count == 1);
            // Those parameters are handed to the first popup as if the confirmation had closed on
            // it. The popup then goes back itself with Remove = true, which makes the second
            // WentBack entry.
            popup.OnNavigatedTo(GroupsHost.Back(_host.Navigation.WentBack[0]));
            await UntilAsync(() => _host.Navigation.WentBack.Count == 2);

            Assert.Equal("Priya Shah", popup.Title);
            Assert.Equal(NavigationRoutes.PageRemoveAdminConfirmationPopup, _host.LastOpened.Route);
            Assert.True(_host.Navigation.WentBack[1].GetValue<bool>(NavigationParameterKeys.Remove));
        }
    }
}
