/*
 * Loads the customer, the postings and the posting weeks on the first visit and reuses them for
 * its pickers and for the call out pages it opens. Pickers and popups hand their choices back
 * through navigation parameters. OnNavigatedTo applies these on each return and then calls
 * RefreshAsync, so every return reloads both lists. RefreshAsync fetches on-call duties for the
 * selected month and year, and fetches call outs only when a posting week is set. Deleting takes
 * two steps: the call out is held in a field while the confirm popup is open, and it is deleted
 * when the return carries Remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts
{
    /// <summary>
    /// Two tabs: the user's on-call duties of a month, and the call outs of a posting's week, by
    /// day, where a call out can be added on a day (when the organisation allows it that day) and
    /// a call out opened to edit it.
    /// </summary>
    public class CallOutsViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly ICustomerService _customerService;
        private readonly IOnCallDutyService _onCallDutyService;
        private readonly IUserRosterService _userRosterService;
        private readonly ITimesheetsService _timesheetsService;
        private Customer _customer;
        private List<PostingModel> _postings = new List<PostingModel>();
        private List<RosterPeriodDto> _postingWeeks = new List<RosterPeriodDto>();
        private RosterPeriodDto _postingWeek;
        private int _selectedTab;
        private RosterMonthModel _selectedMonth;
        private RosterYearModel _selectedYear;
        private PostingModel _selectedPosting;
        private IEnumerable<GroupedOnCallDuty> _groupedOnCallDuties;
        private IEnumerable<GroupedDutyModel> _groupedCallOuts;
        private bool _isOnCallsEmpty;
        private bool _isCallOutsEmpty;
        private IAsyncCommand _selectMonthCommand;
        private IAsyncCommand _selectYearCommand;
        private IAsyncCommand _selectPostingCommand;
        private IAsyncCommand _selectPostingWeeksCommand;
        private IAsyncCommand<GroupedDutyModel> _addCallOutCommand;
        private IAsyncCommand<OnCallDuty> _selectOnCallDutyCommand;
        private IAsyncCommand<CallOut> _selectCallOutCommand;
        private IAsyncCommand<CallOut> _deleteCallOutCommand;
        /// <summary>
        /// Call out waiting for the delete confirmation; DeleteCallOutAsync sets it and it is
        /// cleared once the delete has been tried.
        /// </summary>
        private CallOut _callOutToDelete;
        /// <summary>
        /// Organisation setting read on each refresh that has a posting week; it goes into the call
        /// out grouping and to the add page as IsAssignmentInFutureEnabled.
        /// </summary>
        private bool _assignCallOutsInFuture;

        public CallOutsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IOnCallDutyService onCallDutyService,
            IUserRosterService userRosterService,
            ITimesheetsService timesheetsService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _customerService = customerService;
            _onCallDutyService = onCallDutyService;
            _userRosterService = userRosterService;
            _timesheetsService = timesheetsService;

            Tabs = new List<string> { LocalizationService.Translate("OnCallDuties"), LocalizationService.Translate("CallOuts") };
            // Months are the twelve first-of-month dates of the current year. Years hold the
            // current year and the two before it, because the range -2, -1, 0 is added to today.
            // The defaults pick the current month by index (a March today gives index 2) and the
            // last year, which is the current one.
            Months = Enumerable.Range(1, 12).Select(m => new RosterMonthModel(new DateTime(DateTime.Today.Year, m, 1))).ToList();
            Years = Enumerable.Range(-2, 3).Select(y => new RosterYearModel(DateTime.Today.AddYears(y))).ToList();
            SelectedMonth = Months[DateTime.Today.Month - 1];
            SelectedYear = Years.Last();
        }

        public List<string> Tabs { get; }

        public List<RosterMonthModel> Months { get; }

        public List<RosterYearModel> Years { get; }

        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                // Visibility is re-raised only when the tab actually changed; tab 0 is the on-call
                // list and tab 1 the call outs.
                if (SetProperty(ref _selectedTab, value))
                {
                    RaisePropertyChanged(nameof(IsOnCallDutiesVisible));
                    RaisePropertyChanged(nameof(IsCallOutsVisible));
                }
            }
        }

        public bool IsOnCallDutiesVisible => SelectedTab == 0;

        public bool IsCallOutsVisible => SelectedTab == 1;

        public RosterMonthModel SelectedMonth
        {
            get => _selectedMonth;
            set => SetProperty(ref _selectedMonth, value);
        }

        public RosterYearModel SelectedYear
        {
            get => _selectedYear;
            set => SetProperty(ref _selectedYear, value);
        }

        public PostingModel SelectedPosting
        {
            get => _selectedPosting;
            set => SetProperty(ref _selectedPosting, value);
        }

        public string SelectedPostingWeek => _postingWeek?.WeekPeriod;

        public IEnumerable<GroupedOnCallDuty> GroupedOnCallDuties
        {
            get => _groupedOnCallDuties;
            set => SetProperty(ref _groupedOnCallDuties, value);
        }

        public IEnumerable<GroupedDutyModel> GroupedCallOuts
        {
            get => _groupedCallOuts;
            set => SetProperty(ref _groupedCallOuts, value);
        }

        public bool IsOnCallsEmpty
        {
            get => _isOnCallsEmpty;
            set => SetProperty(ref _isOnCallsEmpty, value);
        }

        public bool IsCallOutsEmpty
        {
            get => _isCallOutsEmpty;
            set => SetProperty(ref _isCallOutsEmpty, value);
        }

        /// <summary>
        /// Each command is built once, on first read. The picker popups receive the full list and
        /// the current selection, and the choice comes back through OnNavigatedTo.
        /// </summary>
        public IAsyncCommand SelectMonthCommand => _selectMonthCommand ??= new AsyncCommand(() => _popupNavigationService.NavigateAsync(NavigationRoutes.SelectRosterMonthPopup,
            new NavigationParameters { { NavigationParameterKeys.RosterMonths, Months }, { NavigationParameterKeys.SelectedMonth, SelectedMonth } }));

        public IAsyncCommand SelectYearCommand => _selectYearCommand ??= new AsyncCommand(() => _popupNavigationService.NavigateAsync(NavigationRoutes.SelectRosterYearPopup,
            new NavigationParameters { { NavigationParameterKeys.RosterYears, Years }, { NavigationParameterKeys.SelectedYear, SelectedYear } }));

        public IAsyncCommand SelectPostingCommand => _selectPostingCommand ??= new AsyncCommand(() => _popupNavigationService.NavigateAsync("SelectPostingPopup",
            new NavigationParameters { { NavigationParameterKeys.Postings, _postings } }));

        public IAsyncCommand SelectPostingWeeksCommand => _selectPostingWeeksCommand ??= new AsyncCommand(() => _popupNavigationService.NavigateAsync("SelectPostingWeeksPopup",
            new NavigationParameters { { NavigationParameterKeys.PostingWeeks, _postingWeeks } }));

        /// <summary>
        /// Can-execute follows CanNavigate and is re-checked whenever that property changes.
        /// </summary>
        public IAsyncCommand<GroupedDutyModel> AddCallOutCommand => _addCallOutCommand ??= new AsyncCommand<GroupedDutyModel>(AddCallOutAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<OnCallDuty> SelectOnCallDutyCommand => _selectOnCallDutyCommand ??= new AsyncCommand<OnCallDuty>(
            duty => NavigateAsync(NavigationRoutes.OnCallDutyDetails, new NavigationParameters { { NavigationParameterKeys.OnCallDuty, duty } }), _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<CallOut> SelectCallOutCommand => _selectCallOutCommand ??= new AsyncCommand<CallOut>(SelectCallOutAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<CallOut> DeleteCallOutCommand => _deleteCallOutCommand ??= new AsyncCommand<CallOut>(DeleteCallOutAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The first visit loads the data the other paths rely on; _customer is set only here,
            // and later refreshes reuse it.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // IsBusy stays on until RefreshAsync clears it at its end.
                IsBusy = true;
                _customer = await _customerService.GetSelectedCustomerAsync();
                var postings = await _userRosterService.GetPostingsAsync(false, _customer);
                // Postings whose id is not a whole number are dropped, because PostingModel keeps
                // the id as an int; a missing response gives an empty list.
                _postings = (postings?.Data ?? Enumerable.Empty<Core.Roster.Models.Personal.PersonPostingPerUnit>())
                    .Where(p => int.TryParse(p.PostingId, out _))
                    .Select(p => new PostingModel { PostingID = int.Parse(p.PostingId), PostTitle = p.PostingName, ValidFrom = p.ValidFrom, ValidTo = p.ValidTo })
                    .ToList();
                _postingWeeks = await _timesheetsService.GetTimesheetRosterPeriods() ?? new List<RosterPeriodDto>();
                SelectedPosting = _postings.FirstOrDefault();
                // Picks the week that contains today, comparing dates inclusively at both ends. If
                // no week does, it takes the last week; with no weeks at all it takes null, which
                // leaves the call outs tab unloaded.
                SetPostingWeek(_postingWeeks.FirstOrDefault(w => w.StartDate.Date <= DateTime.Today && DateTime.Today <= w.EndDate.Date) ?? _postingWeeks.LastOrDefault());
                await RefreshAsync();
                return;
            }

            // Acts only when a delete was started here. The id is parsed from the call out's
            // string id, and 0 is used when it is not numeric.
            if (parameters.GetValue<bool>(NavigationParameterKeys.Remove) && _callOutToDelete != null)
            {
                var result = await _onCallDutyService.DeleteCallOutDutyAssignment(int.TryParse(_callOutToDelete.Id, out var id) ? id : 0, 0);
                _callOutToDelete = null;
                if (result?.IsSuccess != true)
                {
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.Messages, result?.Errors ?? new List<string> { LocalizationService.Translate("RestApiUnknownErrorMessage") } }
                    });
                }
            }

            // These are selections from the picker popups; any that are absent leave the current
            // value unchanged.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedMonth, out RosterMonthModel month))
            {
                SelectedMonth = month;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.SelectedYear, out RosterYearModel year))
            {
                SelectedYear = year;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.SelectedPosting, out PostingModel posting))
            {
                SelectedPosting = posting;
            }

            if (parameters.TryGetValue(NavigationParameterKeys.SelectedPostingWeek, out RosterPeriodDto week))
            {
                SetPostingWeek(week);
            }

            // Runs on every return, even one with no parameters, so both lists reload after
            // editing or adding a call out.
            await RefreshAsync();
        }

        protected override async Task RefreshAsync()
        {
            IsBusy = true;
            // Month and year come from the selections, which the constructor sets before any
            // refresh.
            var onCallDuties = await _onCallDutyService.GetGroupedOnCallDutiesAsync(_customer, SelectedMonth.Month, SelectedYear.Year);
            GroupedOnCallDuties = onCallDuties?.Data?.ToList() ?? new List<GroupedOnCallDuty>();
            IsOnCallsEmpty = !GroupedOnCallDuties.Any();

            if (_postingWeek != null)
            {
                // Both organisation settings are read again on each refresh, and both are passed
                // into the grouping call; the second is also kept for the add page.
                var individual = await _onCallDutyService.EnableCalloutsAsIndividualDuties(_customer);
                _assignCallOutsInFuture = await _onCallDutyService.EnableAssigningCallOutsInFuture(_customer);
                GroupedCallOuts = await _onCallDutyService.GetGroupedCallOuts(_customer, _postingWeek.StartDate, individual, _assignCallOutsInFuture) ?? new List<GroupedDutyModel>();
            }

            // A day group without a RosterItem holds no call out, so the tab counts as empty when
            // no group has one. A null list, as before any posting week is set, also counts as
            // empty.
            IsCallOutsEmpty = GroupedCallOuts?.Any(x => x.RosterItem != null) != true;
            IsBusy = false;
        }

        private void SetPostingWeek(RosterPeriodDto week)
        {
            // SelectedPostingWeek is read from this field, so its change is raised by hand.
            _postingWeek = week;
            RaisePropertyChanged(nameof(SelectedPostingWeek));
        }

        private Task AddCallOutAsync(GroupedDutyModel day)
        {
            // Without a day, the add page starts on today.
            return NavigateAsync(NavigationRoutes.AddNewCallOut, new NavigationParameters
            {
                { NavigationParameterKeys.Postings, _postings },
                { NavigationParameterKeys.SelectedPosting, SelectedPosting },
                { NavigationParameterKeys.SelectedDate, day?.Date ?? DateTime.Today },
                { NavigationParameterKeys.IsAssignmentInFutureEnabled, _assignCallOutsInFuture },
                { NavigationParameterKeys.SelectedCustomer, _customer }
            });
        }

        private Task SelectCallOutAsync(CallOut callOut)
        {
            // The edit page keeps the posting fixed because the postings dropdown is hidden; a
            // non-numeric call out id is sent as 0.
            return NavigateAsync(NavigationRoutes.EditCallOut, new NavigationParameters
            {
                { NavigationParameterKeys.CallOutDutyAssignmentID, int.TryParse(callOut.Id, out var id) ? id : 0 },
                { NavigationParameterKeys.StartDate, callOut.StartDate },
                { NavigationParameterKeys.EndDate, callOut.EndDate },
                { NavigationParameterKeys.SelectedCallOutTypeID, callOut.CallOutTypeID },
                { NavigationParameterKeys.SelectedCallOutTypeName, callOut.CallOutTypeName },
                { NavigationParameterKeys.Postings, _postings },
                { NavigationParameterKeys.SelectedPosting, SelectedPosting },
                { NavigationParameterKeys.IsPostingsDropdownVisible, false }
            });
        }

        private Task DeleteCallOutAsync(CallOut callOut)
        {
            // The call out is only stored here; the deletion itself happens in OnNavigatedTo when
            // the confirm popup returns Remove.
            _callOutToDelete = callOut;
            return _popupNavigationService.NavigateAsync(NavigationRoutes.DeleteCallOut);
        }
    }
}
