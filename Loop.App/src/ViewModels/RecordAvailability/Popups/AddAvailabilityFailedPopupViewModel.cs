/*
 * Builds the failure popup's text from a list of error messages, or falls back to a translated
 * default message when there are none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.RecordAvailability.Popups
{
    public class AddAvailabilityFailedPopupViewModel : BasePopupViewModel, IInitialize
    {
        private string _message;

        public AddAvailabilityFailedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public void Initialize(INavigationParameters parameters)
        {
            StringBuilder sb = new StringBuilder();

            // The fallback is used when the key is missing, the list is null, or the list is
            // empty.
            if (parameters.TryGetValue(NavigationParameterKeys.ErrorMessage, out IEnumerable<string> errorMessages) && errorMessages is not null && errorMessages.Any())
            {
                foreach (var message in errorMessages)
                {
                    // Each message goes on its own line, so two messages give two lines followed
                    // by a trailing line break.
                    sb.AppendLine(message);
                }

                Message = sb.ToString();
            }
            else
            {
                Message = LocalizationService.Translate("AddingAvailabilityFailed");
            }
        }
    }
}
