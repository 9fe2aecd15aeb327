/*
 * Declares the overtime actions popup's routes: back with the grouped duty and an overtime flag,
 * or on to editing an overtime.
 */
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.EditAndDeleteOvertime
{
    public interface ITimesheetsOvertimePopupNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateBack(DutyModel groupedDutyModel, bool isOvertime);
        Task NavigateToEditPage(OvertimeModel overtimeModel);
    }
}
