/*
 * Loads the user's roster month for the selected date and lets a swappable duty open the swaps
 * week. OnNavigatedTo loads only when a SelectedDate parameter arrives, and refresh always loads;
 * both go through GetRosterAsync, which asks the personal roster service for the swaps form of the
 * roster. SelectDay keeps _selectedDate and the shown day label in step, and day taps and duty
 * taps both move it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsCalendar
{
    /// <summary>
    /// The user's roster month as the swaps see it: the personal roster loaded in its swaps form.
    /// A duty that may be swapped opens the swaps week on its date; other duties do nothing.
    /// </summary>
    public class SwapsCalendarViewModel : BaseViewModel, ISwapsCalendarViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly IPersonalRosterService _personalRosterService;
        private readonly ISwapService _swapService;
        private readonly IDateTimeService _dateTimeService;

        private Customer _selectedCustomer;
        private CalendarMonth _calendarMonth;
        /// <summary>
        /// Today until a day is chosen, so the picker and the label have a date before any load.
        /// </summary>
        private DateTime _selectedDate = DateTime.Today;
        private bool _isRosterLoaded;

        public SwapsCalendarViewModel(ISwapsCalendarPresenter presenter,
            ISwapsCalendarNavigator navigator,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IPersonalRosterService personalRosterService,
            ISwapService swapService,
            IDateTimeService dateTimeService) : base(cancellationTokenManager)
        {
            _customerService = customerService;
            _personalRosterService = personalRosterService;
            _swapService = swapService;
            _dateTimeService = dateTimeService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            DaysOfWeekInitials = _dateTimeService.GetDaysOfWeekInitialsOrder();

            CancelCommand = new AsyncCommand(Navigator.GoBack, () => CanNavigate).ObservesProperty(() => CanNavigate);
            // Opens on the loaded month, or on the selected day if none has loaded, and passes
            // false for the personal roster filter flag.
            ChangeDateCommand = new AsyncCommand(() => Navigator.NavigateToDatePickerPopup(CalendarMonth?.Date ?? _selectedDate, false, _selectedDate), () => CanNavigate).ObservesProperty(() => CanNavigate);
            // Has no CanExecute, so a day can be tapped even while loading or navigating; it only
            // moves the selection and loads nothing.
            DaySelectedCommand = new AsyncCommand<CalendarDay>(day => { SelectDay(day.Date); return Task.CompletedTask; });
            // Ineligible duties are dropped inside the handler, not by CanExecute.
            DutySelectedCommand = new AsyncCommand<IRosterItem>(DutySelectedAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public ISwapsCalendarPresenter Presenter { get; }

        public ISwapsCalendarNavigator Navigator { get; }

        public IAsyncCommand CancelCommand { get; }

        public IAsyncCommand ChangeDateCommand { get; }

        public IAsyncCommand<CalendarDay> DaySelectedCommand { get; }

        public IAsyncCommand<IRosterItem> DutySelectedCommand { get; }

        public List<DayOfWeekInitial> DaysOfWeekInitials { get; }

        /// <summary>
        /// The month shows the person's booked duties, with the week numbers the page's week
        /// initials leave room for.
        /// </summary>
        public PersonalRosterFilter PersonalRosterFilterSettings { get; } = new PersonalRosterFilter { ShowBookedDutiesAndUnAvailabilities = true, ShowWeekNumbers = true };

        public CalendarMonth CalendarMonth
        {
            get => _calendarMonth;
            set => SetProperty(ref _calendarMonth, value);
        }

        /// <summary>
        /// Weekday name, the day without a leading zero and the full month name, with no year, in
        /// the current culture.
        /// </summary>
        public string CalendarSelectedDay => _selectedDate.ToString("dddd d MMMM");

        public bool IsRosterLoaded
        {
            get => _isRosterLoaded;
            set => SetProperty(ref _isRosterLoaded, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            CanNavigate = false;

            // Fetched on a new navigation only; a return reuses the stored customer.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _selectedCustomer = await _customerService.GetSelectedCustomerAsync();
            }

            // Without a SelectedDate parameter the shown month stays and nothing is reloaded.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedDate, out DateTime selectedDate))
            {
                SelectDay(selectedDate);
                await GetRosterAsync(false);
            }

            CanNavigate = true;
        }

        public override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await GetRosterAsync(true);
            IsRefreshing = false;
        }

        private async Task GetRosterAsync(bool refresh)
        {
            IsBusy = true;
            Presenter.SetLoadingState();

            // refresh is passed as given: false when arriving with a date, true from RefreshAsync.
            var result = await _personalRosterService.GetPersonalRosterAsync(refresh, _selectedCustomer, false, _selectedDate, PersonalRosterFilterSettings, null, isSwapsRoster: true);

            // A success that carries no month counts as a failure.
            if (result?.IsSuccess == true && result.Data != null)
            {
                CalendarMonth = result.Data;
                IsRosterLoaded = true;
                Presenter.SetDefaultState();
            }
            else
            {
                // On failure the previous month and IsRosterLoaded stay as they were.
                Presenter.SetErrorState();
            }

            IsBusy = false;
        }

        private void SelectDay(DateTime date)
        {
            // The time of day is dropped, so the label and the next load use the date only.
            _selectedDate = date.Date;
            OnPropertyChanged(nameof(CalendarSelectedDay));
        }

        private async Task DutySelectedAsync(IRosterItem duty)
        {
            // A null or swap-ineligible duty does nothing, and CanNavigate is never touched.
            if (duty == null || !_swapService.IsDutySwapsEligible(duty))
            {
                return;
            }

            CanNavigate = false;
            // The duty's day is selected before navigating, so the label shows it when the user
            // comes back.
            SelectDay(duty.Date);
            await Navigator.NavigateToSwapsWeekPage(duty.Date, duty);
            CanNavigate = true;
        }
    }
}
