/*
 * Builds a dependency-injection container for the social screens' tests. Loop.Core social classes
 * are found by reflection and registered against their matching interfaces, while the API clients,
 * storage, settings and platform services are test or in-memory versions. Tests call Open to
 * create a view model and deliver its OnNavigatedTo, OpensAsync to run a command until a new route
 * is recorded, and Return to mimic a popup closing back onto a screen. All navigation lands in
 * PageNavigationRecorder, whose Opened and WentBack lists are what tests assert on. Any call to a
 * service backed by Unused throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.Models.Messages.Mappers;
using Loop.App.Models.Notifications;
using Loop.App.Services;
using Loop.App.Services.Implementations;
using Loop.App.Services.Notifications;
using Loop.Core.Abstractions;
using Loop.Core.Application.Abstractions;
using Loop.Core.Application.Services;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.Http.Clients.Notifications;
using Loop.Core.Http.Clients.Premium;
using Loop.Core.Http.Clients.Social;
using Loop.Core.RequestHandlers;
using Loop.Core.Services;
using Loop.Core.Settings;
using Loop.Core.Social.Timeline.Implementations;
using Loop.Core.Roster.Services;
using Loop.Core.Users;
using Loop.Droid.Services.PushNotifications;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;
using Loop.Tests.App;
using Loop.Tests.Auth;
using Loop.Tests.CoreBase;
using Loop.Tests.CoreSocial;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.Tests.Social
{
    /// <summary>
    /// The timeline, notifications, photos and messages screens' real view models over the real
    /// Loop.Core services, joined by a service container: the social, messaging, notification
    /// and premium APIs answer the routes a test gives, the signed-in user is Sam (1001) and every
    /// navigation is recorded.
    /// </summary>
    internal sealed class SocialHost
    {
        public SocialHost()
        {
            // Xamarin.Forms is started against the Android application context before the
            // container is built, because the view models and the views the tests create use Forms
            // types.
            Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);

            var services = new ServiceCollection();
            // Only concrete classes whose namespace starts with Loop.Core.Social are taken, and
            // only from the assembly that holds BaseTimelineService.
            var socialTypes = typeof(BaseTimelineService).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.Namespace?.StartsWith("Loop.Core.Social") == true);
            foreach (var type in socialTypes)
            {
                // A class is registered only under an interface named "I" plus its own name; for
                // example, a class Foo goes in as IFoo. Its other interfaces, and classes with no
                // such interface, are skipped.
                foreach (var contract in type.GetInterfaces().Where(i => i.Name == "I" + type.Name))
                    services.AddSingleton(contract, type);
            }

            // The one recorder instance serves both page and popup navigation, so routes from both
            // end up in the same Opened list.
            services.AddSingleton<INavigationService>(Navigation);
            services.AddSingleton<IPopupNavigationService>(Navigation);
            services.AddSingleton<ISocialApiClient>(Api.SocialApiClient);
            // Each client is built on Api.ClientFor with that client's own suffix, so routes a
            // test stubs through Api can answer the messaging, notification and premium clients
            // too.
            services.AddSingleton<IMessagingApiClient>(new MessagingApiClient(Api.ClientFor(MessagingApiClient.ApiSuffix)));
            services.AddSingleton<INotificationApiClient>(new NotificationApiClient(Api.ClientFor(NotificationApiClient.NotificationsApiSuffix)));
            services.AddSingleton<IPremiumApiClient>(new PremiumApiClient(Api.ClientFor("premium")));
            services.AddSingleton<IQueryHandler>(Api.QueryHandler);
            services.AddSingleton<ICommandHandler>(Api.CommandHandler);
            services.AddSingleton<ILocalizationService, QueryHandlerTests.KeyLocalization>();
            services.AddSingleton<IConnectivityService, QueryHandlerTests.Online>();
            services.AddTransient<ICancellationTokenManager, CancellationTokenManager>();
            services.AddSingleton<ISettingsService>(new MemorySettings());
            services.AddSingleton<IAppConfiguration>(new AppConfiguration(new ConfigurationBuilder().Build()));
            services.AddSingleton<ISecureStorageService>(new MemorySecureStorage());
            // The factory runs on first resolve, so the test cache database is created only when
            // some service actually needs it.
            services.AddSingleton<ICacheService>(_ => TestDatabase.CacheService());
            services.AddSingleton<ICustomerStorage, CustomerStorage>();
            services.AddSingleton<ICustomerService, CustomerService>();
            services.AddSingleton<IUserIdentificationService, UserIdentificationService>();
            services.AddSingleton<IUserContext, UserContext>();
            services.AddSingleton<IEventAggregator, EventAggregator>();
            services.AddSingleton<IDebounceDispatcher, DebounceDispatcher>();
            services.AddSingleton<IBrowserService, BrowserService>();
            services.AddSingleton<IImageControlService, ImageControlService>();
            services.AddSingleton<IDeviceService>(new DeviceService(null));
            services.AddSingleton<IImageUrlHelper, ImageUrlHelper>();
            services.AddSingleton<INotificationModelMapper, NotificationModelMapper>();
            services.AddSingleton<INotificationHandler, NotificationHandler>();
            services.AddSingleton<INotificationBadgeService, NotificationBadgeService>();
            services.AddSingleton<INotificationPlatformBadgeService, NotificationPlatformBadgeService>();
            services.AddSingleton<ICameraService, CameraService>();
            services.AddSingleton<ISurveyMapper, SurveyMapper>();
            services.AddSingleton<IImageConverterService, ImageConverterService>();
            services.AddSingleton<IImageModelTransformService, ImageModelTransformService>();
            // DispatchProxy.Create gives an IPermissionService whose every call goes to
            // Unused.Invoke. Screens that take it can still be built, but a test fails as soon as
            // one is used.
            services.AddSingleton(DispatchProxy.Create<IPermissionService, Unused>());
            // The roster's duties and device permissions are not in these tests.
            services.AddSingleton(DispatchProxy.Create<IPersonalRosterService, Unused>());
            Services = services.BuildServiceProvider();
            // Blocking on the sign-in here means the user context is set before a test opens any
            // screen.
            Services.GetRequiredService<IUserContext>()
                .AcceptIdentificationAsync(new UserIdentification { UserId = 1001, DisplayName = "Sam Taylor", IsAccountVerified = true })
                .GetAwaiter().GetResult();
        }

        public PageNavigationRecorder Navigation { get; } = new PageNavigationRecorder();

        public SocialApiHost Api { get; } = new SocialApiHost();

        public IServiceProvider Services { get; }

        /// <summary>
        /// A view model as navigation creates it: from the container, then told it was opened.
        /// </summary>
        public T Open<T>(INavigationParameters parameters = null) where T : class
        {
            // ActivatorUtilities fills the constructor from the container but creates the view
            // model itself, so view models need no registration and each call returns a new
            // instance.
            var viewModel = ActivatorUtilities.CreateInstance<T>(Services);
            (viewModel as INavigatedAware)?.OnNavigatedTo(parameters ?? new NavigationParameters());
            return viewModel;
        }

        /// <summary>
        /// A popup or page closing onto the screen with what it hands back.
        /// </summary>
        public static void Return(INavigatedAware viewModel, NavigationParameters parameters)
        {
            // The framework marks parameters handed back this way (internally) as it closes a screen.
            typeof(NavigationParameters).GetProperty("NavigationMode", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(parameters, NavigationMode.Back);
            // The screen gets the parameters already marked Back, as it would when a popup closes
            // onto it.
            viewModel.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Throws if nothing has been opened yet, because Last needs at least one entry.
        /// </summary>
        public (string Route, INavigationParameters Parameters) LastOpened => Navigation.Opened.Last();

        /// <summary>
        /// Taps a command and waits for the next route it opens.
        /// </summary>
        public Task OpensAsync(ICommand command, object parameter = null)
        {
            // The count is taken before the command runs, so only a later route ends the wait. For
            // example, with 2 routes already recorded it waits for a third.
            var opened = Navigation.Opened.Count;
            return AuthHost.RunAsync(command, () => Navigation.Opened.Count > opened, parameter);
        }
    }

    /// <summary>
    /// The framework's navigation service that records the routes opened and what each closed
    /// screen hands back, instead of showing pages.
    /// </summary>
    internal sealed class PageNavigationRecorder : PageNavigationService, IPopupNavigationService
    {
        /// <summary>
        /// Entries are appended in call order with the parameters each route was opened with, so
        /// the last entry is the most recent navigation.
        /// </summary>
        public List<(string Route, INavigationParameters Parameters)> Opened { get; } = new List<(string, INavigationParameters)>();

        public List<INavigationParameters> WentBack { get; } = new List<INavigationParameters>();

        /// <summary>
        /// Overriding only the internal step keeps the framework's own navigation path, but records
        /// the route and completes at once without creating a page.
        /// </summary>
        protected override Task NavigateInternalAsync(string name, INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            Opened.Add((name, parameters));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Going back likewise only records what the closing screen handed back.
        /// </summary>
        protected override Task GoBackInternalAsync(INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            WentBack.Add(parameters);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// A service the screens under test take but never call.
    /// </summary>
    public class Unused : DispatchProxy
    {
        /// <summary>
        /// Every call through the proxy throws with the method's name, so an unexpected use fails
        /// at the call that made it.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args) =>
            throw new InvalidOperationException($"{targetMethod.Name} was not expected.");
    }
}
