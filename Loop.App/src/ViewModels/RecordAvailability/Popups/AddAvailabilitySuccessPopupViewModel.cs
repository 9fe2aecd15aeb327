/*
 * Shows a confirmation after availability has been added, describing either a single day or a
 * range of days built from the passed availability data. Dates are written day-first, except under
 * the en-US culture, where the month comes first. Confirming closes the popup and tells the caller
 * that the addition was accepted.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.RecordAvailability;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.RecordAvailability.Popups
{
    public class AddAvailabilitySuccessPopupViewModel : BasePopupViewModel, IInitialize
    {
        private string _addedAvailabilityInfo;
        private string _addedAvailabilityPeriodInfo;
        private DateTime _addedAvailabilityStardDate;
        private DateTime _addedAvailabilityEndDate;
        private bool _isSIngleDay;

        public AddAvailabilitySuccessPopupViewModel(
            IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            IDateTimeService dateTimeService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string AddedAvailabilityInfo
        {
            get => _addedAvailabilityInfo;
            set => SetProperty(ref _addedAvailabilityInfo, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            // Expects an AvailabilityCommandDto under the Message key; the fields below are read
            // from it directly.
            var message = parameters.GetValue<AvailabilityCommandDto>(NavigationParameterKeys.Message);

            // With n occurrences, the range runs from ValidDate to ValidDate plus n−1 days. For
            // example, 3 occurrences end two days after the start date.
            if (message.NoOfOccurrences > 1)
            {
                // Only the exact culture name en-US gets the month-first pattern; every other
                // culture gets the day-first one. Month names follow the current culture because
                // no culture is passed to ToString.
                AddedAvailabilityInfo = System.Globalization.CultureInfo.CurrentCulture.Name != "en-US"
                    ? string.Format(
                        LocalizationService.Translate("YouHaveAddedInThePeriodOf"),
                        message.TempStaffDefaultAvailabilityName, message.ValidDate.Date.ToString("dd MMM yyyy") +
                                                                   " - " + message.ValidDate.Date
                                                                       .AddDays(message.NoOfOccurrences - 1).ToString("dd MMM yyyy"))
                    : string.Format(
                        LocalizationService.Translate("YouHaveAddedInThePeriodOf"),
                        message.TempStaffDefaultAvailabilityName, message.ValidDate.Date.ToString("MMM dd yyyy") +
                                                                   " - " + message.ValidDate.Date
                                                                       .AddDays(message.NoOfOccurrences - 1).ToString("MMM dd yyyy"));
            }
            else
            {
                // A single occurrence, or a count of zero or less, shows just the one ValidDate.
                AddedAvailabilityInfo = System.Globalization.CultureInfo.CurrentCulture.Name != "en-US"
                    ? string.Format(LocalizationService.Translate("YouHaveAddedOn"), message.TempStaffDefaultAvailabilityName, message.ValidDate.Date.ToString("dd MMM yyyy"))
                    : string.Format(LocalizationService.Translate("YouHaveAddedOn"), message.TempStaffDefaultAvailabilityName, message.ValidDate.Date.ToString("MMM dd yyyy"));
            }
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            CanNavigate = false;

            // A null argument is replaced so the confirmation flag can always be added.
            if (navigationParameters == null)
            {
                navigationParameters = new NavigationParameters();
            }

            navigationParameters.Add(NavigationParameterKeys.ConfirmAddedAvailability, true);
            await PopupNavigationService.GoBackAsync(navigationParameters);

            CanNavigate = true;
        }
    }
}
