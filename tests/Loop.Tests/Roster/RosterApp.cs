/*
 * Builds the app's services over AuthHost's roster set, with a handler that lets a test answer
 * roster API routes itself. It registers the roster, leave and request duty pages, the calendars
 * and swaps screens, and recording pages for other sections' routes. StartAsync then empties the
 * cache, logs in, identifies the user, syncs the app features and opens a recording host page
 * inside a navigation page, in that order, before handing the app out. Tests open routes with
 * OpenAsync or tap commands with RunToAsync, both on the main thread, and read what is on top
 * through Current and Recorded.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.Converters;
using Loop.App.Pages.Calendars.Popups;
using Loop.App.Pages.HomeMenu;
using Loop.App.Pages.Swaps;
using Loop.App.Pages.Swaps.Popups;
using Loop.App.Pages.Leave;
using Loop.App.Pages.Leave.Popups;
using Loop.App.Pages.RequestDuty;
using Loop.App.Pages.RequestDuty.Popups;
using Loop.App.Pages.Roster;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Leave;
using Loop.App.ViewModels.Leave.Popups;
using Loop.App.ViewModels.RequestDuty;
using Loop.App.ViewModels.RequestDuty.Popups;
using Loop.App.ViewModels.Roster;
using Loop.Core.Authentication;
using Loop.Core.Features;
using Loop.Core.Http;
using Loop.Core.Sync;
using Loop.Core.Http.Clients.Roster;
using Loop.Core.Users;
using Loop.Droid.Services;
using Loop.Presentation.Calendars.Popups;
using Loop.Presentation.Common.Popups;
using Loop.Presentation.Swaps.FilterSwapCandidateDuties;
using Loop.Presentation.Swaps.Popups;
using Loop.Presentation.Swaps.Popups.FilterCandidateDuties;
using Loop.Presentation.Swaps.SentSwapRequestDetails;
using Loop.Presentation.Swaps.Services;
using Loop.Presentation.Swaps.SwapsCalendar;
using Loop.Presentation.Swaps.SwapsWeek;
using Loop.Presentation.Swaps.ReceivedSwapRequestDetails;
using Loop.Presentation.Swaps.SwapsCommandStatus;
using Loop.Presentation.Swaps.SwapsSummary;
using Loop.App.Services;
using Loop.Core.Abstractions;
using Loop.Core.Authentication.Auth0;
using Loop.Framework;
using Loop.Framework.Core.Navigation;
using Xunit;
using Loop.Tests.Auth;
using Loop.Tests.CoreBase;
using Loop.Tests.Framework;
using Loop.Tests.Presentation;
using Microsoft.Extensions.DependencyInjection;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;

namespace Loop.Tests.Roster
{
    /// <summary>
    /// The app's services as Startup joins them (the platform's, then the installers) over the
    /// API stand-in with its sample data, signed in as its account as the loading screen does; the
    /// roster, leave and request duty screens under their routes on the headless Forms platform,
    /// and a recording popup for the other sections' routes they open. A test may answer a roster
    /// API route itself.
    /// </summary>
    public class RosterApp : BaseApp
    {
        /// <summary>
        /// The route of the recording content page that StartAsync opens first, so each page a test
        /// opens afterwards is pushed above it.
        /// </summary>
        public const string Host = "RosterTestHost";

        /// <summary>
        /// Routes of other sections that these screens can open. Each gets a RecordingPopup, so a
        /// test reads what it was opened with through Recorded instead of running that section.
        /// </summary>
        private static readonly string[] OtherRoutes =
        {
            NavigationRoutes.ErrorPopup, NavigationRoutes.ValidationErrorPopup, NavigationRoutes.RequestLeaveWrongTimePopup,
            NavigationRoutes.TeamRosterFilterOptionsPopup, "NetHoursLeftPopup", "NormPeriodBalancesPopup", "PASessionPeriodBalancesPopup"
        };

        /// <summary>
        /// Runs on the main thread, since StartAsync calls it there. Assigning Resources replaces
        /// the whole dictionary, so the converters are set first and the colours, fonts, icons and
        /// styles are merged into the new dictionary afterwards, giving the pages the keys they
        /// look up by name.
        /// </summary>
        private RosterApp(IServiceProvider services)
        {
            Services = services;
            InitializeFrameworkServices(services);
            Resources = new ResourceDictionary
            {
                { "InverseBoolConverter", new InverseBoolConverter() },
                { "StringToBooleanConverter", new StringToBooleanConverter() }
            };
            Resources.MergedDictionaries.Add(new Colors());
            Resources.MergedDictionaries.Add(new Fonts());
            Resources.MergedDictionaries.Add(new Icons());
            Resources.MergedDictionaries.Add(new Styles());
        }

        /// <summary>
        /// The same provider that StartAsync stores in App.ServiceProvider, so services resolved
        /// here and through the app's static property come from one set of singletons.
        /// </summary>
        public IServiceProvider Services { get; }

        /// <summary>
        /// The view model of what is on top: a popup, else the page.
        /// </summary>
        public object Current => (PopupStack.Instance.PopupStack.Count > 0 ? PopupStack.Instance.PopupStack[^1] : CurrentPage).BindingContext;

        /// <summary>
        /// What the recording popup on top (another section's route) was opened with.
        /// </summary>
        public INavigationParameters Recorded => (Current as RecordingViewModel)?.LastParameters;

        /// <summary>
        /// Starts the app; answers are (method, path below the roster API, status, body) the API
        /// gives instead of the stand-in's data.
        /// </summary>
        public static async Task<RosterApp> StartAsync(params (HttpMethod Method, string Path, HttpStatusCode Status, string Body)[] answers)
        {
            // Forms is set up with the Android context before any page or resource is created.
            Forms.Init(Android.App.Application.Context, null);
            // XAML loaded at run time finds the toolkit's xmlns only in loaded assemblies (the
            // headless platform lists the loaded ones); in the app other screens have loaded it.
            _ = typeof(Xamarin.CommunityToolkit.Effects.TouchEffect).Assembly;
            // Later registrations add to this collection; where a service is registered again,
            // resolving it singly gives the last registration.
            var services = AuthHost.AppServices("roster");
            services.AddSingleton<IKeyboardService, KeyboardService>();
            // The roster API client's handler pipeline gets an Answers handler in front, so each
            // of its requests is checked against the test's answers before going further.
            services.AddHttpClient<IRosterApiClient, RosterApiClient>().AddHttpMessageHandler(() => new Answers(answers));
            // Not registered by the installers built yet: what the loading screen's sync takes.
            services.AddSingleton<IAppFeatureService, AppFeatureService>();
            services.AddSingleton<IHealthRosterInitializer, HealthRosterInitializer>();
            services.AddLogging();
            // The navigation page and the host page are what the start-up route below opens.
            services.RegisterForNavigation<NavigationPage>(nameof(NavigationPage));
            services.RegisterForNavigation<ContentPage, RecordingViewModel>(Host);
            // Availability recording opens as a page, not a popup, so it is the one recorded route
            // that lands on the navigation stack.
            services.RegisterForNavigation<ContentPage, RecordingViewModel>(NavigationRoutes.RecordAvailability);
            foreach (var route in OtherRoutes)
            {
                services.RegisterForNavigation<RecordingPopup, RecordingViewModel>(route);
            }

            // The screens under test, each page with its real view model.
            services.RegisterForNavigation<RosterPage, RosterViewModel>(NavigationRoutes.Roster);
            services.RegisterForNavigation<RosterWeekPage, RosterWeekViewModel>(NavigationRoutes.RosterWeek);
            services.RegisterForNavigation<PersonalRosterSettingsPage, PersonalRosterSettingsViewModel>(NavigationRoutes.PersonalRosterSettings);
            services.RegisterForNavigation<TeamRosterSettingsPage, TeamRosterSettingsViewModel>(NavigationRoutes.TeamRosterSettings);
            services.RegisterForNavigation<LeaveLandingSectionPage, LeaveLandingSectionViewModel>(NavigationRoutes.LeaveLandingSection);
            services.RegisterForNavigation<RequestLeavePage, RequestLeaveViewModel>(NavigationRoutes.RequestLeave);
            services.RegisterForNavigation<RequestDutyOpenRostersPage, RequestDutyOpenRostersViewModel>(NavigationRoutes.RequestDutyOpenRosters);
            services.RegisterForNavigation<DutyOverviewPage, DutyOverviewViewModel>(NavigationRoutes.DutyOverview);
            services.RegisterForNavigation<ConfirmRequestDutyPage, ConfirmRequestDutyViewModel>(NavigationRoutes.ConfirmRequestDuty);
            services.RegisterForNavigation<AvailableDutiesOtherStaffDutiesPage, AvailableDutiesOtherStaffDutiesViewModel>(NavigationRoutes.AvailableDutiesOtherStaffDuties);
            services.RegisterForNavigation<RequestDutySuccessPopupPage, RequestDutySuccessPopupViewModel>(NavigationRoutes.RequestDutySuccessPopup);
            services.RegisterForNavigation<LeaveEntitlementDetailsPage, LeaveEntitlementDetailsViewModel>(NavigationRoutes.LeaveEntitlementDetails);
            services.RegisterForNavigation<ConfirmRemoveEpisodePopupPage, ConfirmRemoveEpisodePopupViewModel>(NavigationRoutes.ConfirmRemoveEpisodePopup);
            services.RegisterForNavigation<OtherStaffLeavesPopupPage, OtherStaffLeavesPopupViewModel>(NavigationRoutes.OtherStaffLeavesPopup);
            // The calendars and swaps screens over Presentation's presenters, as the app's
            // Presentation installer joins them.
            PresentationApp.AddScreen<CalendarsPopupPage, CalendarsPopupViewModel, ICalendarsPopupPresenter, CalendarsPopupPresenter, ICalendarsPopupNavigator, CalendarsPopupNavigator>(services, "CalendarsPopup");
            PresentationApp.AddScreen<AddExternalCalendarPopupPage, AddExternalCalendarPopupViewModel, IAddExternalCalendarPopupPresenter, AddExternalCalendarPopupPresenter, IAddExternalCalendarPopupNavigator, AddExternalCalendarPopupNavigator>(services, "AddExternalCalendarPopup");
            PresentationApp.AddScreen<ExternalCalendarColorPopupPage, ExternalCalendarColorPopupViewModel, IExternalCalendarColorPopupPresenter, ExternalCalendarColorPopupPresenter, IExternalCalendarColorPopupNavigator, ExternalCalendarColorPopupNavigator>(services, "ExternalCalendarColorPopup");
            PresentationApp.AddScreen<RemoveExternalCalendarPopupPage, RemoveExternalCalendarPopupViewModel, IRemoveExternalCalendarPopupPresenter, RemoveExternalCalendarPopupPresenter, IRemoveExternalCalendarPopupNavigator, RemoveExternalCalendarPopupNavigator>(services, "RemoveExternalCalendarPopup");
            PresentationApp.AddScreen<ErrorMessagePopupPage, ErrorMessagePopupViewModel, IErrorMessagePopupPresenter, ErrorMessagePopupPresenter, IErrorMessagePopupNavigator, ErrorMessagePopupNavigator>(services, "ErrorMessagePopup");
            PresentationApp.AddScreen<SwapsSummaryPage, SwapsSummaryViewModel, ISwapsSummaryPresenter, SwapsSummaryPresenter, ISwapsSummaryNavigator, SwapsSummaryNavigator>(services, "SwapsSummaryPage");
            PresentationApp.AddScreen<ReceivedSwapRequestDetailsPage, ReceivedSwapRequestDetailsViewModel, IReceivedSwapRequestDetailsPresenter, ReceivedSwapRequestDetailsPresenter, IReceivedSwapRequestDetailsNavigator, ReceivedSwapRequestDetailsNavigator>(services, nameof(ReceivedSwapRequestDetailsPage));
            PresentationApp.AddScreen<SwapRequestsConfirmationPopupPage, SwapRequestsConfirmationPopupViewModel, ISwapRequestsConfirmationPopupPresenter, SwapRequestsConfirmationPopupPresenter, ISwapRequestsConfirmationPopupNavigator, SwapRequestsConfirmationPopupNavigator>(services, nameof(SwapRequestsConfirmationPopupPage));
            PresentationApp.AddScreen<SwapsCalendarPage, SwapsCalendarViewModel, ISwapsCalendarPresenter, SwapsCalendarPresenter, ISwapsCalendarNavigator, SwapsCalendarNavigator>(services, "SwapsCalendarPage");
            PresentationApp.AddScreen<SwapsWeekPage, SwapsWeekViewModel, ISwapsWeekPresenter, SwapsWeekPresenter, ISwapsWeekNavigator, SwapsWeekNavigator>(services, nameof(SwapsWeekPage));
            PresentationApp.AddScreen<SentSwapRequestDetailsPage, SentSwapRequestDetailsViewModel, ISentSwapRequestDetailsPresenter, SentSwapRequestDetailsPresenter, ISentSwapRequestDetailsNavigator, SentSwapRequestDetailsNavigator>(services, nameof(SentSwapRequestDetailsPage));
            PresentationApp.AddScreen<FilterSwapCandidateDutiesPage, FilterSwapCandidateDutiesViewModel, IFilterSwapCandidateDutiesPresenter, FilterSwapCandidateDutiesPresenter, IFilterSwapCandidateDutiesNavigator, FilterSwapCandidateDutiesNavigator>(services, nameof(FilterSwapCandidateDutiesPage));
            PresentationApp.AddScreen<SwapCandidateDutiesFilterOptionPopupPage, SwapCandidateDutiesFilterOptionPopupViewModel, ISwapCandidateDutiesFilterOptionPopupPresenter, SwapCandidateDutiesFilterOptionPopupPresenter, ISwapCandidateDutiesFilterOptionPopupNavigator, SwapCandidateDutiesFilterOptionPopupNavigator>(services, nameof(SwapCandidateDutiesFilterOptionPopupPage));
            // The grouping service is registered once for the whole app, unlike the presenters and
            // navigators that AddScreen adds per screen as transients.
            services.AddSingleton<ISwapCandidateSearchGroupingService, SwapCandidateSearchGroupingService>();
            PresentationApp.AddScreen<SwapsCommandStatusPage, SwapsCommandStatusViewModel, ISwapsCommandStatusPresenter, SwapsCommandStatusPresenter, ISwapsCommandStatusNavigator, SwapsCommandStatusNavigator>(services, nameof(SwapsCommandStatusPage));

            // Built once; the same provider serves the app object, the static App.ServiceProvider
            // and Get.
            var provider = services.BuildServiceProvider();
            Loop.App.App.ServiceProvider = provider;
            // The application object is created on the main thread, as Forms pages and resources
            // are.
            var app = await MainThread.InvokeOnMainThreadAsync(() => new RosterApp(provider));
            // The cache is emptied before signing in, so data an earlier test stored does not
            // carry over.
            await TestDatabase.EmptyCacheAsync();
            // Login, identification and the feature sync are awaited one after another in the
            // loading screen's order; LoggedIn is set only after the features are in.
            await app.Get<IAuthenticationService>().LoginAsync();
            await app.Get<IUserIdentificationService>().IdentifyAsync();
            await app.Get<ISynchronizationService>().SyncAppFeatures(null);
            app.Get<IUserContext>().LoggedIn = true;
            // The popup stack is the process's own: popups a test before this one left open go.
            await app.OnMainThread(() => PopupStack.Instance.PopupStack.Count > 0 ? PopupStack.Instance.PopAllAsync(false) : Task.CompletedTask);
            // Opens a navigation page with the host page in it, so routes opened later are pushed
            // above the host.
            await app.OnMainThread(() => app.Get<INavigationService>().NavigateAsync($"/{nameof(NavigationPage)}/{Host}"));
            return app;
        }

        /// <summary>
        /// GetRequiredService throws when T is not registered, so a missing registration fails the
        /// test at once.
        /// </summary>
        public T Get<T>() => Services.GetRequiredService<T>();

        /// <summary>
        /// Opens the route as the app does and gives the view model of what it opened.
        /// </summary>
        public async Task<T> OpenAsync<T>(string route, INavigationParameters parameters = null) where T : class
        {
            // The result is written inside the main-thread lambda and read only after that await
            // has finished.
            INavigationResult result = null;
            await OnMainThread(async () => result = await Get<INavigationService>().NavigateAsync(route, parameters));
            // A failed navigation fails the test here through the result's exception.
            Assert.Null(result.Exception);
            // The cast throws if what is on top is not a T, for example when the route opened a
            // different screen.
            return (T)Current;
        }

        /// <summary>
        /// Taps a command and waits until a view model of the given kind is on top.
        /// </summary>
        public async Task<T> RunToAsync<T>(ICommand command, object parameter = null) where T : class
        {
            // Execute hands back no task, so the lambda returns a completed one and the wait below
            // stands in for the command's end.
            await OnMainThread(() =>
            {
                command.Execute(parameter);
                return Task.CompletedTask;
            });
            // Polls with AuthHost.UntilAsync until the top view model is a T; a command that opens
            // nothing never meets this condition.
            await AuthHost.UntilAsync(() => Current is T);
            return (T)Current;
        }

        public Task OnMainThread(Func<Task> action) => MainThread.InvokeOnMainThreadAsync(action);

        /// <summary>
        /// A popup page with no content of its own, so routes registered with it open on the popup
        /// stack.
        /// </summary>
        public class RecordingPopup : PopupPage
        {
        }

        /// <summary>
        /// Gives the test's answer to a roster API route (path without the query), else passes the
        /// request on to the stand-in.
        /// </summary>
        internal sealed class Answers : DelegatingHandler
        {
            /// <summary>
            /// Checked in array order, so the first answer that matches a request is used.
            /// </summary>
            private readonly (HttpMethod Method, string Path, HttpStatusCode Status, string Body)[] _answers;

            public Answers((HttpMethod, string, HttpStatusCode, string)[] answers) => _answers = answers;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                foreach (var answer in _answers)
                {
                    // Only the method and the end of the path count: the query is not part of
                    // AbsolutePath and case is ignored, so a GET to .../rosteringapi/a/b?x=1
                    // matches (Get, "a/b").
                    if (answer.Method == request.Method && request.RequestUri.AbsolutePath.EndsWith("/rosteringapi/" + answer.Path, StringComparison.OrdinalIgnoreCase))
                    {
                        // Each match gets a new response with the test's status and body as UTF-8
                        // JSON, so an error status can be returned as easily as data.
                        return Task.FromResult(new HttpResponseMessage(answer.Status) { Content = new StringContent(answer.Body, Encoding.UTF8, "application/json") });
                    }
                }

                // Requests that match no answer go on to the inner handler unchanged.
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
