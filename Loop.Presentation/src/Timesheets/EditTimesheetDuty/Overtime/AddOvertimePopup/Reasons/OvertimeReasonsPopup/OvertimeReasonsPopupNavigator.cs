/*
 * Closes the reasons popup through the popup navigation service and passes the chosen reason back
 * to the page beneath it under the singular OvertimeReason key.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Reasons.OvertimeReasonsPopup
{
    /// <summary>
    /// Closes the reasons popup and hands the chosen reason to the add overtime screen.
    /// </summary>
    public class OvertimeReasonsPopupNavigator : BasePopupNavigator, IOvertimeReasonsPopupNavigator
    {
        private IOvertimeReasonsPopupViewModel _viewModel;

        public OvertimeReasonsPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        public async Task NavigateBack(OvertimeReason reason)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.OvertimeReason, reason } });
        }

        /// <summary>
        /// Casting here throws for any view model that is not an IOvertimeReasonsPopupViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (IOvertimeReasonsPopupViewModel)vm;
    }
}
