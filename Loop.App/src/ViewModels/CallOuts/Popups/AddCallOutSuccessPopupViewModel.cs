/*
 * Shows a confirmation message after call out times are saved; the text comes as given from the
 * Message navigation parameter and is bound through CallOutConfirmationMessage.
 */
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts.Popups
{
    /// <summary>
    /// Tells that the call out times of an on-call duty were saved.
    /// </summary>
    public class AddCallOutSuccessPopupViewModel : BasePopupViewModel, IInitialize
    {
        private string _callOutConfirmationMessage;

        public AddCallOutSuccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string CallOutConfirmationMessage
        {
            get => _callOutConfirmationMessage;
            set => SetProperty(ref _callOutConfirmationMessage, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            // Set through the property so the bound view is notified; the text arrives ready to
            // show and is not translated here.
            CallOutConfirmationMessage = parameters.GetValue<string>(NavigationParameterKeys.Message);
        }
    }
}
