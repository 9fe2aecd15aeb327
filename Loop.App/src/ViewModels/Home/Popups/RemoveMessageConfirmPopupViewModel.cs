/*
 * Popup view model whose confirm action closes the popup and sends a removal flag back through the
 * navigation parameters. Other behaviour comes from BasePopupViewModel.
 */
using Loop.Framework.Core.Navigation;
using Loop.Core.Abstractions;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using System.Threading.Tasks;

namespace Loop.App.ViewModels.Home.Popups
{
    public class RemoveMessageConfirmPopupViewModel : BasePopupViewModel
    {
        public RemoveMessageConfirmPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {

        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // CanNavigate is held false while the popup closes and set back to true once
            // GoBackAsync has completed.
            CanNavigate = false;

            var navParams = new NavigationParameters();
            // The confirmation reaches the page below only as the Remove key set to true in the
            // parameters passed back.
            navParams.Add(NavigationParameterKeys.Remove, true);
            await PopupNavigationService.GoBackAsync(navParams);

            CanNavigate = true;
        }
    }
}
