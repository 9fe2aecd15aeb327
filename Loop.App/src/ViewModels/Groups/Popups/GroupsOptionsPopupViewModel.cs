/*
 * Offers a moderator the groups they moderate. The admin info arrives as a navigation parameter
 * and decides both whether the option shows and where it leads. Multi-organisation moderators pick
 * an organisation first; others go straight to their single organisation.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Common.Enums;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups.Popups
{
    /// <summary>
    /// The moderator's option on the groups screen: the groups of an organisation as its moderator
    /// sees them (the organisation picked first where they moderate several).
    /// </summary>
    public class GroupsOptionsPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// Kept from OnNavigatedTo for use by the command. It can be null if the parameter was
        /// absent.
        /// </summary>
        private IUserAdminInfo _userAdminInfo;
        private bool _isModerator;
        private IAsyncCommand _viewGroupsAsModeratorCommand;

        public GroupsOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public bool IsModerator
        {
            get => _isModerator;
            set => SetProperty(ref _isModerator, value);
        }

        public IAsyncCommand ViewGroupsAsModeratorCommand => _viewGroupsAsModeratorCommand ??= new AsyncCommand(
            ViewGroupsAsModeratorAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            _userAdminInfo = parameters.GetValue<IUserAdminInfo>(NavigationParameterKeys.UserAdminInfo);
            // Only an explicit true for CanAccessAdminPanel counts. A null admin info gives false.
            IsModerator = _userAdminInfo?.CanAccessAdminPanel == true;
        }

        private async Task ViewGroupsAsModeratorAsync()
        {
            CanNavigate = false;
            // A MultipleCustomerAdmin user goes to the single-organisation picker, which is told
            // ModeratingGroups comes next. Anyone else goes straight to ModeratingGroups with
            // their SingleCustomerId passed as TrustId.
            if (_userAdminInfo.MainMenuItemType == MainMenuItemType.MultipleCustomerAdmin)
            {
                await PopupNavigationService.NavigateAsync(NavigationRoutes.SelectSingleTrust, new NavigationParameters
                {
                    { NavigationParameterKeys.UserAdminInfo, _userAdminInfo },
                    { NavigationParameterKeys.NextPageToNavigateTo, NavigationRoutes.ModeratingGroups }
                });
            }
            else
            {
                await PopupNavigationService.NavigateAsync(NavigationRoutes.ModeratingGroups, new NavigationParameters
                {
                    { NavigationParameterKeys.TrustId, _userAdminInfo.SingleCustomerId }
                });
            }

            CanNavigate = true;
        }
    }
}
