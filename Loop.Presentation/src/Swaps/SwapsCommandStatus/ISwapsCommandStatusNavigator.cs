/*
 * Declares the three onward routes from the swap command status page: the swaps summary, the swaps
 * week page and the more menu.
 */
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.SwapsCommandStatus
{
    public interface ISwapsCommandStatusNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateToSwapsSummaryAsync();
        Task NavigateToSwapsWeekPageAsync();
        Task NavigateToMoreMenuPageAsync();
    }
}
