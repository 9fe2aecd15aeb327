using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Asks the user to wait while a long period of duties loads.
    /// </summary>
    public class AvailableBankDutiesInfoViewModel : BasePopupViewModel
    {
        public AvailableBankDutiesInfoViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
