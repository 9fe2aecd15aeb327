/*
 * Shows an open roster's duties for one customer, one week at a time. On first arrival
 * OnNavigatedTo reads the roster and customer, has the service split the roster's span into weeks,
 * and loads the week that contains today, else the first week. On coming back from another screen
 * it reloads only if a week was sent back or a request succeeded. LoadWeekAsync marks the week as
 * selected, moves CurrentDate to its start and replaces GroupedDuties with the service's result.
 * The week, roster and customer go on to the week picker, the period information popup and the
 * screen of requestable duties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.RequestDuty
{
    /// <summary>
    /// An open roster (RequestDutyRoster) a week at a time: each day with what the person has on
    /// it and, where the day takes a request, the button to see what can be requested. The week is
    /// picked from the roster's weeks; the roster's figures (requests made, time left) are one tap
    /// away.
    /// </summary>
    public class DutyOverviewViewModel : BaseViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly IRequestDutyService _requestDutyService;
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Taken from the navigation parameters or from the customer service. It is passed to every
        /// service call and to the next screen.
        /// </summary>
        private Customer _customer;
        private RequestDutyRosterInformation _requestDutyRosterInformation;
        private List<RequestDutyWeekPeriod> _weeks = new List<RequestDutyWeekPeriod>();
        private RequestDutyWeekPeriod _selectedWeek;
        private List<GroupedDutyModel> _groupedDuties = new List<GroupedDutyModel>();
        /// <summary>
        /// Starts at today and moves to the first day of each week that is loaded.
        /// </summary>
        private DateTime _currentDate = DateTime.Today;

        public DutyOverviewViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IRequestDutyService requestDutyService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _requestDutyService = requestDutyService;
            _popupNavigationService = popupNavigationService;
            // Registers one token per loader. The names must match the ones later passed to
            // GetCancellationToken.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadWeekAsync), nameof(ShowPeriodInformationAsync));
            // The picker gets the current weeks and the selection. Its choice comes back through
            // OnNavigatedTo as a SelectedWeek parameter in Back mode.
            SelectWeekCommand = new AsyncCommand(() => _popupNavigationService.NavigateAsync(NavigationRoutes.DutyOverviewWeekPickerPopup, new NavigationParameters
            {
                { NavigationParameterKeys.DutyWeeks, Weeks },
                { NavigationParameterKeys.SelectedWeek, SelectedWeek }
            }));
            PeriodInformationCommand = new AsyncCommand(ShowPeriodInformationAsync);
            // Opens the duties that can be requested for the tapped day, passing the roster, the
            // customer, that day's date and the current week.
            RequestSelectedDutyCommand = new AsyncCommand<GroupedDutyModel>(day => NavigateAsync(NavigationRoutes.AvailableDutiesOtherStaffDuties, new NavigationParameters
            {
                { NavigationParameterKeys.RequestDutyRoster, RequestDutyRosterInformation },
                { NavigationParameterKeys.SelectedCustomer, _customer },
                { NavigationParameterKeys.DatePeriod, day.Date },
                { NavigationParameterKeys.SelectedWeek, SelectedWeek }
            }), _ => CanNavigate).ObservesProperty(() => CanNavigate);
            // Both commands complete at once and do nothing; they give bindings to these names a
            // command to call.
            RosterItemExpandedCommand = new AsyncCommand<object>(_ => Task.CompletedTask);
            ForceUpdateSizeCommand = new AsyncCommand(() => Task.CompletedTask);
        }

        public IAsyncCommand SelectWeekCommand { get; }

        public IAsyncCommand PeriodInformationCommand { get; }

        public IAsyncCommand<GroupedDutyModel> RequestSelectedDutyCommand { get; }

        public IAsyncCommand<object> RosterItemExpandedCommand { get; }

        public IAsyncCommand ForceUpdateSizeCommand { get; }

        public RequestDutyRosterInformation RequestDutyRosterInformation
        {
            get => _requestDutyRosterInformation;
            set => SetProperty(ref _requestDutyRosterInformation, value);
        }

        public List<RequestDutyWeekPeriod> Weeks
        {
            get => _weeks;
            set => SetProperty(ref _weeks, value);
        }

        public RequestDutyWeekPeriod SelectedWeek
        {
            get => _selectedWeek;
            set => SetProperty(ref _selectedWeek, value);
        }

        public List<GroupedDutyModel> GroupedDuties
        {
            get => _groupedDuties;
            set => SetProperty(ref _groupedDuties, value);
        }

        public DateTime CurrentDate
        {
            get => _currentDate;
            set => SetProperty(ref _currentDate, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                // A week sent back takes precedence over the success flag. With neither, the
                // screen keeps the week it already shows.
                if (parameters.TryGetValue(NavigationParameterKeys.SelectedWeek, out RequestDutyWeekPeriod week) && week != null)
                {
                    await LoadWeekAsync(week);
                }
                else if (parameters.TryGetValue(NavigationParameterKeys.RequestDutySuccess, out bool requested) && requested)
                {
                    // After a successful request the same week is reloaded so its days show the
                    // new request.
                    await LoadWeekAsync(SelectedWeek);
                }

                return;
            }

            RequestDutyRosterInformation = parameters.GetValue<RequestDutyRosterInformation>(NavigationParameterKeys.RequestDutyRoster);
            // A customer passed in is used as is; otherwise the service's selected customer is
            // fetched.
            _customer = parameters.GetValue<Customer>(NavigationParameterKeys.SelectedCustomer) ?? await _customerService.GetSelectedCustomerAsync();
            // Without a roster there are no weeks to build, so the screen stays empty. The
            // customer has still been set.
            if (RequestDutyRosterInformation == null)
            {
                return;
            }

            Weeks = _requestDutyService.GetWeeksForPeriod(RequestDutyRosterInformation.StartTime, RequestDutyRosterInformation.EndTime);
            // Example: with weeks A and B and today inside B, week B loads. If today falls in no
            // week, the first week loads. With no weeks at all, null is passed, and LoadWeekAsync
            // ignores it.
            await LoadWeekAsync(Weeks.FirstOrDefault(x => x.StartDate <= DateTime.Today && DateTime.Today <= x.EndDate) ?? Weeks.FirstOrDefault());
        }

        protected override async Task RefreshAsync()
        {
            // IsRefreshing is cleared in finally, so the refresh indicator stops even when loading
            // throws.
            IsRefreshing = true;
            try
            {
                await LoadWeekAsync(SelectedWeek);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task LoadWeekAsync(RequestDutyWeekPeriod week)
        {
            // A null week leaves everything as it was, including the selection and the days.
            if (week == null)
            {
                return;
            }

            // Every week equal to the given one is marked and all others are cleared. Equality is
            // decided by Equals, so a week that matches no item leaves none marked.
            Weeks.ForEach(x => x.IsSelected = x.Equals(week));
            SelectedWeek = week;
            CurrentDate = week.StartDate;
            IsBusy = true;
            try
            {
                var result = await _requestDutyService.GetRequestDutyRosterAsync(_customer, week.StartDate, week.EndDate, GetCancellationToken(nameof(LoadWeekAsync)));
                // A result without data becomes an empty list, so the previous week's days are
                // cleared rather than left on screen.
                GroupedDuties = result.Data?.ToList() ?? new List<GroupedDutyModel>();
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task ShowPeriodInformationAsync()
        {
            // The roster id is text. A missing roster, or an id that is not a whole number, ends
            // here without a call.
            if (!int.TryParse(RequestDutyRosterInformation?.Id, out var rosterId))
            {
                return;
            }

            var result = await _requestDutyService.GetPeriodInfoAsync(_customer, rosterId, RequestDutyRosterInformation.StartTime, RequestDutyRosterInformation.EndTime,
                GetCancellationToken(nameof(ShowPeriodInformationAsync)));
            // The popup opens whatever the result holds. It also gets the roster so it can show
            // the period's dates.
            await _popupNavigationService.NavigateAsync(NavigationRoutes.PeriodInformationPopup, new NavigationParameters
            {
                { NavigationParameterKeys.RequestDutyRosterPeriodInformation, result.Data },
                { NavigationParameterKeys.RequestDutyRoster, RequestDutyRosterInformation }
            });
        }
    }
}
