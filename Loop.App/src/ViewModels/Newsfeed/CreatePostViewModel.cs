/*
 * Gathers a post's text, pictures and link preview on one screen and sends them through one of
 * four service calls, chosen in AcceptAsync by whether a post is being edited and by the timeline
 * type. On first arrival, OnNavigatedTo reads the timeline and edit parameters. On a back
 * navigation it instead merges pictures picked in the gallery or asks the camera for one, always
 * capped at MaximumCountOfPhotos. Every change of Text re-scans it for the first http or https
 * link and fetches that link's preview in the background, and _previewedUrl lets a stale answer be
 * dropped. Each service outcome is folded into a plain CommandResult, so one error path serves all
 * cases.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Events;
using Loop.Core.Premium.Models;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Social.Media;
using Loop.Core.Social.Pages;
using Loop.Core.Social.Pages.PageTimeline;
using Loop.Core.Social.Posts;
using Loop.Core.Social.Posts.Profiles;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed
{
    /// <summary>
    /// Writes a post on a timeline (the newsfeed or a profile, a page or a group, by TimelineType),
    /// with pictures and the preview of the first link in its text, or edits a page post's text
    /// (PostId and PostBody given). A post needs text or a picture. The new post goes to the
    /// newsfeed (PostCreatedEvent) and the screen below is told to reload.
    /// </summary>
    public class CreatePostViewModel : BaseViewModel
    {
        /// <summary>
        /// Cap on pictures per post, and each place that adds pictures gets only the room left,
        /// e.g. with 7 attached the media popup is offered 10 - 7 = 3.
        /// </summary>
        private const int MaximumCountOfPhotos = 10;
        private static readonly Regex UrlRegex = new Regex(@"https?://\S+", RegexOptions.IgnoreCase);

        private readonly IProfilePostsService _profilePostsService;
        private readonly IPagePostService _pagePostService;
        private readonly IGroupService _groupService;
        private readonly ILinkPreviewService _linkPreviewService;
        private readonly IImageModelTransformService _imageModelTransformService;
        private readonly ICameraService _cameraService;
        private readonly IBaseTimelineService _baseTimelineService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IUserContext _userContext;

        private int _timelineId;
        private TimelineType _timelineType;
        /// <summary>
        /// Set only when the screen opens with a PostId; it makes IsEditing true and sends
        /// AcceptAsync to the edit call.
        /// </summary>
        private int? _editedPostId;
        private string _text;
        private string _pageName;
        private LinkPreviewModel _linkPreview;
        /// <summary>
        /// The link last looked up, kept even when it had no valid preview, so further typing that
        /// keeps the same first link does not fetch again, and a late answer for an older link can
        /// be recognised.
        /// </summary>
        private string _previewedUrl;
        private IAsyncCommand _acceptCommand;
        private IAsyncCommand _showPhotosOptionsCommand;
        private IAsyncCommand<MediaAsset> _removeImageCommand;
        private IAsyncCommand _removeLinkPreviewCommand;

        public CreatePostViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IProfilePostsService profilePostsService,
            IPagePostService pagePostService,
            IGroupService groupService,
            ILinkPreviewService linkPreviewService,
            IImageModelTransformService imageModelTransformService,
            ICameraService cameraService,
            IBaseTimelineService baseTimelineService,
            IPopupNavigationService popupNavigationService,
            IEventAggregator eventAggregator,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _profilePostsService = profilePostsService;
            _pagePostService = pagePostService;
            _groupService = groupService;
            _linkPreviewService = linkPreviewService;
            _imageModelTransformService = imageModelTransformService;
            _cameraService = cameraService;
            _baseTimelineService = baseTimelineService;
            _popupNavigationService = popupNavigationService;
            _eventAggregator = eventAggregator;
            _userContext = userContext;
            // Names the tokens that AcceptAsync and LoadLinkPreviewAsync later ask for through
            // GetCancellationToken under the same names.
            CancellationTokenManager.AddCancellationTokens(nameof(AcceptAsync), nameof(LoadLinkPreviewAsync));
            Title = LocalizationService.Translate("CreatePost");
            CancelTitle = LocalizationService.Translate("Cancel");
            AcceptTitle = LocalizationService.Translate("Post");
        }

        public string CancelTitle { get; }

        /// <summary>
        /// Switched to the Save label when editing; the setter raises no change itself, so
        /// OnNavigatedTo raises it by hand.
        /// </summary>
        public string AcceptTitle { get; private set; }

        public string Text
        {
            get => _text;
            set
            {
                SetProperty(ref _text, value);
                // The enabled state is derived from Text, so it must be re-announced whenever Text
                // changes.
                RaisePropertyChanged(nameof(IsNextButtonEnabled));
                // Started without awaiting on every change; LoadLinkPreviewAsync returns early
                // while the first link stays the same, so ordinary typing costs only a regex
                // match.
                LoadLinkPreviewAsync().SafeFireAndForget();
            }
        }

        /// <summary>
        /// The page the post goes on, when it goes on a page.
        /// </summary>
        public string PageName
        {
            get => _pageName;
            set => SetProperty(ref _pageName, value);
        }

        /// <summary>
        /// The property is read-only, so code that adds or removes pictures raises
        /// IsNextButtonEnabled itself.
        /// </summary>
        public ObservableRangeCollection<MediaAsset> Images { get; } = new ObservableRangeCollection<MediaAsset>();

        public LinkPreviewModel LinkPreview
        {
            get => _linkPreview;
            set => SetProperty(ref _linkPreview, value);
        }

        /// <summary>
        /// An edit changes only text: ShowPhotosOptionsCommand is disabled and AcceptAsync sends no
        /// pictures or preview.
        /// </summary>
        public bool IsEditing => _editedPostId != null;

        /// <summary>
        /// A post needs text or a picture.
        /// </summary>
        public bool IsNextButtonEnabled => !string.IsNullOrWhiteSpace(Text) || Images.Any();

        /// <summary>
        /// Disabled while IsBusy, so a second tap cannot send the same post again while the first
        /// request runs.
        /// </summary>
        public IAsyncCommand AcceptCommand => _acceptCommand ??= new AsyncCommand(AcceptAsync, () => !IsBusy)
            .ObservesProperty(() => IsBusy);

        /// <summary>
        /// Opens the media popup with the room left for pictures; what was picked is read in
        /// AddPickedImagesAsync when this screen is navigated back to.
        /// </summary>
        public IAsyncCommand ShowPhotosOptionsCommand => _showPhotosOptionsCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.MediaOptionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, LocalizationService.Translate("AddPhoto") },
                { NavigationParameterKeys.MaximumCountOfPhotos, MaximumCountOfPhotos - Images.Count }
            }), () => CanNavigate && !IsEditing).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsEditing);

        public IAsyncCommand<MediaAsset> RemoveImageCommand => _removeImageCommand ??= new AsyncCommand<MediaAsset>(image =>
        {
            Images.Remove(image);
            // Removing the last picture can turn the button off when the text is empty.
            RaisePropertyChanged(nameof(IsNextButtonEnabled));
            return Task.CompletedTask;
        });

        public IAsyncCommand RemoveLinkPreviewCommand => _removeLinkPreviewCommand ??= new AsyncCommand(() =>
        {
            // _previewedUrl is not reset, so the preview stays gone until the first link in the
            // text changes.
            LinkPreview = null;
            return Task.CompletedTask;
        });

        /// <summary>
        /// On first arrival it reads the timeline, the page and, for an edit, the post; a return
        /// from another screen only merges picked pictures.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A Back arrival carries the gallery or camera choice instead of the timeline
            // parameters, so the timeline setup below is skipped.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await AddPickedImagesAsync(parameters);
                return;
            }

            _timelineId = parameters.GetValue<int>(NavigationParameterKeys.TimelineId);
            _timelineType = parameters.GetValue<TimelineType>(NavigationParameterKeys.TimelineType);
            PageName = parameters.GetValue<PageSummary>(NavigationParameterKeys.Page)?.PageName;
            if (parameters.TryGetValue(NavigationParameterKeys.PostId, out int postId))
            {
                _editedPostId = postId;
                // Only page posts are edited here: the type is forced to Page, whatever
                // TimelineType said.
                _timelineType = TimelineType.Page;
                Title = LocalizationService.Translate("EditPost");
                AcceptTitle = LocalizationService.Translate("Save");
                RaisePropertyChanged(nameof(AcceptTitle));
                RaisePropertyChanged(nameof(IsEditing));
                // Set through the property, so the existing text also starts a link-preview
                // lookup.
                Text = parameters.GetValue<string>(NavigationParameterKeys.PostBody);
            }

            if (parameters.TryGetValue(NavigationParameterKeys.GalleryRoute, out string galleryRoute))
            {
                // A GalleryRoute opens the picker straight away with the full allowance.
                await NavigateAsync(galleryRoute, new NavigationParameters { { NavigationParameterKeys.MaximumCountOfPhotos, MaximumCountOfPhotos } });
            }
        }

        private async Task AddPickedImagesAsync(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.PhotosGallery, out List<MediaAsset> images) && images != null)
            {
                // Keeps only as many as still fit, e.g. 4 attached and 8 picked keeps the first 6.
                Images.AddRange(images.Take(MaximumCountOfPhotos - Images.Count));
            }

            if (parameters.TryGetValue(NavigationParameterKeys.CapturePhoto, out bool capture) && capture)
            {
                var photo = await _cameraService.CapturePhotoAsync();
                // Checked again because the gallery step above may already have filled all 10
                // places; an unsuccessful capture adds nothing.
                if (photo.IsSuccess && Images.Count < MaximumCountOfPhotos)
                {
                    Images.Add(photo.MediaAsset);
                }
            }

            RaisePropertyChanged(nameof(IsNextButtonEnabled));
        }

        private async Task LoadLinkPreviewAsync()
        {
            // Without a match Value is an empty string, so text without a link gives an empty url
            // and null text is treated as empty.
            var url = UrlRegex.Match(Text ?? string.Empty).Value;
            // The same first link as last time, including no link at all, means there is nothing
            // to do.
            if (url == _previewedUrl)
            {
                return;
            }

            _previewedUrl = url;
            // Cleared before the lookup, so a preview of the old link never stays shown beside new
            // text.
            LinkPreview = null;
            // An invalid or empty url stops here, after the preview was already cleared.
            if (!_linkPreviewService.HasValidUrl(url))
            {
                return;
            }

            var result = await _linkPreviewService.GetLinkPreview(url, GetCancellationToken(nameof(LoadLinkPreviewAsync)));
            // The url check drops an answer that arrives after the text has moved on to another
            // link, since the Text setter does not await earlier lookups.
            if (result.IsSuccess && result.Data?.IsValid == true && url == _previewedUrl)
            {
                LinkPreview = result.Data;
            }
        }

        private async Task AcceptAsync()
        {
            // Checked again here because the command's own gate looks only at IsBusy.
            if (!IsNextButtonEnabled)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ValidationErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, LocalizationService.Translate("CreatePost") },
                    { NavigationParameterKeys.Message, LocalizationService.Translate("PostIsEmpty") }
                });
                return;
            }

            IsBusy = true;
            var token = GetCancellationToken(nameof(AcceptAsync));
            // Trimmed text is sent; whitespace-only text gets this far only when pictures exist,
            // and then gives an empty body.
            var text = Text?.Trim() ?? string.Empty;
            // A preview removed by the user sends no link, and DisplayPreview follows whether a
            // link is sent.
            var previewUrl = LinkPreview?.Url;
            CommandResult result;
            IFeedPost created = null;

            if (_editedPostId != null)
            {
                // The edit sends only the text and returns no post, so created stays null and no
                // PostCreatedEvent follows.
                result = await _pagePostService.EditPostAsync(_editedPostId.Value, text, token);
            }
            else if (_timelineType == TimelineType.Page || _timelineType == TimelineType.Group)
            {
                var post = new CreatePost
                {
                    TimelineId = _timelineId,
                    Text = text,
                    DisplayPreview = previewUrl != null,
                    PreviewUrl = previewUrl
                };
                // Page and group calls take pictures in different shapes: PostImages for pages,
                // AttachedImages for groups.
                if (_timelineType == TimelineType.Page)
                {
                    // All pictures are converted at once; Task.WhenAll returns the results in the
                    // order of Images.
                    post.PostImages = (await Task.WhenAll(Images.Select(_imageModelTransformService.GeneratePostImage))).ToList();
                }
                else
                {
                    post.AttachedImages = (await Task.WhenAll(Images.Select(_imageModelTransformService.GenerateAttachedImage))).ToList();
                }

                var posted = _timelineType == TimelineType.Page
                    ? await _pagePostService.PublishPostAsync(post, token)
                    : await _groupService.MakeGroupPostAsync(post, token);
                created = posted.Data;
                result = ToCommandResult(posted);
            }
            else
            {
                var images = (await Task.WhenAll(Images.Select(_imageModelTransformService.GenerateAttachedImage))).ToList();
                // TimelineOwnerID is the viewer's own id for the newsfeed or when no timeline id
                // came in (0), otherwise the profile's id, e.g. Main with id 42 still posts on the
                // viewer's timeline.
                var posted = await _profilePostsService.MakePostAsync(new ApiPostUpdate
                {
                    Content = text,
                    TimelineOwnerID = _timelineType == TimelineType.Main || _timelineId == 0 ? _userContext.Id : _timelineId,
                    AttachedImages = images,
                    DisplayUrl = previewUrl,
                    DisplayPreview = previewUrl != null
                }, images, token);
                created = posted.Data;
                result = ToCommandResult(posted);
            }

            // Reset before the outcome is shown, so the button works again after an error.
            IsBusy = false;

            if (!result.IsSuccess)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result.Errors }
                });
                return;
            }

            // Only newsfeed and profile posts are pushed to the newsfeed; page and group posts,
            // and edits, rely on the reload below.
            if (created != null && (_timelineType == TimelineType.Main || _timelineType == TimelineType.UserProfile))
            {
                _eventAggregator.GetEvent<PostCreatedEvent>().Publish(_baseTimelineService.CreatePostModel(created));
            }

            // Both flags go back, so the screen below reloads whether it is the newsfeed or
            // another timeline.
            await NavigateBackAsync(new NavigationParameters
            {
                { NavigationParameterKeys.RefreshNewsfeed, true },
                { NavigationParameterKeys.NeedsRefresh, true }
            });
        }

        /// <summary>
        /// Keeps only the success flag and the errors, so every branch ends in one result type;
        /// null errors become an empty list.
        /// </summary>
        private static CommandResult ToCommandResult(CommandResult<IFeedPost> posted)
        {
            var result = new CommandResult { IsSuccess = posted.IsSuccess };
            if (!posted.IsSuccess)
            {
                result.AddErrorMessages(posted.Errors ?? Enumerable.Empty<string>());
            }

            return result;
        }
    }
}
