/*
 * Closes the candidate duties filter option popup and passes the chosen KeyValue back to the page
 * below under SelectedKeyValue.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.Popups.FilterCandidateDuties
{
    /// <summary>
    /// Returns the option picked to the filter page, which reads it under SelectedKeyValue.
    /// </summary>
    public class SwapCandidateDutiesFilterOptionPopupNavigator : BasePopupNavigator, ISwapCandidateDutiesFilterOptionPopupNavigator
    {
        private ISwapCandidateDutiesFilterOptionPopupViewModel _viewModel;

        public SwapCandidateDutiesFilterOptionPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if handed a view model of any other type.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (ISwapCandidateDutiesFilterOptionPopupViewModel)vm;

        public async Task NavigateBack(KeyValue keyValue)
        {
            // The key must match what the filter page reads; a null keyValue is passed on as it
            // is.
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.SelectedKeyValue, keyValue } });
        }
    }
}
