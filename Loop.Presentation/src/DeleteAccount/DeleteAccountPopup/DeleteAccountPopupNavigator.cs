using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.DeleteAccount.DeleteAccountPopup
{
    /// <summary>
    /// Closes the popup and tells the page underneath whether the account may be deleted, with the
    /// reason when it may not.
    /// </summary>
    public class DeleteAccountPopupNavigator : BasePopupNavigator, IDeleteAccountPopupNavigator
    {
        private IDeleteAccountPopupViewModel _viewModel;

        public DeleteAccountPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        protected override void Setup(IViewModel vm) => _viewModel = (IDeleteAccountPopupViewModel)vm;

        public async Task NavigateBack(bool canDelete, string message)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters
            {
                { NavigationParameterKeys.CanDeleteAccount, canDelete },
                { "Message", message }
            });
        }
    }
}
