/*
 * Declares the one navigation from a received swap request's details to its confirmation popup.
 */
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.ReceivedSwapRequestDetails
{
    public interface IReceivedSwapRequestDetailsNavigator : IBaseNavigator, IDestructible
    {
        /// <summary>
        /// Forwards the basket details, the basket tab, the selected request tab, the action string
        /// and a note.
        /// </summary>
        Task NavigateToSwapRequestsConfirmationPopupPage(SwapBasketDetails swapBasketDetails, SwapBasketTabType swapBasketStatus, SwapRequestsTab selectedSwapRequestTab, string swapRequestAction, string note);
    }
}
