/*
 * Routes out of the confirmation roster page: to a person's profile or chat by external
 * identifier, to success or error popups with the confirmation id, to the agree popup with the
 * customer, or to disagree.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    public interface IPersonPayPeriodConfirmationsRosterNavigator : IBaseNavigator
    {
        Task NavigateToProfilePage(string externalIdentifier);
        Task NavigateToChatPage(string externalIdentifier);
        Task NavigateToSuccessPopupPage(string message, string title, string selectedPersonPayPeriodConfirmationId);
        Task NavigateToAgreePopupPage(string personPayPeriodConfirmationID, Customer customer);
        Task NavigateToErrorPopupPage(IEnumerable<string> errors, string title, string selectedPersonPayPeriodConfirmationId);
        Task NavigateToDisagreePage(string personPayPeriodConfirmationID);
    }
}
