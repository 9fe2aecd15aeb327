/*
 * Runs the swaps week screen through a candidate search over a SocialApiHost. The screen starts a
 * search for the chosen duty and shows this week's candidates by team and person. The test then
 * narrows them by name and by the team chosen on the filters page, and assesses a chosen candidate
 * before going on. The first assessment reports a violation and is expected to open the error
 * popup. The second reports only warnings for candidate 3 and is expected to open the sent request
 * details. Proxy is shared with SwapRequestsTests through its static import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Core.Roster.Services;
using Loop.Core.Services;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation;
using Loop.Presentation.Common.Popups;
using Loop.Presentation.Swaps.SentSwapRequestDetails;
using Loop.Presentation.Swaps.Services;
using Loop.Presentation.Swaps.SwapsWeek;
using Loop.Tests.CoreRoster;
using Loop.Tests.CoreSocial;
using Loop.Tests.Framework;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;

namespace Loop.Tests.Presentation
{
    [Collection(nameof(PresentationApp))]
    public class SwapsWeekTests
    {
        private const string Swaps = "EmployeeAccessProxy/Swaps/";
        /// <summary>
        /// DayOfWeek counts Sunday as 0, so (day + 6) % 7 is the number of days since Monday; for
        /// example, Wednesday (3) gives 2 and Sunday (0) gives 6.
        /// </summary>
        private static readonly DateTime Monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

        private readonly SocialApiHost _api = new SocialApiHost();

        /// <summary>
        /// Encodes the result twice: it becomes a JSON string inside the result property of a
        /// one-element array, so new { a = 1 } gives [{"result":"{\"a\":1}"}].
        /// </summary>
        internal static string Proxy(object result) => JsonConvert.SerializeObject(new[] { new { result = JsonConvert.SerializeObject(result) } });

        /// <summary>
        /// The duty starts at 08:00, day days after Monday, so 9 lands in the next week.
        /// recipientPostingId is 70 + personId, for example 80 for person 10, which Assessed
        /// checks.
        /// </summary>
        private static object Candidate(int id, int personId, string name, string team, int day) => new
        {
            swapCandidateID = id, personId, recipientPostingId = 70 + personId, name, team,
            originalDutyAssignmentStart = Monday.AddDays(day).AddHours(8)
        };

        private Task<PresentationApp> StartAsync() => PresentationApp.StartAsync(services =>
        {
            var roster = RosterServices.Build(_api);
            services.AddSingleton(roster.GetRequiredService<ISwapService>());
            services.AddSingleton(roster.GetRequiredService<IUserRosterService>());
            // The date service takes the customer service from this container, which is the
            // selected customer registered below, and its other parts from the roster container.
            services.AddSingleton<IDateTimeService>(p => new DateTimeService(roster.GetRequiredService<ILocalizationService>(), p.GetRequiredService<ICustomerService>(), roster.GetRequiredService<IHealthRosterSettingsService>()));
            services.AddTransient(_ => roster.GetRequiredService<ISwapCandidateSearchFiltering>());
            services.AddSingleton<ISwapCandidateSearchGroupingService, SwapCandidateSearchGroupingService>();
            services.AddSingleton<ICustomerService>(new PresentationApp.SelectedCustomer("11.5.1000.0", features => features.CanSwapSwaps.IsEnabled = true));
            PresentationApp.AddScreen<ContentPage, SwapsWeekViewModel, ISwapsWeekPresenter, SwapsWeekPresenter, ISwapsWeekNavigator, SwapsWeekNavigator>(services, "SwapsWeekPage");
            // The violation screen is registered as a popup page, so it opens on the popup stack
            // that the first tap waits for.
            PresentationApp.AddScreen<PresentationApp.Popup, ErrorPopupViewModel, IErrorPopupPresenter, ErrorPopupPresenter, IErrorPopupNavigator, ErrorPopupNavigator>(services, "SwapsViolationPopupPage");
            PresentationApp.AddScreen<ContentPage, SentSwapRequestDetailsViewModel, ISentSwapRequestDetailsPresenter, SentSwapRequestDetailsPresenter, ISentSwapRequestDetailsNavigator, SentSwapRequestDetailsNavigator>(services, "SentSwapRequestDetailsPage");
        });

        [Fact]
        public async Task The_search_is_narrowed_by_name_filters_and_violations_and_shown_by_team_and_person()
        {
            // The search start reply is plain JSON rather than Proxy-wrapped. Its changed entity
            // 900 is the basket id that the summary carries and the first assessment sends.
            _api.On(HttpMethod.Post, Swaps + "CreateSwapBasketAndStartSearch", JsonConvert.SerializeObject(new
                {
                    result = new { ok = true, errors = new object[0], changedEntities = new[] { new { id = 900, qualifiedEntityName = "SwapBasket" } } }
                }))
                .On(HttpMethod.Get, Swaps + "SwapCandidatesSearchSummary", Proxy(new
                {
                    swapCandidatesSearchSummary = new
                    {
                        swapBasketID = 900, swapBasketLockVersion = 2, totalPotentialCandidates = 4, processedPotentialCandidates = 4,
                        swapCandidates = new[]
                        {
                            Candidate(1, 10, "Zoe King", "Ward B", 2), Candidate(2, 10, "Zoe King", "Ward B", 4),
                            Candidate(3, 11, "Adam Hall", "Ward B", 1), Candidate(4, 12, "Mia Ross", "Ward A", 3),
                            Candidate(5, 13, "Ola Berg", "Ward A", 9)
                        }
                    }
                }))
                .On(HttpMethod.Get, Swaps + "AssessProposedSwap", Proxy(new { proposedSwapAssessments = new { hasViolations = true } }))
                .On(HttpMethod.Get, Swaps + "AssessProposedSwap", Proxy(new
                {
                    proposedSwapAssessments = new { assessments = new[] { new { swapCandidateID = 3, swapCandidateHasWarnings = true } } }
                }));
            var app = await StartAsync();

            // The selected duty is posting 77, duty 501, on Wednesday of this week; the search
            // start is expected to send these as postingId and dutyAssignmentId.
            await app.NavigateAsync("SwapsWeekPage", new NavigationParameters
            {
                { NavigationParameterKeys.SelectedDuty, new DutyModel { Id = "501", PostingId = 77, Date = Monday.AddDays(2) } }
            });
            var week = (SwapsWeekViewModel)app.CurrentViewModel;
            // Loading runs after navigation, so the test waits until the screen is idle and has at
            // least one group.
            await app.UntilAsync(() => !week.IsBusy && week.GroupedCandidates.Any());

            // Ola's duty lies in the next week.
            Assert.Equal(("77", "501"), (_api.RequestsTo(Swaps + "CreateSwapBasketAndStartSearch").Single().Query["postingId"], _api.RequestsTo(Swaps + "CreateSwapBasketAndStartSearch").Single().Query["dutyAssignmentId"]));
            // Ward A comes first, and person 13's duty on day 9 leaves Ward A with only one
            // person.
            Assert.Equal(new[] { "Ward A: Mia Ross", "Ward B: Adam Hall, Zoe King" }, Shown(week));
            // Group 1, row 1 is person 10, whose candidate 1 on day 2 falls on Wednesday.
            Assert.Equal(new[] { 1 }, week.GroupedCandidates[1][1].WednesdayDuties.Select(d => d.Id));

            // A lower-case part of one name is enough to keep just that person. Clearing the
            // filter afterwards restores the full list before the team filter is applied.
            week.NameFilter = "zo";
            Assert.Equal(new[] { "Ward B: Zoe King" }, Shown(week));
            week.NameFilter = "";

            // Back from the filters page with a team chosen.
            await app.NavigateAsync(PresentationApp.Host, null);
            // Going back from the host page hands these parameters to the week page, as a return
            // from the filters page would; the team name in lower case still keeps Ward B.
            await app.OnMainThread(() => app.Services.GetRequiredService<INavigationService>().GoBackAsync(new NavigationParameters
            {
                { NavigationParameterKeys.SelectedFilters, new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> { { SwapCandidateDutiesFilterSettingType.Team, new KeyValue { Id = 1, Name = "ward b" } } } },
                { NavigationParameterKeys.ShouldRefresh, true }
            }));
            Assert.Equal(new[] { "Ward B: Adam Hall, Zoe King" }, Shown(week));

            // Swapping with Zoe's Wednesday duty breaks a rule: that duty leaves her row and the
            // violation is shown; her Friday duty is still offered.
            var zoe = week.GroupedCandidates[0][1].Candidates[0];
            await app.TapAsync(week.SelectCandidateCommand, () => PopupStack.Instance.PopupStack.Any(), zoe);
            // With only Ward B left, group 0, row 1 is person 10.
            Assert.Empty(week.GroupedCandidates[0][1].WednesdayDuties);
            Assert.Equal(new[] { 2 }, week.GroupedCandidates[0][1].FridayDuties.Select(d => d.Id));
            // The first assessment sent basket 900, candidate 1 and posting 70 + 10 = 80.
            Assert.Equal(("900", "1", "80"), Assessed(0));
            // Closing the popup puts the week page back on top for the next tap.
            await app.OnMainThread(() => PopupStack.Instance.PopAllAsync());

            var adam = week.GroupedCandidates[0][0].Candidates[0];
            await app.TapAsync(week.SelectCandidateCommand, () => app.CurrentViewModel is SentSwapRequestDetailsViewModel details && details.CanNavigate, adam);
            var details = (SentSwapRequestDetailsViewModel)app.CurrentViewModel;
            // Details are asked for candidate 3, and the warnings from the second assessment reach
            // the details screen.
            Assert.Equal(("3", true), (_api.RequestsTo(Swaps + "CandidateSwapBasketDetails").Single().Query["swapCandidateId"], details.HasSwapWarnings));
        }

        /// <summary>
        /// One string per team in display order, in the form "Team: name, name".
        /// </summary>
        private static IEnumerable<string> Shown(SwapsWeekViewModel week) =>
            week.GroupedCandidates.Select(team => $"{team.Team}: {string.Join(", ", team.Select(person => person.Name))}");

        private (string, string, string) Assessed(int index)
        {
            // Requests to the route are taken in the order they were sent, so index 0 is the first
            // assessment.
            var query = _api.RequestsTo(Swaps + "AssessProposedSwap").ElementAt(index).Query;
            return (query["swapBasketId"], query["swapCandidateIds"], query["recipientPostingId"]);
        }
    }
}
