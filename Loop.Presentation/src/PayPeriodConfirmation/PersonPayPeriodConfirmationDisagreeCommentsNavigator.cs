/*
 * Handles navigation out of the disagree comments page. It either goes back to the previous page
 * with a ShouldRefresh flag, or opens the common error popup over the page through a separate
 * popup navigation service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// From the disagree comments page back to the roster, or to the error popup when the answer
    /// is refused.
    /// </summary>
    public class PersonPayPeriodConfirmationDisagreeCommentsNavigator : BaseNavigator, IPersonPayPeriodConfirmationDisagreeCommentsNavigator
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private IPersonPayPeriodConfirmationDisagreeCommentsViewModel _viewModel;

        public PersonPayPeriodConfirmationDisagreeCommentsNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        protected override void Setup(IViewModel vm) => _viewModel = (IPersonPayPeriodConfirmationDisagreeCommentsViewModel)vm;

        /// <summary>
        /// The popup is opened on top of the comments page, which is not removed, so the user can
        /// edit the comment and try again after dismissing it.
        /// </summary>
        public async Task NavigateToErrorPoPupPage(IEnumerable<string> errors, string title)
        {
            await _popupNavigationService.NavigateAsync("CommonErrorPopup", new NavigationParameters
            {
                { NavigationParameterKeys.Messages, errors },
                { NavigationParameterKeys.Title, title }
            });
        }

        /// <summary>
        /// The roster page takes ShouldRefresh true as a saved disagreement and moves on to the pay
        /// period list. False, which cancel sends, leaves the roster where it was.
        /// </summary>
        public async Task GoBack(bool shouldRefresh)
        {
            await NavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.ShouldRefresh, shouldRefresh } });
        }
    }
}
