/*
 * Lists the organisation's admins by searching with Admin set, and each row opens the controller
 * options popup. When that popup returns a person under the RemoveController key, RemoveAdmin is
 * called for CustomerId. AddCommand opens the add-controllers screen and passes CustomerId under
 * the Id key.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AdminPanel;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls
{
    /// <summary>
    /// The controllers (admins) of one organisation: more are added on their own screen, and one
    /// is removed through its options.
    /// </summary>
    public class ManageControllersViewModel : AdminPanelUsersViewModel
    {
        private IAsyncCommand _addCommand;

        public ManageControllersViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IAdminPanelService adminPanelService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager,
                adminPanelService, popupNavigationService)
        {
        }

        public ObservableRangeCollection<UserProfileSummary> Controllers => Users;

        public IAsyncCommand<UserProfileSummary> ShowMoreOptionsCommand => ShowOptionsCommand;

        /// <summary>
        /// CustomerId is read only on this page's New navigation, so it is zero until then; the add
        /// screen gets whatever id was stored at that point.
        /// </summary>
        public IAsyncCommand AddCommand => _addCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.AddControllers, new NavigationParameters { { NavigationParameterKeys.Id, CustomerId } }); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Built afresh on every read, so the page size that the base class sets as Take never
        /// carries over to another request.
        /// </summary>
        protected override UserSearchOptions SearchOptions => new UserSearchOptions { Admin = true };

        protected override string OptionsPopupRoute => NavigationRoutes.ControllerOptionsPopup;

        /// <summary>
        /// The base class acts only when a non-null person comes back under this key on a later
        /// navigation.
        /// </summary>
        protected override string ActionKey => NavigationParameterKeys.RemoveController;

        /// <summary>
        /// A successful response removes the person from Controllers and recounts the skip offset;
        /// a failed one shows the service's errors and leaves the list as it is.
        /// </summary>
        protected override Task<CommandResult<CommandResponse>> SendActionAsync(int userId, CancellationToken cancellationToken) =>
            AdminPanelService.RemoveAdmin(CustomerId, userId, cancellationToken);
    }
}
