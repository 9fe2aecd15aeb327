/*
 * Backs the popup confirming that an expression of interest was removed. Initialize reads the duty
 * from the navigation parameters and derives two display strings from it: the shift and unit line,
 * and a formatted day line.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class RemoveExpressInterestSuccessPopUpViewModel : BasePopupViewModel, IInitialize
    {
        private string _bookingCompletedInfo;
        private BankDuty _bankDuty;
        private string _date;

        public RemoveExpressInterestSuccessPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public BankDuty BankDuty
        {
            get => _bankDuty;
            set => SetProperty(ref _bankDuty, value);
        }

        public string BookingCompleteInfo
        {
            get => _bookingCompletedInfo;
            set => SetProperty(ref _bookingCompletedInfo, value);
        }

        public string Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            BankDuty = parameters.GetValue<BankDuty>(NavigationParameterKeys.BankDuty);
            // The shift name is left out when empty. Shift "Late" with unit "Ward 2" gives "Late,
            // Ward 2", while an empty shift gives just "Ward 2".
            BookingCompleteInfo = !string.IsNullOrEmpty(BankDuty.ShiftShortName) ? $"{BankDuty.ShiftShortName}, {BankDuty.OrgUnit}" : BankDuty.OrgUnit;
            // Uses the duty's Date property, formatted as full weekday, two-digit day and full
            // month name.
            Date = BankDuty?.Date.ToString("dddd, dd MMMM");
        }
    }
}
