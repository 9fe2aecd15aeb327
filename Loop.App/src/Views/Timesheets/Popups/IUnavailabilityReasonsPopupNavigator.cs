/*
 * Combines the base navigator and destructible contracts with a back navigation that passes an
 * UnavailabilityReason back to the caller.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.App.Views.Timesheets.Popups
{
    public interface IUnavailabilityReasonsPopupNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateBack(UnavailabilityReason unavailabilityReason);
    }
}
