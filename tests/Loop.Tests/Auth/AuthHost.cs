using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.IoC;
using Loop.App.Models.Notifications;
using Loop.App.Services;
using Loop.App.Services.Implementations;
using Loop.App.Services.Notifications;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Authentication.Auth0;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Services;
using Loop.Core.Settings;
using Loop.Core.Social.EmailVerification;
using Loop.Core.Social.LinkAccounts;
using Loop.Core.Social.MainMenu;
using Loop.Core.Users;
using Loop.Droid.Services;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;
using Loop.Tests.App;
using Loop.Tests.CoreBase;
using Loop.Tests.CoreSocial;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Essentials;

namespace Loop.Tests.Auth
{
    /// <summary>
    /// The sign-in screens' real view models and services, joined by a service container: the
    /// sign-in domain is the API stand-in with its sample data (run in this process), the social
    /// API answers the routes a test gives, settings live in memory and every navigation is
    /// recorded.
    /// </summary>
    internal sealed class AuthHost
    {
        private static readonly Lazy<int> ApiServerPort = new Lazy<int>(StartApiServer);

        public AuthHost(string signInPath = "")
        {
            Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
            TestDatabase.EmptyCacheAsync().GetAwaiter().GetResult();
            var configuration = new AppConfiguration(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                { "Authentication:Domain", $"http://127.0.0.1:{ApiServerPort.Value}{signInPath}" },
                { "Authentication:ClientId", "loop-app" },
                { "Authentication:Scope", "openid profile email offline_access" },
            }).Build());

            var services = new ServiceCollection();
            services.AddSingleton<IAppConfiguration>(configuration);
            services.AddSingleton<ISettingsService>(new MemorySettings());
            services.AddSingleton<ISecureStorageService>(new MemorySecureStorage());
            services.AddSingleton<INavigationService>(Navigation);
            services.AddSingleton<IPopupNavigationService>(Navigation);
            services.AddSingleton<ISocialApiClient>(Social.SocialApiClient);
            services.AddSingleton<IQueryHandler>(Social.QueryHandler);
            services.AddSingleton<ICacheService>(_ => TestDatabase.CacheService());
            services.AddSingleton<ILocalizationService, QueryHandlerTests.KeyLocalization>();
            services.AddSingleton<IConnectivityService, QueryHandlerTests.Online>();
            services.AddSingleton<ICommandHandler, CommandHandler>();
            services.AddTransient<ICancellationTokenManager, CancellationTokenManager>();
            services.AddSingleton<IAuthenticationStorage, AuthenticationStorage>();
            services.AddSingleton<IAuthenticationClient, AuthenticationClient>();
            services.AddSingleton<IAuth0ExtendedClient>(new Auth0ExtendedClient(new HttpClient(), configuration));
            services.AddSingleton<IAuthenticationService, AuthenticationService>();
            services.AddSingleton<ICustomerStorage, CustomerStorage>();
            services.AddSingleton<ICustomerService, CustomerService>();
            services.AddSingleton<IUserContext, UserContext>();
            services.AddSingleton<IUserIdentificationService, UserIdentificationService>();
            services.AddSingleton<IAdminInfoProvider, AdminInfoProvider>();
            services.AddSingleton<ICachePolicyProvider, CachePolicyProvider>();
            services.AddSingleton<IStorageDumpService, StorageDumpService>();
            services.AddSingleton<IImageUrlHelper, ImageUrlHelper>();
            services.AddSingleton<INotificationModelMapper, NotificationModelMapper>();
            services.AddSingleton<INotificationHandler, NotificationHandler>();
            services.AddSingleton<INotificationNavigator, NotificationNavigator>();
            services.AddSingleton<ILoginHandler, LoginHandler>();
            services.AddSingleton<ILogoutHandler, LogoutHandler>();
            services.AddSingleton<IAppAnalytics, AppAnalytics>();
            services.AddSingleton<IAppEventAnalytics, AppEventAnalytics>();
            services.AddSingleton<IEmailVerificationService, EmailVerificationService>();
            services.AddSingleton<ILinkAccountsDtoFactory, LinkAccountsDtoFactory>();
            services.AddSingleton<ILinkAccountsService, LinkAccountsService>();
            services.AddLogging();
            Services = services.BuildServiceProvider();

