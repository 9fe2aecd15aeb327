/*
 * Offers cloud staff in a popup: confirming closes the popup and then opens the terms page through
 * the page navigation service, flagged as a menu opt-in.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CloudStaff.Popups
{
    /// <summary>
    /// Offers cloud staff in a popup: learn more closes it and opens the terms; no thanks closes it.
    /// </summary>
    public class CloudStaffOptInPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// Page navigation, kept apart from the popup navigation the base class holds.
        /// </summary>
        private readonly INavigationService _navigationService;

        public CloudStaffOptInPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService, INavigationService navigationService)
            : base(popupNavigationService, localizationService)
        {
            _navigationService = navigationService;
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // The popup closes with no result before the page navigation starts.
            await CloseAsync(null);
            // With this flag, CloudStaffFlow leaves by going back to the root instead of signing
            // in.
            await _navigationService.NavigateAsync(NavigationRoutes.CloudStaffTermsAndConditions, new NavigationParameters { { NavigationParameterKeys.CloudStaffMenuOptIn, true } });
        }
    }
}
