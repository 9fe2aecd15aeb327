using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu.Popups
{
    /// <summary>
    /// Tells that a report was sent; closing it returns to the report screen, which then closes too.
    /// </summary>
    public class SendReportSuccessPopupViewModel : BasePopupViewModel
    {
        public SendReportSuccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
