/*
 * Builds the app that presentation tests drive. The services come from AuthHost.AppServices plus
 * device services and the screens' route registrations, and the app object, derived from BaseApp,
 * carries the app's converters and style dictionaries. StartAsync signs in and puts a host page at
 * the root of a NavigationPage. Tests then use OpenAsync, RunAsync and RunToAsync, which run
 * navigation and commands on the main thread and poll until a condition holds. Current reports the
 * view model on top so a test can follow where a command led. The popup stack and
 * App.ServiceProvider belong to the whole process, so StartAsync pops leftover popups, empties the
 * test database's cache and sets the provider again for each test.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.Converters;
using Loop.App.Pages.Common;
using Loop.App.Pages.Connections;
using Loop.App.Pages.DeleteAccount;
using Loop.App.Pages.Connections.Popups;
using Loop.App.Pages.GlobalSearch;
using Loop.App.Pages.Insights;
using Loop.App.Pages.Menu;
using Loop.App.Pages.Menu.Popups;
using Loop.App.Pages.Reports;
using Loop.App.Pages.UserProfile;
using Loop.App.Pages.UserProfile.Popups;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.ViewModels.Common;
using Loop.App.ViewModels.Connections;
using Loop.App.ViewModels.Connections.Popups;
using Loop.App.ViewModels.GlobalSearch;
using Loop.App.ViewModels.Insights;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Menu;
using Loop.App.ViewModels.Menu.Popups;
using Loop.App.ViewModels.Reports;
using Loop.App.ViewModels.UserProfile;
using Loop.App.ViewModels.UserProfile.Popups;
using Loop.Core.Authentication;
using Loop.Core.Users;
using Loop.App.Services;
using Loop.Core.Authentication.Auth0;
using Loop.Droid.Services;
using Loop.Presentation.DeleteAccount.DeleteAccountPopup;
using Loop.Framework;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Auth;
using Loop.Tests.CoreBase;
using Loop.Tests.Framework;
using Microsoft.Extensions.DependencyInjection;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;

namespace Loop.Tests.People
{
    /// <summary>
    /// The app's services joined as Startup joins them (the platform's, then the installers), over
    /// the API stand-in with its sample data and signed in as its account; the framework's
    /// navigation on the headless Forms platform with the app's styles; the people, profile and
    /// menu screens registered by their routes, and a recording popup for the other sections'
    /// routes they open. A host page underneath records what the screens hand back.
    /// </summary>
    public class PeopleApp : BaseApp
    {
        /// <summary>
        /// Route of the ContentPage that lies under every screen a test opens. Its
        /// RecordingViewModel is HostViewModel.
        /// </summary>
        public const string Host = "PeopleTestHost";

        /// <summary>
        /// Routes of other sections the screens open, answered by a popup that records them.
        /// </summary>
        public static readonly string[] OtherRoutes =
        {
            NavigationRoutes.ErrorPopup, "ChatPage", NavigationRoutes.LogoutPopup,
            NavigationRoutes.GroupNewsfeed, NavigationRoutes.PageNewsfeed
        };

        /// <summary>
        /// StartAsync constructs this on the main thread. The framework's services are initialised
        /// first, and then the converters are added under named keys, alongside the merged colour,
        /// font, icon and style dictionaries, so registered pages can resolve them when built.
        /// </summary>
        private PeopleApp(IServiceProvider services)
        {
            Services = services;
            InitializeFrameworkServices(services);
            Resources = new ResourceDictionary
            {
                { "InverseBoolConverter", new InverseBoolConverter() },
                { "MutualConnectionPluralConverter", new MutualConnectionPluralConverter() },
                { "StringToBooleanConverter", new StringToBooleanConverter() }
            };
            Resources.MergedDictionaries.Add(new Colors());
            Resources.MergedDictionaries.Add(new Fonts());
            Resources.MergedDictionaries.Add(new Icons());
            Resources.MergedDictionaries.Add(new Styles());
        }

        public IServiceProvider Services { get; }

        /// <summary>
        /// Resolved from the provider on each access rather than held in a field.
        /// </summary>
        public INavigationService Navigation => Services.GetRequiredService<INavigationService>();

        public IPopupNavigationService PopupNavigation => Services.GetRequiredService<IPopupNavigationService>();

        /// <summary>
        /// Closes the popup on top, handing the parameters to what is below, as a popup does.
        /// </summary>
        public Task CloseAsync(INavigationParameters parameters = null) => OnMainThread(() => PopupNavigation.GoBackAsync(parameters));

        /// <summary>
        /// The bottom of the main page's stack is the host page that StartAsync navigates to, so
        /// the cast expects its RecordingViewModel there.
        /// </summary>
        public RecordingViewModel HostViewModel => (RecordingViewModel)MainPage.Navigation.NavigationStack[0].BindingContext;

        /// <summary>
        /// The view model of what is on top: a popup, else the page.
        /// </summary>
        public object Current => RecordingViewModel.Shown((PopupStack.Instance.PopupStack.Count > 0 ? PopupStack.Instance.PopupStack[^1] : CurrentPage).BindingContext);

        /// <summary>
        /// GetRequiredService throws if T is not registered.
        /// </summary>
        public T Get<T>() => Services.GetRequiredService<T>();

        /// <summary>
        /// Runs the steps in order: Forms init, services, provider, app object, cache, sign-in,
        /// popup cleanup, then the host page. Each call gives a new provider and app.
        /// </summary>
        public static async Task<PeopleApp> StartAsync()
        {
            // Forms is initialised with the Android application context before any page or service
            // is made.
            Forms.Init(Android.App.Application.Context, null);
            // Starts from the app's services as AuthHost.AppServices joins them, then adds the
            // device services the screens depend on.
            var services = AuthHost.AppServices("people");
            services.AddSingleton<IKeyboardService, KeyboardService>();
            services.AddTransient<IMediaService, MediaService>();
            services.AddSingleton<IPermissionService, NoPermissions>();
            // The delete account popup's presenter and navigator, as the Presentation installer
            // registers them.
            services.AddTransient<IDeleteAccountPopupPresenter, DeleteAccountPopupPresenter>();
            services.AddTransient<IDeleteAccountPopupNavigator, DeleteAccountPopupNavigator>();
            services.AddLogging();
            RegisterScreens(services);

            var provider = services.BuildServiceProvider();
            // The app's static provider is pointed at this one, so code that reads it gets the
            // services of the app under test.
            Loop.App.App.ServiceProvider = provider;
            var app = await MainThread.InvokeOnMainThreadAsync(() => new PeopleApp(provider));
            // The test database's cache is emptied before signing in, so this test does not start
            // from data cached by an earlier one.
            await TestDatabase.EmptyCacheAsync();
            await app.SignInAsync();
            // The popup stack is the process's own: popups a test before this one left open go.
            await app.OnMainThread(() => PopupStack.Instance.PopupStack.Count > 0 ? PopupStack.Instance.PopAllAsync(false) : Task.CompletedTask);
            // The route begins at the root and names the NavigationPage and then the host page
            // inside it, so the host ends up at index 0 of the stack.
            await app.OnMainThread(() => app.Navigation.NavigateAsync($"/{nameof(NavigationPage)}/{Host}"));
            return app;
        }

        /// <summary>
        /// Opens the route as the app does and gives the view model of what it opened.
        /// </summary>
        public async Task<T> OpenAsync<T>(string route, INavigationParameters parameters = null) where T : class
        {
            // result is assigned inside the main-thread call and read only after that call
            // completes.
            INavigationResult result = null;
            await OnMainThread(async () => result = await Navigation.NavigateAsync(route, parameters));
            // Navigation reports failure through the result's Exception. It is rethrown here with
            // the route named, so the test fails at the open.
            if (result.Exception != null)
            {
                throw new InvalidOperationException($"{route} did not open.", result.Exception);
            }

            // The cast throws InvalidCastException if the view model on top is not a T.
            return (T)Current;
        }

        /// <summary>
        /// Taps a command and waits until what it leads to has happened.
        /// </summary>
        public async Task RunAsync(ICommand command, Func<bool> done, object parameter = null)
        {
            // The command runs on the main thread, and Execute returns without awaiting anything.
            // Work it starts later is waited for only through the done condition, which UntilAsync
            // polls.
            await OnMainThread(() =>
            {
                command.Execute(parameter);
                return Task.CompletedTask;
            });
            await AuthHost.UntilAsync(done);
        }

        /// <summary>
        /// Taps a command and waits until a view model of the given kind is on top.
        /// </summary>
        public async Task<T> RunToAsync<T>(ICommand command, object parameter = null) where T : class
        {
            // Waiting on the type on top covers commands that open a screen or popup
            // asynchronously.
            await RunAsync(command, () => Current is T, parameter);
            return (T)Current;
        }

        public Task OnMainThread(Func<Task> action) => MainThread.InvokeOnMainThreadAsync(action);

        /// <summary>
        /// Signs in, identifies the user, then sets LoggedIn by hand, in that order, before any
        /// screen opens.
        /// </summary>
        private async Task SignInAsync()
        {
            await Get<IAuthenticationService>().LoginAsync();
            await Get<IUserIdentificationService>().IdentifyAsync();
            Get<IUserContext>().LoggedIn = true;
        }

        /// <summary>
        /// Each registration ties a route to a page type and its view model, and the tests open
        /// only routes listed here.
        /// </summary>
        private static void RegisterScreens(IServiceCollection services)
        {
            // NavigationPage is registered under its type name, the first segment of StartAsync's
            // route.
            services.RegisterForNavigation<NavigationPage>(nameof(NavigationPage));
            // The host route is a plain ContentPage whose RecordingViewModel keeps what is handed
            // back to it.
            services.RegisterForNavigation<ContentPage, RecordingViewModel>(Host);
            foreach (var route in OtherRoutes)
            {
                // Every other-section route gets the same empty popup page and a
                // RecordingViewModel.
                services.RegisterForNavigation<RecordingPopup, RecordingViewModel>(route);
            }

            services.RegisterForNavigation<ActionCancelConfirmationPopupPage, ActionCancelConfirmationPopupViewModel>(NavigationRoutes.ActionCancelConfirmationPopup);

            services.RegisterForNavigation<ApprovedConnectionOptionsPopupPage, ApprovedConnectionOptionsPopupViewModel>(NavigationRoutes.ApprovedConnectionOptionsPopup);
            services.RegisterForNavigation<ApprovedConnectionsMenuOptionsPopupPage, ApprovedConnectionsMenuOptionsPopupViewModel>(NavigationRoutes.ApprovedConnectionsMenuOptionsPopup);
            services.RegisterForNavigation<BlockConnectionPopupPage, BlockConnectionPopupViewModel>(NavigationRoutes.BlockConnectionPopup);
            services.RegisterForNavigation<RemoveConnectionPopupPage, RemoveConnectionPopupViewModel>(NavigationRoutes.RemoveConnectionPopup);
            services.RegisterForNavigation<RequestedConnectionPopupPage, RequestedConnectionPopupViewModel>(NavigationRoutes.RequestedConnectionPopup);
            services.RegisterForNavigation<ApprovedConnectionsPage, ApprovedConnectionsViewModel>(NavigationRoutes.ApprovedConnections);
            services.RegisterForNavigation<BlockedConnectionsPage, BlockedConnectionsViewModel>(NavigationRoutes.BlockedConnections);
            services.RegisterForNavigation<ConnectionsPage, ConnectionsViewModel>(NavigationRoutes.Connections);
            services.RegisterForNavigation<PendingConnectionsPage, PendingConnectionsViewModel>(NavigationRoutes.PendingConnections);
            services.RegisterForNavigation<ProfileConnectionsPage, ProfileConnectionsViewModel>(NavigationRoutes.ProfileConnections);
            services.RegisterForNavigation<RequestedConnectionsPage, RequestedConnectionsViewModel>(NavigationRoutes.RequestedConnections);
            services.RegisterForNavigation<SearchConnectionsPage, SearchConnectionsViewModel>(NavigationRoutes.SearchConnections);
            services.RegisterForNavigation<SuggestedConnectionsPage, SuggestedConnectionsViewModel>(NavigationRoutes.SuggestedConnections);
            services.RegisterForNavigation<GlobalSearchPage, GlobalSearchViewModel>(NavigationRoutes.GlobalSearch);
            services.RegisterForNavigation<InsightsPage, InsightsViewModel>(NavigationRoutes.Insights);
            services.RegisterForNavigation<MoreMenuPage, MoreMenuViewModel>(NavigationRoutes.MoreMenu);
            services.RegisterForNavigation<ConnectionErrorPopupPage, ConnectionErrorPopupViewModel>(NavigationRoutes.ConnectionErrorPopup);
            services.RegisterForNavigation<SelectYearPopupPage, SelectYearPopupViewModel>(NavigationRoutes.SelectYearPopup);
            services.RegisterForNavigation<SendReportSuccessPopupPage, SendReportSuccessPopupViewModel>(NavigationRoutes.SendReportSuccessPopup);
            services.RegisterForNavigation<AboutPage, AboutViewModel>(NavigationRoutes.AboutApp);
            services.RegisterForNavigation<AnonymousReportPage, AnonymousReportViewModel>(NavigationRoutes.AnonymousReport);
            services.RegisterForNavigation<DirectReportPage, DirectReportViewModel>(NavigationRoutes.DirectReport);
            services.RegisterForNavigation<PoliciesPage, PoliciesViewModel>(NavigationRoutes.PoliciesMainMenu);
            services.RegisterForNavigation<ReportMenuPage, ReportMenuViewModel>(NavigationRoutes.ReportMenu);
            services.RegisterForNavigation<SettingsPage, SettingsViewModel>(NavigationRoutes.Settings);
            // The delete popup's route is the one SettingsViewModel declares, not a
            // NavigationRoutes constant.
            services.RegisterForNavigation<DeleteAccountPopupPage, DeleteAccountPopupViewModel>(SettingsViewModel.DeleteAccountPopupRoute);
            services.RegisterForNavigation<LanguagesPopupPage, LanguagesPopupViewModel>(NavigationRoutes.LanguagesPopup);
            services.RegisterForNavigation<UsefulLinksPage, UsefulLinksViewModel>(NavigationRoutes.UsefulLinks);
            services.RegisterForNavigation<ReportUserPage, ReportUserViewModel>(NavigationRoutes.ReportUser);
            services.RegisterForNavigation<ConnectionAdditionalOptionsPopupPage, ConnectionAdditionalOptionsPopupViewModel>(NavigationRoutes.ConnectionAdditionalOptionsPopup);
            services.RegisterForNavigation<NotConnectedAdditionalOptionsPopupPage, NotConnectedAdditionalOptionsPopupViewModel>(NavigationRoutes.NotConnectedAdditionalOptionsPopup);
            services.RegisterForNavigation<UserProfileBlockProfilePopupPage, UserProfileBlockProfilePopupViewModel>(NavigationRoutes.UserProfileBlockProfilePopup);
            services.RegisterForNavigation<UserProfileConfirmPopupPage, UserProfileConfirmPopupViewModel>(NavigationRoutes.UserProfileConfirmPopup);
            services.RegisterForNavigation<UserProfilePhotoPopupPage, UserProfilePhotoPopupViewModel>(NavigationRoutes.UserProfilePhotoPopup);
            services.RegisterForNavigation<EditFieldPage, EditFieldViewModel>(NavigationRoutes.EditField);
            services.RegisterForNavigation<ManageProfileDetailsPage, ManageProfileDetailsViewModel>(NavigationRoutes.ManageProfileDetails);
            services.RegisterForNavigation<ProfileSettingsView, ProfileSettingsViewModel>(NavigationRoutes.ProfileSettings);
            services.RegisterForNavigation<UserProfilePhotosPage, UserProfilePhotosVIewModel>(NavigationRoutes.UserProfilePhotos);
            services.RegisterForNavigation<UserProfilePostingsPage, UserProfilePostingsViewModel>(NavigationRoutes.UserProfilePostings);
            services.RegisterForNavigation<UserProfileSkillsPage, UserProfileSkillsViewModel>(NavigationRoutes.UserProfileSkills);
            services.RegisterForNavigation<UserProfileWorkContractsPage, UserProfileWorkContractsViewModel>(NavigationRoutes.UserProfileWorkContracts);
            services.RegisterForNavigation<UserProfilePage, UserProfileViewModel>(NavigationRoutes.UserProfile);
        }

        /// <summary>
        /// Empty popup page for OtherRoutes. Tests read its binding context, a RecordingViewModel,
        /// through Current.
        /// </summary>
        public class RecordingPopup : PopupPage
        {
        }

        /// <summary>
        /// The device refuses every permission: no screen here asks for one.
        /// </summary>
        private sealed class NoPermissions : IPermissionService
        {
            /// <summary>
            /// Every request returns false at once without prompting.
            /// </summary>
            public Task<bool> RequestCameraPermissionAsync() => Task.FromResult(false);

            public Task<bool> RequestGalleryPermissionAsync() => Task.FromResult(false);

            public Task<bool> RequestNotificationPermissionAsync() => Task.FromResult(false);
        }
    }
}