            User.Clear();
        }

        public NavigationRecorder Navigation { get; } = new NavigationRecorder();

        public SocialApiHost Social { get; } = new SocialApiHost();

        public IServiceProvider Services { get; }

        /// <summary>
        /// The API stand-in's address, for links the app opens itself.
        /// </summary>
        public static string ApiServerAddress => $"http://127.0.0.1:{ApiServerPort.Value}";

        /// <summary>
        /// The app's container as the screen hosts build it: settings that point every API and the
        /// sign-in at the API stand-in (with a database file of the host's own), the platform's
        /// services the screens use (what AndroidServiceInitializer registers) and the app's installers.
        /// </summary>
        public static ServiceCollection AppServices(string database)
        {
            var address = ApiServerAddress;
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                { "Api:SocialApi", $"{address}/social/" },
                { "Api:PremiumApi", $"{address}/premium/" },
                { "Api:RosterApi", $"{address}/roster/rosteringapi/" },
                { "Api:NotificationsApi", $"{address}/notifications/" },
                { "Api:MessagingApi", $"{address}/messaging/" },
                { "Authentication:Domain", address },
                { "Authentication:ClientId", "loop-app" },
                { "Authentication:Scope", "openid profile email offline_access" },
                { "LocalDatabase:FileName", $"{database}-{Guid.NewGuid():N}.db3" },
            }).Build();

            var services = new ServiceCollection();
            services.AddSingleton<IConfiguration>(configuration);
            services.AddSingleton<IAuthenticationClient, AuthenticationClient>();
            services.AddSingleton<IToastService, ToastService>();
            services.AddSingleton<IAppAnalytics, AppAnalytics>();
            services.AddSingleton<IAppEventAnalytics, AppEventAnalytics>();
            services.AddHttpClient<IAuth0ExtendedClient, Auth0ExtendedClient>();
            services.AddSingleton<IPlatformWindowManager, PlatformWindowManager>();
            services.ConfigureHttpServices(configuration);
            services.ConfigureFrameworkServices();
            services.ConfigureCoreServices();
            services.ConfigureSocialServices();
            services.ConfigurePremiumServices();
            services.ConfigureRosterServices();
            services.ConfigureAppServices();
            services.ConfigureQueryHandlers();
            services.ConfigureCommandHandlers();
            return services;
        }

        public IUserContext User => Services.GetRequiredService<IUserContext>();

        public T Get<T>() => Services.GetRequiredService<T>();

        /// <summary>
        /// A view model as navigation creates it: from the container, then told it was opened.
        /// </summary>
        public T Open<T>(INavigationParameters parameters = null) where T : class
        {
            var viewModel = ActivatorUtilities.CreateInstance<T>(Services);
            (viewModel as INavigatedAware)?.OnNavigatedTo(parameters ?? new NavigationParameters());
            return viewModel;
        }

        /// <summary>
        /// Taps a command (which runs on its own) and waits until what it leads to has happened.
        /// </summary>
        public static Task RunAsync(ICommand command, Func<bool> done, object parameter = null)
        {
            command.Execute(parameter);
            return UntilAsync(done);
        }

        /// <summary>
        /// Waits until something a view model does on its own has happened.
        /// </summary>
        public static async Task UntilAsync(Func<bool> done)
        {
            // Asked on the main thread, where the view models' work goes on, so no state is seen
            // halfway through a step.
            for (var waited = 0; !await MainThread.InvokeOnMainThreadAsync(done); waited += 20)
            {
                if (waited > 10000)
                {
                    throw new TimeoutException("It did not happen.");
                }

                await Task.Delay(20);
            }
        }

        /// <summary>
        /// Taps a command and waits for the next route it opens.
        /// </summary>
        public Task OpensAsync(ICommand command, object parameter = null)
        {
            var opened = Navigation.Opened.Count;
            return RunAsync(command, () => Navigation.Opened.Count > opened, parameter);
        }

        /// <summary>
        /// Taps a command and waits until it closes its popup (or page).
        /// </summary>
        public Task ClosesAsync(ICommand command, object parameter = null)
        {
            var closed = Navigation.WentBack.Count;
            return RunAsync(command, () => Navigation.WentBack.Count > closed, parameter);
        }

        /// <summary>
        /// The identification the social API gives: the sample account, verified or not, with its
        /// organisations.
        /// </summary>
        public AuthHost Identifies(bool verified = true, params string[] organisations)
        {
            var details = string.Join(",", Array.ConvertAll(organisations,
                code => $"{{\"CustomerId\":{code.Length},\"CustomerCode\":\"{code}\",\"CustomerName\":\"{code} Trust\"}}"));
            Social.On(HttpMethod.Get, "UserIdentifications",
                $"{{\"UserId\":1001,\"DisplayName\":\"Sam Taylor\",\"Email\":\"sam.taylor@example.org\",\"AccessAllowed\":true," +
                $"\"IsAccountVerified\":{(verified ? "true" : "false")},\"UserCustomerDetails\":[{details}]}}");
            return this;
        }

        /// <summary>
        /// The API stand-in with its sample data, on a free port of this machine.
        /// </summary>
        private static int StartApiServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Loop.sln")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }

            var data = Path.Combine(root, "stubs", "ApiServer", "sample-data.json");
            new Thread(() => global::ApiServer.Program.Main(new[] { "--port", port.ToString(), "--data", data })) { IsBackground = true }.Start();

            using var http = new HttpClient();
            for (var attempt = 0; attempt < 100; attempt++)
            {
                try
                {
                    http.GetAsync($"http://127.0.0.1:{port}/").GetAwaiter().GetResult();
                    return port;
                }
                catch (HttpRequestException)
                {
                    Thread.Sleep(50);
                }
            }

            throw new InvalidOperationException("The API stand-in did not start.");
        }
    }

    /// <summary>
    /// Records the routes opened, and the parameters each closed popup or page hands back.
    /// </summary>
    internal sealed class NavigationRecorder : RecordingNavigationService, IPopupNavigationService
    {
        public List<INavigationParameters> WentBack { get; } = new List<INavigationParameters>();

        public new Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            WentBack.Add(parameters);
            return base.GoBackAsync(parameters, useModalNavigation, animated);
        }
    }
}
