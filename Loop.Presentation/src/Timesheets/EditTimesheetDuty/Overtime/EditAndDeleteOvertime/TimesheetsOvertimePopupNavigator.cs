using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.EditAndDeleteOvertime
{
    /// <summary>
    /// Closes the overtime actions popup: after a delete with the duty and the overtime flag, after
    /// an edit with the entry to edit, which the edit duty screen reads under EditOvertime.
    /// </summary>
    public class TimesheetsOvertimePopupNavigator : BasePopupNavigator, ITimesheetsOvertimePopupNavigator
    {
        private ITimesheetsOvertimePopupViewModel _viewModel;

        public TimesheetsOvertimePopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        protected override void Setup(IViewModel vm) => _viewModel = (ITimesheetsOvertimePopupViewModel)vm;

        public async Task NavigateBack(DutyModel groupedDutyModel, bool isOvertime)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters
            {
                { NavigationParameterKeys.GroupedDutyModel, groupedDutyModel },
                { NavigationParameterKeys.IsOvertime, isOvertime }
            });
        }

        public async Task NavigateToEditPage(OvertimeModel overtimeModel)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.EditOvertime, overtimeModel } });
        }
    }
}
