/*
 * Runs the swaps summary, sent requests and sent request details screens over a SocialApiHost
 * whose answers are set before the app starts, with the swaps feature on for the selected
 * customer. The test follows one path: the summary's counts, a tap on the accepted basket, then a
 * tap on its one request. At each step it checks the query the screen sent and what the screen
 * shows.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Services;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Swaps.SentSwapRequestDetails;
using Loop.Presentation.Swaps.SwapRequests;
using Loop.Presentation.Swaps.SwapsSummary;
using Loop.Tests.CoreRoster;
using Loop.Tests.CoreSocial;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xunit;
using static Loop.Tests.Presentation.SwapsWeekTests;

namespace Loop.Tests.Presentation
{
    [Collection(nameof(PresentationApp))]
    public class SwapRequestsTests
    {
        /// <summary>
        /// Prefix of the swaps proxy routes that each answer and each request lookup is keyed on.
        /// </summary>
        private const string Swaps = "EmployeeAccessProxy/Swaps/";

        private readonly SocialApiHost _api = new SocialApiHost();

        /// <summary>
        /// A basket entry as the API lists it; daysAgo sets how long before today it was requested,
        /// so a larger number means an older request.
        /// </summary>
        private static object Request(int id, string status, int daysAgo) => new
        {
            swapBasketID = id, swapBasketStatus = status, requestedAt = DateTime.Today.AddDays(-daysAgo), personName = "P" + id
        };

        /// <summary>
        /// Each start takes the swap service from a roster container built over this test's host,
        /// so the screens' calls reach the answers set up in the test.
        /// </summary>
        private Task<PresentationApp> StartAsync() => PresentationApp.StartAsync(services =>
        {
            var roster = RosterServices.Build(_api);
            services.AddSingleton(roster.GetRequiredService<ISwapService>());
            services.AddSingleton<ICustomerService>(new PresentationApp.SelectedCustomer("11.5.1000.0", features => features.CanSwapSwaps.IsEnabled = true));
            PresentationApp.AddScreen<ContentPage, SwapsSummaryViewModel, ISwapsSummaryPresenter, SwapsSummaryPresenter, ISwapsSummaryNavigator, SwapsSummaryNavigator>(services, "SwapsSummaryPage");
            PresentationApp.AddScreen<ContentPage, SwapRequestsViewModel, ISwapRequestsPresenter, SwapRequestsPresenter, ISwapRequestsNavigator, SwapRequestsNavigator>(services, "SwapRequestsPage");
            PresentationApp.AddScreen<ContentPage, SentSwapRequestDetailsViewModel, ISentSwapRequestDetailsPresenter, SentSwapRequestDetailsPresenter, ISentSwapRequestDetailsNavigator, SentSwapRequestDetailsNavigator>(services, "SentSwapRequestDetailsPage");
        });

        [Fact]
        public async Task The_summary_counts_each_basket_and_opens_a_baskets_sent_requests_down_to_one_requests_details()
        {
            // Each body is wrapped by Proxy from SwapsWeekTests. Of the received baskets, 7 and 8
            // are active, one and three days old, and 9 is declined.
            _api.On(HttpMethod.Get, Swaps + "SwapBasketsSummary", Proxy(new
                {
                    swapBasketsSummary = new[] { new { status = "Active", count = 2 }, new { status = "Accepted", count = 1 }, new { status = "Expired", count = 1 }, new { status = "Cancelled", count = 2 } }
                }))
                .On(HttpMethod.Get, Swaps + "ReceivedSwapBaskets", Proxy(new[] { Request(7, "Active", 1), Request(8, "Active", 3), Request(9, "Declined", 2) }))
                .On(HttpMethod.Get, Swaps + "RequestedSwapBaskets", Proxy(new[] { Request(12, "Accepted", 1) }))
                .On(HttpMethod.Get, Swaps + "RequestingSwapBasketDetails", Proxy(new
                {
                    swapBasketDetails = new
                    {
                        swapBasketID = 12,
                        dutySwapOriginalDutyAssignment = new { shiftType = "Day", responsibilities = new object[0] },
                        candidateOriginalDutyAssignment = new { personName = "Mia Ross", shiftType = "Night", responsibilities = new object[0] }
                    }
                }));
            var app = await StartAsync();

            await app.NavigateAsync("SwapsSummaryPage", null);
            var summary = (SwapsSummaryViewModel)app.CurrentViewModel;
            // The presenter loads after navigation, so the test waits until the screen allows
            // navigation and has its received list.
            await app.UntilAsync(() => summary.CanNavigate && summary.ActiveReceivedSwapBaskets != null);

            // Expired, revoked and cancelled requests all count as removed; received requests
            // still active are listed oldest first.
            Assert.Equal(new[] { 2, 1, 0, 0, 0, 3 }, summary.Baskets.Select(basket => basket.BasketCount));
            // The last slot holds 1 expired + 2 cancelled = 3. Basket 8, three days old, comes
            // before basket 7, one day old, and declined basket 9 is left out.
            Assert.Equal(new[] { 8, 7 }, summary.ActiveReceivedSwapBaskets.Select(request => request.ID));

            var accepted = summary.Baskets[1];
            // The accepted basket is passed as the command's parameter, and the wait ends only
            // once the sent requests screen is on top and ready.
            await app.TapAsync(summary.NavigateToSwapRequestsPageCommand, () => app.CurrentViewModel is SwapRequestsViewModel requests && requests.CanNavigate, accepted);
            var sent = (SwapRequestsViewModel)app.CurrentViewModel;
            Assert.Equal(new[] { false, true, false, false, false, false }, sent.Baskets.Select(basket => basket.IsSelected));
            // Exactly one sent list request was made, filtered to the status of the chosen basket.
            Assert.Equal("Accepted", _api.RequestsTo(Swaps + "RequestedSwapBaskets").Single().Query["statuses"]);

            await app.TapAsync(sent.NavigateToSwapRequestDetailsCommand, () => app.CurrentViewModel is SentSwapRequestDetailsViewModel details && details.CanNavigate, sent.SwapBaskets.Single());
            var request = (SentSwapRequestDetailsViewModel)app.CurrentViewModel;
            Assert.Equal(("12", "Mia Ross", SwapBasketTabType.Accepted), (_api.RequestsTo(Swaps + "RequestingSwapBasketDetails").Single().Query["swapBasketID"], request.BasketDetails.PersonName, request.BasketStatus));
            // The day shift of the user's own duty maps to the NormalDayDuty colour and the
            // candidate's night shift to NightDuty, both from the colours PresentationApp merges
            // into the app's resources.
            Assert.Equal((Application.Current.Resources["NormalDayDuty"], Application.Current.Resources["NightDuty"]), ((object)request.OriginalDutyAssignmentColor, (object)request.ReplacementDutyAssignmentColor));
        }
    }
}
