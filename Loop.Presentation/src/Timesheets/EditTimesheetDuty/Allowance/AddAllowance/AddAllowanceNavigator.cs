/*
 * The popups go through the popup navigation service, while both ways back use the page navigation
 * service. GoBack only tells the edit screen whether to refresh, and NavigateBack carries the
 * finished entry. The add allowance view model reads picked rates and reasons on arrival under
 * AllowanceRate and AllowanceReason.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowance
{
    /// <summary>
    /// Opens the rate, reason and hours error popups of the add allowance page and returns the
    /// entry to the edit duty screen, which reads it under the Allowance key.
    /// </summary>
    public class AddAllowanceNavigator : BaseNavigator, IAddAllowanceNavigator
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private IAddAllowanceViewModel _viewModel;

        public AddAllowanceNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// A view model of any other type makes the cast throw.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (IAddAllowanceViewModel)vm;

        public async Task NavigateToReasonsPopupPage(IList<AllowanceReason> allowanceReasons)
        {
            // The popup gets the reasons list that the view model received on arrival.
            await _popupNavigationService.NavigateAsync(NavigationRoutes.AllowanceReasons, new NavigationParameters { { NavigationParameterKeys.AllowanceReasons, allowanceReasons } });
        }

        public async Task NavigateToRatesPopupPage(IList<AllowanceRate> allowanceRates)
        {
            await _popupNavigationService.NavigateAsync(NavigationRoutes.AllowanceRatesPopup, new NavigationParameters { { NavigationParameterKeys.AllowanceRates, allowanceRates } });
        }

        public async Task NavigateToHoursErrorPopupPage(string title, string message)
        {
            // The route is a literal string; the view model passes the rate's bounds as the
            // message.
            await _popupNavigationService.NavigateAsync("ErrorMessagePopup", new NavigationParameters
            {
                { NavigationParameterKeys.Title, title },
                { "Message", message }
            });
        }

        /// <summary>
        /// The cancel path passes false and sends no entry.
        /// </summary>
        public async Task GoBack(bool shouldRefresh)
        {
            await NavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.ShouldRefresh, shouldRefresh } });
        }

        public async Task NavigateBack(AllowanceModel allowance)
        {
            // The entry may be the same instance the edit screen passed in, updated in place.
            await NavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.Allowance, allowance } });
        }
    }
}
