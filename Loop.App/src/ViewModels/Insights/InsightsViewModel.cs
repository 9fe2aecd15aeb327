/*
 * Shows insight statistics for one page or one group. On a new navigation, OnNavigatedTo decides
 * the kind from whether a group id was passed, reads the id, sets the title and loads. Picking a
 * time range stores it and loads again. Both paths share the single LoadAsync, which asks the page
 * or group service according to _insightType and keeps the last good model when a result is
 * unusable.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Core.Social.Pages;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Insights
{
    /// <summary>
    /// The statistics of a page (SelectedPageId) or a group (SelectedGroupId) over the time range
    /// picked, the last week at first: posts, comments, likes, interactions and followers.
    /// </summary>
    public class InsightsViewModel : BaseViewModel
    {
        private readonly IPagesService _pagesService;
        private readonly IGroupService _groupService;
        private InsightType _insightType;
        private int _id;
        /// <summary>
        /// Used until a range is picked through InsightsTimeRangeSelectedCommand.
        /// </summary>
        private InsightsTimeRange _timeRange = InsightsTimeRange.Week;
        private InsightsModel _insightsModel;
        private IAsyncCommand<InsightsTimeRange> _insightsTimeRangeSelectedCommand;

        public InsightsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPagesService pagesService,
            IGroupService groupService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _pagesService = pagesService;
            _groupService = groupService;
            CancellationTokenManager.AddCancellationToken(nameof(LoadAsync));
        }

        public InsightsModel InsightsModel
        {
            get => _insightsModel;
            set => SetProperty(ref _insightsModel, value);
        }

        /// <summary>
        /// Only the command changes the value behind this property, and no change is raised for it
        /// here.
        /// </summary>
        public InsightsTimeRange TimeRange => _timeRange;

        public IAsyncCommand<InsightsTimeRange> InsightsTimeRangeSelectedCommand => _insightsTimeRangeSelectedCommand ??= new AsyncCommand<InsightsTimeRange>(
            range =>
            {
                // Stored before loading because LoadAsync reads _timeRange to build its request.
                _timeRange = range;
                return LoadAsync();
            });

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Back navigations keep the statistics already shown.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // A group id wins when both ids are present. Without one, the kind is Page and _id is
            // read again from the page id key.
            _insightType = parameters.TryGetValue(NavigationParameterKeys.SelectedGroupId, out _id) ? InsightType.Group : InsightType.Page;
            if (_insightType == InsightType.Page)
            {
                parameters.TryGetValue(NavigationParameterKeys.SelectedPageId, out _id);
            }

            Title = LocalizationService.Translate(_insightType == InsightType.Page ? "PageInsights" : "GroupInsights");
            await LoadAsync();
        }

        private async Task LoadAsync()
        {
            IsBusy = true;
            var token = GetCancellationToken(nameof(LoadAsync));
            // The page service answers for pages and the group service for groups, both with the
            // same id, range and token.
            QueryResult<System.Collections.Generic.IEnumerable<Insight>> insights = _insightType == InsightType.Page
                ? await _pagesService.GetPageInsightsAsync(_id, _timeRange, token)
                : await _groupService.GetGroupInsightsAsync(_id, _timeRange, token);

            // The page shows five statistics, read by their position.
            if (insights.IsSuccess && insights.Data?.Count() >= 5)
            {
                // Failure, or fewer than five items (for example four), leaves the previous
                // InsightsModel in place.
                InsightsModel = new InsightsModel(insights.Data);
            }

            IsBusy = false;
        }
    }
}
