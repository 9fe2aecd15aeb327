/*
 * Lists, page by page, the users who liked a profile, group or page post, or a page post's
 * comment. A new arrival reads the id and LikesPostType and loads from the start. Later calls to
 * GetItemsAsync without refresh append the next page. NumberOfItemsToSkip follows the number of
 * likes shown. RemainingItemsThreshold is set to 1 while the server reports more to fetch and to
 * -1 once it reports none.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Newsfeed;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts.Groups;
using Loop.Core.Social.Posts.Pages;
using Loop.Core.Social.Posts.Profiles;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed
{
    /// <summary>
    /// The people who liked a post (a profile, group or page post) or a page post's comment, by
    /// LikesPostType, page by page; tapping one opens their profile.
    /// </summary>
    public class PostLikesViewModel : BaseCollectionViewModel
    {
        private readonly IProfilePostsService _profilePostsService;
        private readonly IGroupPostsService _groupPostsService;
        private readonly IPagePostsService _pagePostsService;
        /// <summary>
        /// For PagePostComment this holds a comment id, which is what the comments page passes.
        /// </summary>
        private int _postId;
        private LikesPostType _likesPostType;
        private IAsyncCommand<UserLikeModel> _selectUserCommand;

        public PostLikesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IProfilePostsService profilePostsService,
            IGroupPostsService groupPostsService,
            IPagePostsService pagePostsService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _profilePostsService = profilePostsService;
            _groupPostsService = groupPostsService;
            _pagePostsService = pagePostsService;
            Title = LocalizationService.Translate("Likes");
        }

        public ObservableRangeCollection<UserLikeModel> Likes { get; } = new ObservableRangeCollection<UserLikeModel>();

        public IAsyncCommand<UserLikeModel> SelectUserCommand => _selectUserCommand ??= new AsyncCommand<UserLikeModel>(
            user => NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters { { NavigationParameterKeys.ProfileId, user.Id } }),
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a new arrival loads, so returning from a profile keeps the list that was
            // loaded.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _postId = parameters.GetValue<int>(NavigationParameterKeys.PostId);
                _likesPostType = parameters.GetValue<LikesPostType>(NavigationParameterKeys.LikesPostType);
                await GetItemsAsync(true);
            }
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            if (refresh)
            {
                // A refresh starts again from the first like; the list is replaced further down.
                NumberOfItemsToSkip = 0;
            }

            IsBusy = true;
            var token = GetCancellationToken(nameof(GetItemsAsync));
            // Each type goes to its own service. Profile is the fallback for any other value. The
            // comment request takes no fourth argument, unlike the post requests, which pass null.
            QueryResult<ProgressivelyLoaded<UserProfileSummary>> result = _likesPostType switch
            {
                LikesPostType.Group => await _groupPostsService.GetPostLikesAsync(_postId, NumberOfItemsToSkip, NumberOfItemsToFetch, null, token),
                LikesPostType.Page => await _pagePostsService.GetPostLikesAsync(_postId, NumberOfItemsToSkip, NumberOfItemsToFetch, null, token),
                LikesPostType.PagePostComment => await _pagePostsService.GetPostCommentLikesAsync(_postId, NumberOfItemsToSkip, NumberOfItemsToFetch, token),
                _ => await _profilePostsService.GetPostLikesAsync(_postId, NumberOfItemsToSkip, NumberOfItemsToFetch, null, token)
            };

            // A failed result or a result without items leaves the list and the skip count
            // unchanged; IsEmpty is still worked out again below.
            if (result.IsSuccess && result.Data?.Items != null)
            {
                var likes = result.Data.Items.Select(x => new UserLikeModel(x)).ToList();
                if (refresh)
                {
                    Likes.ReplaceRange(likes);
                }
                else
                {
                    Likes.AddRange(likes);
                }

                // The next request skips what is already shown. For example, after two pages of
                // 20, it skips 40.
                NumberOfItemsToSkip = Likes.Count;
                // A threshold of -1 is set once the server reports nothing more to fetch.
                RemainingItemsThreshold = result.Data.CanFetchMore ? 1 : -1;
            }

            IsEmpty = !Likes.Any();
            IsBusy = false;
        }
    }
}
