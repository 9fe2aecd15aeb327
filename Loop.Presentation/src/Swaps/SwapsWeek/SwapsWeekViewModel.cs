/*
 * Arrival runs in a fixed order: the first day of the week is read before StartSearchAsync,
 * because StartOfWeek and the grouping both depend on it. StartSearchAsync then fixes the
 * customer, week, unit and saved filters, opens a swap basket and hands over to
 * GetCandidatesAsync. GetCandidatesAsync polls the server and gives the raw candidates to the
 * filtering service. ShowCandidates turns the filtering service's current result into
 * GroupedCandidates and the presenter state, so name changes, returned filters and new violations
 * all go through it. The basket id and lock version kept by the search are what assessing a
 * candidate and cancelling send back to the server.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Swaps.Services;

namespace Loop.Presentation.Swaps.SwapsWeek
{
    /// <summary>
    /// The colleagues who could take a duty of the user's, in the week of a date. Opening the
    /// screen starts a swap search for the duty; the candidates found are narrowed by the
    /// violations met so far, the name typed and the filters chosen, then shown by team and
    /// person. Picking a candidate has the swap assessed first: a violation keeps the user here,
    /// otherwise the request is prepared.
    /// </summary>
    public class SwapsWeekViewModel : BaseViewModel, ISwapsWeekViewModel
    {
        /// <summary>
        /// Key passed to GetDomainEntityId to read the new basket's id from the result of creating
        /// it.
        /// </summary>
        private const string SwapBasketEntityName = "SwapBasket";
        /// <summary>
        /// Each attempt that finds the search unfinished waits one second, so ten attempts give
        /// about ten seconds plus request time before the timeout popup.
        /// </summary>
        private const int SearchSummaryAttempts = 10;

        private readonly ISwapService _swapService;
        private readonly ICustomerService _customerService;
        private readonly IUserRosterService _userRosterService;
        private readonly IDateTimeService _dateTimeService;
        private readonly ISwapCandidateSearchFiltering _swapCandidateSearchFiltering;
        private readonly ISwapCandidateSearchGroupingService _swapCandidateSearchGroupingService;

        private Customer _selectedCustomer;
        private DutyModel _selectedDuty;
        /// <summary>
        /// Stays 0 until a basket is created; CancelAsync reads 0 as no basket to abandon.
        /// </summary>
        private int _swapBasketId;
        /// <summary>
        /// Taken from the last finished summary and sent when the basket is abandoned.
        /// </summary>
        private short _swapBasketLockVersion;
        /// <summary>
        /// Unit whose postings include the duty's posting; its id selects the saved filters, and it
        /// is passed to the filter page.
        /// </summary>
        private PersonPostingsModel _assignmentUnit;
        /// <summary>
        /// Unit handed back by the filter page, passed to it again on the next visit.
        /// </summary>
        private PersonPostingsModel _previousUnit;
        private DateTime _weekStart;
        private string _nameFilter;
        /// <summary>
        /// Starts empty rather than null, so IsCandidatesListEmpty can be read before any search
        /// has finished.
        /// </summary>
        private ObservableCollection<GroupedPotentialCandidates> _groupedCandidates = new ObservableCollection<GroupedPotentialCandidates>();

        public SwapsWeekViewModel(ISwapsWeekPresenter presenter,
            ISwapsWeekNavigator navigator,
            ICancellationTokenManager cancellationTokenManager,
            ISwapService swapService,
            ICustomerService customerService,
            IUserRosterService userRosterService,
            IDateTimeService dateTimeService,
            ISwapCandidateSearchFiltering swapCandidateSearchFiltering,
            ISwapCandidateSearchGroupingService swapCandidateSearchGroupingService) : base(cancellationTokenManager)
        {
            _swapService = swapService;
            _customerService = customerService;
            _userRosterService = userRosterService;
            _dateTimeService = dateTimeService;
            _swapCandidateSearchFiltering = swapCandidateSearchFiltering;
            _swapCandidateSearchGroupingService = swapCandidateSearchGroupingService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
            // The loading state stays until a search result or an error replaces it.
            Presenter.SetLoadingState();

            // All three commands are disabled while CanNavigate is false; the handlers clear it
            // during their work, so a second tap cannot start a parallel navigation.
            SelectCandidateCommand = new AsyncCommand<PotentialSwapCandidate>(SelectCandidateAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);
            // The filter page gets the current week, both units and the filters now selected; its
            // choice comes back through OnNavigatedTo under SelectedFilters.
            FilterCommand = new AsyncCommand(() => Navigator.NavigateToFilterSwapCandidateDutiesPage(_selectedCustomer, WeekStart, WeekEnd, _assignmentUnit, _previousUnit, _swapCandidateSearchFiltering.SelectedFilters), () => CanNavigate).ObservesProperty(() => CanNavigate);
            CancelCommand = new AsyncCommand(CancelAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public ISwapsWeekPresenter Presenter { get; }

        public ISwapsWeekNavigator Navigator { get; }

        public IAsyncCommand<PotentialSwapCandidate> SelectCandidateCommand { get; }

        public IAsyncCommand FilterCommand { get; }

        public IAsyncCommand CancelCommand { get; }

        public DayOfWeek StartDayOfWeek { get; private set; }

        public DateTime WeekStart
        {
            get => _weekStart;
            private set
            {
                SetProperty(ref _weekStart, value);
                // WeekEnd is derived from WeekStart, so its change must be raised here too.
                OnPropertyChanged(nameof(WeekEnd));
            }
        }

        /// <summary>
        /// Both ends are included: a week starting on a Monday ends on the Sunday six days later,
        /// at midnight.
        /// </summary>
        public DateTime WeekEnd => WeekStart.AddDays(6);

        public ObservableCollection<GroupedPotentialCandidates> GroupedCandidates
        {
            get => _groupedCandidates;
            set
            {
                SetProperty(ref _groupedCandidates, value);
                // The empty flag is derived from the collection, and the collection is replaced
                // rather than edited, so it is raised on each replacement.
                OnPropertyChanged(nameof(IsCandidatesListEmpty));
            }
        }

        public bool IsCandidatesListEmpty => !GroupedCandidates.Any();

        /// <summary>
        /// Narrows the candidates by name as the user types; fewer than two letters show them all.
        /// </summary>
        public string NameFilter
        {
            get => _nameFilter;
            set
            {
                // Filtering only runs again when the text really changes.
                if (SetProperty(ref _nameFilter, value))
                {
                    _swapCandidateSearchFiltering.NameFilter = value;
                    ShowCandidates();
                }
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Held false for the whole arrival, so no command can run while the search is still
            // being set up.
            CanNavigate = false;

            // Only a fresh arrival starts a search. A return carrying SelectedFilters applies
            // them; any other return only re-enables the commands.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // Must come before StartSearchAsync, which computes WeekStart from StartDayOfWeek.
                await _dateTimeService.SetStartDayOfWeekFromHealthRoster();
                StartDayOfWeek = _dateTimeService.GetStartDayOfWeekFromHealthRoster();
                parameters.TryGetValue(NavigationParameterKeys.SelectedDuty, out IRosterItem selectedDuty);
                parameters.TryGetValue(NavigationParameterKeys.SelectedDate, out DateTime? selectedDate);
                // The week comes from the selected date, else the duty's date, else today.
                await StartSearchAsync(selectedDuty as DutyModel, selectedDate ?? selectedDuty?.Date ?? DateTime.Today);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.SelectedFilters, out IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue> selectedFilters))
            {
                ApplyFilters(parameters, selectedFilters);
            }

            CanNavigate = true;
        }

        /// <summary>
        /// Polls the existing basket again; no new basket is created.
        /// </summary>
        public override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await GetCandidatesAsync();
            IsRefreshing = false;
        }

        private async Task StartSearchAsync(DutyModel duty, DateTime date)
        {
            _selectedDuty = duty;
            _selectedCustomer = await _customerService.GetSelectedCustomerAsync();
            // Set before the duty checks, so the week is shown even in the empty state.
            WeekStart = StartOfWeek(date);
            // Runs before SelectedFilters and RawCandidates are given to the filtering service
            // below.
            _swapCandidateSearchFiltering.InitialiseSearch();

            // The basket is created for the duty's numeric assignment id. With no duty or a
            // non-numeric id, no basket is made and _swapBasketId stays 0.
            if (duty == null || !int.TryParse(duty.Id, out var dutyAssignmentId))
            {
                Presenter.SetEmptyState();
                return;
            }

            _assignmentUnit = await GetUnitOfPostingAsync(duty.PostingId);
            // Saved filters are loaded only for a unit with a numeric id; otherwise none are set
            // here.
            if (_assignmentUnit != null && int.TryParse(_assignmentUnit.UnitId, out var unitId))
            {
                var savedFilters = await _swapService.GetFilterSettingsAsync(_selectedCustomer, unitId);
                // Copied into a new dictionary, so later changes to the selection do not touch the
                // dictionary the service returned; null stays null.
                _swapCandidateSearchFiltering.SelectedFilters = savedFilters == null ? null : new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>(savedFilters);
            }

            var basket = await _swapService.CreateSwapBasketAndStartSearch(duty.PostingId, dutyAssignmentId);
            var swapBasketId = basket?.GetDomainEntityId(SwapBasketEntityName);
            // A null result, a failure or a missing basket id all count as failure; the error
            // popup then leaves the screen.
            if (basket?.IsSuccess != true || swapBasketId == null)
            {
                Presenter.SetErrorState();
                await Navigator.NavigateErrorPopupPage(basket?.Errors, shouldNavigateBack: true);
                return;
            }

            // Stored before polling, because GetCandidatesAsync reads it.
            _swapBasketId = swapBasketId.Value;
            await GetCandidatesAsync();
        }

        /// <summary>
        /// The search runs on the server; its summary is asked for again until every potential
        /// candidate has been processed, and the roster is said to be under maintenance if that
        /// takes too long.
        /// </summary>
        private async Task GetCandidatesAsync()
        {
            IsBusy = true;
            Presenter.SetLoadingState();

            SwapCandidatesSearchSummary summary = null;
            for (var attempt = 0; attempt < SearchSummaryAttempts; attempt++)
            {
                var result = await _swapService.GetSwapCandidatesSearchSummary(_swapBasketId, _selectedCustomer);
                // Any failed poll ends the search and leaves the screen through the error popup.
                if (result?.IsSuccess != true)
                {
                    IsBusy = false;
                    Presenter.SetErrorState();
                    await Navigator.NavigateErrorPopupPage(result?.Errors, shouldNavigateBack: true);
                    return;
                }

                summary = result.Data;
                // Finished when processed reaches total, so a search of 0 of 0 ends on the first
                // poll. A null summary also ends the loop, but then leads to the timeout popup
                // below.
                if (summary == null || summary.ProcessedPotentialCandidates >= summary.TotalPotentialCandidates)
                {
                    break;
                }

                // Cleared so that running out of attempts leaves null, which selects the timeout
                // branch.
                summary = null;
                await Task.Delay(TimeSpan.FromSeconds(1));
            }

            IsBusy = false;

            if (summary == null)
            {
                Presenter.SetErrorState();
                await Navigator.NavigateToQueueTimeoutPopupPage();
                return;
            }

            _swapBasketLockVersion = summary.SwapBasketLockVersion;
            // A missing list becomes an empty one, so the filtering service always gets a list.
            _swapCandidateSearchFiltering.RawCandidates = summary.PotentialSwapCandidates?.ToList() ?? new List<PotentialSwapCandidate>();
            ShowCandidates();
        }

        private void ShowCandidates()
        {
            var candidates = _swapCandidateSearchFiltering.RefreshFilter();
            // Grouping needs the first day of the week and the week's bounds, so a changed
            // WeekStart only shows once this runs again.
            GroupedCandidates = new ObservableCollection<GroupedPotentialCandidates>(
                _swapCandidateSearchGroupingService.GroupCandidatesByTeamAndPerson(candidates, StartDayOfWeek, WeekStart, WeekEnd));

            if (GroupedCandidates.Any())
            {
                Presenter.SetDefaultState();
            }
            else
            {
                Presenter.SetEmptyState();
            }
        }

        /// <summary>
        /// Back from the filters: the filters chosen, the unit they were chosen for and, when a day
        /// was picked, the week to show.
        /// </summary>
        private void ApplyFilters(INavigationParameters parameters, IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue> selectedFilters)
        {
            // Copied so that later changes on the filter page's side cannot alter the selection
            // kept here.
            _swapCandidateSearchFiltering.SelectedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>(selectedFilters);

            if (parameters.TryGetValue(NavigationParameterKeys.AssignmentUnit, out PersonPostingsModel unit))
            {
                _previousUnit = unit;
            }

            // A default date means no day was picked, so the week stays as it was.
            if (parameters.TryGetValue(NavigationParameterKeys.FilterDate, out DateTime filterDate) && filterDate != DateTime.MinValue)
            {
                WeekStart = StartOfWeek(filterDate);
            }

            // Without ShouldRefresh the new filters and week are stored, but the list is not
            // regrouped until the next name change, refresh or violation.
            if (parameters.TryGetValue(NavigationParameterKeys.ShouldRefresh, out bool shouldRefresh) && shouldRefresh)
            {
                ShowCandidates();
            }
        }

        private async Task SelectCandidateAsync(PotentialSwapCandidate candidate)
        {
            CanNavigate = false;
            IsBusy = true;

            // The filtering service supplies the recipient posting chosen for this candidate.
            var recipientPostingId = _swapCandidateSearchFiltering.GetSelectedRecipientPostingId(candidate.Id);
            // Only this one candidate is assessed against the current basket.
            var result = await _swapService.GetAssessProposedSwap(_selectedCustomer, _swapBasketId, new List<int> { candidate.Id }, recipientPostingId);

            IsBusy = false;

            // Command errors count as failure. Unlike the search failures, this popup does not
            // leave the screen, so the user can pick again.
            if (result?.IsSuccess != true || result.Data == null || result.Data.HasCommandErrors)
            {
                await Navigator.NavigateErrorPopupPage(result?.Errors);
            }
            else if (result.Data.HasViolations)
            {
                // The candidate cannot take the duty; they leave the list from now on.
                _swapCandidateSearchFiltering.AddViolation(candidate.Id);
                ShowCandidates();
                await Navigator.NavigateToSwapsViolationPopupPage();
            }
            else
            {
                // Warnings come from this candidate's own assessment; if there is none, the
                // request is prepared without warnings.
                var assessment = result.Data.Assessments?.FirstOrDefault(a => a.SwapCandidateID == candidate.Id);
                var hasWarnings = assessment != null && (assessment.DutySwapHasWarnings || assessment.SwapCandidateHasWarnings);
                await Navigator.NavigateToSentSwapRequestDetailsPage(_selectedCustomer, candidate.Id, hasWarnings);
            }

            CanNavigate = true;
        }

        /// <summary>
        /// Leaving the screen gives the search up, so the basket does not stay open.
        /// </summary>
        private async Task CancelAsync()
        {
            CanNavigate = false;

            // Id 0 means no basket was created, because the duty was missing or creation failed,
            // so there is nothing to abandon.
            if (_swapBasketId != 0)
            {
                await _swapService.AbandonSwapBasket(_swapBasketId, _swapBasketLockVersion);
            }

            // The screen is left whether or not abandoning succeeded; its result is not read.
            await Navigator.GoBack();
            CanNavigate = true;
        }

        private async Task<PersonPostingsModel> GetUnitOfPostingAsync(int postingId)
        {
            var userDetails = await _userRosterService.GetUserDetailsAsync(false, _selectedCustomer);
            // Returns the first unit with a posting whose id matches, compared as text; a null
            // anywhere on the way gives null.
            return userDetails?.Data?.PrivateSection?.PersonPostings?
                .FirstOrDefault(unit => unit.PostingsPerUnit?.Any(posting => posting.PostingId == postingId.ToString()) == true);
        }

        /// <summary>
        /// Steps back to the configured first day. For a Wednesday with a Monday start, (3 - 1 + 7)
        /// % 7 = 2 days back; for a Sunday, (0 - 1 + 7) % 7 = 6. Adding 7 keeps the value
        /// non-negative, and .Date drops the time of day.
        /// </summary>
        private DateTime StartOfWeek(DateTime date) => date.Date.AddDays(-(((int)date.DayOfWeek - (int)StartDayOfWeek + 7) % 7));
    }
}
