using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Tells the user that a filled duty can only be booked through the booking office.
    /// </summary>
    public class BookFilledBankDutyPopUpViewModel : BasePopupViewModel
    {
        public BookFilledBankDutyPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
