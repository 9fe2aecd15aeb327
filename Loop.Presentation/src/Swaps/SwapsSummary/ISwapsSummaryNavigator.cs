/*
 * Declares navigation from the swaps summary to the calendar, the requests list, a received
 * request's details, or an error popup.
 */
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.SwapsSummary
{
    public interface ISwapsSummaryNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateToSwapsCalendarPage(System.DateTime selectedDate);
        /// <summary>
        /// Passes the chosen basket along with the whole observable collection of baskets.
        /// </summary>
        Task NavigateToSwapRequestsPage(Basket selectedBasket, ObservableCollection<Basket> baskets);
        Task NavigateErrorPopupPage(IEnumerable<string> errorMessages);
        Task NavigateToReceivedSwapRequestDetailsPage(Core.Customers.Customer customer, int swapBasketId, string swapBasketStatus, SwapRequestsTab selectedSwapRequestsTab);
    }
}
