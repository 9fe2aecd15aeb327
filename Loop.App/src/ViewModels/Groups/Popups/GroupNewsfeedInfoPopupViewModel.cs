using Loop.App.Utilities;
using Loop.App.ViewModels.Pages.Popups;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups.Popups
{
    /// <summary>
    /// About a group: as about a page (its name, whether the user is its admin, its
    /// organisations), and whether it is closed.
    /// </summary>
    public class GroupNewsfeedInfoPopupViewModel : PageNewsfeedInfoPopupViewModel
    {
        private bool _isPrivate;

        public GroupNewsfeedInfoPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public bool IsPrivate
        {
            get => _isPrivate;
            set => SetProperty(ref _isPrivate, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            IsPrivate = parameters.GetValue<bool>(NavigationParameterKeys.IsPrivate);
        }
    }
}
