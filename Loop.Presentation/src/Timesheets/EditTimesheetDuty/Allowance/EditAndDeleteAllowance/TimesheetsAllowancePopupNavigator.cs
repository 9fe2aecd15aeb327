/*
 * Closes the allowance action popup in one of two ways, and both go back to the previous page. The
 * delete path returns the grouped duty with an allowance flag. The edit path returns the allowance
 * to be edited. The page underneath tells the two apart by the parameter keys it finds.
 */
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.EditAndDeleteAllowance
{
    public class TimesheetsAllowancePopupNavigator : BasePopupNavigator, ITimesheetsAllowancePopupNavigator
    {
        private ITimesheetsAllowancePopupViewModel _viewModel;

        public TimesheetsAllowancePopupNavigator(
            IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        protected override void Setup(IViewModel vm) => _viewModel = (ITimesheetsAllowancePopupViewModel)vm;

        /// <summary>
        /// Sends back the duty model with isAllowance, so the page underneath can tell this return
        /// came from the allowance popup.
        /// </summary>
        public async Task NavigateBack(DutyModel groupedDutyModel, bool isAllowance)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters()
                    {
                        { NavigationParameterKeys.GroupedDutyModel, groupedDutyModel },
                        { NavigationParameterKeys.IsAllowance, isAllowance }

                    });
        }

        /// <summary>
        /// This also goes back, not forward: the allowance reaches the page underneath under the
        /// EditAllowance key, and that page must act on it.
        /// </summary>
        public async Task NavigateToEditPage(AllowanceModel allowance)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters()
            {
                        { NavigationParameterKeys.EditAllowance, allowance }
            });
        }
    }
}
