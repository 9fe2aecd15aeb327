/*
 * Declares how the allowance reasons popup closes, returning the selected allowance reason to the
 * previous page.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Reasons.AllowanceReasonsPopup
{
    public interface IAllowanceReasonsPopupNavigator : IBasePopupNavigator, IBaseNavigator, IDestructible
    {
        Task NavigateBack(AllowanceReason reason);
    }
}
