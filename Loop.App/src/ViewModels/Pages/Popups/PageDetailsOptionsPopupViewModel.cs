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
    public class PageDetailsOptionsPopupViewModel : ActionsPopupViewModel
    {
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
            p => p.Add(NavigationParameterKeys.ShowPageImages, true));

        public IAsyncCommand NavigateToFollowersCommand => _navigateToFollowersCommand ??= NavigateCommand(NavigationRoutes.PageFollowers,
            p => p.Add(NavigationParameterKeys.IsAdmin, true));

        public IAsyncCommand NavigateToSettingsCommand => _navigateToSettingsCommand ??= NavigateCommand(NavigationRoutes.PageSettings);

        public IAsyncCommand NavigateToInsightsCommand => _navigateToInsightsCommand ??= NavigateCommand(NavigationRoutes.Insights);

        public IAsyncCommand NavigateToDeletePageCommand => _navigateToDeletePageCommand ??= ConfirmCommand(
            ConfirmationPopupActionType.DeletePage, "DeletePage", "DeletePageConfirmation", "Delete");

        protected override string IdKey => NavigationParameterKeys.SelectedPageId;

        protected override string[] AnswerKeys => new[] { NavigationParameterKeys.DeletePage };

        protected override void ReadParameters(INavigationParameters parameters)
        {
            IsAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
            var isTrustPage = parameters.GetValue<bool>(NavigationParameterKeys.IsTrustPage);
            var isTrustPageAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsOrganisationPageAdmin)
                                   || parameters.GetValue<bool>(NavigationParameterKeys.IsPremiumAdmin);

            // An organisation's default page stays. Another page may be deleted by its creator, or,
            // for an organisation's page, by the organisation's page admins.
            CanDeletePage = !parameters.GetValue<bool>(NavigationParameterKeys.IsDefaultPage)
                            && (parameters.GetValue<bool>(NavigationParameterKeys.IsPageCreatedByCurrentUser) || (isTrustPage && isTrustPageAdmin));
        }
    }
}
