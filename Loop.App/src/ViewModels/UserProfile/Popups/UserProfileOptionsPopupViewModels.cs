using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Connections.Popups;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.UserProfile.Popups
{
    /// <summary>
    /// The actions on the profile of one of the user's connections.
    /// </summary>
    public class ConnectionAdditionalOptionsPopupViewModel : ConnectionOptionsPopupViewModel
    {
        public ConnectionAdditionalOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }

    /// <summary>
    /// The actions on the profile of someone the user is not connected to: block, report, and for a
    /// moderator, view the profile as moderator.
    /// </summary>
    public class NotConnectedAdditionalOptionsPopupViewModel : ConnectionOptionsPopupViewModel
    {
        public NotConnectedAdditionalOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public bool ShowModeratorOption => IsModerator;

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            RaisePropertyChanged(nameof(ShowModeratorOption));
        }
    }

    /// <summary>
    /// Blocks the person whose profile is shown, or unblocks them when they are blocked
    /// (BlockPerson): unblocking closes the popup with UnblockPerson for the profile to carry out.
    /// </summary>
    public class UserProfileBlockProfilePopupViewModel : ConnectionOptionsPopupViewModel
    {
        private bool _isBlocked;
        private IAsyncCommand _blockConnectionCommand;

        public UserProfileBlockProfilePopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public bool IsBlocked
        {
            get => _isBlocked;
            set => SetProperty(ref _isBlocked, value);
        }

        public override IAsyncCommand BlockConnectionCommand => IsBlocked
            ? _blockConnectionCommand ??= new AsyncCommand(
                () => CloseAsync(new NavigationParameters { { NavigationParameterKeys.UnblockPerson, Connection } }), () => CanNavigate)
                .ObservesProperty(() => CanNavigate)
            : base.BlockConnectionCommand;

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            IsBlocked = parameters.GetValue<bool>(NavigationParameterKeys.BlockPerson);
            RaisePropertyChanged(nameof(BlockConnectionCommand));
        }
    }

    /// <summary>
    /// Asks whether to leave a screen whose changes are not saved; confirming closes it with
    /// Confirmed.
    /// </summary>
    public class UserProfileConfirmPopupViewModel : Loop.App.Mvvm.BasePopupViewModel
    {
        public UserProfileConfirmPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
        }
    }

    /// <summary>
    /// One photo of a profile, shown large (Image).
    /// </summary>
    public class UserProfilePhotoPopupViewModel : Loop.App.Mvvm.BasePopupViewModel
    {
        private string _photoUrl;

        public UserProfilePhotoPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string PhotoURL
        {
            get => _photoUrl;
            set => SetProperty(ref _photoUrl, value);
        }

        public IAsyncCommand CloseCommand => CancelCommand;

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            PhotoURL = parameters.GetValue<string>(NavigationParameterKeys.Image);
        }
    }
}
