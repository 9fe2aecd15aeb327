using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Framework;
using Loop.Framework.Core.Mvvm;
using Loop.Framework.Core.Navigation;
using Microsoft.Extensions.DependencyInjection;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Loop.Tests.Framework
{
    /// <summary>
    /// An app built on BaseApp with the framework's services, on the headless Forms platform, and a
    /// few registered pages whose view models record the hooks they receive.
    /// </summary>
    public class FrameworkApp : BaseApp
    {
        public const string Home = "FrameworkTestHome";
        public const string Detail = "FrameworkTestDetail";
        public const string Popup = "FrameworkTestPopup";

        private FrameworkApp(IServiceProvider services)
        {
            Services = services;
            InitializeFrameworkServices(services);
        }

        public IServiceProvider Services { get; }

        public INavigationService Navigation => Services.GetRequiredService<INavigationService>();

        public IPopupNavigationService PopupNavigation => Services.GetRequiredService<IPopupNavigationService>();

        public static Task<FrameworkApp> StartAsync()
        {
            Forms.Init(Android.App.Application.Context, null);

            var services = new ServiceCollection();
            InstallFrameworkServices(services);
            services.RegisterForNavigation<NavigationPage>(nameof(NavigationPage));
            services.RegisterForNavigation<HomePage, RecordingViewModel>(Home);
            services.RegisterForNavigation<HomePage, RecordingViewModel>(Detail);
            services.RegisterForNavigation<TestPopupPage, RecordingViewModel>(Popup);
            var provider = services.BuildServiceProvider();

            return MainThread.InvokeOnMainThreadAsync(() => new FrameworkApp(provider));
        }

        public Task<T> OnMainThread<T>(Func<T> func) => MainThread.InvokeOnMainThreadAsync(func);

        public class HomePage : ContentPage
        {
        }

        public class TestPopupPage : PopupPage
        {
        }
    }

    public class RecordingViewModel : ObservableObject, IInitialize, INavigatedAware, IDestructible
    {
        public List<string> Calls { get; } = new List<string>();

        public INavigationParameters LastParameters { get; private set; }

        /// <summary>
        /// The view model on top, or none while a popup is still coming or going (its animation
        /// runs on the ticker, and its navigation ends after it) or while a recording one is on top
        /// but not yet navigated to (its parameters are not in).
        /// </summary>
        public static object Shown(object viewModel) =>
            _popupsMoving > 0 || viewModel is RecordingViewModel recording && recording.Calls.LastOrDefault()?.StartsWith("To:") != true ? null : viewModel;

        /// <summary>
        /// Popups pushed or popped whose move has not ended.
        /// </summary>
        private static int _popupsMoving;

        static RecordingViewModel()
        {
            var popups = Rg.Plugins.Popup.Services.PopupNavigation.Instance;
            popups.Pushing += (_, _) => Interlocked.Increment(ref _popupsMoving);
            popups.Popping += (_, _) => Interlocked.Increment(ref _popupsMoving);
            popups.Pushed += (_, _) => Interlocked.Decrement(ref _popupsMoving);
            popups.Popped += (_, _) => Interlocked.Decrement(ref _popupsMoving);
        }

        public void Initialize(INavigationParameters parameters) => Record("Initialize", parameters);

        public void OnNavigatedFrom(INavigationParameters parameters) => Record("From", parameters);

        public void OnNavigatedTo(INavigationParameters parameters) => Record($"To:{parameters.GetNavigationMode()}", parameters);

        public void Destroy() => Calls.Add("Destroy");

        private void Record(string call, INavigationParameters parameters)
        {
            Calls.Add(call);
            LastParameters = parameters;
        }
    }
}
