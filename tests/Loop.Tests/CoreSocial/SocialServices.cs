/*
 * Builds a dependency-injection container for the social services. The host's API clients, request
 * handlers and localization and user context objects are added as singletons. Then every concrete
 * class under a Loop.Core.Social namespace is found by reflection and added as transient under its
 * matching interface. The messaging and notification clients get HttpClients from ClientFor, so
 * their requests reach the same route table; the host drops the first path segment, which is the
 * API suffix.
 */
using System;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.Http.Clients.Notifications;
using Loop.Core.Http.Clients.Social;
using Loop.Core.RequestHandlers;
using Loop.Core.Services;
using Loop.Core.Social.Timeline.Implementations;
using Loop.Core.Users;
using Loop.Framework.Essentials.Implementations;
using Loop.Tests.CoreBase;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.Tests.CoreSocial
{
    /// <summary>
    /// A container with every Loop.Core.Social service under its own interface (IName for Name),
    /// over the API host's clients and request handlers.
    /// </summary>
    public static class SocialServices
    {
        public static IServiceProvider Build(SocialApiHost api)
        {
            var services = new ServiceCollection();
            services.AddSingleton<ISocialApiClient>(api.SocialApiClient);
            services.AddSingleton<IMessagingApiClient>(new MessagingApiClient(api.ClientFor(MessagingApiClient.ApiSuffix)));
            services.AddSingleton<INotificationApiClient>(new NotificationApiClient(api.ClientFor(NotificationApiClient.NotificationsApiSuffix)));
            services.AddSingleton<IQueryHandler>(api.QueryHandler);
            services.AddSingleton<ICommandHandler>(api.CommandHandler);
            services.AddSingleton<ILocalizationService>(new QueryHandlerTests.KeyLocalization());
            services.AddSingleton<IUserContext>(new UserContext(new SettingsService(new PreferencesImplementation()),
                new SecureStorageService(new SecureStorageImplementation()), new CustomerStorage(null)));

            // Namespace?.StartsWith gives null for a type without a namespace, and null == true is
            // false, so such types are left out instead of throwing.
            var socialTypes = typeof(BaseTimelineService).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.Namespace?.StartsWith("Loop.Core.Social") == true);
            foreach (var type in socialTypes)
            {
                // Only an interface named "I" plus the class name is registered. A class without
                // one is skipped, and any other interfaces it implements are not added.
                foreach (var contract in type.GetInterfaces().Where(i => i.Name == "I" + type.Name))
                    services.AddTransient(contract, type);
            }

            return services.BuildServiceProvider();
        }
    }
}
