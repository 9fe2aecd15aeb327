using System;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Mvvm
{
    /// <summary>
    /// The base of the app's screens: navigation, translations, connectivity, busy state and one
    /// cancellation token per operation, cancelled when the screen is destroyed.
    /// </summary>
    public abstract class BaseViewModel : BindableBase, INavigationAware, IDestructible, IConnectivityAware, IVisualState, IRefreshViewModel
    {
        private bool _isBusy;
        private bool _canNavigate = true;
        private bool _needsRefresh;
        private bool _isRefreshing;
        private string _title;
        private IAsyncCommand _baseNavigateBackCommand;
        private IAsyncCommand _baseUnconditionalNavigateBackCommand;
        private IAsyncCommand<string> _baseNavigateToCommand;
        private IAsyncCommand _refreshCommand;

        protected BaseViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
        {
            NavigationService = navigationService;
            LocalizationService = localizationService;
            ConnectivityService = connectivityService;
            CancellationTokenManager = cancellationTokenManager;
        }

        protected INavigationService NavigationService { get; }

        protected ILocalizationService LocalizationService { get; }

        protected IConnectivityService ConnectivityService { get; }

        protected ICancellationTokenManager CancellationTokenManager { get; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public bool NeedsRefresh
        {
            get => _needsRefresh;
            set => SetProperty(ref _needsRefresh, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        /// <summary>
        /// Reloads the screen, as pulling to refresh does.
        /// </summary>
        public IAsyncCommand RefreshCommand => _refreshCommand ??= new AsyncCommand(RefreshAsync);

        /// <summary>
        /// False while a navigation started here is running, so a second tap does not navigate
        /// twice.
        /// </summary>
        public bool CanNavigate
        {
            get => _canNavigate;
            set => SetProperty(ref _canNavigate, value);
        }

        public bool IsInternetConnected => ConnectivityService.IsInternetAvailable;

        /// <summary>
        /// Set by a page that loads part of itself later; the view model calls it when that part
        /// is wanted.
        /// </summary>
        public Action OnInitialized { get; set; } = () => { };

        /// <summary>
        /// Goes back, letting a view model that asks before leaving (IBackButtonAware) decide.
        /// </summary>
        public IAsyncCommand BaseNavigateBackCommand => _baseNavigateBackCommand ??= new AsyncCommand(
            async () =>
            {
                if (this is IBackButtonAware backButtonAware)
                {
                    await backButtonAware.OnBackButtonPress();
                }
                else
                {
                    await NavigateBackAsync();
                }
            },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand BaseUnconditionalNavigateBackCommand => _baseUnconditionalNavigateBackCommand ??= new AsyncCommand(
            () => NavigateBackAsync(), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Opens the route given as the command parameter.
        /// </summary>
        public IAsyncCommand<string> BaseNavigateToCommand => _baseNavigateToCommand ??= new AsyncCommand<string>(
            route => NavigateAsync(route), _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public virtual void OnConnectivityChanged()
        {
            RaisePropertyChanged(nameof(IsInternetConnected));
        }

        public virtual void Destroy()
        {
            CancellationTokenManager.DestroyCancellationTokens();
        }

        /// <summary>
        /// Reloads what the screen shows; a screen that can reload overrides it.
        /// </summary>
        protected virtual Task RefreshAsync() => Task.CompletedTask;

        protected CancellationToken GetCancellationToken(string name) => CancellationTokenManager.GetCancellationToken(name);

        /// <summary>
        /// Opens the route unless a navigation started here is still running; allowRepeat opens it
        /// anyway.
        /// </summary>
        protected async Task<INavigationResult> NavigateAsync(string route, INavigationParameters parameters = null, bool? useModalNavigation = null, bool allowRepeat = false)
        {
            if (!CanNavigate && !allowRepeat)
            {
                return new NavigationResult { Success = false };
            }

            CanNavigate = false;
            try
            {
                return await NavigationService.NavigateAsync(route, parameters, useModalNavigation);
            }
            finally
            {
                CanNavigate = true;
            }
        }

        public virtual async Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            CanNavigate = false;
            try
            {
                await NavigationService.GoBackAsync(parameters);
            }
            finally
            {
                CanNavigate = true;
            }
        }
    }
}
