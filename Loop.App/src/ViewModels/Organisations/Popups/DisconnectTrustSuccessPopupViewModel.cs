/*
 * Builds the confirmation text once on arrival by putting the organisation's name into the
 * translated DisconnectedFromOrganisationFormat string.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Organisations.Popups
{
    /// <summary>
    /// Tells that the user is no longer connected to the organisation; closing it (Got it) returns to
    /// the page below.
    /// </summary>
    public class DisconnectTrustSuccessPopupViewModel : BasePopupViewModel
    {
        private string _disconnectSuccessMsg;

        public DisconnectTrustSuccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string DisconnectSuccessMsg
        {
            get => _disconnectSuccessMsg;
            set => SetProperty(ref _disconnectSuccessMsg, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.Customer, out Customer organisation))
            {
                // A null organisation under the key still formats, because string.Format treats a
                // null argument as empty text; with no key at all the message stays null.
                DisconnectSuccessMsg = string.Format(LocalizationService.Translate("DisconnectedFromOrganisationFormat"), organisation?.Name);
            }
        }
    }
}
