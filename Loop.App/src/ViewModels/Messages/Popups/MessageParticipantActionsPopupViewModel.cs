/*
 * Reads a title, a profile id and whether the admins tab is open from its opener, and picks the
 * remove row's text and icon from that tab flag. Viewing the profile opens the user profile screen
 * over the sheet with the stored id. Removing closes the sheet with Remove set to true and nothing
 * else, so the opener has to know which participant it asked about.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// A thread admin's options for one participant: open their profile, or remove them (from the
    /// thread, or from the admins when the admins tab is shown). Removing goes back to the
    /// participants screen as Remove, which asks before doing it.
    /// </summary>
    public class MessageParticipantActionsPopupViewModel : BasePopupViewModel
    {
        private string _title;
        private string _removeMessage;
        private string _removeIcon;
        /// <summary>
        /// Kept from OnNavigatedTo for ViewProfileAsync, which passes it on as ProfileId.
        /// </summary>
        private int _profileId;
        private IAsyncCommand _viewProfileCommand;
        private IAsyncCommand _removeCommand;

        public MessageParticipantActionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string RemoveMessage
        {
            get => _removeMessage;
            set => SetProperty(ref _removeMessage, value);
        }

        public string RemoveIcon
        {
            get => _removeIcon;
            set => SetProperty(ref _removeIcon, value);
        }

        public IAsyncCommand ViewProfileCommand => _viewProfileCommand ??= new AsyncCommand(ViewProfileAsync, () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public IAsyncCommand RemoveCommand => _removeCommand ??= new AsyncCommand(
            () => CloseAsync(new NavigationParameters { { NavigationParameterKeys.Remove, true } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            Title = parameters.GetValue<string>(NavigationParameterKeys.Title);
            _profileId = parameters.GetValue<int>(NavigationParameterKeys.ProfileId);
            var isAdminsTab = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
            // The same flag picks both the translation key and the icon, so the text and the icon
            // always describe the same kind of removal.
            RemoveMessage = LocalizationService.Translate(isAdminsTab ? "RemoveAsAdmin" : "RemoveFromChat");
            RemoveIcon = isAdminsTab ? "\uE15D" : "\uE872";
        }

        private async Task ViewProfileAsync()
        {
            // Disables both commands while the profile opens; finally turns them back on even when
            // navigation fails.
            CanNavigate = false;
            try
            {
                await PopupNavigationService.NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters
                {
                    { NavigationParameterKeys.ProfileId, _profileId }
                });
            }
            finally
            {
                CanNavigate = true;
            }
        }
    }
}
