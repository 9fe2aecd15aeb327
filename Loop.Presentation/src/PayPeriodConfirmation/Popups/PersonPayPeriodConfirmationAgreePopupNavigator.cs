/*
 * Navigation for the pay period agree popup: besides the base popup navigation, it swaps this
 * popup for the shared error popup when the agreement is refused.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// Closes the agree popup, or replaces it with the error popup when the answer is refused.
    /// </summary>
    public class PersonPayPeriodConfirmationAgreePopupNavigator : BasePopupNavigator, IPersonPayPeriodConfirmationAgreePopupNavigator
    {
        private IPersonPayPeriodConfirmationAgreePopupViewModel _viewModel;

        public PersonPayPeriodConfirmationAgreePopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if handed a view model of any other type.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (IPersonPayPeriodConfirmationAgreePopupViewModel)vm;

        public async Task NavigateToErrorPoPupPage(IEnumerable<string> errors, string title)
        {
            // Closes the agree popup first, so the error popup takes its place on the popup stack
            // instead of opening over it; on this path the page below gets no IsAgreed key back.
            await PopupNavigationService.GoBackAsync();
            await PopupNavigationService.NavigateAsync("CommonErrorPopup", new NavigationParameters
            {
                { NavigationParameterKeys.Messages, errors },
                { NavigationParameterKeys.Title, title }
            });
        }
    }
}
