/*
 * Drives the swaps summary screen. The constructor wires up the presenter and navigator.
 * Navigation, refresh and the commands then switch the presenter between its loading and default
 * states and toggle the CanNavigate and IsBusy flags that gate the calendar command. Loading is a
 * short delay between the two presenter states.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps
{
    public class SwapsSummaryViewModel : BaseViewModel, ISwapsSummaryViewModel
    {
        private IAsyncCommand _navigateToSwapDutiesCalendarCommand;

        public SwapsSummaryViewModel(
            ISwapsSummaryPresenter presenter,
            ISwapsSummaryNavigator navigator,
            ICancellationTokenManager cancellationTokenManager)
            : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            // The screen stays in the loading state until GetItemsAsync runs, either on a New
            // navigation or on a refresh.
            Presenter.SetLoadingState();

            CancelCommand = new AsyncCommand(Cancel);
        }


        public ISwapsSummaryPresenter Presenter { get; }

        public ISwapsSummaryNavigator Navigator { get; }

        
        public IAsyncCommand CancelCommand { get; }

        /// <summary>
        /// Created on first access. It can run only while CanNavigate is true and IsBusy is false,
        /// and it re-checks that whenever either property changes.
        /// </summary>
        public IAsyncCommand NavigateToSwapDutiesCalendarCommand => _navigateToSwapDutiesCalendarCommand ??
                                  (_navigateToSwapDutiesCalendarCommand = new AsyncCommand(NavigateToSwapDutiesCalendarASync, () => CanNavigate && !IsBusy)
                                     .ObservesProperty(() => CanNavigate)
                                     .ObservesProperty(() => IsBusy));


        /// <summary>
        /// This is async void, so exceptions are not returned to the caller. Items load only for
        /// NavigationMode.New, and CanNavigate stays false until the load completes.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            CanNavigate = false;

            var navigationMode = parameters.GetNavigationMode();

            if (navigationMode == NavigationMode.New)
            {
                await GetItemsAsync();
            }

            CanNavigate = true;
        }

        public override async Task RefreshAsync()
        {
            await GetItemsAsync(true);
        }

        private async Task GetItemsAsync(bool isRefresh = false)
        {
            Presenter.SetLoadingState();

            await Task.Delay(100);

            Presenter.SetDefaultState();
        }

        private async Task Cancel()
        {
            CanNavigate = false;

            IsBusy = true;

            // The gated commands stay disabled until GoBack completes, which blocks repeated taps.
            await Navigator.GoBack();

            IsBusy = false;

            CanNavigate = true;
        }

        private async Task NavigateToSwapDutiesCalendarASync()
        {
            CanNavigate = false;

            await Task.Delay(100);

            CanNavigate = true;
        }
    }
}
