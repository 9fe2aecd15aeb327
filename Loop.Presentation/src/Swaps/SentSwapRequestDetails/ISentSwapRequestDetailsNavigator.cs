/*
 * Declares navigation out of a sent swap request's details: to a confirmation popup, a command
 * status page, or an error popup listing messages.
 */
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.SentSwapRequestDetails
{
    public interface ISentSwapRequestDetailsNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateToSwapRequestsConfirmationPopupPage(SwapBasketDetails swapBasketDetails, SwapBasketTabType basketStatus, string swapRequestAction, string swapNote);
        /// <summary>
        /// The flag tells the status page whether the user is the swap candidate.
        /// </summary>
        Task NavigateToSwapsCommandStatusPage(bool isSwapCandidate);
        Task NavigateErrorPopupPage(IEnumerable<string> errorMessages);
    }
}
