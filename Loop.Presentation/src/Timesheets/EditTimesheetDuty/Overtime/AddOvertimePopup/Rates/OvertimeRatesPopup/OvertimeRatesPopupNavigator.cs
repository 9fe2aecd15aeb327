/*
 * Closes the rates popup through the popup navigation service and gives the chosen rate to the
 * page beneath it under the singular OvertimeRate key.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Rates.OvertimeRatesPopup
{
    /// <summary>
    /// Closes the rates popup and hands the chosen rate to the add overtime screen.
    /// </summary>
    public class OvertimeRatesPopupNavigator : BasePopupNavigator, IOvertimeRatesPopupNavigator
    {
        private IOvertimeRatesPopupViewModel _viewModel;

        public OvertimeRatesPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        public async Task NavigateBack(OvertimeRate rate)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.OvertimeRate, rate } });
        }

        /// <summary>
        /// This cast throws if the navigator is set up with a view model that does not implement
        /// IOvertimeRatesPopupViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (IOvertimeRatesPopupViewModel)vm;
    }
}
