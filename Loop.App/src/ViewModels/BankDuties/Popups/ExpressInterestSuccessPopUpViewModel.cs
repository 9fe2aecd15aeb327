/*
 * Backs the popup shown after interest in a bank duty is expressed successfully. On navigation it
 * builds Message from the passed duty as two lines: shift short name and unit, then the start
 * date.
 */
using System.Text;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class ExpressInterestSuccessPopUpViewModel : BasePopupViewModel
    {
        private string _message;

        public ExpressInterestSuccessPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            var messageBuilder = new StringBuilder();
            // Without a BankDuty parameter, Message is left as it was and nothing is shown from
            // the duty.
            if (parameters.TryGetValue(NavigationParameterKeys.BankDuty, out BankDuty bankDuty))
            {
                messageBuilder.AppendLine(bankDuty.ShiftShortName + ", " + bankDuty.OrgUnit);
                // The format gives the full weekday name, the two-digit day and the full month
                // name, using the current culture's names.
                messageBuilder.AppendLine(bankDuty.StartDate.ToString("dddd, dd MMMM"));
                Message = messageBuilder.ToString();
            }
        }
    }
}
