using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu.Popups
{
    /// <summary>
    /// Tells that there is no internet connection, so what was asked can't be sent now.
    /// </summary>
    public class ConnectionErrorPopupViewModel : BasePopupViewModel
    {
        public ConnectionErrorPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
