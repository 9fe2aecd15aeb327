/*
 * Turns the error messages passed to the failed booking popup into one text, or falls back to a
 * translated default.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Reports a failed booking with the errors passed in, or a generic message when there are none.
    /// </summary>
    public class BookDutyFailedPopUpViewModel : BasePopupViewModel, IInitialize
    {
        private string _message;

        public BookDutyFailedPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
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
            parameters.TryGetValue(NavigationParameterKeys.Messages, out IEnumerable<string> messages);
            // The messages are joined one per line, so ["A", "B"] becomes "A\nB". A missing or
            // empty list shows the translated default.
            Message = messages?.Any() == true ? string.Join("\n", messages) : LocalizationService.Translate("YouCouldNotBook");
        }
    }
}
