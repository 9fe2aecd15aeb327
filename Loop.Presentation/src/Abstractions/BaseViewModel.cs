/*
 * Base for view models: it holds the layout state, title and busy flags as observable properties
 * and ties each view model to a presenter and a navigator. A subclass constructor calls Setup,
 * which hands this instance to both and only then creates the back, back-to-root and refresh
 * commands, so those commands stay null until Setup runs. Connectivity changes go to the presenter
 * and navigation events go to the navigator. Destroy tears down both and then the cancellation
 * tokens. State and CustomStateKey keep each other consistent, and every State assignment notifies
 * the presenter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Mvvm;
using Loop.Framework.Core.Navigation;

namespace Loop.Presentation.Abstractions
{
    public abstract class BaseViewModel : ObservableObject, IBaseViewModel
    {
        IBasePresenter _basePresenter;
        IBaseNavigator _baseNavigator;

        protected readonly ICancellationTokenManager CancellationTokenManager;

        protected BaseViewModel(ICancellationTokenManager cancellationTokenManager)
        {
            CancellationTokenManager = cancellationTokenManager;
            // The view model is treated as connected until the presenter reports otherwise through
            // ConnectivityChanged.
            IsInternetConnected = true;
        }

        public IAsyncCommand GoBackCommand { get; private set; }

        public IAsyncCommand GoBackToRootCommand { get; private set; }

        public IAsyncCommand RefreshCommand { get; private set; }

        public bool IsDestroyed { get; protected set; }

        LayoutState _state;
        public LayoutState State
        {
            get => _state;
            set
            {
                SetProperty(ref _state, value);

                // Leaving Custom clears the key, and because the key setter ignores null, this
                // does not loop back into State.
                if (State != LayoutState.Custom)
                {
                    CustomStateKey = null;
                }

                // Called on every assignment, even when the value is unchanged, because the result
                // of SetProperty is not checked.
                _basePresenter?.StateChanged();
            }
        }

        string _customStateKey;
        public string CustomStateKey
        {
            get => _customStateKey;
            set
            {
                SetProperty(ref _customStateKey, value);

                // Worked: assigning "NotFound" also moves State to Custom, while assigning null or
                // whitespace leaves State alone.
                if (!string.IsNullOrWhiteSpace(_customStateKey))
                {
                    State = LayoutState.Custom;
                }
            }
        }

        string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        bool _canNavigate;
        public bool CanNavigate
        {
            get => _canNavigate;
            set => SetProperty(ref _canNavigate, value);
        }

        bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        bool _isLoadingMore;
        public bool IsLoadingMore
        {
            get => _isLoadingMore;
            set => SetProperty(ref _isLoadingMore, value);
        }

        bool _isRefreshing;
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        bool _isInternetConnected;
        public bool IsInternetConnected
        {
            get => _isInternetConnected;
            set => SetProperty(ref _isInternetConnected, value);
        }

        protected void Setup(IBasePresenter presenter, IBaseNavigator navigator)
        {
            _basePresenter = presenter;
            _baseNavigator = navigator;

            // Both collaborators must be non-null here. Each receives this instance before any
            // command exists.
            _basePresenter.Setup(this);
            _baseNavigator.Setup(this);

            GoBackCommand = new AsyncCommand(async () =>
            {
                await _baseNavigator.GoBack();
            });

            GoBackToRootCommand = new AsyncCommand(async () =>
            {
                await _baseNavigator.GoBackToRoot();
            });

            RefreshCommand = new AsyncCommand(async () =>
            {
                await RefreshAsync();
            });
        }

        /// <summary>
        /// The default name is the caller's member name, so a call made from GetItemsAsync returns
        /// the token that BaseCollectionViewModel registers under that name.
        /// </summary>
        protected CancellationToken GetCancellationToken([CallerMemberName] string cancellationTokenName = "")
        {
            return CancellationTokenManager.GetCancellationToken(cancellationTokenName);
        }

        public virtual void Destroy()
        {
            // Set before the presenter and navigator are destroyed, so anything reading
            // IsDestroyed during their teardown already sees true.
            IsDestroyed = true;

            _basePresenter?.Destroy();
            _baseNavigator?.Destroy();

            CancellationTokenManager.DestroyCancellationTokens();
        }

        public virtual void OnConnectivityChanged()
        {
            _basePresenter?.ConnectivityChanged();
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
            _baseNavigator?.HandleOnNavigatedFrom(parameters);
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            _baseNavigator?.HandleOnNavigatedTo(parameters);
        }

        public virtual void OnResume()
        { }

        public virtual void OnSleep()
        { }

        /// <summary>
        /// Does nothing here, and RefreshCommand runs whichever override a subclass provides.
        /// </summary>
        public virtual async Task RefreshAsync() { await Task.CompletedTask; }
    }
}
