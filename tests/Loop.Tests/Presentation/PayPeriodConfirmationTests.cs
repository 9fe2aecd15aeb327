/*
 * Tests the pay period confirmation screens against a SocialApiHost that fakes the HTTP API.
 * StartAsync builds the roster services on that host and registers them with a customer. It also
 * registers a calendar service made from the same parts, plus the main page, the agree popup, the
 * disagree comments page and the common error popup. Each test queues answers with On, navigates
 * straight to one screen, and checks both the requests sent to ChangeState and the parameters
 * handed back to the host.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Services;
using Loop.Core.Roster.Services.Implementations;
using Loop.Core.Services;
using Loop.Framework.Core.Navigation;
using Loop.Presentation;
using Loop.Presentation.Common.Popups;
using Loop.Presentation.PayPeriodConfirmation;
using Loop.Presentation.PayPeriodConfirmation.Popups;
using Loop.Tests.CoreRoster;
using Loop.Tests.CoreSocial;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;

namespace Loop.Tests.Presentation
{
    [Collection(nameof(PresentationApp))]
    public class PayPeriodConfirmationTests
    {
        private const string ChangeState = "EmployeeAccessProxy/PayPeriodConfirmations/ChangePersonPayPeriodConfirmationState";
        private const string AgreePopup = "PersonPayPeriodConfirmationAgreePopup";
        private const string DisagreePage = "PersonPayPeriodConfirmationDisagreeComments";

        private readonly SocialApiHost _api = new SocialApiHost();

        /// <summary>
        /// Answer(false, "x") yields {"result":{"ok":false,"errors":[{"message":"x"}]}}; with no
        /// messages, errors is an empty array.
        /// </summary>
        private static string Answer(bool ok, params string[] messages) =>
            JsonConvert.SerializeObject(new { result = new { ok, errors = messages.Select(message => new { message }) } });

        private Task<PresentationApp> StartAsync() => PresentationApp.StartAsync(services =>
        {
            var roster = RosterServices.Build(_api);
            services.AddSingleton(roster.GetRequiredService<IPersonPayPeriodConfirmationsService>());
            services.AddSingleton(roster.GetRequiredService<IHealthRosterSettingsService>());
            services.AddSingleton(roster.GetRequiredService<IPayPeriodConfirmationHistoricalTabFilterService>());
            var customer = new PresentationApp.SelectedCustomer("11.5.1000.0", features => { });
            var localization = roster.GetRequiredService<ILocalizationService>();
            services.AddSingleton<ICustomerService>(customer);
            // CalendarService is built by hand from the roster's localization and settings
            // services and this customer, so its dates follow the same customer the screens use.
            services.AddSingleton<ICalendarService>(new CalendarService(new DateTimeService(localization, customer, roster.GetRequiredService<IHealthRosterSettingsService>()), localization));
            PresentationApp.AddScreen<ContentPage, PersonPayPeriodConfirmationViewModel, IPersonPayPeriodConfirmationPresenter, PersonPayPeriodConfirmationPresenter, IPersonPayPeriodConfirmationNavigator, PersonPayPeriodConfirmationNavigator>(services, "PersonPayPeriodConfirmationPage");
            PresentationApp.AddScreen<PresentationApp.Popup, PersonPayPeriodConfirmationAgreePopupViewModel, IPersonPayPeriodConfirmationAgreePopupPresenter, PersonPayPeriodConfirmationAgreePopupPresenter, IPersonPayPeriodConfirmationAgreePopupNavigator, PersonPayPeriodConfirmationAgreePopupNavigator>(services, AgreePopup);
            PresentationApp.AddScreen<ContentPage, PersonPayPeriodConfirmationDisagreeCommentsViewModel, IPersonPayPeriodConfirmationDisagreeCommentsPresenter, PersonPayPeriodConfirmationDisagreeCommentsPresenter, IPersonPayPeriodConfirmationDisagreeCommentsNavigator, PersonPayPeriodConfirmationDisagreeCommentsNavigator>(services, DisagreePage);
            PresentationApp.AddScreen<PresentationApp.Popup, ErrorPopupViewModel, IErrorPopupPresenter, ErrorPopupPresenter, IErrorPopupNavigator, ErrorPopupNavigator>(services, "CommonErrorPopup");
        });

        /// <summary>
        /// Each confirmation screen opened here gets only the confirmation id as its parameter.
        /// </summary>
        private static NavigationParameters ForPeriod(string id) => new NavigationParameters { { NavigationParameterKeys.PersonPayPeriodConfirmationID, id } };

        [Fact]
        public async Task Agreeing_closes_the_popup_with_the_answer_or_shows_why_it_was_refused()
        {
            // The same route gets two answers, and the test relies on them coming back in that
            // order: the first agree is refused and the second succeeds.
            _api.On(HttpMethod.Post, ChangeState, Answer(false, "The pay period is already closed"))
                .On(HttpMethod.Post, ChangeState, Answer(true));
            var app = await StartAsync();

            await app.NavigateAsync(AgreePopup, ForPeriod("PPC-1"));
            // A refused agree opens the common error popup, which becomes the current view model.
            await app.TapAsync(((PersonPayPeriodConfirmationAgreePopupViewModel)app.CurrentViewModel).AgreeCommand, () => app.CurrentViewModel is ErrorPopupViewModel);

            var error = Assert.IsType<ErrorPopupViewModel>(PopupStack.Instance.PopupStack.Single().BindingContext);
            Assert.Equal(new[] { "The pay period is already closed" }, error.Messages);
            // LastParameters may be null if nothing has gone back to the host yet. Either way, no
            // IsAgreed may have been passed.
            Assert.False(app.HostViewModel.LastParameters?.ContainsKey(NavigationParameterKeys.IsAgreed) ?? false);
            // Emptying the popup stack lets the retry start from an empty stack.
            await app.OnMainThread(() => PopupStack.Instance.PopAllAsync());

            // The agree popup is opened again for the retry, and this time the answer is a
            // success.
            await app.NavigateAsync(AgreePopup, ForPeriod("PPC-1"));
            await app.TapAsync(((PersonPayPeriodConfirmationAgreePopupViewModel)app.CurrentViewModel).AgreeCommand, () => PopupStack.Instance.PopupStack.Count == 0);

            Assert.Empty(PopupStack.Instance.PopupStack);
            Assert.True(app.HostViewModel.LastParameters.GetValue<bool>(NavigationParameterKeys.IsAgreed));
            // Both requests, the refused one and the accepted one, carry id "PPC-1" and isAgreed
            // "True" as query strings.
            Assert.All(_api.RequestsTo(ChangeState), request => Assert.Equal(("PPC-1", "True"), (request.Query["personPayPeriodConfirmationID"], request.Query["isAgreed"])));
        }

        [Fact]
        public async Task With_nothing_pending_the_pending_tab_opens_on_its_empty_state()
        {
            const string PayPeriods = "EmployeeAccessProxy/PayPeriodConfirmations/";
            // The history range covers the past year up to today. The only confirmation is already
            // Agreed and ended 15 days ago, so nothing is pending.
            _api.On(HttpMethod.Get, PayPeriods + "PersonHistoricalPayPeriodConfirmationsDateRange", SwapsWeekTests.Proxy(new
                {
                    PersonHistoricalPayPeriodConfirmationsDateRange = new { ValidFrom = DateTime.Today.AddYears(-1), ValidTo = DateTime.Today }
                }))
                .On(HttpMethod.Get, PayPeriods + "PersonPayPeriodConfirmations", SwapsWeekTests.Proxy(new
                {
                    PersonPayPeriodConfirmations = new[]
                    {
                        new { PersonPayPeriodConfirmationID = "48990", PostingTitle = "Staff Nurse, Ward 7", PostingId = 7001, ConfirmationState = "Agreed",
                            StartDate = DateTime.Today.AddDays(-28), EndDate = DateTime.Today.AddDays(-15), WorkContractName = "Full time 37.5h" }
                    }
                }));
            var app = await StartAsync();

            await app.NavigateAsync("PersonPayPeriodConfirmationPage", new NavigationParameters());
            var viewModel = (PersonPayPeriodConfirmationViewModel)app.CurrentViewModel;
            // The test waits for CanNavigate and for the confirmed groups to be loaded before it
            // asserts anything.
            await app.UntilAsync(() => viewModel.CanNavigate && viewModel.ConfirmedGroupedItems != null);

            // Tab 0 is the pending tab, which shows its empty state, while the agreed confirmation
            // forms the one confirmed group.
            Assert.Equal((0, true), (viewModel.SelectedTab, viewModel.IsPendingSectionEmpty));
            Assert.Single(viewModel.ConfirmedGroupedItems);
        }

        [Fact]
        public async Task Disagreeing_takes_a_comment_and_goes_back_to_refresh_the_roster()
        {
            _api.On(HttpMethod.Post, ChangeState, Answer(true));
            var app = await StartAsync();
            await app.NavigateAsync(DisagreePage, ForPeriod("PPC-2"));
            var viewModel = (PersonPayPeriodConfirmationDisagreeCommentsViewModel)app.CurrentViewModel;

            viewModel.Comments = "   ";
            // Whitespace-only comments leave the disagree command disabled.
            Assert.False(viewModel.DisagreeCommand.CanExecute(null));

            // The surrounding spaces are trimmed before sending, as the comments query value
            // shows.
            viewModel.Comments = " Night shift missing ";
            await app.TapAsync(viewModel.DisagreeCommand, () => app.CurrentViewModel == app.HostViewModel);

            var request = _api.RequestsTo(ChangeState).Single();
            Assert.Equal(("False", "Night shift missing"), (request.Query["isAgreed"], request.Query["comments"]));
            // Disagreeing goes back to the host with ShouldRefresh set to true.
            Assert.True(app.HostViewModel.LastParameters.GetValue<bool>(NavigationParameterKeys.ShouldRefresh));
        }
    }
}
