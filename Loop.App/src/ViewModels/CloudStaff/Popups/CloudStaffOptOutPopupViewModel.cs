/*
 * Confirming this popup opts the current person out of cloud staff for the selected organisation.
 * On success it clears the saved cloud staff filters, syncs the app features, and closes with
 * NeedsRefresh so the screen below reloads. On failure it opens the error popup with the server's
 * messages, or a translated fallback when there are none.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Services;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CloudStaff.Popups
{
    /// <summary>
    /// Asks to confirm leaving cloud staff; confirming opts the user out, reloads the organisation's
    /// features (the opted-in state the menu reads) and closes the popup, and the menu below
    /// refreshes. A failure shows the errors.
    /// </summary>
    public class CloudStaffOptOutPopupViewModel : BasePopupViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly ICloudStaffService _cloudStaffService;
        private readonly ICloudStaffFilterService _cloudStaffFilterService;
        private readonly IUserContext _userContext;
        /// <summary>
        /// Used only on success, to reload the app features.
        /// </summary>
        private readonly ISynchronizationService _synchronizationService;

        public CloudStaffOptOutPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService,
            ICustomerService customerService, ICloudStaffService cloudStaffService, ICloudStaffFilterService cloudStaffFilterService, IUserContext userContext,
            ISynchronizationService synchronizationService)
            : base(popupNavigationService, localizationService)
        {
            _customerService = customerService;
            _cloudStaffService = cloudStaffService;
            _cloudStaffFilterService = cloudStaffFilterService;
            _userContext = userContext;
            _synchronizationService = synchronizationService;
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // Busy covers only the customer lookup and the opt-out call.
            IsBusy = true;
            var customer = await _customerService.GetSelectedCustomerAsync();
            // The opt-out is keyed by the selected organisation and the user context's
            // HealthRosterPersonId.
            var response = await _cloudStaffService.OptOutAsync(customer, _userContext.HealthRosterPersonId);
            // Cleared before either outcome, so the close or the error popup does not run while
            // busy.
            IsBusy = false;

            // A null response counts as a failure, just as Ok false does.
            if (response?.Ok == true)
            {
                // Order matters: the filters are cleared and the features synced before closing,
                // so the refreshed screen below reads the new state.
                await _cloudStaffFilterService.ClearFilterSettingsAsync();
                await _synchronizationService.SyncAppFeatures(null);
                await CloseAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
            }
            else
            {
                // Keeps only non-blank messages. For example, errors [null, message " ", message
                // "X"] give ["X"]; an empty or null result falls back to the single unknown-error
                // text.
                var errors = response?.Errors?.Select(x => x?.Message).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                await PopupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, errors?.Any() == true ? errors : new System.Collections.Generic.List<string> { LocalizationService.Translate("RestApiUnknownErrorMessage") } }
                });
            }
        }
    }
}
