/*
 * Keeps the post passed in on navigation and, on confirm, takes the page id from it directly or
 * from the page post a suggestion wraps. It then asks the pages service to ignore that page. A
 * post without a page id closes the popup with no parameters, so nothing reloads.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed.Popups
{
    /// <summary>
    /// Asks before the page of a suggested post is ignored, then stops its suggestions and sends
    /// NeedsRefresh back, so the timeline reloads without it. A failure shows the error popup.
    /// </summary>
    public class PostIgnorePageConfirmPopupViewModel : BasePopupViewModel
    {
        private readonly IPagesService _pagesService;
        /// <summary>
        /// Set in OnNavigatedTo and read in ConfirmAsync, so confirming works only after navigation
        /// has delivered the post.
        /// </summary>
        private IFeedPost _post;

        public PostIgnorePageConfirmPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            IPagesService pagesService)
            : base(popupNavigationService, localizationService)
        {
            _pagesService = pagesService;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            _post = parameters.GetValue<IFeedPost>(NavigationParameterKeys.FeedPost);
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            var pageId = PageIdOf(_post);
            if (pageId == null)
            {
                await CloseAsync(null);
                return;
            }

            // Both flags block other taps while the request runs and are reset before the result
            // is shown, so the popup stays usable after an error.
            CanNavigate = false;
            IsBusy = true;
            var result = await _pagesService.IgnorePageSuggestionsAsync(pageId.Value);
            IsBusy = false;
            CanNavigate = true;

            if (result.IsSuccess)
            {
                await CloseAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
            }
            else
            {
                // On failure the popup is not closed, so it is still there under the error popup.
                await PopupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result.Errors }
                });
            }
        }

        /// <summary>
        /// Unwraps like FeedPostContent but null-safe at each step, e.g. a suggestion with no
        /// wrapped post or no page gives null.
        /// </summary>
        private static int? PageIdOf(IFeedPost post) => post switch
        {
            UserPagePostDto pagePost => pagePost.UserPage?.PageId,
            PageLikedByFriendsPostDto likedPage => likedPage.Post?.UserPage?.PageId,
            FriendCommentedPagePostDto commentedPage => commentedPage.Post?.UserPage?.PageId,
            FriendLikedPagePostDto likedPagePost => likedPagePost.Post?.UserPage?.PageId,
            _ => null
        };
    }
}
