/*
 * Builds the typed API clients through the HTTP client factory. Settings are read once into an
 * AppConfiguration whose API section gives each client's base address. Public stacks the timeout,
 * analytics and custom header handlers and then the retry policy, and Signed adds authorization
 * after them. Handlers run in the order added, outermost first, so the retry sits inside the
 * timeout, analytics and header handlers. Each retried attempt goes through authorization again,
 * and for the roster client through the customer code handler too.
 */
using System;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Authentication.Auth0;
using Loop.Core.Http;
using Loop.Core.Http.Clients.ExternalCalendars;
using Loop.Core.Http.Clients.Images;
using Loop.Core.Http.Clients.Messaging;
using Loop.Core.Http.Clients.Notifications;
using Loop.Core.Http.Clients.Premium;
using Loop.Core.Http.Clients.Roster;
using Loop.Core.Http.Clients.Social;
using Loop.Core.Http.Handlers;
using Loop.Core.Http.Policies;
using Loop.Core.Settings;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.App.IoC
{
    /// <summary>
    /// Registers the settings read from appsettings.json and the backend's API clients, each on
    /// its base address. Every request passes through the timeout, analytics and custom header
    /// handlers; the signed-in APIs also send the user's token, and the roster API the selected
    /// organisations; the transient gateway and timeout failures are retried.
    /// </summary>
    public static class HttpServicesInstaller
    {
        public static void ConfigureHttpServices(this IServiceCollection services, IConfiguration configuration)
        {
            // Built directly rather than through the container so its addresses are at hand below;
            // the same instance is then registered.
            var appConfiguration = new AppConfiguration(configuration);
            services.AddSingleton<IAppConfiguration>(appConfiguration);
            var api = appConfiguration.Api;

            // Transient because the factory resolves a new handler each time it assembles a
            // client's pipeline.
            services.AddTransient<TimeoutHandler>();
            services.AddTransient<AnalyticsHandler>();
            services.AddTransient<CustomHeadersHandler>();
            services.AddTransient<AuthorizationHandler>();
            services.AddTransient<CustomerCodeHandler>();

            // The base address lambdas run when a client is created, so a missing or malformed
            // address in settings throws then, not at startup.
            services.AddHttpClient<ISocialApiClient, SocialApiClient>(c => c.BaseAddress = new Uri(api.SocialApi)).Signed();
            services.AddHttpClient<IImageApiClient, ImageApiClient>(c => c.BaseAddress = new Uri(api.SocialApi)).Signed();
            services.AddHttpClient<IMessagingApiClient, MessagingApiClient>(c => c.BaseAddress = new Uri(api.MessagingApi)).Signed();
            services.AddHttpClient<INotificationApiClient, NotificationApiClient>(c => c.BaseAddress = new Uri(api.NotificationsApi)).Signed();
            services.AddHttpClient<IPremiumApiClient, PremiumApiClient>(c => c.BaseAddress = new Uri(api.PremiumApi)).Signed();
            services.AddHttpClient<IRosterApiClient, RosterApiClient>(c => c.BaseAddress = new Uri(api.RosterApi)).Signed()
                .AddHttpMessageHandler<CustomerCodeHandler>();
            // The same RosterApiClient class under a second interface, registered without the
            // customer code handler, so requests through this interface lack what that handler
            // adds.
            services.AddHttpClient<IRosterApiProvideCustomerHeaderClient, RosterApiClient>(c => c.BaseAddress = new Uri(api.RosterApi)).Signed();

            services.AddHttpClient<ISocialPublicApiClient, SocialPublicApiClient>(c => c.BaseAddress = new Uri(api.SocialApi)).Public();
            services.AddHttpClient<IPublicNotificationApiClient, PublicNotificationApiClient>(c => c.BaseAddress = new Uri(api.NotificationsApi)).Public();

            // No base address is set here, and none of the handlers or the retry policy apply to
            // this client.
            services.AddHttpClient<IAuth0ExtendedClient, Auth0ExtendedClient>();

            services.AddSingleton<IExternalCalendarClient, ExternalCalendarClient>();
            // A named client whose innermost, sending handler is ImageClientHandler in place of
            // the default; it gets no delegating handlers or retry.
            services.AddHttpClient(Constants.ImageClient).ConfigurePrimaryHttpMessageHandler<ImageClientHandler>();
            services.AddTransient<ImageClientHandler>();

            services.AddSingleton<IMessagingNotificationClient, MessagingNotificationClient>();
        }

        private static IHttpClientBuilder Public(this IHttpClientBuilder builder) => builder
            .AddHttpMessageHandler<TimeoutHandler>()
            .AddHttpMessageHandler<AnalyticsHandler>()
            .AddHttpMessageHandler<CustomHeadersHandler>()
            .AddPolicyHandler(Policies.GetRetryPolicy());

        private static IHttpClientBuilder Signed(this IHttpClientBuilder builder) => builder
            .Public()
            .AddHttpMessageHandler<AuthorizationHandler>();
    }
}
