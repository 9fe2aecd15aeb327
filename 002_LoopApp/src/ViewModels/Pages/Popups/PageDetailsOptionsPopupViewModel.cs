using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    /// <summary>
    /// The actions on a page: its photos for anyone; its followers and admins, settings and
    /// insights for an admin; deleting it for whoever may. Deleting asks for confirmation; once
    /// confirmed, this popup closes with the page's id for the newsfeed below to delete it.
    /// </summary>
    public class PageDetailsOptionsPopupViewModel : BasePopupViewModel
    {
        private int _pageId;
        private bool _isAdmin;
        private bool _canDeletePage;
        private IAsyncCommand _navigateToPhotosCommand;
        private IAsyncCommand _navigateToFollowersCommand;
        private IAsyncCommand _navigateToSettingsCommand;
        private IAsyncCommand _navigateToInsightsCommand;
        private IAsyncCommand _navigateToDeletePageCommand;

        public PageDetailsOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public bool IsAdmin
        {
            get => _isAdmin;
            set => SetProperty(ref _isAdmin, value);
        }

        public bool CanDeletePage
        {
            get => _canDeletePage;
            set => SetProperty(ref _canDeletePage, value);
        }

        public IAsyncCommand NavigateToPhotosCommand => _navigateToPhotosCommand ??= NavigateCommand(NavigationRoutes.ImagesCollection,
            (NavigationParameterKeys.ShowPageImages, true));

        public IAsyncCommand NavigateToFollowersCommand => _navigateToFollowersCommand ??= NavigateCommand(NavigationRoutes.PageFollowers,
            (NavigationParameterKeys.IsAdmin, true));

        public IAsyncCommand NavigateToSettingsCommand => _navigateToSettingsCommand ??= NavigateCommand(NavigationRoutes.PageSettings);

        public IAsyncCommand NavigateToInsightsCommand => _navigateToInsightsCommand ??= NavigateCommand(NavigationRoutes.Insights);

        public IAsyncCommand NavigateToDeletePageCommand => _navigateToDeletePageCommand ??= NavigateCommand(NavigationRoutes.ActionCancelConfirmationPopup,
            (NavigationParameterKeys.ActionType, ConfirmationPopupActionType.DeletePage),
            (NavigationParameterKeys.ActionTitle, LocalizationService.Translate("DeletePage")),
            (NavigationParameterKeys.ActionMessage, LocalizationService.Translate("DeletePageConfirmation")),
            (NavigationParameterKeys.ActionName, LocalizationService.Translate("Delete")));

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                // The confirmation hands back the page to delete: the newsfeed below does it.
                if (parameters.ContainsKey(NavigationParameterKeys.DeletePage))
                {
                    await CloseAsync(parameters);
                }

                return;
            }

            _pageId = parameters.GetValue<int>(NavigationParameterKeys.SelectedPageId);
            IsAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
            var isTrustPage = parameters.GetValue<bool>(NavigationParameterKeys.IsTrustPage);
            var isTrustPageAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsOrganisationPageAdmin)
                                   || parameters.GetValue<bool>(NavigationParameterKeys.IsPremiumAdmin);

            // An organisation's default page stays. Another page may be deleted by its creator, or,
            // for an organisation's page, by the organisation's page admins.
            CanDeletePage = !parameters.GetValue<bool>(NavigationParameterKeys.IsDefaultPage)
                            && (parameters.GetValue<bool>(NavigationParameterKeys.IsPageCreatedByCurrentUser) || (isTrustPage && isTrustPageAdmin));
        }

        /// <summary>
        /// Opens the route for this page (the confirmation holds it as its item); a page route
        /// closes this popup on its way.
        /// </summary>
        private IAsyncCommand NavigateCommand(string route, params (string Key, object Value)[] extras) => new AsyncCommand(async () =>
        {
            CanNavigate = false;
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.SelectedPageId, _pageId },
                { NavigationParameterKeys.Connection, _pageId }
            };
            foreach (var (key, value) in extras)
            {
                parameters.Add(key, value);
            }

            await PopupNavigationService.NavigateAsync(route, parameters);
            CanNavigate = true;
        }, () => CanNavigate).ObservesProperty(() => CanNavigate);
    }
}
