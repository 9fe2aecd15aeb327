using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Services.Implementations;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Features;
using Loop.Core.Services;
using Loop.Droid.Services;
using Loop.Framework;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;
using Loop.Tests.Framework;
using Microsoft.Extensions.DependencyInjection;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;

namespace Loop.Tests.Presentation
{
    /// <summary>
    /// The framework's navigation on the headless Forms platform, with the presentation screens a
    /// test registers (a plain page or popup for each route, the real view model, presenter and
    /// navigator) and the services their presenters take, with the app's colours. A host page
    /// underneath records what the screens hand back.
    /// </summary>
    public class PresentationApp : BaseApp
    {
        /// <summary>
        /// The popup stack and the main page are the process's own, so the tests that open screens
        /// run on their own, after the others.
        /// </summary>
        [CollectionDefinition(nameof(PresentationApp), DisableParallelization = true)]
        public class Screens
        {
        }

        public const string Host = "PresentationTestHost";

        private PresentationApp(IServiceProvider services)
        {
            Services = services;
            Resources.MergedDictionaries.Add(new Loop.App.Styling.Colors());
            InitializeFrameworkServices(services);
        }

        public IServiceProvider Services { get; }

        public RecordingViewModel HostViewModel => (RecordingViewModel)MainPage.Navigation.NavigationStack[0].BindingContext;

        public object CurrentViewModel => RecordingViewModel.Shown((PopupStack.Instance.PopupStack.Count > 0 ? PopupStack.Instance.PopupStack[^1] : CurrentPage).BindingContext);

        public static async Task<PresentationApp> StartAsync(Action<IServiceCollection> registerScreens)
        {
            Forms.Init(Android.App.Application.Context, null);

            var services = new ServiceCollection();
            InstallFrameworkServices(services);
            services.RegisterForNavigation<NavigationPage>(nameof(NavigationPage));
            services.RegisterForNavigation<ContentPage, RecordingViewModel>(Host);
            services.AddTransient<ICancellationTokenManager, CancellationTokenManager>();
            services.AddSingleton<ILocalizationService, LocalizationService>();
            services.AddSingleton<IConnectivityService, ConnectivityService>();
            services.AddSingleton<IDeviceService>(new DeviceService(null));
            services.AddSingleton<IToastService, ToastService>();
            registerScreens(services);

            var app = await MainThread.InvokeOnMainThreadAsync(() => new PresentationApp(services.BuildServiceProvider()));
            await app.OnMainThread(() => PopupStack.Instance.PopAllAsync());
            await app.OnMainThread(() => app.Services.GetRequiredService<INavigationService>().NavigateAsync($"/{nameof(NavigationPage)}/{Host}"));
            return app;
        }

        public Task OnMainThread(Func<Task> action) => MainThread.InvokeOnMainThreadAsync(action);

        /// <summary>
        /// Runs a command as a tap does and waits until the screen shows its outcome: the framework's
        /// commands run their work without handing back a task.
        /// </summary>
        public async Task TapAsync(System.Windows.Input.ICommand command, Func<bool> done, object parameter = null)
        {
            await MainThread.InvokeOnMainThreadAsync(() => command.Execute(parameter));
            await UntilAsync(done);
        }

        /// <summary>
        /// Waits, for five seconds at most, until the screen's asynchronous work shows its outcome.
        /// </summary>
        public async Task UntilAsync(Func<bool> done)
        {
            for (var waited = 0; !await MainThread.InvokeOnMainThreadAsync(done) && waited < 5000; waited += 20)
            {
                await Task.Delay(20);
            }

            Assert.True(await MainThread.InvokeOnMainThreadAsync(done), "The screen did not finish");
        }

        public Task NavigateAsync(string route, INavigationParameters parameters) =>
            OnMainThread(() => Services.GetRequiredService<INavigationService>().NavigateAsync(route, parameters));

        /// <summary>
        /// A screen as the presentation installer registers it: the page and view model under the
        /// route, the presenter and the navigator under their interfaces.
        /// </summary>
        public static void AddScreen<TPage, TViewModel, TPresenter, TPresenterImplementation, TNavigator, TNavigatorImplementation>(IServiceCollection services, string route)
            where TPage : Page
            where TViewModel : class
            where TPresenter : class
            where TPresenterImplementation : class, TPresenter
            where TNavigator : class
            where TNavigatorImplementation : class, TNavigator
        {
            services.RegisterForNavigation<TPage, TViewModel>(route);
            services.AddTransient<TPresenter, TPresenterImplementation>();
            services.AddTransient<TNavigator, TNavigatorImplementation>();
        }

        public class Popup : PopupPage
        {
        }

        /// <summary>
        /// The signed-in user's customer, on the given roster version, with the given features on.
        /// </summary>
        public class SelectedCustomer : ICustomerService
        {
            private readonly Customer _customer;

            public SelectedCustomer(string healthRosterVersion, Action<AppFeatures> enable)
            {
                _customer = new Customer { HealthRosterVersion = healthRosterVersion, AppFeatures = AppFeatures.EmptyAppFeatures() };
                enable(_customer.AppFeatures);
            }

            public Task<Customer> GetSelectedCustomerAsync() => Task.FromResult(_customer);
            public Task<IEnumerable<Customer>> GetUserCustomersAsync(CancellationToken? cancellationToken = null) => Task.FromResult<IEnumerable<Customer>>(new[] { _customer });
            public Task<IEnumerable<Customer>> GetUnConnectedCustomersAsync(CancellationToken? cancellationToken = null) => Task.FromResult(Enumerable.Empty<Customer>());
            public Task<Customer> SelectCustomerAsync(string customerCode) => Task.FromResult(_customer);
            public Task UpdateAndSelectCustomerAsync(Customer customer) => Task.CompletedTask;
        }
    }
}
