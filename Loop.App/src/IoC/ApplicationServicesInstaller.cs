using Loop.App.Models.Connections;
using Loop.App.Models.Groups;
using Loop.App.Services;
using Loop.App.Services.Implementations;
using Loop.App.Services.Notifications;
using Loop.Core.Social.Notifications;
using Loop.Framework;
using Loop.Presentation.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.App.IoC
{
    /// <summary>
    /// Extension methods that add the app's registrations to the container.
    /// </summary>
    public static class ApplicationServicesInstaller
    {
        /// <summary>
        /// Init method used to  configure services inside the App.
        /// </summary>
        /// <param name="services">Used for Dependency Injection.</param>
        public static void ConfigureAppServices(this IServiceCollection services)
        {
            // Notification Device Registration
            services.AddTransient<INotificationDeviceRegistrationService, NotificationDeviceRegistrationService>();

            // Notification Badge
            services.AddSingleton<INotificationBadgeService, NotificationBadgeService>();

            // Notification Dispatcher
            services.AddSingleton<INotificationReceivedDebounceDispatcher, NotificationReceivedDebounceDispatcher>();

            // Notification Updater
            services.AddTransient<IUnreadNotificationCountUpdater, UnreadNotificationCountUpdater>();

            // Notification Navigator
            services.AddTransient<INotificationNavigator, NotificationNavigator>();

            // Notification Handler
            services.AddTransient<INotificationHandler, NotificationHandler>();

            // Register services
            // App
            services.AddTransient<IAppNavigator, AppNavigator>();

            services.AddSingleton<IDeviceService, DeviceService>();

            services.AddSingleton<ICameraService, CameraService>();

            // Images
            services.AddSingleton<IImageConverterService, ImageConverterService>();

            services.AddSingleton<IImageModelTransformService, ImageModelTransformService>();

            services.AddSingleton<IImageControlService, ImageControlService>();

            // Openers
            services.AddTransient<IBrowserService, BrowserService>();

            services.AddTransient<IMapsService, MapsService>();

            // Models
            services.AddTransient<IPendingConnectionsModel, PendingConnectionsModel>();
            services.AddTransient<ISuggestedConnectionsModel, SuggestedConnectionsModel>();
            services.AddTransient<IGroupSuggestionsModel, GroupSuggestionsModel>();

            // Presentation
            services.ConfigurePresentationServices();
        }

        /// <summary>
        /// Configures the common services for Loop Framework.
        /// </summary>
        /// <param name="services">Used for Dependency Injection.</param>
        public static void ConfigureFrameworkServices(this IServiceCollection services)
        {
            // ConfigureAppServices does not call this, so the host must call both.
            BaseApp.InstallFrameworkServices(services);
        }

        /// <summary>
        /// Configures presentation services for dependency injection.
        /// </summary>
        /// <param name="services">Services that exist.</param>
        public static void ConfigurePresentationServices(this IServiceCollection services)
        {
            // ConfigureAppServices already calls this. Calling it again adds a second
            // registration, and with this container the last one wins for single resolves.
            services.AddSingleton<Models.Notifications.INotificationModelMapper, Models.Notifications.NotificationModelMapper>();
        }
    }
}
