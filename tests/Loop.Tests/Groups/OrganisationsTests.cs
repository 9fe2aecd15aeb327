/*
 * Exercises the organisation screens through GroupsHost: the organisations list, disconnecting
 * from one, managing and adding controllers, and picking organisations before moving on to a next
 * screen. Where a screen reads the user's organisations, the test stores them in the host's
 * in-memory customer storage before the view model opens. Confirmation popups are answered by
 * calling OnNavigatedTo with back-navigation parameters. The requests sent and the routes opened
 * are then checked against the host's records.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Organisations;
using Loop.App.ViewModels.Organisations.Popups;
using Loop.App.ViewModels.OrganizationControls;
using Loop.App.ViewModels.OrganizationControls.Popups;
using Loop.Core.Customers;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;
using Xunit;
using static Loop.Tests.Auth.AuthHost;

namespace Loop.Tests.Groups
{
    /// <summary>
    /// The organisations the user is connected to, and an organisation's admin panel.
    /// </summary>
    public class OrganisationsTests
    {
        /// <summary>
        /// Only Riverside has IsAbuseReportTeamMember set, and the single-organisation picker below
        /// is expected to list only it.
        /// </summary>
        private static readonly Customer Riverside = new Customer { Id = 1, Code = "RHT", Name = "Riverside Health Trust", IsAbuseReportTeamMember = true };
        private static readonly Customer Hillside = new Customer { Id = 2, Code = "HCC", Name = "Hillside Community Care" };

        private readonly GroupsHost _host = new GroupsHost();

        [Fact]
        public async Task ConnectedOrganisationsAreListedAndOneOffersToDisconnect()
        {
            // The organisations are stored before the view model opens, because it reads them
            // while loading.
            _host.WithOrganisations(Riverside, Hillside);
            var viewModel = _host.Open<OrganisationsViewModel>();
            await UntilAsync(() => viewModel.Organisations.Count == 2);

            // The options for the second organisation must open the organisation popup carrying
            // that customer.
            await RunAsync(viewModel.OrganisationAdditionalOptionsCommand, () => _host.Navigation.Opened.Any(), viewModel.Organisations[1]);

            Assert.Equal(NavigationRoutes.OrganizationPopup, _host.LastOpened.Route);
            Assert.Equal("HCC", _host.LastOpened.Parameters.GetValue<Customer>(NavigationParameterKeys.Customer).Code);
        }

        [Fact]
        public async Task DisconnectingNeedsTheAccountThereAndSaysWhenItIsDone()
        {
            var viewModel = _host.Open<DisconnectTrustPopupViewModel>(new NavigationParameters { { NavigationParameterKeys.Customer, Hillside } });

            // Confirm with an empty user name and password must fail validation before any request
            // is sent; the count taken next proves that none was.
            await RunAsync(viewModel.ConfirmCommand, () => !viewModel.IsValid);
            var requestsWithEmptyFields = _host.Requests.Count;
            // The API's answer changes between runs: first a refusal whose error text becomes the
            // validation message, then a success.
            _host.Answer(HttpMethod.Post, "LinkAccounts/UnLinkAccount", "{\"IsValid\":false,\"Errors\":[\"Wrong password\"]}");
            viewModel.UserName = "sam.taylor";
            viewModel.Password = "wrong";
            await RunAsync(viewModel.ConfirmCommand, () => viewModel.ValidationMessage == "Wrong password");
            _host.Answer(HttpMethod.Post, "LinkAccounts/UnLinkAccount", "{\"IsValid\":true,\"Errors\":[]}");
            // A successful unlink opens the success popup; once that popup closes, this one goes
            // back asking for a refresh.
            await RunAsync(viewModel.ConfirmCommand, () => _host.Navigation.Opened.Any());
            viewModel.OnNavigatedTo(GroupsHost.Back(new NavigationParameters()));
            await UntilAsync(() => _host.Navigation.WentBack.Any());

            Assert.Equal(0, requestsWithEmptyFields);
            // The unlink body must carry the organisation's code.
            Assert.Contains("HCC", _host.RequestsTo("LinkAccounts/UnLinkAccount").First().Body);
            Assert.Equal(NavigationRoutes.DisconnectTrustSuccessPopup, _host.LastOpened.Route);
            Assert.True(_host.Navigation.WentBack.Single().GetValue<bool>(NavigationParameterKeys.NeedsRefresh));
        }

        [Fact]
        public async Task ControllerIsRemovedOnceTheRemovalIsConfirmed()
        {
            var viewModel = _host.Open<ManageControllersViewModel>(new NavigationParameters { { NavigationParameterKeys.Id, 1 } });
            await UntilAsync(() => viewModel.Controllers.Count == 2);
            var alex = viewModel.Controllers[0];
            // The options popup receives the first controller as its user profile.
            var options = _host.Open<ControllerOptionsPopupViewModel>(new NavigationParameters { { NavigationParameterKeys.UserProfile, alex } });

            await RunAsync(options.RemoveControllerCommand, () => _host.Navigation.Opened.Any());
            // The confirmation is played back keyed by the action type's name, with the controller
            // as the value.
            options.OnNavigatedTo(GroupsHost.Back(new NavigationParameters { { ConfirmationPopupActionType.RemoveController.ToString(), alex } }));
            await UntilAsync(() => _host.Navigation.WentBack.Any());
            // The options popup's going-back parameters are handed to the manage screen as a back
            // navigation, which must then send the removal and drop the controller.
            viewModel.OnNavigatedTo(GroupsHost.Back(_host.Navigation.WentBack.Single()));
            await UntilAsync(() => viewModel.Controllers.Count == 1);

            Assert.Equal(NavigationRoutes.ActionCancelConfirmationPopup, _host.LastOpened.Route);
            var removal = _host.RequestsTo("adminuserroles/RemoveAdmin").Single();
            Assert.Equal("1002", removal.Body);
            Assert.Contains("customerId=1", removal.Query);
        }

        [Fact]
        public async Task ControllersPickedAreAddedTogether()
        {
            var viewModel = _host.Open<AddControllersViewModel>(new NavigationParameters { { NavigationParameterKeys.Id, 1 } });
            await UntilAsync(() => viewModel.Controllers.Count == 2);

            // With no controller selected, Save cannot run.
            var couldSaveNone = viewModel.SaveCommand.CanExecute(null);
            viewModel.SelectControllerCommand.Execute(viewModel.Controllers[1]);
            await RunAsync(viewModel.SaveCommand, () => _host.Navigation.WentBack.Any());

            Assert.False(couldSaveNone);
            // The picked controllers are sent together in one request whose body is a JSON array.
            Assert.Equal("[1004]", _host.RequestsTo("adminuserroles/AddAdminList").Single().Body);
            Assert.True(_host.Navigation.WentBack.Single().GetValue<bool>(NavigationParameterKeys.NeedsRefresh));
        }

        [Fact]
        public async Task OrganisationsForANewGroupMustBePicked()
        {
            _host.WithOrganisations(Riverside, Hillside);
            var viewModel = _host.Open<SelectTrustViewModel>(new NavigationParameters { { NavigationParameterKeys.NextPageToNavigateTo, NavigationRoutes.CreateGroup } });
            await UntilAsync(() => viewModel.Trusts.Count == 2);

            // Next with no organisation selected must open the warning popup instead of moving on.
            await RunAsync(viewModel.NextCommand, () => _host.Navigation.Opened.Count == 1);
            viewModel.SelectTrustCommand.Execute(viewModel.Trusts[1]);
            await RunAsync(viewModel.NextCommand, () => _host.Navigation.Opened.Count == 2);

            Assert.Equal(NavigationRoutes.PageSelectTrustWarningPopup, _host.Navigation.Opened[0].Route);
            Assert.Equal(NavigationRoutes.CreateGroup, _host.LastOpened.Route);
            // The chosen organisation, Hillside with id 2, is passed on as a one-element array.
            Assert.Equal(new[] { 2 }, _host.LastOpened.Parameters.GetValue<int[]>(NavigationParameterKeys.SelectedTrusts));
        }

        [Fact]
        public async Task ModeratorOfSeveralOrganisationsPicksOneOfThoseTheyModerate()
        {
            _host.WithOrganisations(Riverside, Hillside);
            var viewModel = _host.Open<SelectSingleTrustViewModel>(new NavigationParameters { { NavigationParameterKeys.NextPageToNavigateTo, NavigationRoutes.AdminSettings } });
            // Of the two stored organisations, only one must be listed.
            await UntilAsync(() => viewModel.Trusts.Count == 1);

            await RunAsync(viewModel.NavigateToSelectedTrust, () => _host.Navigation.Opened.Any(), viewModel.Trusts[0]);

            Assert.Equal(NavigationRoutes.AdminSettings, _host.LastOpened.Route);
            // The next screen must receive the chosen organisation's id as TrustId.
            Assert.Equal(1, _host.LastOpened.Parameters.GetValue<int>(NavigationParameterKeys.TrustId));
        }
    }
}
