/*
 * Asks the user to confirm deleting one availability entry, showing its type name and its date and
 * time range. The entry passed in is kept and sent back with the confirmation flag, so the caller
 * receives the same object it supplied.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.RecordAvailability;
using Loop.Framework.Core.Navigation;
using System.Threading.Tasks;

namespace Loop.App.ViewModels.RecordAvailability.Popups
{
    public class DeleteAvailabilityPopupViewModel : BasePopupViewModel, IInitialize
    {
        private string _availabilityType;
        private string _availabilityPeriodInfo;
        /// <summary>
        /// Set in Initialize and returned unchanged in ConfirmAsync; it is null if Confirm runs
        /// before Initialize.
        /// </summary>
        private AvailabilityCommandDto addedAvailabilityDto;

        public DeleteAvailabilityPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string AvailabilityType
        {
            get => _availabilityType;
            set => SetProperty(ref _availabilityType, value);
        }

        public string AvailabilityPeriodInfo
        {
            get => _availabilityPeriodInfo;
            set => SetProperty(ref _availabilityPeriodInfo, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            addedAvailabilityDto = parameters.GetValue<AvailabilityCommandDto>(NavigationParameterKeys.Message);
            AvailabilityType = addedAvailabilityDto.TempStaffDefaultAvailabilityName;
            // Shows a period such as "date start – end", with the date as day/month/year and the
            // times in 24-hour hours and minutes.
            AvailabilityPeriodInfo = addedAvailabilityDto.ValidDate.Date.ToString("dd/MM/yyyy") + " " + addedAvailabilityDto.Start.ToString("HH:mm") + " - " + addedAvailabilityDto.End.ToString("HH:mm");
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            CanNavigate = false;

            if (navigationParameters == null)
            {
                navigationParameters = new NavigationParameters();
            }

            navigationParameters.Add(NavigationParameterKeys.ConfirmDeleteAvailability, true);
            // The same DTO is returned, so the caller gets the exact entry it passed in along with
            // the delete flag.
            navigationParameters.Add(NavigationParameterKeys.Message, addedAvailabilityDto);
            await PopupNavigationService.GoBackAsync(navigationParameters);

            CanNavigate = true;
        }
    }
}
