/*
 * Offers page options and, for a user who may moderate, a way into the moderating pages list.
 * OnNavigatedTo stores the user's admin info and shows the moderator option when that info allows
 * admin panel access. ViewPagesAsModeratorAsync then either asks the user to pick one trust first
 * or goes straight to that user's single trust.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    public class PagesOptionsPopupViewModel : BasePopupViewModel
    {
        private IUserAdminInfo _userAdminInfo;
        private bool _isModerator;
        private IAsyncCommand _viewPagesAsModeratorCommand;

        public PagesOptionsPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService) :
            base(popupNavigationService, localizationService)
        {
        }

        public bool IsModerator { get => _isModerator; set => SetProperty(ref _isModerator, value); }
        public IAsyncCommand ViewPagesAsModeratorCommand => _viewPagesAsModeratorCommand ??= new AsyncCommand(async () =>
            await ViewPagesAsModeratorAsync(),
            () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // When no UserAdminInfo is passed, _userAdminInfo stays null and IsModerator keeps its
            // default of false.
            if (parameters.TryGetValue(NavigationParameterKeys.UserAdminInfo, out IUserAdminInfo userAdminInfo))
            {
                _userAdminInfo = userAdminInfo;
                IsModerator = _userAdminInfo.CanAccessAdminPanel;
            }
        }

        private async Task ViewPagesAsModeratorAsync()
        {
            CanNavigate = false;

            // A user who administers several customers has to choose a trust first: the selection
            // screen receives the admin info and the route to open afterwards, ModeratingPages.
            if (_userAdminInfo.MainMenuItemType.Equals(Loop.Core.Common.Enums.MainMenuItemType.MultipleCustomerAdmin))
            {
                var navigationParameters = new NavigationParameters()
                {
                    { NavigationParameterKeys.UserAdminInfo, _userAdminInfo },
                    { NavigationParameterKeys.NextPageToNavigateTo, NavigationRoutes.ModeratingPages }
                };
                await PopupNavigationService.NavigateAsync(NavigationRoutes.SelectSingleTrust, navigationParameters);
            }
            else
            {
                // For any other menu type the user is taken straight to ModeratingPages, with
                // SingleCustomerId passed as the trust id.
                var parameters = new NavigationParameters()
                {
                    { NavigationParameterKeys.TrustId, _userAdminInfo.SingleCustomerId }
                };
                await PopupNavigationService.NavigateAsync(NavigationRoutes.ModeratingPages, parameters);
            }

            CanNavigate = true;
        }
    }
}
