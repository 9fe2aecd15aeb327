/*
 * Builds a one-line summary of a booked bank duty from the duty passed in the navigation
 * parameters.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Confirms that a bank duty was booked, showing its shift and unit.
    /// </summary>
    public class BookBankDutySuccessPopUpViewModel : BasePopupViewModel, IInitialize
    {
        private string _bookingCompleteInfo;

        public BookBankDutySuccessPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string BookingCompleteInfo
        {
            get => _bookingCompleteInfo;
            set => SetProperty(ref _bookingCompleteInfo, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            var bankDuty = parameters.GetValue<BankDuty>(NavigationParameterKeys.BankDuty);
            // With ShiftShortName "E" and OrgUnit "Ward 3", this gives "E, Ward 3". An empty short
            // name gives just the unit, and a missing duty gives null.
            BookingCompleteInfo = string.IsNullOrEmpty(bankDuty?.ShiftShortName) ? bankDuty?.OrgUnit : $"{bankDuty.ShiftShortName}, {bankDuty.OrgUnit}";
        }
    }
}
