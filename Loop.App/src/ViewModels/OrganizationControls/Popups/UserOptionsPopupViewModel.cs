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
    /// The options an admin screen offers on one person. The action asks for confirmation first;
    /// once confirmed, this popup closes with the action's key and the person, for the screen below
    /// to send. The person's profile may be viewed.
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
        /// The action; the confirmation popup hands the person back under its name.
        /// </summary>
        protected abstract ConfirmationPopupActionType ActionType { get; }

        /// <summary>
        /// The resource keys of the confirmation's title and message; its button says the title.
        /// </summary>
        protected abstract string ActionTitleKey { get; }

        protected abstract string ActionMessageKey { get; }

        protected IAsyncCommand ActionCommand => _actionCommand ??= new AsyncCommand(
            ConfirmActionAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _user = parameters.GetValue<UserProfileSummary>(NavigationParameterKeys.UserProfile);
                RaisePropertyChanged(nameof(DisplayName));
            }
            else if (parameters.ContainsKey(ActionType.ToString()))
            {
                // Confirmed: the screen below gets the person under the action's key.
                await CloseAsync(parameters);
            }
        }

        private async Task ConfirmActionAsync()
        {
            CanNavigate = false;
            var title = LocalizationService.Translate(ActionTitleKey);
            await PopupNavigationService.NavigateAsync(NavigationRoutes.ActionCancelConfirmationPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Connection, _user },
                { NavigationParameterKeys.ActionType, ActionType },
                { NavigationParameterKeys.ActionTitle, title },
                { NavigationParameterKeys.ActionMessage, string.Format(LocalizationService.Translate(ActionMessageKey), DisplayName) },
                { NavigationParameterKeys.ActionName, title }
            });
            CanNavigate = true;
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
