/*
 * Handles navigation out of a pay period's roster page. Profile and chat go through the page
 * navigation service, keyed by a colleague's external identifier. The agree and error popups go
 * through the popup navigation service and carry the confirmation ID. The disagree screen is a
 * full page that returns with ShouldRefresh. NavigateToSuccessPopupPage goes to the pay period
 * list page, not to a popup, carrying the message, title and confirmation ID.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// From the roster of a pay period to the agree popup, the disagree page, a colleague's profile
    /// or chat, and back to the pay period list once the period is answered.
    /// </summary>
    public class PersonPayPeriodConfirmationsRosterNavigator : BaseNavigator, IPersonPayPeriodConfirmationsRosterNavigator
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private IPersonPayPeriodConfirmationsRosterViewModel _viewModel;

        public PersonPayPeriodConfirmationsRosterNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        protected override void Setup(IViewModel vm) => _viewModel = (IPersonPayPeriodConfirmationsRosterViewModel)vm;

        public async Task NavigateToProfilePage(string externalIdentifier)
        {
            // The profile page receives the external identifier under UserProfileId.
            await NavigationService.NavigateAsync("UserProfilePage", new NavigationParameters { { NavigationParameterKeys.UserProfileId, externalIdentifier } });
        }

        public async Task NavigateToChatPage(string externalIdentifier)
        {
            // The chat page receives the same external identifier, but under
            // CreateMessageThreadForRecipient.
            await NavigationService.NavigateAsync("ChatPage", new NavigationParameters { { NavigationParameterKeys.CreateMessageThreadForRecipient, externalIdentifier } });
        }

        /// <summary>
        /// The pay period list clears the pages above it when it gets ClearNavigationStack with an
        /// IsAgreed entry, so the answered period's roster and popups leave the stack.
        /// </summary>
        public async Task NavigateToSuccessPopupPage(string message, string title, string selectedPersonPayPeriodConfirmationId)
        {
            // The message goes under the literal key Message rather than a NavigationParameterKeys
            // entry. IsAgreed is sent as true even when the roster calls this after a
            // disagreement.
            await NavigationService.NavigateAsync("PayPeriodConfirmationPage", new NavigationParameters
            {
                { "Message", message },
                { NavigationParameterKeys.Title, title },
                { NavigationParameterKeys.PersonPayPeriodConfirmationID, selectedPersonPayPeriodConfirmationId },
                { NavigationParameterKeys.ClearNavigationStack, true },
                { NavigationParameterKeys.IsAgreed, true }
            });
        }

        /// <summary>
        /// The agree popup receives the customer the roster loaded on its first arrival. When the
        /// roster is returned to with IsAgreed true, it moves on to the pay period list.
        /// </summary>
        public async Task NavigateToAgreePopupPage(string personPayPeriodConfirmationID, Customer customer)
        {
            await _popupNavigationService.NavigateAsync("PersonPayPeriodConfirmationAgreePopup", new NavigationParameters
            {
                { NavigationParameterKeys.PersonPayPeriodConfirmationID, personPayPeriodConfirmationID },
                { NavigationParameterKeys.SelectedCustomer, customer }
            });
        }

        /// <summary>
        /// Unlike the disagree page's error popup, this one also carries the selected confirmation
        /// ID along with the errors and title.
        /// </summary>
        public async Task NavigateToErrorPopupPage(IEnumerable<string> errors, string title, string selectedPersonPayPeriodConfirmationId)
        {
            await _popupNavigationService.NavigateAsync("CommonErrorPopup", new NavigationParameters
            {
                { NavigationParameterKeys.Messages, errors },
                { NavigationParameterKeys.Title, title },
                { NavigationParameterKeys.PersonPayPeriodConfirmationID, selectedPersonPayPeriodConfirmationId }
            });
        }

        /// <summary>
        /// Opened as a full page rather than a popup, with only the confirmation ID. Its
        /// ShouldRefresh reply is what the roster treats as a completed disagreement.
        /// </summary>
        public async Task NavigateToDisagreePage(string personPayPeriodConfirmationID)
        {
            await NavigationService.NavigateAsync("PersonPayPeriodConfirmationDisagreeComments", new NavigationParameters
            {
                { NavigationParameterKeys.PersonPayPeriodConfirmationID, personPayPeriodConfirmationID }
            });
        }
    }
}
