/*
 * Tests the connection lists on a PeopleApp, which signs in and navigates through the framework's
 * navigation on the Forms platform. Each test starts a fresh app, opens a list by its route and
 * waits for the loaded row count before acting. RunAsync taps a command and waits on a visible
 * effect, such as a row leaving the list. RunToAsync taps a command and waits until a view model
 * of the expected kind is on top. A popup's own load is awaited on its Connection or ActionName.
 * Sharing the PresentationApp collection keeps these tests from running alongside the other
 * classes in it.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Common;
using Loop.App.ViewModels.Connections;
using Loop.App.ViewModels.Connections.Popups;
using Loop.Core.Social.Dto.Enum;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Presentation;
using Xunit;
using static Loop.Tests.Auth.AuthHost;

namespace Loop.Tests.People
{
    /// <summary>
    /// The connection lists and what their rows offer, over the API stand-in's sample account.
    /// </summary>
    [Collection(nameof(PresentationApp))]
    public class ConnectionsTests
    {
        /// <summary>
        /// Waits on IsBusy as well as the count, so a test never acts while a load is still running
        /// after the rows have appeared.
        /// </summary>
        private static async Task<T> OpenListAsync<T>(PeopleApp app, string route, int count, INavigationParameters parameters = null)
            where T : BaseConnectionsViewModel
        {
            var list = await app.OpenAsync<T>(route, parameters);
            await UntilAsync(() => list.Connections.Count == count && !list.IsBusy);
            return list;
        }

        [Fact]
        public async Task ThePeopleHubShowsTheLatestRequestAboveThePeopleConnected()
        {
            var app = await PeopleApp.StartAsync();

            var hub = await app.OpenAsync<ConnectionsViewModel>(NavigationRoutes.Connections);
            // The hub groups connections by status. Two groups mean both the pending and the
            // approved rows have arrived.
            await UntilAsync(() => hub.GroupedConnections.Count == 2);

            // The pending group comes first and holds one row, above the approved group.
            Assert.Equal(new[] { ConnectionStatus.Pending, ConnectionStatus.Approved }, hub.GroupedConnections.Select(x => x.Status));
            Assert.Equal("Jordan Lee", hub.GroupedConnections[0].Single().Name);
            Assert.Equal(new[] { "Alex Morgan", "Priya Shah" }, hub.GroupedConnections[1].Select(x => x.Name));
        }

        [Fact]
        public async Task AnAcceptedRequestJoinsThePeopleConnected()
        {
            var app = await PeopleApp.StartAsync();
            var hub = await app.OpenAsync<ConnectionsViewModel>(NavigationRoutes.Connections);
            await UntilAsync(() => hub.GroupedConnections.Count == 2);

            // Accepting the pending row moves it into the approved group, which grows from two
            // rows to three in name order. NeedsRefresh is then set.
            await app.RunAsync(hub.AcceptConnectionCommand, () => hub.GroupedConnections[1].Count == 3, hub.GroupedConnections[0][0]);

            Assert.Equal(new[] { "Alex Morgan", "Jordan Lee", "Priya Shah" }, hub.GroupedConnections[1].Select(x => x.Name));
            Assert.True(hub.NeedsRefresh);
        }

        [Fact]
        public async Task ARejectedRequestLeavesTheRequests()
        {
            var app = await PeopleApp.StartAsync();
            var list = await OpenListAsync<PendingConnectionsViewModel>(app, NavigationRoutes.PendingConnections, 1);

            // No assert follows, because the awaited condition is the check: the rejected row has
            // left and the list reports IsEmpty.
            await app.RunAsync(list.RejectConnectionCommand, () => list.IsEmpty, list.Connections[0]);
        }

        [Fact]
        public async Task AConnectionRemovedFromItsOptionsLeavesTheList()
        {
            var app = await PeopleApp.StartAsync();
            var list = await OpenListAsync<ApprovedConnectionsViewModel>(app, NavigationRoutes.ApprovedConnections, 2);

            // The options popup, and after it the removal confirmation, each load their connection
            // after opening, so the test waits for that before tapping on.
            var options = await app.RunToAsync<ApprovedConnectionOptionsPopupViewModel>(list.ShowConnectionOptionsCommand, list.Connections[0]);
            await UntilAsync(() => options.Connection != null);
            var confirm = await app.RunToAsync<RemoveConnectionPopupViewModel>(options.RemoveConnectionCommand);
            await UntilAsync(() => confirm.Connection != null);
            // Confirming removes the first connection from the list underneath both popups and
            // sets NeedsRefresh on it.
            await app.RunAsync(confirm.ConfirmCommand, () => list.Connections.Count == 1);

            Assert.Equal("Priya Shah", list.Connections.Single().Name);
            Assert.True(list.NeedsRefresh);
        }

        [Fact]
        public async Task ASuggestedPersonIsSentARequestAndLeavesTheSuggestions()
        {
            var app = await PeopleApp.StartAsync();
            var list = await OpenListAsync<SuggestedConnectionsViewModel>(app, NavigationRoutes.SuggestedConnections, 1);

            // Sending a request removes the person from the suggestions, which leaves the list
            // empty.
            await app.RunAsync(list.SendConnectionRequestCommand, () => !list.Connections.Any(), list.Connections[0]);

            Assert.True(list.IsEmpty);
        }

        [Fact]
        public async Task ARequestSentIsWithdrawnFromItsPopup()
        {
            var app = await PeopleApp.StartAsync();
            var list = await OpenListAsync<RequestedConnectionsViewModel>(app, NavigationRoutes.RequestedConnections, 1);

            // The popup loads the requested connection, and confirming it withdraws the request,
            // which empties the list.
            var popup = await app.RunToAsync<RequestedConnectionPopupViewModel>(list.CheckRequestedConnectionStatusCommand, list.Connections[0]);
            await UntilAsync(() => popup.Connection != null);
            Assert.Equal("Chris Evans", popup.Connection.Name);
            await app.RunAsync(popup.ConfirmCommand, () => !list.Connections.Any());
        }

        [Fact]
        public async Task ABlockedPersonIsUnblockedOnceConfirmed()
        {
            var app = await PeopleApp.StartAsync();
            var list = await OpenListAsync<BlockedConnectionsViewModel>(app, NavigationRoutes.BlockedConnections, 1);

            // Unblocking goes through the shared action/cancel confirmation. ActionName being set
            // marks it as ready to confirm.
            var confirm = await app.RunToAsync<ActionCancelConfirmationPopupViewModel>(list.UnblockConnectionCommand, list.Connections[0]);
            await UntilAsync(() => confirm.ActionName != null);
            await app.RunAsync(confirm.ConfirmCommand, () => !list.Connections.Any());
        }

        [Fact]
        public async Task ScrollingTheBlockedListOnAsksForTheNextPage()
        {
            var app = await PeopleApp.StartAsync();
            var list = await OpenListAsync<BlockedConnectionsViewModel>(app, NavigationRoutes.BlockedConnections, 1);

            // Pages of one, so the first page was full and the end of the list asks for more.
            list.NumberOfItemsToFetch = 1;
            // After the next page is fetched, the list still holds a single row, so the fetch
            // added no copy of the row already shown.
            await app.RunAsync(list.RemainingItemsThresholdReachedCommand, () => !list.IsBusy);

            Assert.Equal("Riley Quinn", list.Connections.Single().Name);
        }

        [Fact]
        public async Task SearchingBlockedPeopleSearchesTheBlockedList()
        {
            var app = await PeopleApp.StartAsync();
            // SearchConnectionType limits the search to blocked people and is passed as the
            // status's int value.
            var search = await OpenListAsync<SearchConnectionsViewModel>(app, NavigationRoutes.SearchConnections, 1,
                new NavigationParameters { { NavigationParameterKeys.SearchConnectionType, (int)ConnectionStatus.Blocked } });

            Assert.Equal("Riley Quinn", search.Connections.Single().Name);
        }

        [Fact]
        public async Task SearchingConnectionsSendsTheTextTyped()
        {
            var app = await PeopleApp.StartAsync();
            var search = await OpenListAsync<SearchConnectionsViewModel>(app, NavigationRoutes.SearchConnections, 2);

            // The typed text is the command's parameter. The search narrows the two starting rows
            // to one.
            await app.RunAsync(search.SearchItemsCommand, () => search.Connections.Count == 1 && !search.IsBusy, "Pri");

            Assert.Equal("Priya Shah", search.Connections.Single().Name);
        }

        [Fact]
        public async Task AProfilesConnectionsAreTheirs()
        {
            var app = await PeopleApp.StartAsync();
            // The list holds profile 1004's connections, and its Title comes from the Title
            // parameter.
            var list = await OpenListAsync<ProfileConnectionsViewModel>(app, NavigationRoutes.ProfileConnections, 1, new NavigationParameters
            {
                { NavigationParameterKeys.ProfileId, 1004 },
                { NavigationParameterKeys.Title, "Jordan Lee" }
            });

            Assert.Equal("Jordan Lee", list.Title);
            Assert.Equal("Alex Morgan", list.Connections.Single().Name);
        }
    }
}
