/*
 * Closes the allowance-reason picker popup and hands the chosen AllowanceReason back to the page
 * beneath it. Setup keeps the popup's view model, and NavigateBack goes back through the same
 * popup navigation service that was given to the base class.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Reasons.AllowanceReasonsPopup
{
    public class AllowanceReasonsPopupNavigator : BasePopupNavigator, IAllowanceReasonsPopupNavigator
    {
        private IAllowanceReasonsPopupViewModel _viewModel;
        private IPopupNavigationService _popupNavigationService;

        public AllowanceReasonsPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService) 
        {
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// The page being returned to can read the chosen reason from the parameters under the
        /// NavigationParameterKeys.AllowanceReason key.
        /// </summary>
        public async Task NavigateBack(AllowanceReason reason)
        {
            var navParams = new NavigationParameters()
            {
                { NavigationParameterKeys.AllowanceReason, reason}
            };
            await _popupNavigationService.GoBackAsync(navParams);
        }

        /// <summary>
        /// The cast throws an InvalidCastException if the view model given to this navigator is not
        /// an IAllowanceReasonsPopupViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (IAllowanceReasonsPopupViewModel)vm;
    }
}
