/*
 * Declares navigation from the swap requests list to sent or received request details, or to the
 * swaps calendar for a date.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.SwapRequests
{
    public interface ISwapRequestsNavigator : IBaseNavigator, IDestructible
    {
       /// <summary>
       /// Both detail routes carry the customer, basket id, status name and currently selected tab.
       /// </summary>
       Task NavigateToSentSwapRequestDetailsPage(Customer customer, int swapBasketId, string basketStatusName, SwapRequestsTab selectedSwapRequestsTab);
       Task NavigateToReceivedSwapRequestDetailsPage(Customer customer, int swapBasketId, string basketStatusName , SwapRequestsTab selectedSwapRequestsTab);
       Task NavigateToSwapsCalendarPage(System.DateTime selectedDate);
    }
}
