/*
 * Fills the app's dependency container. Most services are singletons, with one instance shared by
 * everything that asks, while the cancellation token manager, cache policy provider and debounce
 * dispatcher are transient, with a new instance per resolution. One concrete localization service
 * is registered once and handed out under two interfaces. The method extends IServiceCollection
 * and must run before the provider is built. The container builds each service on first request,
 * so a missing dependency of a registered type shows up at that first resolution, not here.
 */
using Loop.App.Services.Implementations;
using Loop.App.Services;
using Loop.App.Styling;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Data.Repositories.Base;
using Loop.Core.Data.Repositories;
using Loop.Core.Features;
using Loop.Core.Application.Abstractions;
using Loop.Core.Application.Services;
using Loop.Core.RequestHandlers;
using Loop.Core.Services;
using Loop.Core.Sync;
using Loop.Core.Users;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.App.IoC
{
    /// <summary>
    /// Registers the base services of Loop.Core (authentication, customers, users, settings and
    /// storage, synchronisation, cache and request handling) and the app's implementations of the
    /// abstractions Loop.Core calls (localization, connectivity, icons, login and logout).
    /// </summary>
    public static class CoreServicesInstaller
    {
        /// <summary>
        /// Nothing checks what is already registered: calling this twice adds every entry again,
        /// and resolving a single service then yields the last one added.
        /// </summary>
        public static void ConfigureCoreServices(this IServiceCollection services)
        {
            services.AddSingleton<IAuthenticationService, AuthenticationService>();
            services.AddSingleton<IAuthenticationStorage, AuthenticationStorage>();
            services.AddSingleton<ICustomerStorage, CustomerStorage>();
            services.AddSingleton<ICustomerContext, CustomerContext>();
            services.AddSingleton<ICustomerService, CustomerService>();
            services.AddSingleton<IUserProfileSynchronizationService, UserProfileSynchronizationService>();
            services.AddSingleton<ISynchronizationService, SynchronizationService>();
            services.AddSingleton<IImageUrlHelper, ImageUrlHelper>();
            services.AddSingleton<IDateTimeService, DateTimeService>();
            services.AddSingleton<IRequestValuesContainer, RequestValuesContainer>();
            services.AddSingleton<ITextFormatter, TextFormatter>();
            // Transient, so every view model that takes it gets its own manager, and the tokens it
            // adds and destroys are not shared through the container.
            services.AddTransient<ICancellationTokenManager, CancellationTokenManager>();
            services.AddSingleton<ISecureStorageService, SecureStorageService>();
            services.AddSingleton<IStorageDumpService, StorageDumpService>();
            services.AddSingleton<ISettingsService, SettingsService>();
            services.AddSingleton<IQueryHandler, QueryHandler>();
            services.AddSingleton<ICommandHandler, CommandHandler>();
            services.AddSingleton<IUserContext, UserContext>();
            services.AddSingleton<IUserIdentificationService, UserIdentificationService>();
            services.AddTransient<ICachePolicyProvider, CachePolicyProvider>();
            services.AddSingleton<ICacheService, CacheService>();
            services.AddSingleton<ICacheRepository, CacheRepository>();
            services.AddSingleton<IUserProfileRepository, UserProfileRepository>();
            // A singleton: every consumer that asks the container for it gets the same connection
            // instance.
            services.AddSingleton<IDbConnection, DbConnection>();
            services.AddSingleton<IAppFeatureService, AppFeatureService>();
            services.AddSingleton<IHealthRosterInitializer, HealthRosterInitializer>();
            services.AddTransient<IDebounceDispatcher, DebounceDispatcher>();

            // The app's side of Loop.Core's abstractions.
            services.AddSingleton<LocalizationService>();
            // Both interfaces resolve through the concrete registration just above, so
            // localization and its sync work on one instance; mapping each interface straight to
            // the class would create two separate singletons.
            services.AddSingleton<ILocalizationService>(sp => sp.GetRequiredService<LocalizationService>());
            services.AddSingleton<ILocalizationSyncService>(sp => sp.GetRequiredService<LocalizationService>());
            services.AddSingleton<IConnectivityService, ConnectivityService>();
            services.AddSingleton<IApplicationContext, ApplicationContext>();
            services.AddSingleton<IIconProvider, IconProvider>();
            services.AddSingleton<ILoginHandler, LoginHandler>();
            services.AddSingleton<ILogoutHandler, LogoutHandler>();
        }
    }
}
