using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Rates.OvertimeRatesPopup
{
    /// <summary>
    /// Popup listing overtime rates; the list arrives as a navigation parameter and the chosen
    /// rate is returned through the navigator.
    /// </summary>
    public class OvertimeRatesPopupViewModel : BasePopupViewModel, IOvertimeRatesPopupViewModel
    {
        private IList<OvertimeRate> _overtimeRates;
        private IAsyncCommand _cancelCommand;
        private IAsyncCommand<OvertimeRate> _selectRateCommand;

        public OvertimeRatesPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            IOvertimeRatesPopupPresenter presenter,
            IOvertimeRatesPopupNavigator navigator) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
        }

        public IOvertimeRatesPopupPresenter Presenter { get; }
        public IOvertimeRatesPopupNavigator Navigator { get; }

        public IList<OvertimeRate> OvertimeRates
        {
            get => _overtimeRates;
            set => SetProperty(ref _overtimeRates, value);
        }

        public IAsyncCommand CancelCommand => _cancelCommand ??= new AsyncCommand(Cancel);

        public IAsyncCommand<OvertimeRate> SelectRateCommand => _selectRateCommand ??= new AsyncCommand<OvertimeRate>(SelectRate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.OvertimeRates, out IList<OvertimeRate> rates))
            {
                OvertimeRates = rates;
            }
        }

        private async Task SelectRate(OvertimeRate rate)
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.NavigateBack(rate);

            CanNavigate = true;
        }

        private async Task Cancel()
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.GoBack();

            CanNavigate = true;
        }
    }
}
