/*
 * Shows one posting's week of duties and absences plus the hours left, and routes the user's
 * actions to the navigator and the services. A first navigation runs InitializeAsync. That loads
 * the customer, its settings, the postings and the weeks, chooses a posting and week through
 * Select, and then loads the week with GetDutiesAsync. Later returns to the page are told apart by
 * their parameters: a duty means delete it, a posting or week means switch and reload, and
 * ShouldRefresh means reload. CanNavigate gates every command except RosterItemExpandedCommand.
 * OnNavigatedTo, AddTimesheetAsync and OnDutyAsync lower it while they run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets
{
    /// <summary>
    /// The week of one posting: each day with its duties and absences, and the hours left to
    /// work. The user picks the posting and the week, adds a duty or absence on a day, and edits or
    /// removes the items the organisation lets them change. The add, edit and popup screens come
    /// back here with the posting and week they were opened for.
    /// </summary>
    public class TimesheetsViewModel : BaseViewModel, ITimesheetsViewModel
    {
        private readonly ITimesheetsService _timesheetsService;
        private readonly ICustomerService _customerService;
        private readonly IUserRosterService _userRosterService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly IHealthRosterReferenceDataService _healthRosterReferenceDataService;

        /// <summary>
        /// Null until InitializeAsync loads it. The feature properties, the settings and several
        /// service calls read it.
        /// </summary>
        private Customer _selectedCustomer;
        private List<PostingModel> _postings = new List<PostingModel>();
        private List<RosterPeriodDto> _postingWeeks = new List<RosterPeriodDto>();
        private PostingModel _selectedPosting;
        private RosterPeriodDto _selectedWeek;
        private ObservableCollection<GroupedDutyModel> _groupedDuties;
        private string _hoursLeftForWeek;
        /// <summary>
        /// False unless the customer's settings turn it on. It is only forwarded to the actions
        /// popup.
        /// </summary>
        private bool _isDutyEditableAndRemovable;

        public TimesheetsViewModel(ITimesheetsPresenter presenter,
            ITimesheetsNavigator navigator,
            ICancellationTokenManager cancellationTokenManager,
            ITimesheetsService timesheetsService,
            ICustomerService customerService,
            IUserRosterService userRosterService,
            IHealthRosterSettingsService healthRosterSettingsService,
            IHealthRosterReferenceDataService healthRosterReferenceDataService) : base(cancellationTokenManager)
        {
            _timesheetsService = timesheetsService;
            _customerService = customerService;
            _userRosterService = userRosterService;
            _healthRosterSettingsService = healthRosterSettingsService;
            _healthRosterReferenceDataService = healthRosterReferenceDataService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
            Presenter.SetLoadingState();

            CancelCommand = new AsyncCommand(Navigator.GoBack, () => CanNavigate).ObservesProperty(() => CanNavigate);
            // These lambdas read _postings and _postingWeeks when they run. The pickers therefore
            // get the lists InitializeAsync set, not the empty ones from construction.
            SelectPostingCommand = new AsyncCommand<object>(_ => Navigator.NavigateToPopupPage(_postings), _ => CanNavigate).ObservesProperty(() => CanNavigate);
            SelectPostingWeeksCommand = new AsyncCommand(() => Navigator.NavigateToPopupPage(_postingWeeks), () => CanNavigate).ObservesProperty(() => CanNavigate);
            AddTimesheetCommand = new AsyncCommand<object>(AddTimesheetAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);
            // Not gated by CanNavigate, so an item can still load its details while a navigation
            // runs.
            RosterItemExpandedCommand = new AsyncCommand<object>(LoadDetailsAsync);
            // Long press, edit and delete all go through OnDutyAsync, which finds the duty and
            // holds CanNavigate down meanwhile. Edit reads SelectedWeek and SelectedPosting at the
            // moment it runs.
            LongPressCommand = new AsyncCommand<object>(item => OnDutyAsync(item, OpenActionsAsync), _ => CanNavigate).ObservesProperty(() => CanNavigate);
            EditCommand = new AsyncCommand<object>(item => OnDutyAsync(item, duty => Navigator.NavigateToEditPage(duty, SelectedWeek, SelectedPosting)), _ => CanNavigate).ObservesProperty(() => CanNavigate);
            DeleteCommand = new AsyncCommand<object>(item => OnDutyAsync(item, DeleteAsync), _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public ITimesheetsPresenter Presenter { get; }

        public ITimesheetsNavigator Navigator { get; }

        public IAsyncCommand CancelCommand { get; }

        public IAsyncCommand<object> SelectPostingCommand { get; }

        public IAsyncCommand SelectPostingWeeksCommand { get; }

        /// <summary>
        /// From a day header (its day) or a cloud staff duty (its date): the shifts that can be
        /// added on that day.
        /// </summary>
        public IAsyncCommand<object> AddTimesheetCommand { get; }

        /// <summary>
        /// A duty or absence opened on its day loads its details, which tell whether it may be
        /// edited or removed.
        /// </summary>
        public IAsyncCommand<object> RosterItemExpandedCommand { get; }

        public IAsyncCommand<object> LongPressCommand { get; }

        public IAsyncCommand<object> EditCommand { get; }

        public IAsyncCommand<object> DeleteCommand { get; }

        public PostingModel SelectedPosting
        {
            get => _selectedPosting;
            set => SetProperty(ref _selectedPosting, value);
        }

        public RosterPeriodDto SelectedWeek
        {
            get => _selectedWeek;
            set
            {
                SetProperty(ref _selectedWeek, value);
                OnPropertyChanged(nameof(SelectedPostingWeek));
            }
        }

        /// <summary>
        /// The week as the week picker's button shows it.
        /// </summary>
        public string SelectedPostingWeek => SelectedWeek?.WeekPeriod;

        public ObservableCollection<GroupedDutyModel> GroupedDuties
        {
            get => _groupedDuties;
            set => SetProperty(ref _groupedDuties, value);
        }

        public string HoursLeftForWeek
        {
            get => _hoursLeftForWeek;
            set => SetProperty(ref _hoursLeftForWeek, value);
        }

        /// <summary>
        /// False while no customer is loaded or any link of the feature chain is null.
        /// InitializeAsync raises both feature properties once the customer is known.
        /// </summary>
        public bool CanViewHoursBalances => _selectedCustomer?.AppFeatures?.CanViewHoursBalances?.IsEnabled == true;

        public bool CanAssignNewDutyOrNonEffective => _selectedCustomer?.AppFeatures?.CanAssignNewDutyAssignment?.IsEnabled == true
            || _selectedCustomer?.AppFeatures?.CanAssignNewNonEffectivePeriod?.IsEnabled == true;

        /// <summary>
        /// As a void override, this method is not awaited by the framework. CanNavigate stays false
        /// until the chosen branch below has finished.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            CanNavigate = false;

            // Read before the branches, because both a first navigation and a picker's return use
            // these keys.
            var week = parameters.GetValue<RosterPeriodDto>(NavigationParameterKeys.SelectedPostingWeek);
            var posting = parameters.GetValue<PostingModel>(NavigationParameterKeys.SelectedPosting);

            // Branch order matters. A first navigation always initialises. On a return, a
            // handed-back duty is deleted before any posting or week change is checked, and
            // ShouldRefresh counts only when nothing else applies.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // The add and edit flows end by opening the timesheets again for their week.
                if (parameters.TryGetValue(NavigationParameterKeys.ClearNavigationStack, out bool clearNavigationStack) && clearNavigationStack)
                {
                    NavigationStack.ClearBetweenRootAndTop();
                }

                await InitializeAsync(posting, week);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.GroupedDutyModel, out DutyModel removedDuty))
            {
                // A duty under GroupedDutyModel on a return is taken as a request to delete it.
                await DeleteAsync(removedDuty);
            }
            else if (posting != null || week != null)
            {
                // A picker returns only its own choice, so the other one is kept. A week picked
                // alone gives Select(SelectedPosting, week).
                Select(posting ?? SelectedPosting, week ?? SelectedWeek);
                await GetDutiesAsync();
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.ShouldRefresh, out bool shouldRefresh) && shouldRefresh)
            {
                await GetDutiesAsync();
            }

            CanNavigate = true;
        }

        public override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await GetDutiesAsync();
            IsRefreshing = false;
        }

        /// <summary>
        /// The posting and week handed in are kept when given; otherwise the primary posting and the
        /// week holding today are shown.
        /// </summary>
        private async Task InitializeAsync(PostingModel posting, RosterPeriodDto week)
        {
            // The customer is loaded first because the settings and postings calls both take it.
            // The two feature properties are computed, so their change is raised by hand.
            _selectedCustomer = await _customerService.GetSelectedCustomerAsync();
            OnPropertyChanged(nameof(CanViewHoursBalances));
            OnPropertyChanged(nameof(CanAssignNewDutyOrNonEffective));

            var settings = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(_selectedCustomer);
            // Missing settings, data or value all give false.
            _isDutyEditableAndRemovable = settings?.Data?.EOLRosteredDutiesEditableAndRemovableInWebTimesheets?.SettingBoolValue ?? false;

            var postings = await _userRosterService.GetPostingsAsync(false, _selectedCustomer);
            // Postings whose PostingId does not parse as an int are dropped before int.Parse runs:
            // "12" becomes 12, while "A7" is left out. IsPrimary is true only for text that
            // bool.TryParse reads as true, so null or "yes" give false.
            _postings = (postings?.Data ?? Enumerable.Empty<Core.Roster.Models.Personal.PersonPostingPerUnit>())
                .Where(p => int.TryParse(p.PostingId, out _))
                .Select(p => new PostingModel
                {
                    PostingID = int.Parse(p.PostingId),
                    PostTitle = p.PostingName,
                    ValidFrom = p.ValidFrom,
                    ValidTo = p.ValidTo,
                    IsPrimary = bool.TryParse(p.IsPrimary, out var isPrimary) && isPrimary
                })
                .ToList();
            // A null result becomes an empty list, so the picker and the lookups below see no
            // weeks.
            _postingWeeks = await _timesheetsService.GetTimesheetRosterPeriods() ?? new List<RosterPeriodDto>();

            // The posting falls back from the one handed in, to the first primary, to the first
            // overall, to null. The week falls back to the one whose dates, compared without time,
            // contain today inclusively, and otherwise to the last week. With weeks 3–9 and 10–16
            // and today the 9th, the first week is chosen.
            Select(posting ?? _postings.FirstOrDefault(p => p.IsPrimary) ?? _postings.FirstOrDefault(),
                week ?? _postingWeeks.FirstOrDefault(w => w.StartDate.Date <= DateTime.Today && DateTime.Today <= w.EndDate.Date) ?? _postingWeeks.LastOrDefault());

            await GetDutiesAsync();
        }

        /// <summary>
        /// The lists the pickers show mark the current choice; items are matched by id and date,
        /// because the ones handed back may be copies.
        /// </summary>
        private void Select(PostingModel posting, RosterPeriodDto week)
        {
            // A null posting has a null id, matches no PostingID and leaves SelectedPosting null.
            // A posting not in the list is kept as it was handed in.
            SelectedPosting = _postings.FirstOrDefault(p => p.PostingID == posting?.PostingID) ?? posting;
            // Weeks match on StartDate including its time of day, because DateTime equality
            // compares the full value.
            SelectedWeek = _postingWeeks.FirstOrDefault(w => w.StartDate == week?.StartDate) ?? week;

            // Every item is rewritten: the one equal to the choice is flagged and all others are
            // cleared, so no earlier mark remains.
            _postings.ForEach(p => p.IsSelected = p == SelectedPosting);
            _postingWeeks.ForEach(w => w.IsSelected = w == SelectedWeek);
        }

        private async Task GetDutiesAsync()
        {
            // Without a posting or a week, the service is not called and the empty state is shown
            // instead.
            if (SelectedPosting == null || SelectedWeek == null)
            {
                Presenter.SetEmptyState();
                return;
            }

            IsBusy = true;
            Presenter.SetLoadingState();

            try
            {
                var (groupedDuties, hoursLeft) = await _timesheetsService.GetHoursAssigmentsWeek(SelectedPosting.PostingID, SelectedWeek.StartDate, _selectedCustomer);
                // A null list from the service becomes an empty one. A new collection replaces the
                // old one, so SetProperty notifies the view.
                GroupedDuties = new ObservableCollection<GroupedDutyModel>(groupedDuties ?? new List<GroupedDutyModel>());
                HoursLeftForWeek = hoursLeft;
                Presenter.SetDefaultState();
            }
            catch (Exception)
            {
                // The service reads the week without checking the result, so a failed load throws.
                GroupedDuties = new ObservableCollection<GroupedDutyModel>();
                Presenter.SetErrorState();
            }

            IsBusy = false;
        }

        private async Task AddTimesheetAsync(object item)
        {
            // A day header gives its date, a roster item its own date, and a DateTime itself.
            // Anything else, null included, falls back to the week's start, or to today when there
            // is no week.
            var date = item switch
            {
                GroupedDutyModel day => day.Date,
                IRosterItem rosterItem => rosterItem.Date,
                DateTime day => day,
                _ => SelectedWeek?.StartDate ?? DateTime.Today
            };

            CanNavigate = false;
            await Navigator.NavigateToAvailaleShiftsPage(date, SelectedPosting?.PostingID ?? 0, SelectedWeek, SelectedPosting);
            CanNavigate = true;
        }

        private async Task LoadDetailsAsync(object item)
        {
            // Only an expanded roster item whose details are not yet loaded triggers a load.
            // Collapsing it, or opening it again, does not call the services.
            if (!(item is IRosterItem rosterItem) || rosterItem.DetailsLoaded || !rosterItem.IsExpanded)
            {
                return;
            }

            IsBusy = true;
            var featureToggles = await _healthRosterReferenceDataService.GetFeatureToggles(true);
            await _timesheetsService.GetRosterItemDetailsAsync(_selectedCustomer, rosterItem, featureToggles?.Data?.value, null);
            IsBusy = false;
        }

        private async Task OnDutyAsync(object item, Func<DutyModel, Task> action)
        {
            // The item may be the duty itself or a day group whose RosterItem is a duty. Anything
            // else, null included, does nothing and leaves CanNavigate unchanged.
            var duty = item as DutyModel ?? (item as GroupedDutyModel)?.RosterItem as DutyModel;
            if (duty == null)
            {
                return;
            }

            // While the action runs, every command gated by CanNavigate is disabled, so a second
            // tap cannot start another.
            CanNavigate = false;
            await action(duty);
            CanNavigate = true;
        }

        private Task OpenActionsAsync(DutyModel duty) => Navigator.NavigateToPopupPage(duty, SelectedWeek, SelectedPosting, _selectedCustomer, _isDutyEditableAndRemovable);

        private async Task DeleteAsync(DutyModel duty)
        {
            IsBusy = true;
            var result = await _timesheetsService.DeleteTimesheetAsync(duty);
            IsBusy = false;

            if (result?.IsSuccess == true)
            {
                await GetDutiesAsync();
            }
            else
            {
                // A failed or null result opens the error popup with result?.Errors, which is null
                // when there was no result. The week is not reloaded in that case.
                await Navigator.NavigateToPopupPage(result?.Errors);
            }
        }
    }
}
