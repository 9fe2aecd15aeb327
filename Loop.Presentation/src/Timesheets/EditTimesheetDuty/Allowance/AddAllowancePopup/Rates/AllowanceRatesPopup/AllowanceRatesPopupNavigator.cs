/*
 * Closes the allowance-rate picker popup and hands the chosen AllowanceRate back to the page
 * beneath it. Setup keeps the popup's view model, and NavigateBack goes back through the same
 * popup navigation service that was given to the base class.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup
{
    public class AllowanceRatesPopupNavigator : BasePopupNavigator, IAllowanceRatesPopupNavigator
    {
        private IAllowanceRatesPopupViewModel _viewModel;
        private IPopupNavigationService _popupNavigationService;

        public AllowanceRatesPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService) 
        {
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// The page being returned to can read the chosen rate from the parameters under the
        /// NavigationParameterKeys.AllowanceRate key.
        /// </summary>
        public async Task NavigateBack(AllowanceRate rate)
        {
            var navParams = new NavigationParameters()
            {
                { NavigationParameterKeys.AllowanceRate, rate}
            };

            await _popupNavigationService.GoBackAsync(navParams);
        }

        /// <summary>
        /// The cast throws an InvalidCastException if the view model given to this navigator is not
        /// an IAllowanceRatesPopupViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (IAllowanceRatesPopupViewModel)vm;
    }
}
