using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Photos.Popups
{
    /// <summary>
    /// Asks before unsaved changes are dropped; the screen below leaves without saving when it
    /// gets Confirmed back.
    /// </summary>
    public class ChangesConfirmPopupViewModel : BasePopupViewModel
    {
        public ChangesConfirmPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters) =>
            CloseAsync(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
    }
}
