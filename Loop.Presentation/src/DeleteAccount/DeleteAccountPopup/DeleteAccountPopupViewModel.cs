/*
 * Runs the can-delete check from inside a popup and gives its outcome to the navigator, which
 * closes the popup with it. The constructor hands the presenter and navigator to the base view
 * model through Setup and builds two commands. Both commands are enabled only while CanNavigate is
 * true.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Application.Commands.DeleteAccount.CanDeleteAccount;
using Loop.Framework.Commands;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.DeleteAccount.DeleteAccountPopup
{
    /// <summary>
    /// Warns what deleting the account means and has the user sign in again before it goes
    /// ahead; the page underneath learns whether the sign-in succeeded.
    /// </summary>
    public class DeleteAccountPopupViewModel : BasePopupViewModel, IDeleteAccountPopupViewModel
    {
        private readonly ICanDeleteAccountCommandHandler _canDeleteAccountCommandHandler;

        public DeleteAccountPopupViewModel(ICancellationTokenManager cancellationTokenManager,
            IDeleteAccountPopupPresenter presenter,
            IDeleteAccountPopupNavigator navigator,
            ICanDeleteAccountCommandHandler canDeleteAccountCommandHandler) : base(cancellationTokenManager)
        {
            _canDeleteAccountCommandHandler = canDeleteAccountCommandHandler;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            // Both commands observe CanNavigate, so turning it off in CanDeleteAccountAsync
            // disables confirm and cancel together.
            CanDeleteAccountCommand = new AsyncCommand(CanDeleteAccountAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
            CancelCommand = new AsyncCommand(Navigator.GoBack, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IDeleteAccountPopupPresenter Presenter { get; }

        public IDeleteAccountPopupNavigator Navigator { get; }

        public IAsyncCommand CanDeleteAccountCommand { get; }

        public IAsyncCommand CancelCommand { get; }

        private async Task CanDeleteAccountAsync()
        {
            // CanNavigate is cleared before the handler runs, so a second tap cannot start another
            // check while the first is still pending.
            CanNavigate = false;
            IsBusy = true;

            var result = await _canDeleteAccountCommandHandler.HandleAsync();

            IsBusy = false;
            // The success flag and the error text go back together, so the page underneath gets
            // the reason only when the check failed. CanNavigate is restored only after the popup
            // has been closed.
            await Navigator.NavigateBack(result.IsSuccess, result.Error);
            CanNavigate = true;
        }
    }
}
