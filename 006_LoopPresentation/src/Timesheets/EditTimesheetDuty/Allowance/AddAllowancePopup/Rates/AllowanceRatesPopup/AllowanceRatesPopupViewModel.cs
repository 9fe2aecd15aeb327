using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup
{
    /// <summary>
    /// Popup listing allowance rates; the list arrives as a navigation parameter and the chosen
    /// rate is returned through the navigator.
    /// </summary>
    public class AllowanceRatesPopupViewModel : BasePopupViewModel, IAllowanceRatesPopupViewModel
    {
        private List<AllowanceRate> _allowanceRates;

        private IAsyncCommand _cancelCommand;

        public AllowanceRatesPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IAllowanceRatesPopupPresenter presenter,
            IAllowanceRatesPopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public IAllowanceRatesPopupPresenter Presenter { get; }
        public IAllowanceRatesPopupNavigator Navigator { get; }

        public List<AllowanceRate> AllowanceRates
        {
            get { return _allowanceRates; }
            set { SetProperty(ref _allowanceRates, value); }
        }

        private IAsyncCommand<AllowanceRate> _selectRateCommand;
        public IAsyncCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new AsyncCommand(async () =>
        await Cancel()));
        public IAsyncCommand<AllowanceRate> SelectRateCommand => _selectRateCommand ?? (_selectRateCommand =
            new AsyncCommand<AllowanceRate>(async (rate) => await SelectRate(rate), (rate) => true));

        /// <summary>
        /// The list is replaced only when the parameter is present, otherwise the previous list
        /// stays.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.AllowanceRates, out List<AllowanceRate> rates))
            {
                AllowanceRates = rates;
            }
        }

        /// <summary>
        /// CanNavigate is cleared during the navigation to block a second selection; IsBusy stays
        /// true afterwards.
        /// </summary>
        private async Task SelectRate(AllowanceRate rate)
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.NavigateBack(rate);

            CanNavigate = true;
        }

        /// <summary>
        /// After ConfigureAwait(false) the flag is set on whichever thread finishes the navigation.
        /// </summary>
        private async Task Cancel()
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.GoBack().ConfigureAwait(false);

            CanNavigate = true;
        }
    }
}
