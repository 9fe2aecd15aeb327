/*
 * Drives the personal roster's week page from a CalendarMonth loaded by the roster service.
 * Navigating in hands over the month, the week, the day and an optional duty. SelectDayAsync then
 * sets the week, marks the day and fills RosterItems with that day's items passed through
 * PersonalRosterFilterSettings. Week moves stay in memory while the month has a day for the target
 * date; otherwise LoadMonthAsync fetches the roster and selects the day again. Back navigation
 * reloads only when a refresh flag comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Roster.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster
{
    /// <summary>
    /// A week of the personal roster (from the roster: CalendarMonth, CalendarWeek, CalendarDay,
    /// and the duty tapped as SelectedDuty): the week's days, and the chosen day's items as cards.
    /// The duty tapped on the month opens with its details. Moving past the month loads the next.
    /// </summary>
    public class RosterWeekViewModel : BaseRosterViewModel, IRosterWeekViewModel
    {
        private CalendarMonth _calendarMonth;
        private CalendarWeek _calendarWeek;
        private CalendarDay _calendarDay;
        private PersonalRosterFilter _personalRosterFilterSettings;
        private ObservableRangeCollection<IRosterItem> _rosterItems = new ObservableRangeCollection<IRosterItem>();
        private bool _refreshDay;
        private bool _isEmpty;
        private List<DayOfWeekInitial> _daysOfWeekInitials = new List<DayOfWeekInitial>();

        public RosterWeekViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IPersonalRosterService personalRosterService,
            IRequestDutyService requestDutyService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, popupNavigationService,
                customerService, personalRosterService, requestDutyService)
        {
            // Registers the token that LoadMonthAsync later fetches by the same name for its
            // service call.
            CancellationTokenManager.AddCancellationToken(nameof(LoadMonthAsync));
            DaySelectedCommand = new AsyncCommand<CalendarDay>(day => SelectDayAsync(day, null));
            // A tapped duty switches to the month's day for its start date, or to the current day
            // when the month has none, and is then expanded.
            DutySelectedCommand = new AsyncCommand<IRosterItem>(item => SelectDayAsync(CalendarMonth?.GetDayForDate(item.StartDate) ?? CalendarDay, item));
            // Week moves are blocked while a load runs, so a second tap cannot start an
            // overlapping load.
            NextWeekCommand = new AsyncCommand(() => MoveAsync(7), () => !IsBusy).ObservesProperty(() => IsBusy);
            PreviousWeekCommand = new AsyncCommand(() => MoveAsync(-7), () => !IsBusy).ObservesProperty(() => IsBusy);
            // Passes this view model along with the current filter, so a filter chosen there can
            // be applied through SetPersonalRosterFilter.
            FilterCommand = new AsyncCommand(() => NavigateAsync(NavigationRoutes.PersonalRosterSettings, new NavigationParameters
            {
                { NavigationParameterKeys.RosterWeekViewModel, this },
                { NavigationParameterKeys.PersonalRosterFilterSettings, PersonalRosterFilterSettings }
            }, true));
        }

        public IAsyncCommand<CalendarDay> DaySelectedCommand { get; }

        public IAsyncCommand<IRosterItem> DutySelectedCommand { get; }

        public IAsyncCommand NextWeekCommand { get; }

        public IAsyncCommand PreviousWeekCommand { get; }

        public IAsyncCommand FilterCommand { get; }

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

        public ObservableRangeCollection<IRosterItem> RosterItems
        {
            get => _rosterItems;
            set => SetProperty(ref _rosterItems, value);
        }

        /// <summary>
        /// Flipped on every ShowDay call, so each call is a change the view can observe, even when
        /// the same day is shown again.
        /// </summary>
        public bool RefreshDay
        {
            get => _refreshDay;
            set => SetProperty(ref _refreshDay, value);
        }

        public List<DayOfWeekInitial> DaysOfWeekInitials
        {
            get => _daysOfWeekInitials;
            set => SetProperty(ref _daysOfWeekInitials, value);
        }

        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // On the way back, the forward parameters are not read again, so the shown day stays.
            // NeedsRefresh, which AddTimesheetSuccessPopupViewModel returns when confirmed, or
            // RefreshRoster triggers a reload of the month around it.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                if ((parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool refresh) && refresh)
                    || (parameters.TryGetValue(NavigationParameterKeys.RefreshRoster, out bool refreshRoster) && refreshRoster))
                {
                    await RefreshAsync();
                }

                return;
            }

            SelectedCustomer = parameters.GetValue<Customer>(NavigationParameterKeys.SelectedCustomer);
            PersonalRosterFilterSettings = parameters.GetValue<PersonalRosterFilter>(NavigationParameterKeys.PersonalRosterFilterSettings);
            CalendarMonth = parameters.GetValue<CalendarMonth>(NavigationParameterKeys.CalendarMonth);
            CalendarWeek = parameters.GetValue<CalendarWeek>(NavigationParameterKeys.CalendarWeek);
            // Without a CalendarDay the week's first day is shown. With neither, SelectDayAsync
            // returns and nothing is shown.
            var day = parameters.GetValue<CalendarDay>(NavigationParameterKeys.CalendarDay) ?? CalendarWeek?.Days?.FirstOrDefault();
            await SelectDayAsync(day, parameters.GetValue<IRosterItem>(NavigationParameterKeys.SelectedDuty));
        }

        public void SetPersonalRosterFilter(PersonalRosterFilter personalRosterFilter)
        {
            PersonalRosterFilterSettings = personalRosterFilter;
            // Re-filters the current day from the month already held, without fetching.
            ShowDay(CalendarDay);
        }

        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            try
            {
                // The true argument asks the service for a refresh. The current day's date,
                // otherwise today, chooses both the month to load and the day selected afterwards.
                await LoadMonthAsync(CalendarDay?.Date ?? DateTime.Today, true);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task SelectDayAsync(CalendarDay day, IRosterItem duty)
        {
            if (day == null)
            {
                return;
            }

            // A day that has no week of its own keeps the current week, so the initials and
            // markings stay on the shown week.
            CalendarWeek = day.CalendarWeek ?? CalendarWeek;
            DaysOfWeekInitials = GetDaysOfWeekInitials(CalendarWeek);
            ShowDay(day);
            // The duty is expanded only if it is among the day's filtered items, so a duty hidden
            // by the filter or belonging to another day is ignored.
            if (duty != null && RosterItems.Contains(duty))
            {
                duty.IsSelected = true;
                duty.IsExpanded = true;
                await LoadDetailsAsync(duty);
            }
        }

        private void ShowDay(CalendarDay day)
        {
            foreach (var calendarDay in CalendarWeek?.Days ?? Enumerable.Empty<CalendarDay>())
            {
                // Every day of the shown week is set, so only the chosen day stays selected. A day
                // outside the week leaves none selected.
                calendarDay.IsSelected = calendarDay == day;
            }

            CalendarDay = day;
            // A new collection is assigned rather than the old one refilled. A null day, or a day
            // without items, gives an empty list and sets IsEmpty to true.
            RosterItems = new ObservableRangeCollection<IRosterItem>(day?.PersonalRosterItems?.GetItems(PersonalRosterFilterSettings) ?? Enumerable.Empty<IRosterItem>());
            IsEmpty = !RosterItems.Any();
            RefreshDay = !RefreshDay;
        }

        private async Task MoveAsync(int days)
        {
            // For example, from the 28th of a 30-day month, +7 gives the 5th of the next month. If
            // the loaded month has no day for that date, the roster for that date is loaded
            // instead of moving in memory.
            var date = (CalendarDay?.Date ?? DateTime.Today).AddDays(days);
            if (CalendarMonth == null || CalendarMonth.GetDayForDate(date) == null)
            {
                await LoadMonthAsync(date, false);
                return;
            }

            await SelectDayAsync(CalendarMonth.GetDayForDate(date), null);
        }

        private async Task LoadMonthAsync(DateTime date, bool refresh)
        {
            IsBusy = true;
            try
            {
                var customer = await GetCustomerAsync();
                var result = await PersonalRosterService.GetPersonalRosterAsync(refresh, customer, customer.IsCloudStaffEligible, date,
                    PersonalRosterFilterSettings, null, cancellationToken: GetCancellationToken(nameof(LoadMonthAsync)));
                // On failure the previous CalendarMonth is kept.
                if (result.IsSuccess && result.Data != null)
                {
                    CalendarMonth = result.Data;
                }
            }
            finally
            {
                IsBusy = false;
            }

            // This runs after IsBusy is cleared. If the month held has no day for the date,
            // SelectDayAsync returns and the page stays as it was.
            await SelectDayAsync(CalendarMonth?.GetDayForDate(date), null);
        }
    }
}
