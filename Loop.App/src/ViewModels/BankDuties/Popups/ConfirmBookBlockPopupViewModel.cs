/*
 * Holds the popup that confirms booking a bank duty as a block between two dates. Initialize fills
 * BankDuty, StartDate and EndDate from the navigation parameters for display. Confirming goes back
 * to the previous page with a DirectBookBlockDuty flag set to true, which the caller can check to
 * start the booking.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class ConfirmBookBlockPopupViewModel : BasePopupViewModel, IInitialize
    {
        private BankDuty _bankDuty;
        private DateTime _startDate;
        private DateTime _endDate;

        public ConfirmBookBlockPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

        public BankDuty BankDuty
        {
            get => _bankDuty;
            set => SetProperty(ref _bankDuty, value);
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
            StartDate = parameters.GetValue<DateTime>(NavigationParameterKeys.StartDate);
            // GetValue returns default(DateTime) when a date key is missing, so a missing date
            // shows as the minimum date rather than failing.
            EndDate = parameters.GetValue<DateTime>(NavigationParameterKeys.EndDate);
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            CanNavigate = false;

            // The base may pass null, so a fresh parameter set is created; this keeps the Add
            // below from failing. Any parameters passed in are kept and the flag is added to them.
            navigationParameters = navigationParameters ?? new NavigationParameters();
            navigationParameters.Add(NavigationParameterKeys.DirectBookBlockDuty, true);

            // Commands stay disabled until the back navigation finishes.
            await PopupNavigationService.GoBackAsync(navigationParameters);

            CanNavigate = true;
        }
    }
}
