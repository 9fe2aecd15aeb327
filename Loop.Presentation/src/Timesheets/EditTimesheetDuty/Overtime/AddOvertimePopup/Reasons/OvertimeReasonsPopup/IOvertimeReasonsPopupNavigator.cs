/*
 * Declares how the overtime reasons popup closes, returning the selected overtime reason to the
 * previous page.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Reasons.OvertimeReasonsPopup
{
    public interface IOvertimeReasonsPopupNavigator : IBasePopupNavigator, IBaseNavigator, IDestructible
    {
         Task NavigateBack(OvertimeReason reason);
    }
}
