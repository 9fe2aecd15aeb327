/*
 * Confirms removing a page admin: confirming closes this popup and sends Remove = true back to the
 * popup that opened it, the remove admin popup.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    public class PageRemoveAdminConfirmationPopupViewModel : BasePopupViewModel
    {
        public PageRemoveAdminConfirmationPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            CanNavigate = false;

            var navParam = new NavigationParameters();
            // The Remove key is what PageRemoveAdminPopupViewModel checks for when it regains
            // focus.
            navParam.Add(NavigationParameterKeys.Remove, true);

            await PopupNavigationService.GoBackAsync(navParam);

            CanNavigate = true;
        }
    }
}
