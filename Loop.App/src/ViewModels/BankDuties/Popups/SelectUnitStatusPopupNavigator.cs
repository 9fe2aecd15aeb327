/*
 * Handles the navigation for the select-unit-status popup on behalf of its view model. Setup
 * stores the view model once the base hands it over. NavigateBack closes the popup and tells the
 * previous page to refresh. NavigateToErrorPopupPage opens the common error popup with a title and
 * a list of error messages.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class SelectUnitStatusPopupNavigator : BasePopupNavigator, ISelectUnitStatusPopupNavigator
    {
        private ISelectUnitStatusPopupViewModel _viewModel;
        private INavigationService _navigationService;
        private IPopupNavigationService _popupNavigationService;

        public SelectUnitStatusPopupNavigator(IPopupNavigationService popupNavigationService, INavigationService navigationService) : base(popupNavigationService)
        {
            this._navigationService = navigationService;
            this._popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// The cast throws if the base passes a view model that does not implement
        /// ISelectUnitStatusPopupViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ISelectUnitStatusPopupViewModel)vm;
        }

        public async Task NavigateBack()
        {
            // NeedsRefresh set to true lets the page underneath reload after the status change.
            await _popupNavigationService.GoBackAsync(new NavigationParameters
            {
                { NavigationParameterKeys.NeedsRefresh,  true }
            });
        }

        public async Task NavigateToErrorPopupPage(IEnumerable<string> resultErrors, string title)
        {
            // The route is given here as a string literal rather than through NavigationRoutes.
            // The messages collection is passed on as given.
            await _popupNavigationService.NavigateAsync("CommonErrorPopup", new NavigationParameters
            {
                { NavigationParameterKeys.Messages, resultErrors },
                { NavigationParameterKeys.Title, title },
            });
        }
    }
}
