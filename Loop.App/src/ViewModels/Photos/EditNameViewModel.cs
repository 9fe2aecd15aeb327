/*
 * Edits one name and sends the trimmed result back as EditName. Name starts as the original value
 * passed in. Saving is enabled only when Name is not blank and differs from that original. Leaving
 * through the back button or NavigateBackAsync while Name differs opens ChangesConfirmPopup
 * instead of leaving. A return from it with Confirmed set to true leaves through the base
 * navigation, which skips that check.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Photos
{
    /// <summary>
    /// Edits one name for the screen below (such as a group's name), which gets it back as
    /// EditName on save. An empty name can't be saved; leaving with changes asks first.
    /// </summary>
    public class EditNameViewModel : BaseViewModel, IBackButtonAware
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private string _name;
        /// <summary>
        /// The value Name started with; both the save rule and the unsaved-change check compare
        /// against it.
        /// </summary>
        private string _originalName;
        private string _itemName;
        private IAsyncCommand _saveCommand;

        public EditNameViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
        }

        public bool NeedsUserConfirmationToNavigateBack { get; set; }

        public string Name
        {
            get => _name;
            set
            {
                SetProperty(ref _name, value);
                // IsSaveEnabled is computed from Name, so the binding must be told it changed too.
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
        }

        public string ItemName
        {
            get => _itemName;
            set => SetProperty(ref _itemName, value);
        }

        /// <summary>
        /// With the original "Team": "Team" gives false, "   " gives false, and "Team A" gives
        /// true.
        /// </summary>
        public bool IsSaveEnabled => !string.IsNullOrWhiteSpace(Name) && Name != _originalName;

        public IAsyncCommand SaveCommand => _saveCommand ??= new AsyncCommand(SaveAsync, () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a first visit loads the values; a return from the popup must not reset Name.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                Title = parameters.GetValue<string>(NavigationParameterKeys.SectionName);
                ItemName = parameters.GetValue<string>(NavigationParameterKeys.ItemName);
                _originalName = parameters.GetValue<string>(NavigationParameterKeys.EditName);
                Name = _originalName;
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.Confirmed, out bool confirmed) && confirmed)
            {
                // Calls the base directly because this class's own NavigateBackAsync would open
                // the popup again, since Name still differs.
                base.NavigateBackAsync().SafeFireAndForget();
            }
        }

        /// <summary>
        /// Sends the hardware back button through the same unsaved-change check.
        /// </summary>
        public async Task<bool> OnBackButtonPress()
        {
            await NavigateBackAsync();
            return true;
        }

        /// <summary>
        /// With an unsaved change, asks before leaving.
        /// </summary>
        public override async Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            // Compares the untrimmed text, so a change in spacing alone also asks before leaving.
            if (Name != _originalName)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ChangesConfirmPopup);
                return;
            }

            await base.NavigateBackAsync(parameters);
        }

        private async Task SaveAsync()
        {
            // The command itself checks only CanNavigate, so the save rule is enforced here.
            if (!IsSaveEnabled)
            {
                return;
            }

            // Goes through the base navigation, because Name differs from the original here and
            // the override would open the popup instead.
            await base.NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.EditName, Name.Trim() } });
        }
    }
}
