/*
 * Shows session period balances in a popup and decides, for each balance, whether its requested
 * and projected figures are shown. OnNavigatedTo needs both the balance list and the
 * navigated-from-request-duty flag. Only when both are present does it store them and run the
 * visibility update. The update writes to the passed-in balance objects in place, so the caller's
 * objects change as well. CancelCommand simply goes back through the navigator.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Calendar;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups.PASessionPeriodBalancesPopup
{
    public class PASessionPeriodBalancesPopupViewModel : BasePopupViewModel, IPASessionPeriodBalancesPopupViewModel
    {
        #region Fields

        private List<PASessionPeriodBalanceContract> _paSessionPeriodBalanceContracts;
        private bool _shouldProjectedAndRequestedBalancesBeVisible;
        private bool _isNavigatedFromRequestDutySection;

        private IAsyncCommand _cancelCommand;

        #endregion

        #region Constructor

        public PASessionPeriodBalancesPopupViewModel(ICancellationTokenManager cancellationTokenManager, IPASessionPeriodBalancesPopupPresenter presenter,
            IPASessionPeriodBalancesPopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;


            Setup(presenter, navigator);

        }

        #endregion

        #region Properties

        public IPASessionPeriodBalancesPopupPresenter Presenter { get; }

        public IPASessionPeriodBalancesPopupNavigator Navigator { get; }

        public List<PASessionPeriodBalanceContract> PASessionPeriodBalanceContracts
        {
            get => _paSessionPeriodBalanceContracts;
            set => SetProperty(ref _paSessionPeriodBalanceContracts, value);
        }

        public bool ShouldProjectedAndRequestedBalancesBeVisible
        {
            get => _shouldProjectedAndRequestedBalancesBeVisible;
            set => SetProperty(ref _shouldProjectedAndRequestedBalancesBeVisible, value);
        }

        public bool IsNavigatedFromRequestDutySection
        {
            get => _isNavigatedFromRequestDutySection;
            set => SetProperty(ref _isNavigatedFromRequestDutySection, value);
        }

        public IAsyncCommand CancelCommand
        {
            get
            {
                // Created lazily on the first read and reused afterwards, so bindings always see
                // one command instance.
                return _cancelCommand ??= new AsyncCommand(async () =>
                {
                    await Cancel();
                });
            }
        }

        #endregion

        #region Override

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Both lookups must succeed. If either key is missing, neither value is stored and the
            // visibility update is skipped.
            if (parameters.TryGetValue(NavigationParameterKeys.SessionBalances, out List<PASessionPeriodBalanceContract> paSessionPeriodBalanceContracts)
                && parameters.TryGetValue(NavigationParameterKeys.IsNavigatedFromRequestDuty, out bool isNavigatedFromRequestDutySection))
            {
                PASessionPeriodBalanceContracts = paSessionPeriodBalanceContracts;
                IsNavigatedFromRequestDutySection = isNavigatedFromRequestDutySection;
                UpdateSessionPeriodBalanceVisibility();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Requires PASessionPeriodBalanceContracts to be set, because it iterates the list
        /// directly. When opened from the request duty section, each balance keeps its own flag.
        /// Otherwise every flag is forced to true. For example, a balance with the flag false stays
        /// false from request duty and becomes true from anywhere else.
        /// </summary>
        private void UpdateSessionPeriodBalanceVisibility()
        {
            foreach (PASessionPeriodBalanceContract contract in PASessionPeriodBalanceContracts)
            {
                // Walks every balance inside every contract, so nested balances get the same rule
                // as the outer list.
                foreach (SessionPeriodBalanceContract item in contract.PASessionPeriodBalances)
                    item.ShouldRequestAndProjectedBalanceBeVisible = IsNavigatedFromRequestDutySection ? item.ShouldRequestAndProjectedBalanceBeVisible : true;
            }
        }

        private async Task Cancel()
        {
            await Navigator.GoBack();   
        }

        #endregion
    }
}
