/*
 * Declares where the swap request confirmation popup can go next: a command status page or an
 * error popup.
 */
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.Popups
{
    public interface ISwapRequestsConfirmationPopupNavigator : IBasePopupNavigator, IBaseNavigator, IDestructible
    {
        /// <summary>
        /// Carries the person name, the basket tab type and the action string forward.
        /// </summary>
        Task NavigateToSwapsCommandStatusPage(string personName, SwapBasketTabType basketStatusName, string swapRequestAction);
        Task NavigateErrorPopupPage(IEnumerable<string> errorMessages);
    }
}
