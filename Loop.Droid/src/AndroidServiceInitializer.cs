/*
 * Registers the Android implementations of the app's service interfaces in the dependency
 * injection container; the host builder context is accepted but not read. Most services are
 * singletons, while push registration, media and the HTTP handler are transient. Both the typed
 * Auth0 client and the named image client use the Android native handler for their HTTP traffic.
 */
using Android.App;
using Loop.App.Services;
using Loop.App.Services.Implementations;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Authentication.Auth0;
using Loop.Droid.Services;
using Loop.Presentation.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System.Net.Http;
using Xamarin.Android.Net;
using Loop.Droid.Services.PushNotifications;
using Loop.App.Services.Notifications;

namespace Loop.Droid
{
    public class AndroidServiceInitializer
    {
        public void ConfigureServices(HostBuilderContext ctx, IServiceCollection services)
        {
            services
                .AddSingleton<IAuthenticationClient, AuthenticationClient>()
                .AddSingleton<IPermissionService, PlatformPermissionService>()
                .AddTransient<IPushNotificationRegistrationService, PushNotificationRegistrationService>()
                .AddSingleton<INotificationPlatformBadgeService, NotificationPlatformBadgeService>()
                .AddSingleton<IToastService, ToastService>()
                .AddSingleton<IKeyboardService, KeyboardService>()
                .AddSingleton<IAppAnalytics, AppAnalytics>()
                .AddSingleton<IAppEventAnalytics, AppEventAnalytics>()
                .AddSingleton<Framework.Core.Analytics.INavigationAnalytics, AppEventAnalytics>()
                .AddSingleton<IPlatformWindowManager, PlatformWindowManager>()
                .AddTransient<IMediaService, MediaService>()
                .AddSingleton<IImageCompressionService, PlatformImageCompressionService>()
                .AddTransient<AndroidClientHandler>()
                .AddHttpClient<IAuth0ExtendedClient>()
                .ConfigurePrimaryHttpMessageHandler<AndroidClientHandler>();

            // Consumers get this client through IHttpClientFactory.CreateClient("ImageClient"),
            // and it uses the same Android handler setup as the Auth0 client.
            services.AddHttpClient("ImageClient").ConfigurePrimaryHttpMessageHandler<AndroidClientHandler>();
        }
    }
}
