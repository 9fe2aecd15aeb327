using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls.Popups
{
    /// <summary>
    /// The options an admin screen offers on one person: the action closes the popup with the
    /// action's key and the person, for the screen below to send; the person's profile may be
    /// viewed.
    /// </summary>
    public abstract class UserOptionsPopupViewModel : BasePopupViewModel
    {
        private UserProfileSummary _user;
        private IAsyncCommand _actionCommand;
        private IAsyncCommand _viewProfileCommand;

        protected UserOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string DisplayName => _user?.Name;

        public IAsyncCommand ViewProfileCommand => _viewProfileCommand ??= new AsyncCommand(
            ViewProfileAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// The key under which the person is handed back.
        /// </summary>
        protected abstract string ActionKey { get; }

        protected IAsyncCommand ActionCommand => _actionCommand ??= new AsyncCommand(
            () => CloseAsync(new NavigationParameters { { ActionKey, _user } }), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            _user = parameters.GetValue<UserProfileSummary>(NavigationParameterKeys.UserProfile);
            RaisePropertyChanged(nameof(DisplayName));
        }

        private async Task ViewProfileAsync()
        {
            // A page route closes this popup on its way.
            CanNavigate = false;
            await PopupNavigationService.NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters
            {
                { NavigationParameterKeys.UserProfileId, _user?.Id ?? 0 }
            });
            CanNavigate = true;
        }
    }
}
