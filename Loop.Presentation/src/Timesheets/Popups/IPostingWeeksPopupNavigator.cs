/*
 * Declares how the posting weeks popup closes, returning the selected roster period.
 */
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.Popups
{
    public interface IPostingWeeksPopupNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateBack(RosterPeriodDto postingWeek);
    }
}
