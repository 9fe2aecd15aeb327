/*
 * Declares how the overtime rates popup closes, returning the selected overtime rate to the
 * previous page.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertimePopup.Rates.OvertimeRatesPopup
{
    public interface IOvertimeRatesPopupNavigator : IBasePopupNavigator, IBaseNavigator, IDestructible
    {
        Task NavigateBack(OvertimeRate rate);
    }
}
