using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.App.Services;
using Loop.App.Services.Implementations;
using Loop.App.ViewModels.BankDuties.Popups;
using Loop.Core.Application.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Customers;
using Loop.Core.Features;
using Loop.Core.Http;
using Loop.Core.Http.Clients.Roster;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.PayPeriodConfirmation;
using Loop.Presentation.Timesheets;
using Loop.Presentation.Timesheets.AddTimesheetDuty;
using Loop.Tests.Auth;
using Loop.Tests.CoreBase;
using Loop.Tests.Roster;
using Microsoft.Extensions.DependencyInjection;

namespace Loop.Tests.Duties
{
    /// <summary>
    /// The duties screens' real view models over the app's services as the installers join them,
    /// against the API stand-in with its sample data, signed in as its account; every navigation
    /// is recorded instead of shown.
    /// </summary>
    internal sealed class DutiesHost
    {
        public IServiceProvider Services { get; private set; }

        public NavigationRecorder Navigation { get; } = new NavigationRecorder();

        public T Get<T>() => Services.GetRequiredService<T>();

        /// <summary>
        /// Starts the host; answers are (method, path below the roster API, status, body) the API
        /// gives instead of the stand-in's data, as RosterApp takes them.
        /// </summary>
        public static async Task<DutiesHost> StartAsync(params (HttpMethod Method, string Path, HttpStatusCode Status, string Body)[] answers)
        {
            Xamarin.Forms.Forms.Init(Android.App.Application.Context, null);
            var host = new DutiesHost();
            var services = AuthHost.AppServices("duties");
            services.AddSingleton<IPermissionService, PlatformPermissionService>();
            // As PresentationComponentsInstaller registers them (it is not in the build yet).
            services.AddTransient<ISelectUnitStatusPopupPresenter, SelectUnitStatusPopupPresenter>();
            services.AddTransient<ISelectUnitStatusPopupNavigator, SelectUnitStatusPopupNavigator>();
            services.AddTransient<ITimesheetsPresenter, TimesheetsPresenter>();
            services.AddTransient<ITimesheetsNavigator, TimesheetsNavigator>();
            services.AddTransient<IAddTimesheetDutyPresenter, AddTimesheetDutyPresenter>();
            services.AddTransient<IAddTimesheetDutyNavigator, AddTimesheetDutyNavigator>();
            services.AddTransient<IPersonPayPeriodConfirmationPresenter, PersonPayPeriodConfirmationPresenter>();
            services.AddTransient<IPersonPayPeriodConfirmationNavigator, PersonPayPeriodConfirmationNavigator>();
            services.AddHttpClient<IRosterApiClient, RosterApiClient>().AddHttpMessageHandler(() => new RosterApp.Answers(answers));
            services.AddLogging();
            services.AddSingleton<INavigationService>(host.Navigation);
            services.AddSingleton<IPopupNavigationService>(host.Navigation);

            host.Services = services.BuildServiceProvider();
            await TestDatabase.EmptyCacheAsync();
            await host.Get<IAuthenticationService>().LoginAsync();
            await host.Get<IUserIdentificationService>().IdentifyAsync();
            host.Get<IUserContext>().LoggedIn = true;
            // As the app's sync does after signing in: the organisation's features and roster version.
            await host.Get<IAppFeatureService>().InitializeAsync(await host.Get<ICustomerService>().GetSelectedCustomerAsync(), null);
            return host;
        }

        /// <summary>
        /// A view model as navigation creates it: from the container, then told it was opened.
        /// </summary>
        public T Open<T>(INavigationParameters parameters = null) where T : class
        {
            parameters ??= new NavigationParameters();
            var viewModel = ActivatorUtilities.CreateInstance<T>(Services);
            (viewModel as IInitialize)?.Initialize(parameters);
            (viewModel as INavigatedAware)?.OnNavigatedTo(parameters);
            return viewModel;
        }

        /// <summary>
        /// Taps a command and waits for the next route it opens.
        /// </summary>
        public async Task<(string Route, INavigationParameters Parameters)> OpensAsync(ICommand command, object parameter = null)
        {
            var opened = Navigation.Opened.Count;
            await AuthHost.RunAsync(command, () => Navigation.Opened.Count > opened, parameter);
            return Navigation.Opened.Last();
        }
    }
}
