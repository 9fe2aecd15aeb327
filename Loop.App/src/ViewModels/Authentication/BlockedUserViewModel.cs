/*
 * Backs the page shown to a blocked user: it shows the signed-in user's email, read from the user
 * context on each get, and offers one command that signs out through the logout handler.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication
{
    /// <summary>
    /// Tells a blocked user why they cannot go on; Close signs them out.
    /// </summary>
    public class BlockedUserViewModel : BaseViewModel
    {
        public BlockedUserViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IUserContext userContext,
            ILogoutHandler logoutHandler)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _userContext = userContext;
            _logoutHandler = logoutHandler;
        }

        public string Email => _userContext.Email;

        public IAsyncCommand CloseCommand => _closeCommand ??= new AsyncCommand(CloseAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        private async Task CloseAsync()
        {
            // Turning CanNavigate off disables the Close command while the logout runs, so
            // repeated taps cannot start a second logout.
            CanNavigate = false;
            try
            {
                await _logoutHandler.LogoutAsync();
            }
            finally
            {
                // Restored in finally so the command becomes usable again even if the logout
                // throws.
                CanNavigate = true;
            }
        }

        #region Fields

        private IAsyncCommand _closeCommand;
        private readonly IUserContext _userContext;
        private readonly ILogoutHandler _logoutHandler;

        #endregion
    }
}
