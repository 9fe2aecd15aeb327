/*
 * Declares how the filter option popup closes, handing the single picked key/value option back to
 * its caller.
 */
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.Popups.FilterCandidateDuties
{
    public interface ISwapCandidateDutiesFilterOptionPopupNavigator : IBasePopupNavigator, IBaseNavigator, IDestructible
    {
        Task NavigateBack(KeyValue keyValue);
    }
}
