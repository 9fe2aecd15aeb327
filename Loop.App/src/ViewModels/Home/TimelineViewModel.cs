/*
 * Runs the home feed page. The first visit that is not a back navigation marks the page as loaded,
 * then LoadAsync fetches profile info and the selected customer. The customer's features feed the
 * Can* flags, then the timeline loads, and upcoming duties load last when the roster may be
 * viewed. Back navigations only handle a returned post-options result and may refresh. Polls take
 * two steps: PollSwitchVoteCommand marks one answer as selected, then PollVoteCommand sends that
 * answer. Search filters the loaded posts locally without calling any service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.App.ViewModels.Newsfeed;
using Loop.Core.Abstractions;
using Loop.Core.Application.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Features;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Services;
using Loop.Core.Social.MainMenu;
using Loop.Core.Social.Premium.Dto.Surveys;
using Loop.Core.Social.Premium.Models;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;

namespace Loop.App.ViewModels.Home
{
    /// <summary>
    /// The home tab: the newsfeed with the user's upcoming duties above it (when the organisation's
    /// features allow the roster), polls to vote in, search, and clocking in or out where time
    /// clocks are on. It loads on its first visit; later visits keep what is loaded.
    /// </summary>
    public class TimelineViewModel : BaseTimelineViewModel
    {
        /// <summary>
        /// Shown through State only while LoadRosterItemsAsync runs; State goes back to null when
        /// it ends.
        /// </summary>
        private const string LoadingState = "Loading";

        private readonly ICustomerService _customerService;
        private readonly IPersonalRosterService _personalRosterService;
        private readonly ISurveysService _surveysService;
        /// <summary>
        /// Stays null until LoadAsync reads the selected customer, so every flag built on it is
        /// false before then.
        /// </summary>
        private AppFeatures _features;
        private Customer _customer;
        /// <summary>
        /// Set before the first load starts, so a later new navigation arriving during or after
        /// that load does not begin another one.
        /// </summary>
        private bool _isLoaded;
        private bool _isLoading;
        private string _state;
        private bool _rosterItemsEmpty;
        private ObservableRangeCollection<DutyModel> _rosterItems = new ObservableRangeCollection<DutyModel>();
        private IAsyncCommand _globalSearchCommand;
        private IAsyncCommand _clockInOutCommand;
        private IAsyncCommand _addNewDutyCommand;
        private IAsyncCommand<DutyModel> _showDutyCommand;
        private IAsyncCommand<TimelinePostModel> _pollVoteCommand;
        private IAsyncCommand<PollAnswerModel> _pollSwitchVoteCommand;
        private IAsyncCommand<string> _textLongPressCommand;

        public TimelineViewModel(
            INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IDebounceDispatcher debounceDispatcher,
            IBaseTimelineService baseTimelineService,
            IPermissionService permissionService,
            IAdminInfoProvider adminInfoProvider,
            IPopupNavigationService popupNavigationService,
            IBrowserService browserService,
            IImageControlService imageControlService,
            IDeviceService deviceService,
            ILinkPreviewService linkPreviewService,
            IEventAggregator eventAggregator,
            ICustomerService customerService,
            IPersonalRosterService personalRosterService,
            ISurveysService surveysService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, debounceDispatcher,
                baseTimelineService, permissionService, adminInfoProvider, popupNavigationService, browserService,
                imageControlService, deviceService, linkPreviewService, eventAggregator)
        {
            _customerService = customerService;
            _personalRosterService = personalRosterService;
            _surveysService = surveysService;
            TimelineType = TimelineType.Main;
            // Registers the named tokens that GetCancellationToken(nameof(...)) fetches later, so
            // these names must match the method names used there.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadRosterItemsAsync), nameof(PollVoteAsync));
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// "Loading" while the upcoming duties load.
        /// </summary>
        public string State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }

        public ObservableRangeCollection<DutyModel> RosterItems
        {
            get => _rosterItems;
            set => SetProperty(ref _rosterItems, value);
        }

        public bool RosterItemsEmpty
        {
            get => _rosterItemsEmpty;
            set => SetProperty(ref _rosterItemsEmpty, value);
        }

        /// <summary>
        /// IsRosteringAvailable is false while _features is null, and &amp;&amp; stops there, so
        /// _features.ViewRoster is only read once features are loaded.
        /// </summary>
        public bool CanViewRoster => IsRosteringAvailable && _features.ViewRoster?.IsEnabled == true;

        public bool CanRequestDuty => IsRosteringAvailable && _features.RequestDuty?.IsEnabled == true;

        /// <summary>
        /// The null-conditional chain makes this false until LoadAsync has set _features.
        /// </summary>
        public bool CanClockInOut => _features?.TimeclocksClockInAndOut?.IsEnabled == true;

        /// <summary>
        /// Created on first read and kept, with its can-execute check tied to CanNavigate.
        /// </summary>
        public IAsyncCommand GlobalSearchCommand => _globalSearchCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.GlobalSearch), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// CanClockInOut only changes when LoadAsync raises it after reading the customer's
        /// features.
        /// </summary>
        public IAsyncCommand ClockInOutCommand => _clockInOutCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.ClockInOut), () => CanNavigate && CanClockInOut).ObservesProperty(() => CanNavigate).ObservesProperty(() => CanClockInOut);

        public IAsyncCommand AddNewDutyCommand => _addNewDutyCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.RequestDutyOpenRosters), () => CanNavigate && CanRequestDuty).ObservesProperty(() => CanNavigate).ObservesProperty(() => CanRequestDuty);

        /// <summary>
        /// Shows the day of an upcoming duty.
        /// </summary>
        public IAsyncCommand<DutyModel> ShowDutyCommand => _showDutyCommand ??= new AsyncCommand<DutyModel>(
            duty => PopupNavigationService.NavigateAsync(NavigationRoutes.TimelineDutyPopup, new NavigationParameters
            {
                { NavigationParameterKeys.DutyModel, duty },
                { NavigationParameterKeys.Items, RosterItems.ToList() }
            }), _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Sends the answer picked in a poll.
        /// </summary>
        public IAsyncCommand<TimelinePostModel> PollVoteCommand => _pollVoteCommand ??= new AsyncCommand<TimelinePostModel>(PollVoteAsync);

        /// <summary>
        /// Picks one answer of a poll, leaving the others unpicked.
        /// </summary>
        public IAsyncCommand<PollAnswerModel> PollSwitchVoteCommand => _pollSwitchVoteCommand ??= new AsyncCommand<PollAnswerModel>(answer =>
        {
            // Looks only through the posts currently shown, so after Search filters a post out its
            // answers match no poll and nothing changes.
            var poll = TimelinePosts.Select(x => x.Poll).FirstOrDefault(x => x?.Answers?.Contains(answer) == true);
            // Once a poll is voted, its selection stays as it is.
            if (poll != null && !poll.IsVoted)
            {
                foreach (var item in poll.Answers)
                {
                    // With answers A, B and C and B tapped, B becomes selected and A and C are
                    // cleared.
                    item.IsSelected = item == answer;
                }
            }

            return Task.CompletedTask;
        });

        /// <summary>
        /// A long press on a poll's question offers to copy it.
        /// </summary>
        public IAsyncCommand<string> TextLongPressCommand => _textLongPressCommand ??= new AsyncCommand<string>(
            text => PopupNavigationService.NavigateAsync(NavigationRoutes.CopyableLabelPopup, new NavigationParameters
            {
                { NavigationParameterKeys.TextToCopy, text }
            }));

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A return from another page never runs the full load, and it refreshes only when the
            // returning page passed RefreshTimeline as true.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await HandlePostOptionsResultAsync(parameters);
                if (parameters.TryGetValue(NavigationParameterKeys.RefreshTimeline, out bool refreshTimeline) && refreshTimeline)
                {
                    await RefreshAsync();
                }

                return;
            }

            if (_isLoaded)
            {
                return;
            }

            // OnInitialized runs once, just before the first LoadAsync, because the _isLoaded
            // check above stops later calls.
            _isLoaded = true;
            OnInitialized();
            await LoadAsync();
        }

        /// <summary>
        /// Filters the loaded posts by their text.
        /// </summary>
        public void Search(string query)
        {
            // Filters the full loaded list rather than the current TimelinePosts, so a shorter
            // query can widen the results again, and an empty or whitespace query restores every
            // post.
            var posts = TimelineInfoAndPosts?.TimelinePosts ?? Enumerable.Empty<TimelinePostModel>();
            // A post with no body gives null, and null >= 0 is false, so it is left out of any
            // search. For example, the query "shift" matches a body containing "Night Shift
            // cover".
            TimelinePosts = new ObservableRangeCollection<TimelinePostModel>(string.IsNullOrWhiteSpace(query)
                ? posts
                : posts.Where(x => FeedPostContent.Body(x.PostDto)?.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        protected override async Task RefreshAsync()
        {
            // LoadRosterItemsAsync passes IsRefreshing to the roster service, so a pull to refresh
            // reaches that call with true.
            IsRefreshing = true;
            await LoadAsync();
            IsRefreshing = false;
        }

        private bool IsRosteringAvailable => _features?.BaseRosteringFeaturesAvailable() == true;

        private async Task LoadAsync()
        {
            // The order matters: features must be stored before the Can* flags are raised and
            // before CanViewRoster is checked. IsLoading turns false before duties load, so the
            // feed appears while duties are still coming in.
            IsLoading = true;
            await GetProfileInfoAsync();
            _customer = await _customerService.GetSelectedCustomerAsync();
            _features = _customer?.AppFeatures;
            RaisePropertyChanged(nameof(CanViewRoster));
            RaisePropertyChanged(nameof(CanRequestDuty));
            RaisePropertyChanged(nameof(CanClockInOut));

            await InitializeTimelineAsync();
            IsLoading = false;

            if (CanViewRoster)
            {
                await LoadRosterItemsAsync();
            }
        }

        private async Task LoadRosterItemsAsync()
        {
            State = LoadingState;
            var result = await _personalRosterService.GetTimelineDutiesAsync(IsRefreshing, _customer, false, null,
                GetCancellationToken(nameof(LoadRosterItemsAsync)));
            // On failure the previous duties stay, and RosterItemsEmpty is worked out from them.
            if (result.IsSuccess)
            {
                // A success with null data clears the list.
                RosterItems.ReplaceRange(result.Data ?? Enumerable.Empty<DutyModel>());
            }

            RosterItemsEmpty = !RosterItems.Any();
            State = null;
        }

        private async Task PollVoteAsync(TimelinePostModel post)
        {
            var poll = post?.Poll;
            // The answer picked earlier through PollSwitchVoteCommand.
            var answer = poll?.Answers?.FirstOrDefault(x => x.IsSelected);
            // With no selected answer, or a poll already voted, nothing is sent.
            if (answer == null || poll.IsVoted)
            {
                return;
            }

            // Sends the single selected answer as a single-choice reply to the poll, using the
            // poll's customer code.
            var result = await _surveysService.SendSurveyAsync(new SurveyInputDto
            {
                CustomerCode = poll.CustomerCode,
                Model = new SurveyFillDto
                {
                    Id = answer.PollId,
                    Type = (int)SurveyType.Poll,
                    Answers = new System.Collections.Generic.List<AnswerDto>
                    {
                        new AnswerDto { OptionId = answer.OptionId, Text = answer.Answer, Type = QuestionType.SingleChoice }
                    }
                }
            }, GetCancellationToken(nameof(PollVoteAsync)));

            if (result.IsSuccess)
            {
                // Only success marks the post voted; otherwise the service's errors are shown and
                // the post can still be voted.
                post.IsPollVoted = true;
            }
            else
            {
                await ShowErrorsPopupAsync(result.Errors);
            }
        }
    }
}
