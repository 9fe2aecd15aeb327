/*
 * Asks the user to confirm removing a page post. It keeps the post it was opened with and, on
 * confirmation, returns it to its caller together with the remove and confirmed flags.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    public class PageRemovePostConfirmationPopupViewModel : BasePopupViewModel
    {
        private IFeedPost _pagePost;
        public PageRemovePostConfirmationPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            _pagePost = parameters.GetValue<IFeedPost>(NavigationParameterKeys.FeedPost);
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            CanNavigate = false;

            // A null argument is replaced so the three Add calls below always have a collection to
            // add to; if the caller passes parameters, anything already in them goes back as well.
            if (navigationParameters == null)
            {
                navigationParameters = new NavigationParameters();
            }

            // RemovePagePost marks what was confirmed, and FeedPost hands back the post stored in
            // OnNavigatedTo, so the caller knows which post to remove.
            navigationParameters.Add(NavigationParameterKeys.RemovePagePost, true);
            navigationParameters.Add(NavigationParameterKeys.FeedPost, _pagePost);
            navigationParameters.Add(NavigationParameterKeys.Confirmed, true);

            await PopupNavigationService.GoBackAsync(navigationParameters);

            CanNavigate = true;
        }
    }
}
