/*
 * Declares the allowance actions popup's routes: back with the grouped duty and an allowance flag,
 * or on to editing an allowance.
 */
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.EditAndDeleteAllowance
{
    public interface ITimesheetsAllowancePopupNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateBack(DutyModel groupedDutyModel, bool isAllowance);
        Task NavigateToEditPage(AllowanceModel allowance);
    }
}
