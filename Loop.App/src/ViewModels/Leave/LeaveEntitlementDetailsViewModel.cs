/*
 * Shows one leave entitlement with its chart, its details and the episodes of leave taken against
 * it, and acts on what comes back from its popups. On forward navigation OnNavigatedTo loads
 * everything through LoadAsync. On back navigation it either removes an episode confirmed in the
 * removal popup or reloads. Episodes load their own details lazily when expanded, through
 * ExpandAsync. The selected customer is fetched once into _customer and reused by the service
 * calls that need it. LoadAsync and ExpandAsync each draw a cancellation token registered under
 * their own name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave
{
    /// <summary>
    /// An entitlement (LeaveEntitlement): what it holds and what is used, its details, and its
    /// episodes. An episode opens with its details; a requested one can be taken back (after
    /// asking), and its warnings shown. Leave is requested from here against this entitlement.
    /// </summary>
    public class LeaveEntitlementDetailsViewModel : BaseViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly ILeaveService _leaveService;
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Fetched on first use by whichever of LoadAsync, ExpandAsync or RemoveAsync runs first,
        /// then kept for the life of the view model.
        /// </summary>
        private Customer _customer;
        private LeaveEntitlementModel _entitlement;
        private LeaveEntitlementChartModel _chart;
        private LeaveEntitlementDetailsModel _details;
        private ObservableRangeCollection<LeaveEntitlementEpisodeModel> _episodes = new ObservableRangeCollection<LeaveEntitlementEpisodeModel>();
        private string _episodesSummary;

        public LeaveEntitlementDetailsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            ILeaveService leaveService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _leaveService = leaveService;
            _popupNavigationService = popupNavigationService;
            // Registers the tokens that GetCancellationToken later looks up by these two names, so
            // the names must match the calls below.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadAsync), nameof(ExpandAsync));
            // Only opens the confirmation popup; the removal itself happens in OnNavigatedTo when
            // the popup hands the episode back.
            RemoveEpisodeCommand = new AsyncCommand<LeaveEntitlementEpisodeModel>(episode => _popupNavigationService.NavigateAsync(NavigationRoutes.ConfirmRemoveEpisodePopup,
                new NavigationParameters { { NavigationParameterKeys.LeaveEntitlementEpisode, episode } }));
            SelectWarningsCommand = new AsyncCommand<LeaveEntitlementEpisodeModel>(episode => _popupNavigationService.NavigateAsync(NavigationRoutes.LeaveEpisodeWarningsPopup,
                new NavigationParameters { { NavigationParameterKeys.LeaveEntitlementEpisode, episode } }));
            // Items that are not episodes become null and are ignored by ExpandAsync.
            RosterItemExpandedCommand = new AsyncCommand<IExpandableRosterItem>(item => ExpandAsync(item as LeaveEntitlementEpisodeModel));
            ForceUpdateSizeCommand = new AsyncCommand(() => Task.CompletedTask);
            // With no entitlement the leave type falls back to annual, and the entitlement still
            // goes as a one-element array.
            RequestLeaveCommand = new AsyncCommand(() => NavigateAsync(NavigationRoutes.RequestLeave, new NavigationParameters
            {
                { NavigationParameterKeys.LeaveType, Entitlement?.LeaveType ?? LeaveType.Annual },
                { NavigationParameterKeys.LeaveEntitlements, new[] { Entitlement } }
            }));
        }

        /// <summary>
        /// Set by the page: scrolls to an episode that was opened.
        /// </summary>
        public Action<object> ItemExpandedScrollAction { get; set; }

        public IAsyncCommand<LeaveEntitlementEpisodeModel> RemoveEpisodeCommand { get; }

        public IAsyncCommand<LeaveEntitlementEpisodeModel> SelectWarningsCommand { get; }

        public IAsyncCommand<IExpandableRosterItem> RosterItemExpandedCommand { get; }

        public IAsyncCommand ForceUpdateSizeCommand { get; }

        public IAsyncCommand RequestLeaveCommand { get; }

        public LeaveEntitlementModel Entitlement
        {
            get => _entitlement;
            set => SetProperty(ref _entitlement, value);
        }

        public LeaveEntitlementChartModel Chart
        {
            get => _chart;
            set => SetProperty(ref _chart, value);
        }

        public LeaveEntitlementDetailsModel Details
        {
            get => _details;
            set => SetProperty(ref _details, value);
        }

        public ObservableRangeCollection<LeaveEntitlementEpisodeModel> Episodes
        {
            get => _episodes;
            set => SetProperty(ref _episodes, value);
        }

        public string EpisodesSummary
        {
            get => _episodesSummary;
            set => SetProperty(ref _episodesSummary, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Coming back from a popup or page, a returned episode means removal was confirmed;
            // otherwise a true ShouldNavigateBack flag triggers a reload. Any other return keeps
            // what is shown.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                if (parameters.TryGetValue(NavigationParameterKeys.LeaveEntitlementEpisode, out LeaveEntitlementEpisodeModel episode) && episode != null)
                {
                    await RemoveAsync(episode);
                }
                else if (parameters.TryGetValue(NavigationParameterKeys.ShouldNavigateBack, out bool requested) && requested)
                {
                    await RefreshAsync();
                }

                return;
            }

            // A forward navigation must carry the entitlement, because without it LoadAsync does
            // nothing.
            Entitlement = parameters.GetValue<LeaveEntitlementModel>(NavigationParameterKeys.LeaveEntitlement);
            await LoadAsync();
        }

        protected override async Task RefreshAsync()
        {
            // IsRefreshing is reset in finally so that a failed load does not leave the refresh
            // indicator on.
            IsRefreshing = true;
            try
            {
                await LoadAsync();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task LoadAsync()
        {
            if (Entitlement == null)
            {
                return;
            }

            IsBusy = true;
            try
            {
                _customer ??= await _customerService.GetSelectedCustomerAsync();
                var token = GetCancellationToken(nameof(LoadAsync));
                // The chart is computed from the entitlement alone, so it is set even if the
                // downloads below fail.
                Chart = _leaveService.GetLeaveEntitlementChartModel(Entitlement);
                var details = await _leaveService.GetEntitlementDetailsAsync(_customer, Entitlement, cancellationToken: token);
                // A failed details download only clears Details, and loading carries on to the
                // episodes.
                Details = details.IsSuccess ? details.Data : null;
                var episodes = await _leaveService.GetEpisodesForEntitlementPeriodAsync(_customer, Entitlement, token);
                // On failure the previous Episodes and summary stay in place and the error popup
                // is shown.
                if (!episodes.IsSuccess)
                {
                    await ShowMessageAsync("CannotDownloadData");
                    return;
                }

                // A successful call with null data gives an empty collection, so Episodes is not
                // set to null here.
                Episodes = new ObservableRangeCollection<LeaveEntitlementEpisodeModel>(episodes.Data ?? Enumerable.Empty<LeaveEntitlementEpisodeModel>());
                // The summary comes from the episodes just set; a null statistics result leaves
                // EpisodesSummary null.
                EpisodesSummary = _leaveService.GetEpisodesStatistics(Episodes.ToList())?.Summary;
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task ExpandAsync(LeaveEntitlementEpisodeModel episode)
        {
            // The command fires on collapse too; only an episode that is now expanded is handled.
            if (episode == null || !episode.IsExpanded)
            {
                return;
            }

            // Details are fetched only while DetailsLoaded is false; otherwise expanding just
            // scrolls.
            if (!episode.DetailsLoaded)
            {
                _customer ??= await _customerService.GetSelectedCustomerAsync();
                var result = await _leaveService.GetEpisodeDetailsAsync(_customer, episode, Entitlement?.PostingId, GetCancellationToken(nameof(ExpandAsync)));
                if (!result.IsSuccess)
                {
                    // The episode is collapsed again so that a later expansion retries the
                    // download.
                    episode.IsExpanded = false;
                    await ShowMessageAsync("CannotDownloadData");
                    return;
                }
            }

            // Scrolling is left to the page through ItemExpandedScrollAction, and is skipped when
            // the page has not set it.
            ItemExpandedScrollAction?.Invoke(episode);
        }

        /// <summary>
        /// A requested episode is removed; one already approved is cancelled.
        /// </summary>
        private async Task RemoveAsync(LeaveEntitlementEpisodeModel episode)
        {
            IsBusy = true;
            try
            {
                _customer ??= await _customerService.GetSelectedCustomerAsync();
                // Example: an episode with PersonNonEffectivePeriodId 42 is sent as 42; with that
                // id null, its own Id is used.
                var id = episode.PersonNonEffectivePeriodId ?? episode.Id;
                // CanBeCancelled picks between the two service calls, and both take the same id.
                var result = episode.CanBeCancelled
                    ? await _leaveService.CancelEpisodeAsync(_customer, id)
                    : await _leaveService.RemoveEpisodeAsync(_customer, id);
                if (!result.IsSuccess)
                {
                    // The return inside try still runs finally, so IsBusy is cleared, but the
                    // reload below is skipped.
                    await ShowMessageAsync("SomethingWentWrong");
                    return;
                }
            }
            finally
            {
                IsBusy = false;
            }

            // The reload runs after IsBusy is cleared because LoadAsync sets and clears IsBusy
            // itself.
            await LoadAsync();
        }

        private Task ShowMessageAsync(string key)
        {
            // The key is translated before it is passed, so callers give localization keys, not
            // text.
            return _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Message, LocalizationService.Translate(key) }
            });
        }
    }
}
