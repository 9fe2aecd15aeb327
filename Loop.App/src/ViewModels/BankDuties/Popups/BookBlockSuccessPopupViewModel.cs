/*
 * Fills the block booking success popup with the duty and the start and end dates from the
 * navigation parameters. The summary line is only the duty's unit.
 */
using System;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Confirms that a block of duties was booked, showing the block, its unit and its dates.
    /// </summary>
    public class BookBlockSuccessPopupViewModel : BasePopupViewModel, IInitialize
    {
        private BankDuty _bankDuty;
        private string _bookingCompleteInfo;
        private DateTime _startDate;
        private DateTime _endDate;

        public BookBlockSuccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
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
            get => _bookingCompleteInfo;
            set => SetProperty(ref _bookingCompleteInfo, value);
        }

        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            BankDuty = parameters.GetValue<BankDuty>(NavigationParameterKeys.BankDuty);
            // The dates come from the block page, which sets them from BlockStart and BlockEnd.
            StartDate = parameters.GetValue<DateTime>(NavigationParameterKeys.StartDate);
            EndDate = parameters.GetValue<DateTime>(NavigationParameterKeys.EndDate);
            // Only the unit is shown; this is null when no duty was passed.
            BookingCompleteInfo = BankDuty?.OrgUnit;
        }
    }
}
