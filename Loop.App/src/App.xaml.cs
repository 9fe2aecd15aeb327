/*
 * Connects the app's lifecycle to services resolved from the static ServiceProvider, which
 * Startup.Init assigns before it asks the container for App. The constructor loads the XAML,
 * merges the roster styles, resolves services, hooks page appearance and starts the first
 * navigation without awaiting it. OnStart and OnResume subscribe to connectivity changes and
 * register for push notifications, and OnSleep unsubscribes. An incoming app link is held in
 * _appLink until a page whose binding context is an email verification view model appears, and is
 * then handed over once.
 */
using Loop.App.Converters;
using Loop.App.IoC;
using Loop.App.Models.Notifications;
using Loop.App.Services;
using Loop.App.Services.Implementations;
using Loop.App.Services.Notifications;
using Loop.App.Styling;
using Loop.App.ViewModels.Authentication.Abstractions;
using Loop.Core.Abstractions;
using Loop.Framework;
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Extensions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Loop.App
{
    public partial class App : BaseApp
    {
        /// <summary>
        /// Resolved in InitializeServices during construction, so the lifecycle overrides depend on
        /// construction having finished.
        /// </summary>
        private IAppEventAnalytics _appEventAnalytics;
        private IAppNavigator _appNavigator;

        private IConnectivityService _connectivityService;
        private IUnreadNotificationCountUpdater _unreadNotificationCountUpdater;
        private IPushNotificationRegistrationService _pushNotificationRegistrationService;

        /// <summary>
        /// The verification email's link, kept until the email verification screen is shown.
        /// </summary>
        private Uri _appLink;

        /// <summary>
        /// pushNotification may be null, because Startup's parameter defaults to null, and it goes
        /// unchanged to the navigator to pick the first page.
        /// </summary>
        public App(IPushNotification pushNotification)
        {
            InitializeComponent();
            // The roster's styles name the colours and fonts above, so they come in once those are
            // the app's; templates built in code read them from the app's resources.
            Resources.MergedDictionaries.Add(new Styling.RosteringStyles());
            // This must run before the next two lines, which use _appNavigator and the link
            // hand-off.
            InitializeServices();
            // Links that arrive before the verification screen is shown get passed here when that
            // screen appears.
            PageAppearing += (sender, page) => PassAppLink(page);
            // A constructor cannot await, so navigation runs fire-and-forget.
            _appNavigator.NavigateFromAppStart(pushNotification).SafeFireAndForget();
        }

        public static IServiceProvider ServiceProvider { get; set; }

        protected override void OnStart()
        {
            base.OnStart();
            _appEventAnalytics.EnableAsync().SafeFireAndForget();
            // OnSleep unsubscribes, so OnStart and OnResume each subscribe again.
            _connectivityService.SubscribeToConnectivityChanges();
            _pushNotificationRegistrationService.RegisterForRemoteNotifications();
        }

        protected override void OnResume()
        {
            base.OnResume();
            _connectivityService.SubscribeToConnectivityChanges();

            // Skips the unread-count refresh while no main page is set yet.
            if (MainPage != null)
            {
                _unreadNotificationCountUpdater.SafeUpdateNotificationsUnreadCount().SafeFireAndForget();
            }

            _pushNotificationRegistrationService.RegisterForRemoteNotifications();
        }

        protected override void OnSleep()
        {
            base.OnSleep();
            _connectivityService.UnSubscribeToConnectivityChanges();
        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);
            _appLink = uri;
            // If the current page is not the verification screen, the link stays stored for
            // PageAppearing to pass on later.
            PassAppLink(CurrentPage);
        }

        private void PassAppLink(Xamarin.Forms.Page page)
        {
            if (_appLink != null && page?.BindingContext is IEmailVerificationViewModel emailVerification)
            {
                emailVerification.VerifyEmailAsync(_appLink).SafeFireAndForget();
                // Cleared after the hand-off so the same link is verified only once.
                _appLink = null;
            }
        }

        private void InitializeServices()
        {
            InitializeFrameworkServices(ServiceProvider);

            _appEventAnalytics = ServiceProvider.GetRequiredService<IAppEventAnalytics>();
            _appNavigator = ServiceProvider.GetRequiredService<IAppNavigator>();
            _unreadNotificationCountUpdater = ServiceProvider.GetRequiredService<IUnreadNotificationCountUpdater>();

            _connectivityService = ServiceProvider.GetRequiredService<IConnectivityService>();
            _pushNotificationRegistrationService = ServiceProvider.GetRequiredService<IPushNotificationRegistrationService>();
            // Connectivity changes reach every view and view model that implements
            // IConnectivityAware.
            _connectivityService.ConnectivityChangedAction = ConnectivityChanged;

            (ServiceProvider.GetRequiredService<IApplicationContext>() as ApplicationContext)?.Initialize();
            (ServiceProvider.GetRequiredService<ILocalizationService>() as LocalizationService)?.Initialize();
        }

        private void ConnectivityChanged()
        {
            InvokeViewAndViewModelAction<IConnectivityAware>(x => x.OnConnectivityChanged());
        }
    }
}
