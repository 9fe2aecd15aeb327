using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Loop.App.IoC;
using Loop.App.Models.Groups;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Http;
using Loop.Core.Http.Clients.Premium;
using Loop.Core.Http.Clients.Social;
using Loop.Core.Application.Abstractions;
using Loop.Core.Application.Services;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Social.Premium.Services.Implementations;
using Loop.Framework.Core.Events;
using Loop.Core.RequestHandlers;
using Loop.Core.Services;
using Loop.Core.Users;
using Loop.Core.Social.Media;
using Loop.App.Services;
using Loop.Framework.Core.Navigation;
using Loop.Tests.App;
using Loop.Tests.Auth;
using Loop.Tests.CoreBase;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.Tests.Groups
{
    /// <summary>
    /// The groups', pages' and organisations' real view models over the social services as the
    /// app's installer registers them. The social API is the API stand-in with its sample data (run
    /// in this process); a test may answer a route itself. Every request is recorded, and every
    /// navigation too.
    /// </summary>
    internal sealed class GroupsHost : DelegatingHandler
    {
        private readonly Dictionary<string, (HttpStatusCode Status, string Body)> _answers =
            new Dictionary<string, (HttpStatusCode, string)>(StringComparer.OrdinalIgnoreCase);

        public GroupsHost()
        {
            Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
            InnerHandler = new HttpClientHandler();
            var social = new HttpClient(this) { BaseAddress = new Uri(AuthHost.ApiServerAddress + "/social/") };

            // The app's own registrations first (the app's, the core and the social services), then this
            // machine's stand-ins for the API, storage, the camera and navigation.
            var services = new ServiceCollection();
            services.ConfigureAppServices();
            services.ConfigureCoreServices();
            services.ConfigureSocialServices();
            services.AddTransient<IGroupSuggestionsModel, GroupSuggestionsModel>();
            services.AddSingleton<ISocialApiClient>(new SocialApiClient(social));
            services.AddSingleton<IQueryHandler>(new QueryHandler(new QueryHandlerTests.Online(), null, new QueryHandlerTests.KeyLocalization()));
            services.AddSingleton<ICommandHandler>(new CommandHandler(new QueryHandlerTests.Online(), new QueryHandlerTests.KeyLocalization()));
            services.AddSingleton<ILocalizationService, QueryHandlerTests.KeyLocalization>();
            services.AddSingleton<IConnectivityService, QueryHandlerTests.Online>();
            services.AddTransient<ICancellationTokenManager, CancellationTokenManager>();
            services.AddSingleton<INavigationService>(Navigation);
            services.AddSingleton<IPopupNavigationService>(Navigation);
            services.AddSingleton<ISettingsService>(new MemorySettings());
            services.AddSingleton<ISecureStorageService>(new MemorySecureStorage());
            services.AddSingleton<ICacheService>(_ => TestDatabase.CacheService());
            services.AddSingleton<ICustomerStorage, MemoryCustomerStorage>();
            services.AddSingleton<ICustomerService, CustomerService>();
            services.AddSingleton<IUserContext, UserContext>();
            services.AddSingleton<ICameraService, NoCamera>();
            services.AddSingleton<IPermissionService, NoPermissions>();
            services.AddSingleton<IPlatformWindowManager, Loop.Droid.Services.PlatformWindowManager>();
            services.AddSingleton<IPremiumApiClient>(new PremiumApiClient(new HttpClient { BaseAddress = new Uri(AuthHost.ApiServerAddress + "/premium/") }));
            services.AddSingleton<ILinkPreviewService, LinkPreviewService>();
            services.AddSingleton<IDebounceDispatcher, DebounceDispatcher>();
            services.AddSingleton<IEventAggregator, EventAggregator>();
            services.AddLogging();
            Services = services.BuildServiceProvider();
        }

        public NavigationRecorder Navigation { get; } = new NavigationRecorder();

        public IServiceProvider Services { get; }

        public List<(HttpMethod Method, string Path, string Query, string Body)> Requests { get; } =
            new List<(HttpMethod, string, string, string)>();

        public T Get<T>() => Services.GetRequiredService<T>();

        /// <summary>
        /// The user's organisations, as signing in stores them.
        /// </summary>
        public GroupsHost WithOrganisations(params Customer[] customers)
        {
            Get<ICustomerStorage>().SaveCustomersAsync(customers.ToList()).GetAwaiter().GetResult();
            return this;
        }

        /// <summary>
        /// Answers a route (method and path below the API, without the query) here instead of the
        /// stand-in.
        /// </summary>
        public GroupsHost Answer(HttpMethod method, string path, string body, HttpStatusCode status = HttpStatusCode.OK)
        {
            _answers[method + " " + path] = (status, body);
            return this;
        }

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
        /// Parameters as a screen gets them when what was on top of it closes.
        /// </summary>
        public static INavigationParameters Back(INavigationParameters parameters) =>
            (INavigationParameters)typeof(NavigationParameters)
                .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, new[] { typeof(INavigationParameters), typeof(NavigationMode) })
                .Invoke(new object[] { parameters, NavigationMode.Back });

        public IEnumerable<(HttpMethod Method, string Path, string Query, string Body)> RequestsTo(string path) =>
            Requests.Where(r => string.Equals(r.Path, path, StringComparison.OrdinalIgnoreCase));

        public (string Route, INavigationParameters Parameters) LastOpened => Navigation.Opened.Last();

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var path = request.RequestUri.AbsolutePath.Substring("/social/".Length);
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync(cancellationToken);
            lock (Requests)
            {
                Requests.Add((request.Method, path, WebUtility.UrlDecode(request.RequestUri.Query), body));
            }

            if (_answers.TryGetValue(request.Method + " " + path, out var answer))
            {
                return new HttpResponseMessage(answer.Status) { Content = new StringContent(answer.Body ?? "", Encoding.UTF8, "application/json") };
            }

            return await base.SendAsync(request, cancellationToken);
        }
    }

    /// <summary>
    /// A device that grants nothing.
    /// </summary>
    internal sealed class NoPermissions : IPermissionService
    {
        public Task<bool> RequestCameraPermissionAsync() => Task.FromResult(false);

        public Task<bool> RequestGalleryPermissionAsync() => Task.FromResult(false);

        public Task<bool> RequestNotificationPermissionAsync() => Task.FromResult(false);
    }

    /// <summary>
    /// A device whose camera takes no photo.
    /// </summary>
    internal sealed class NoCamera : ICameraService
    {
        public Task<CaptureMediaAsset> CapturePhotoAsync() => Task.FromResult(new CaptureMediaAsset((MediaAsset)null));
    }

    /// <summary>
    /// The user's organisations kept by this test alone (the app keeps them in the process-wide
    /// database).
    /// </summary>
    internal sealed class MemoryCustomerStorage : ICustomerStorage
    {
        private List<Customer> _customers = new List<Customer>();
        private Customer _selected;

        public Task<IEnumerable<Customer>> GetCustomersAsync() => Task.FromResult<IEnumerable<Customer>>(_customers);

        public Task SaveCustomersAsync(IEnumerable<Customer> customers)
        {
            _customers = customers.ToList();
            return Task.CompletedTask;
        }

        public Task SaveCustomersAsync(IEnumerable<UserCustomerDetailDto> customers) =>
            SaveCustomersAsync(customers.Select(x => new Customer { Id = x.CustomerId, Code = x.CustomerCode, Name = x.CustomerName }));

        public Task SetSelectedCustomerAsync(Customer customer)
        {
            _selected = customer;
            return Task.CompletedTask;
        }

        public Task<Customer> GetSelectedCustomerAsync() => Task.FromResult(_selected);

        public Task ClearAsync()
        {
            _customers.Clear();
            _selected = null;
            return Task.CompletedTask;
        }
    }
}
