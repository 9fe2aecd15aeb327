/*
 * Backs the popup shown when removing an expression of interest fails. On navigation it sets
 * ShiftAndUnit from the passed duty. Message becomes either the passed error messages, one per
 * line, or a translated default removal-failure text.
 */
using System.Linq;
using System.Text;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class RemoveExpressInterestFailedPopUpViewModel : BasePopupViewModel
    {
        private string _message;
        private string _shiftAndUnit;

        public RemoveExpressInterestFailedPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public string ShiftAndUnit
        {
            get => _shiftAndUnit;
            set => SetProperty(ref _shiftAndUnit, value);
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // ShiftAndUnit is set only when a duty is passed; otherwise it keeps its previous
            // value.
            if (parameters.TryGetValue(NavigationParameterKeys.BankDuty, out BankDuty bankDuty))
            {
                ShiftAndUnit = bankDuty.ShiftShortName + ", " + bankDuty.OrgUnit;
            }

            var messageBuilder = new StringBuilder();

            // The translated default is used when the Messages key is absent or the collection is
            // null or empty.
            if (parameters.TryGetValue(NavigationParameterKeys.Messages, out System.Collections.Generic.IEnumerable<string> messages) && messages != null && messages.Any())
            {
                foreach (var message in messages)
                {
                    // AppendLine ends every message with a newline, so two messages produce two
                    // lines, each ending in a newline.
                    messageBuilder.AppendLine(message);
                }

                Message = messageBuilder.ToString();
            }
            else
            {
                Message = LocalizationService.Translate("RemovalOfInterestFailed");
            }
        }
    }
}
