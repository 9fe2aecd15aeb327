/*
 * Assembles the roster services for tests by scanning the core assembly instead of listing each
 * class. A roster class with a matching interface is therefore registered without being named
 * here. Shared pieces are registered first: the client, the cache, the query and command handlers,
 * localization and the user context. PlainIcons is registered last.
 */
using System;
using System.Linq;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.Http.Clients.Roster;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Services.Implementations;
using Loop.Core.Services;
using Loop.Core.Users;
using Loop.Framework.Essentials.Implementations;
using Loop.Tests.CoreBase;
using Loop.Tests.CoreSocial;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.Tests.CoreRoster
{
    /// <summary>
    /// A container with every Loop.Core.Roster class under its own interface (IName for Name), over
    /// one RosterApiClient on the test host (for both of its interfaces), the real request handlers
    /// and the test database's cache. Icons are left out (PlainIcons).
    /// </summary>
    internal static class RosterServices
    {
        public static IServiceProvider Build(SocialApiHost api)
        {
            var services = new ServiceCollection();
            // One client instance serves both interfaces, so requests made through either reach
            // the same host.
            var client = new RosterApiClient(api.ClientFor(RosterApiClient.ApiSuffix));
            var localization = new QueryHandlerTests.KeyLocalization();
            services.AddSingleton<IRosterApiClient>(client);
            services.AddSingleton<IRosterApiProvideCustomerHeaderClient>(client);
            services.AddSingleton<ICacheService>(TestDatabase.CacheService());
            // Built on resolution from the container's cache, so queries use the same cache
            // instance registered above.
            services.AddSingleton<IQueryHandler>(p => new QueryHandler(new QueryHandlerTests.Online(),
                p.GetRequiredService<ICacheService>(), localization));
            // Commands go through the host's own CommandHandler.
            services.AddSingleton<ICommandHandler>(api.CommandHandler);
            services.AddSingleton<ILocalizationService>(localization);
            services.AddSingleton<ICachePolicyProvider, CachePolicyProvider>();
            services.AddSingleton<ITextFormatter, TextFormatter>();
            services.AddSingleton<IDateTimeService>(new DateTimeService(localization, null, null));
            services.AddSingleton<IUserContext>(new UserContext(new SettingsService(new PreferencesImplementation()),
                new SecureStorageService(new SecureStorageImplementation()), new CustomerStorage(null)));

            // Concrete classes from the assembly holding SwapService whose namespace starts with
            // Loop.Core.Roster, sub-namespaces included.
            var rosterTypes = typeof(SwapService).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.Namespace?.StartsWith("Loop.Core.Roster") == true);
            foreach (var type in rosterTypes)
            {
                foreach (var contract in type.GetInterfaces().Where(i => i.Name == "I" + type.Name))
                    services.AddTransient(contract, type);
            }

            // Registered after the scan, so if a scanned class also implements IRosterIconMapper,
            // resolution still returns PlainIcons, because the last registration wins.
            services.AddSingleton<IRosterIconMapper, PlainIcons>();
            return services.BuildServiceProvider();
        }
    }
}
