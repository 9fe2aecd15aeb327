/*
 * Drives three roster tabs from one date and one calendar month. OnNavigatedTo initialises once
 * (permission check, saved personal filter, the month of CurrentDate), and on returns hands the
 * values that popups and pages send back to OnBackAsync. The personal roster load sets
 * CalendarMonth, CalendarWeek and CalendarDay, and the team and location loads read the week or
 * day from them, so the month must load first. Date commands go through DateChangedAsync, which
 * reloads the month or just moves the week, then reloads a team or location tab. The roster and
 * balance loads each draw a cancellation token registered under their method name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Roster;
using Loop.App.ViewModels.Roster.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Location;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Roster.Models.Unit;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;
using PresentationKeys = Loop.Presentation.NavigationParameterKeys;

namespace Loop.App.ViewModels.Home
{
    /// <summary>
    /// The roster tab of the home screen: the person's own roster by month, the team's roster and
    /// the location's roster of a week's day, with their filters, the hours balances, the external
    /// calendars and the roster's actions. Nothing shows without the organisation's ViewRoster
    /// feature.
    /// </summary>
    public class RosterViewModel : BaseRosterViewModel, IRosterViewModel
    {
        /// <summary>
        /// Popup routes for the three balance kinds and the external calendars, passed to
        /// OpenPopupAsync by name.
        /// </summary>
        private const string NetHoursLeftPopup = "NetHoursLeftPopup";
        private const string NormPeriodBalancesPopup = "NormPeriodBalancesPopup";
        private const string PASessionPeriodBalancesPopup = "PASessionPeriodBalancesPopup";
        private const string CalendarsPopup = "CalendarsPopup";

        private readonly ICalendarService _calendarService;
        private readonly ITeamRosterService _teamRosterService;
        private readonly ITeamRosterFilterService _teamRosterFilterService;
        private readonly ILocationRosterService _locationRosterService;
        private readonly IPersonalRosterFilterService _personalRosterFilterService;

        /// <summary>
        /// The date every load and command works from; it starts at today and moves with the date
        /// commands and day taps.
        /// </summary>
        private DateTime _currentDate = DateTime.Today;
        private CalendarMonth _calendarMonth;
        private CalendarWeek _calendarWeek;
        private CalendarDay _calendarDay;
        private PersonalRosterFilter _personalRosterFilterSettings;
        private TeamRostersModel _teamRosters;
        private RosterUnits _rosterUnits;
        /// <summary>
        /// Starts empty so the team list binding has a collection before the team roster first
        /// loads.
        /// </summary>
        private ObservableRangeCollection<GroupedTeamRosterMembers> _teams = new ObservableRangeCollection<GroupedTeamRosterMembers>();
        private List<GroupedLocationActivities> _locationActivitiesList = new List<GroupedLocationActivities>();
        private List<DayOfWeekInitial> _daysOfWeekInitials = new List<DayOfWeekInitial>();
        /// <summary>
        /// Set after the first successful team load; NavigateToTab loads the team tab again only
        /// when this is false or a refresh is asked for.
        /// </summary>
        private bool _teamRosterInitialized;
        private bool _isTeamRosterEmpty;
        private bool _locationRosterInitialized;
        /// <summary>
        /// Set by InitializeAsync; every tab visibility flag is false until then.
        /// </summary>
        private bool _isUserInitialized;
        private bool _isPermissionDenied;
        private bool _isPermissionDeniedAndOneTrust;
        private bool _refreshDay;
        private int _selectedTab;
        private string _selectedUnit;

        public RosterViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IPersonalRosterService personalRosterService,
            IRequestDutyService requestDutyService,
            ICalendarService calendarService,
            ITeamRosterService teamRosterService,
            ITeamRosterFilterService teamRosterFilterService,
            ILocationRosterService locationRosterService,
            IPersonalRosterFilterService personalRosterFilterService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, popupNavigationService,
                customerService, personalRosterService, requestDutyService)
        {
            _calendarService = calendarService;
            _teamRosterService = teamRosterService;
            _teamRosterFilterService = teamRosterFilterService;
            _locationRosterService = locationRosterService;
            _personalRosterFilterService = personalRosterFilterService;
            // These names are the keys GetCancellationToken uses in each load, and
            // RenewCancellationTokens must register the same list.
            CancellationTokenManager.AddCancellationTokens(nameof(GetPersonalRosterAsync), nameof(GetTeamRosterAsync), nameof(GetLocationDutiesAsync), nameof(ShowBalancesAsync));

            // Opens the month picker with all months and the current one; the choice comes back
            // through OnBackAsync, which then asks for the year.
            ChangeDateCommand = new AsyncCommand(() => OpenPopupAsync(NavigationRoutes.SelectRosterMonthPopup, new NavigationParameters
            {
                { NavigationParameterKeys.RosterMonths, _calendarService.GetAllMonths() },
                { NavigationParameterKeys.SelectedMonth, new RosterMonthModel(CurrentDate) }
            }), () => !IsBusy).ObservesProperty(() => IsBusy);
            // On the Teams tab the filter opens the team roster settings; on any other tab it
            // opens the personal roster settings.
            FilterCalendarCommand = new AsyncCommand(() => SelectedTab == (int)RosterTab.Teams
                ? OpenTeamRosterSettingsAsync()
                : NavigateAsync(NavigationRoutes.PersonalRosterSettings, RosterParameters(), true));
            ManageCalendarCommand = new AsyncCommand(() => NavigateAsync(NavigationRoutes.PersonalRosterSettings, RosterParameters(), true));
            CalendarsCommand = new AsyncCommand(() => OpenPopupAsync(CalendarsPopup));
            ShowBalancesCommand = new AsyncCommand(ShowBalancesAsync, () => !IsBusy).ObservesProperty(() => IsBusy);
            RosterMenuCommand = new AsyncCommand(() => OpenPopupAsync(NavigationRoutes.RosterActionsPopup));
            // The month steps pass no day, so DateChangedAsync always reloads the personal roster
            // for them.
            NextMonthCommand = new AsyncCommand(() => DateChangedAsync(CurrentDate.AddMonths(1), null), () => !IsBusy).ObservesProperty(() => IsBusy);
            PreviousMonthCommand = new AsyncCommand(() => DateChangedAsync(CurrentDate.AddMonths(-1), null), () => !IsBusy).ObservesProperty(() => IsBusy);
            // The week steps pass the new date as the day too, so the day seven days on is
            // selected. For example, a current day of the 10th becomes the 17th, and the month
            // reloads only when IsWithinMonth rejects the 17th.
            NextWeekCommand = new AsyncCommand(() => DateChangedAsync(CurrentDate.AddDays(7), CurrentDate.AddDays(7)), () => !IsBusy).ObservesProperty(() => IsBusy);
            PreviousWeekCommand = new AsyncCommand(() => DateChangedAsync(CurrentDate.AddDays(-7), CurrentDate.AddDays(-7)), () => !IsBusy).ObservesProperty(() => IsBusy);
            DaySelectedCommand = new AsyncCommand<CalendarDay>(DaySelectedAsync);
            // The day comes from the item itself, else from the month's day for the item's start
            // date, else from the month's day for CurrentDate when there is no item.
            DutySelectedCommand = new AsyncCommand<IRosterItem>(item => OpenRosterWeekAsync(item?.CalendarDay ?? CalendarMonth?.GetDayForDate(item?.StartDate ?? CurrentDate), item));
            TeamFilterCommand = new AsyncCommand(OpenTeamRosterSettingsAsync);
            TeamMemberFilterCommand = new AsyncCommand(() => OpenPopupAsync(NavigationRoutes.TeamRosterUnitsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.RosterViewModel, this }
            }));
        }

        /// <summary>
        /// Set by the page: each loads its tab's view the first time the tab is shown.
        /// </summary>
        public Action InitializePersonalRosterView { get; set; }

        public Action InitializeTeamRosterView { get; set; }

        public Action InitializeLocationRosterView { get; set; }

        public IAsyncCommand ChangeDateCommand { get; }

        public IAsyncCommand FilterCalendarCommand { get; }

        public IAsyncCommand ManageCalendarCommand { get; }

        public IAsyncCommand CalendarsCommand { get; }

        public IAsyncCommand ShowBalancesCommand { get; }

        public IAsyncCommand RosterMenuCommand { get; }

        public IAsyncCommand NextMonthCommand { get; }

        public IAsyncCommand PreviousMonthCommand { get; }

        public IAsyncCommand NextWeekCommand { get; }

        public IAsyncCommand PreviousWeekCommand { get; }

        public IAsyncCommand<CalendarDay> DaySelectedCommand { get; }

        public IAsyncCommand<IRosterItem> DutySelectedCommand { get; }

        public IAsyncCommand TeamFilterCommand { get; }

        public IAsyncCommand TeamMemberFilterCommand { get; }

        public DateTime CurrentDate
        {
            get => _currentDate;
            set => SetProperty(ref _currentDate, value);
        }

        public CalendarMonth CalendarMonth
        {
            get => _calendarMonth;
            set => SetProperty(ref _calendarMonth, value);
        }

        public CalendarWeek CalendarWeek
        {
            get => _calendarWeek;
            set => SetProperty(ref _calendarWeek, value);
        }

        public CalendarDay CalendarDay
        {
            get => _calendarDay;
            set => SetProperty(ref _calendarDay, value);
        }

        public PersonalRosterFilter PersonalRosterFilterSettings
        {
            get => _personalRosterFilterSettings;
            set => SetProperty(ref _personalRosterFilterSettings, value);
        }

        public TeamRostersModel TeamRosters
        {
            get => _teamRosters;
            set => SetProperty(ref _teamRosters, value);
        }

        public RosterUnits RosterUnits
        {
            get => _rosterUnits;
            set => SetProperty(ref _rosterUnits, value);
        }

        public ObservableRangeCollection<GroupedTeamRosterMembers> Teams
        {
            get => _teams;
            set => SetProperty(ref _teams, value);
        }

        public List<GroupedLocationActivities> LocationActivitiesList
        {
            get => _locationActivitiesList;
            set => SetProperty(ref _locationActivitiesList, value);
        }

        public List<DayOfWeekInitial> DaysOfWeekInitials
        {
            get => _daysOfWeekInitials;
            set => SetProperty(ref _daysOfWeekInitials, value);
        }

        public bool TeamRosterInitialized
        {
            get => _teamRosterInitialized;
            set => SetProperty(ref _teamRosterInitialized, value);
        }

        public bool IsTeamRosterEmpty
        {
            get => _isTeamRosterEmpty;
            set => SetProperty(ref _isTeamRosterEmpty, value);
        }

        public bool LocationRosterInitialized
        {
            get => _locationRosterInitialized;
            set => SetProperty(ref _locationRosterInitialized, value);
        }

        public bool IsUserInitialized
        {
            get => _isUserInitialized;
            set => SetProperty(ref _isUserInitialized, value);
        }

        /// <summary>
        /// The organisation does not let the person see a roster.
        /// </summary>
        public bool IsPermissionDenied
        {
            get => _isPermissionDenied;
            set => SetProperty(ref _isPermissionDenied, value);
        }

        /// <summary>
        /// Denied, and there is no other organisation to change to: the title bar goes too.
        /// </summary>
        public bool IsPermissionDeniedAndOneTrust
        {
            get => _isPermissionDeniedAndOneTrust;
            set => SetProperty(ref _isPermissionDeniedAndOneTrust, value);
        }

        /// <summary>
        /// Flips when the selected day's items change, so the week view draws its days again.
        /// </summary>
        public bool RefreshDay
        {
            get => _refreshDay;
            set => SetProperty(ref _refreshDay, value);
        }

        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                // Only a real change reacts: the computed tab flags are raised again, and the
                // tab's load starts without being awaited, so the setter returns at once.
                if (SetProperty(ref _selectedTab, value))
                {
                    RaiseTabProperties();
                    NavigateToTab((RosterTab)value).SafeFireAndForget();
                }
            }
        }

        public string SelectedUnit
        {
            get => _selectedUnit;
            set => SetProperty(ref _selectedUnit, value);
        }

        /// <summary>
        /// Each tab shows only after initialisation, without a permission denial, and while it is
        /// the selected tab; RaiseTabProperties refreshes these because none has its own field.
        /// </summary>
        public bool IsPersonalRosterVisible => IsUserInitialized && !IsPermissionDenied && SelectedTab == (int)RosterTab.Personal;

        public bool IsTeamRosterVisible => IsUserInitialized && !IsPermissionDenied && SelectedTab == (int)RosterTab.Teams;

        public bool IsLocationRosterVisible => IsUserInitialized && !IsPermissionDenied && SelectedTab == (int)RosterTab.Location;

        public bool IsCalendarWeekVisible => IsTeamRosterVisible || IsLocationRosterVisible;

        public bool IsRosterMenuAvailable => !IsPermissionDenied && Features?.IsRosterMenuAvailable() == true;

        public bool IsCalendarLinksEnabled => Features?.CalendarLinks?.IsEnabled == true;

        /// <summary>
        /// Any one of the three balance toggles shows the icon, and ShowBalancesAsync then picks
        /// which balance opens.
        /// </summary>
        public bool IsInformationIconVisible => !IsPermissionDenied && (Features?.CanViewHoursBalances?.IsEnabled == true
            || Features?.ShowHoursPeriodBalance?.IsEnabled == true || Features?.Loop_SessionBalances?.IsEnabled == true);

        private Core.Features.AppFeatures Features => SelectedCustomer?.AppFeatures;

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Returns from popups and pages go to OnBackAsync and never run the first load.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await OnBackAsync(parameters);
                return;
            }

            // A forward arrival loads only the first time; later arrivals keep the state already
            // shown.
            if (!IsUserInitialized)
            {
                await InitializeAsync();
            }
        }

        public void RenewCancellationTokens()
        {
            // All tokens are dropped and the same four names registered again, so the next loads
            // get fresh tokens.
            CancellationTokenManager.DestroyCancellationTokens();
            CancellationTokenManager.AddCancellationTokens(nameof(GetPersonalRosterAsync), nameof(GetTeamRosterAsync), nameof(GetLocationDutiesAsync), nameof(ShowBalancesAsync));
        }

        public async Task GetPersonalRosterAsync(DateTime date, bool debounce = false, bool refresh = false)
        {
            IsBusy = true;
            try
            {
                var customer = await GetCustomerAsync();
                // The customer's cloud staff eligibility and the saved personal filter go with the
                // request; refresh passes through from the callers that ask for fresh data.
                var result = await PersonalRosterService.GetPersonalRosterAsync(refresh, customer, customer.IsCloudStaffEligible, date,
                    PersonalRosterFilterSettings, null, cancellationToken: GetCancellationToken(nameof(GetPersonalRosterAsync)));
                if (result.IsSuccess && result.Data != null)
                {
                    CalendarMonth = result.Data;
                }
                else
                {
                    // A failed or empty result still leaves a month to draw: an empty one built
                    // for CurrentDate rather than for date, which matches because callers such as
                    // DateChangedAsync set CurrentDate first.
                    SetEmptyCalendarMonth();
                }

                // The week holding the date is used, else the month's first week; the day is null
                // when the month has no day for the date.
                CalendarWeek = CalendarMonth?.GetWeekForDate(date) ?? CalendarMonth?.Weeks?.FirstOrDefault();
                CalendarDay = CalendarMonth?.GetDayForDate(date);
                DaysOfWeekInitials = GetDaysOfWeekInitials(CalendarWeek);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Each case first lets the page build the tab's view, then loads. The personal tab loads
        /// only on refresh because the month is already held; the team and location tabs also load
        /// the first time they are shown.
        /// </summary>
        public async Task NavigateToTab(RosterTab selectedTab, bool refresh = false)
        {
            switch (selectedTab)
            {
                case RosterTab.Personal:
                    InitializePersonalRosterView?.Invoke();
                    if (refresh)
                    {
                        await GetPersonalRosterAsync(CurrentDate, refresh: true);
                    }

                    break;
                case RosterTab.Teams:
                    InitializeTeamRosterView?.Invoke();
                    if (!TeamRosterInitialized || refresh)
                    {
                        await GetTeamRosterAsync(refresh);
                    }

                    break;
                case RosterTab.Location:
                    InitializeLocationRosterView?.Invoke();
                    if (!LocationRosterInitialized || refresh)
                    {
                        // The location roster follows the selected day, falling back to
                        // CurrentDate when no day is selected.
                        await GetLocationDutiesAsync(CalendarDay?.Date ?? CurrentDate);
                    }

                    break;
            }
        }

        public void SetPersonalRosterFilter(PersonalRosterFilter filterSettings)
        {
            // The filter is saved, then the roster reloads with it in the background, so the
            // method returns before that load ends.
            PersonalRosterFilterSettings = filterSettings;
            _personalRosterFilterService.SaveFilterSettings(filterSettings);
            GetPersonalRosterAsync(CurrentDate, refresh: true).SafeFireAndForget();
        }

        /// <summary>
        /// The team of the week shown, for the unit chosen (the saved one, else the first valid).
        /// </summary>
        public async Task GetTeamRosterAsync(bool refresh = false)
        {
            // The team roster covers the shown week, so nothing loads until the personal roster
            // has set CalendarWeek.
            if (CalendarWeek == null)
            {
                return;
            }

            IsBusy = true;
            try
            {
                var customer = await GetCustomerAsync();
                var token = GetCancellationToken(nameof(GetTeamRosterAsync));
                var units = await _teamRosterService.GetTeamRosterUnitAsync(refresh, CalendarWeek.StartDate, CalendarWeek.EndDate, customer, token);
                // On failure the error popup opens and TeamRosterInitialized keeps its value, so a
                // first visit that failed is tried again on the next one.
                if (!units.IsSuccess || units.Data == null)
                {
                    await ShowErrorAsync();
                    return;
                }

                RosterUnits = units.Data;
                var saved = await _teamRosterFilterService.GetSelectedUnitPostingAsync();
                // The saved unit is kept only if it is still among this week's distinct valid
                // units; a saved unit missing from the new week's units falls back to the default
                // selection.
                var unit = RosterUnits.DistinctValidUnits?.FirstOrDefault(x => x.UnitId == saved?.UnitId);
                if (unit != null)
                {
                    RosterUnits.SelectUnit(unit);
                }
                else
                {
                    RosterUnits.SetDefaultSelectedUnit();
                }

                // SelectedUnit shows the name of whichever unit posting ended up selected, and the
                // team request below uses that same posting.
                SelectedUnit = RosterUnits.SelectedUnitPosting?.UnitName;
                var result = await _teamRosterService.GetTeamRosterAsync(refresh, customer, CalendarWeek.StartDate, CalendarWeek.EndDate, RosterUnits.SelectedUnitPosting, token);
                if (!result.IsSuccess || result.Data == null)
                {
                    await ShowErrorAsync();
                    return;
                }

                TeamRosters = result.Data;
                // Filters that came with the roster are kept; only when there are none are the
                // saved filter settings used, and then ApplyFilters runs over the roster.
                TeamRosters.Filters ??= await _teamRosterFilterService.GetFilterSettingsAsync();
                _teamRosterFilterService.ApplyFilters(TeamRosters);
                // A null grouping becomes an empty collection, so Teams is never null and
                // IsTeamRosterEmpty comes out true.
                Teams = TeamRosters.GroupedTeamRosterMembers ?? new ObservableRangeCollection<GroupedTeamRosterMembers>();
                IsTeamRosterEmpty = !Teams.Any();
                TeamRosterInitialized = true;
            }
            finally
            {
                IsBusy = false;
            }
        }

        public async Task GetLocationDutiesAsync(DateTime? on = null)
        {
            IsBusy = true;
            try
            {
                var day = on ?? CurrentDate;
                var customer = await GetCustomerAsync();
                // A failed call shows the error popup and leaves the last list and
                // LocationRosterInitialized unchanged; a successful call with no data yields an
                // empty list.
                var result = await _locationRosterService.GetLocationRosterAsync(true, customer, day, GetCancellationToken(nameof(GetLocationDutiesAsync)));
                if (!result.IsSuccess)
                {
                    await ShowErrorAsync();
                    return;
                }

                LocationActivitiesList = _locationRosterService.GetGroupedLocationActivities(result.Data ?? Enumerable.Empty<SiteModel>()).ToList();
                LocationRosterInitialized = true;
            }
            finally
            {
                IsBusy = false;
            }
        }

        public void SelectCalendarDay(IRosterDutiesDay day)
        {
            // Every day of every week in the month is updated, so only the day matching by date
            // part ends up selected; a null day clears all selections.
            foreach (var calendarDay in CalendarMonth?.Weeks?.SelectMany(x => x.Days) ?? Enumerable.Empty<CalendarDay>())
            {
                calendarDay.IsSelected = calendarDay.Date.Date == day?.Date.Date;
            }

            // With a null day, CalendarDay becomes the month's day for CurrentDate.
            CalendarDay = CalendarMonth?.GetDayForDate(day?.Date ?? CurrentDate);
            // Toggling the value forces a change notification even when the selected day object
            // stays the same.
            RefreshDay = !RefreshDay;
        }

        /// <summary>
        /// Moves the roster to another date: the month is loaded again when the date leaves it, and
        /// the team or location shown follows the day.
        /// </summary>
        public async Task DateChangedAsync(DateTime date, DateTime? dayDate)
        {
            CurrentDate = date;
            // The month reloads when there is none, when the date leaves it, or when no day was
            // given (month steps and picks). Otherwise only the week changes, and the old week is
            // kept if GetWeekForDate finds none.
            if (CalendarMonth == null || !CalendarMonth.IsWithinMonth(date) || dayDate == null)
            {
                await GetPersonalRosterAsync(date);
            }
            else
            {
                CalendarWeek = CalendarMonth.GetWeekForDate(date) ?? CalendarWeek;
            }

            // The given day is selected after the month or week is in place, so the lookup uses
            // the current month.
            if (dayDate.HasValue)
            {
                SelectCalendarDay(CalendarMonth?.GetDayForDate(dayDate.Value));
            }

            // The personal tab reads straight from the month, but the team and location tabs must
            // reload for the new week or day.
            if (SelectedTab != (int)RosterTab.Personal)
            {
                await NavigateToTab((RosterTab)SelectedTab, true);
            }
        }

        public void SetEmptyCalendarMonth()
        {
            // The calendar service is asked for the months from CurrentDate to CurrentDate, and
            // the first one returned is used.
            CalendarMonth = _calendarService.GetCalendarMonths(CurrentDate, CurrentDate).FirstOrDefault();
        }

        protected override Task RefreshAsync() => RefreshRosterAsync();

        private async Task RefreshRosterAsync()
        {
            IsRefreshing = true;
            try
            {
                // The month reloads first and the selected team or location tab after it, so those
                // tabs read the refreshed week and day.
                await GetPersonalRosterAsync(CurrentDate, refresh: true);
                if (SelectedTab != (int)RosterTab.Personal)
                {
                    await NavigateToTab((RosterTab)SelectedTab, true);
                }
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task InitializeAsync()
        {
            var customer = await GetCustomerAsync();
            // Anything short of an enabled ViewRoster toggle, including no customer or no
            // features, counts as denied.
            IsPermissionDenied = customer?.AppFeatures?.ViewRoster?.IsEnabled != true;
            if (IsPermissionDenied)
            {
                var customers = await CustomerService.GetUserCustomersAsync();
                // With at most one organisation there is none to switch to; a null list leaves the
                // flag false, because a lifted comparison with null is false.
                IsPermissionDeniedAndOneTrust = customers?.Count() <= 1;
            }

            PersonalRosterFilterSettings = _personalRosterFilterService.GetFilterSettings();
            // IsUserInitialized is set and the computed flags are raised before the month loads,
            // so a denied user sees the denial at once, and the denied path stops here with no
            // roster request.
            IsUserInitialized = true;
            RaiseTabProperties();
            if (IsPermissionDenied)
            {
                return;
            }

            await GetPersonalRosterAsync(CurrentDate);
            // The personal view is built only after its month has loaded.
            InitializePersonalRosterView?.Invoke();
        }

        private async Task OnBackAsync(INavigationParameters parameters)
        {
            // Month and year come back in two steps: the month is kept in _pickedMonth and the
            // year popup opens, then the year moves the roster to day 1 of the picked month. For
            // example, month 3 and then year Y gives day 1 of month 3 in Y; a year with no picked
            // month uses CurrentDate's month.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedMonth, out RosterMonthModel month))
            {
                // The month picked, then its year.
                _pickedMonth = month.Month;
                await OpenPopupAsync(NavigationRoutes.SelectRosterYearPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.RosterYears, _calendarService.GetPastYears() },
                    { NavigationParameterKeys.SelectedYear, new RosterYearModel(CurrentDate) }
                });
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.SelectedYear, out RosterYearModel year))
            {
                await DateChangedAsync(new DateTime(year.Year, _pickedMonth ?? CurrentDate.Month, 1), null);
                // Cleared so that a later year choice does not reuse this month.
                _pickedMonth = null;
            }
            else if (parameters.TryGetValue(NavigationRoutes.RequestDutyOpenRosters, out bool requestDuty) && requestDuty)
            {
                // The roster actions popup returns this route name as a key set to true, and the
                // roster then opens that page.
                await NavigateAsync(NavigationRoutes.RequestDutyOpenRosters);
            }
            else if ((parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool refresh) && refresh)
                     || (parameters.TryGetValue(NavigationParameterKeys.RefreshRoster, out bool refreshRoster) && refreshRoster))
            {
                // NeedsRefresh and RefreshRoster both lead to a full refresh, and only true values
                // count.
                await RefreshRosterAsync();
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.UnitChanged, out bool unitChanged) && unitChanged)
            {
                // A unit chosen in the units popup reloads only the team roster, without forcing a
                // refresh.
                await GetTeamRosterAsync();
            }
        }

        /// <summary>
        /// The month chosen in the month picker, kept until the year is chosen.
        /// </summary>
        private int? _pickedMonth;

        private async Task DaySelectedAsync(CalendarDay day)
        {
            if (day == null)
            {
                return;
            }

            // On the personal tab a tap opens the week page. On the other tabs it selects the day
            // in place, and only the location tab reloads, because the team roster covers the
            // whole week.
            if (SelectedTab == (int)RosterTab.Personal)
            {
                await OpenRosterWeekAsync(day, null);
                return;
            }

            CurrentDate = day.Date;
            SelectCalendarDay(day);
            if (SelectedTab == (int)RosterTab.Location)
            {
                await GetLocationDutiesAsync(day.Date);
            }
        }

        /// <summary>
        /// The week of the day, with the day (and the duty, when one was tapped) selected.
        /// </summary>
        private Task OpenRosterWeekAsync(CalendarDay day, IRosterItem duty)
        {
            var parameters = RosterParameters();
            parameters.Add(NavigationParameterKeys.CalendarMonth, CalendarMonth);
            // The day's own week is preferred over the one held here.
            parameters.Add(NavigationParameterKeys.CalendarWeek, day?.CalendarWeek ?? CalendarWeek);
            parameters.Add(NavigationParameterKeys.CalendarDay, day);
            parameters.Add(NavigationParameterKeys.SelectedDuty, duty);
            return NavigateAsync(NavigationRoutes.RosterWeek, parameters);
        }

        /// <summary>
        /// Pages opened with these parameters get this view model itself, the personal filter and
        /// the selected customer.
        /// </summary>
        private NavigationParameters RosterParameters()
        {
            return new NavigationParameters
            {
                { NavigationParameterKeys.RosterViewModel, this },
                { NavigationParameterKeys.PersonalRosterFilterSettings, PersonalRosterFilterSettings },
                { NavigationParameterKeys.SelectedCustomer, SelectedCustomer }
            };
        }

        private Task OpenTeamRosterSettingsAsync()
        {
            return NavigateAsync(NavigationRoutes.TeamRosterSettings, RosterParameters(), true);
        }

        /// <summary>
        /// The balances the organisation shows: the PA session periods, else the norm periods,
        /// else the net hours left, of the month shown.
        /// </summary>
        private async Task ShowBalancesAsync()
        {
            IsBusy = true;
            try
            {
                var customer = await GetCustomerAsync();
                // The balances cover the month shown; without a month, both ends fall back to
                // CurrentDate.
                var from = CalendarMonth?.StartDate ?? CurrentDate;
                var to = CalendarMonth?.EndDate ?? CurrentDate;
                var token = GetCancellationToken(nameof(ShowBalancesAsync));
                // Session balances take priority over norm periods, and net hours are the fallback
                // when neither toggle is on.
                if (Features?.Loop_SessionBalances?.IsEnabled == true)
                {
                    var sessions = await PersonalRosterService.GetSessionPeriodBalances(customer, from, to, cancellationToken: token);
                    await ShowBalanceAsync(sessions.IsSuccess, PASessionPeriodBalancesPopup, new NavigationParameters
                    {
                        { PresentationKeys.SessionBalances, sessions.Data },
                        { PresentationKeys.IsNavigatedFromRequestDuty, false }
                    });
                }
                else if (Features?.ShowHoursPeriodBalance?.IsEnabled == true)
                {
                    // Missing norm or hours data is passed as an empty collection, so the popup
                    // gets a list rather than null.
                    var norms = await PersonalRosterService.GetNormPeriodsBalance(customer, from, to, token);
                    await ShowBalanceAsync(norms.IsSuccess, NormPeriodBalancesPopup, new NavigationParameters
                    {
                        { PresentationKeys.NormPeriodBalancesContract, norms.Data?.PersonHoursPeriodBalances ?? new ObservableCollection<NormPeriodBalanceContract>() }
                    });
                }
                else
                {
                    var hours = await PersonalRosterService.GetNetHoursLeft(customer, from, to, token);
                    await ShowBalanceAsync(hours.IsSuccess, NetHoursLeftPopup, new NavigationParameters
                    {
                        { PresentationKeys.Contracts, hours.Data ?? new ObservableCollection<NetHoursBalanceContract>() }
                    });
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        private Task ShowBalanceAsync(bool loaded, string popup, NavigationParameters parameters)
        {
            // A failed call opens the error popup in place of the balance popup.
            return loaded ? OpenPopupAsync(popup, parameters) : ShowErrorAsync();
        }

        private Task ShowErrorAsync()
        {
            return OpenPopupAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Message, LocalizationService.Translate("CannotDownloadData") }
            });
        }

        private async Task OpenPopupAsync(string route, NavigationParameters parameters = null)
        {
            // A null parameter set is replaced with an empty one before navigating.
            await PopupNavigationService.NavigateAsync(route, parameters ?? new NavigationParameters());
        }

        /// <summary>
        /// These are computed properties without fields, so the view sees new values only when they
        /// are raised here, after initialisation and on each tab change.
        /// </summary>
        private void RaiseTabProperties()
        {
            RaisePropertyChanged(nameof(IsPersonalRosterVisible));
            RaisePropertyChanged(nameof(IsTeamRosterVisible));
            RaisePropertyChanged(nameof(IsLocationRosterVisible));
            RaisePropertyChanged(nameof(IsCalendarWeekVisible));
            RaisePropertyChanged(nameof(IsRosterMenuAvailable));
            RaisePropertyChanged(nameof(IsCalendarLinksEnabled));
            RaisePropertyChanged(nameof(IsInformationIconVisible));
        }
    }
}
