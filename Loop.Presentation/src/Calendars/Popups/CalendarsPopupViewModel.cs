/*
 * Lists the selected customer's external calendars, lets the user toggle each one's Enabled flag,
 * and saves the toggles when the popup is left. OnNavigatedTo shows a loading state, loads the
 * customer and the calendars, and keeps a snapshot of each Enabled flag in list order.
 * OnNavigatedFrom compares the current flags with that snapshot and calls
 * HideExternalCalendarsAsync only when they differ, publishing RosterSyncedEvent on success. The
 * commands hand the list or the chosen calendar to the navigator to open the add or edit popup.
 */
using Loop.Core.Customers;
using Loop.Core.Events;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    public class CalendarsPopupViewModel : BasePopupViewModel, ICalendarsPopupViewModel
    {
        #region Private Members
        private Customer _selectedCustomer;
        private ObservableRangeCollection<ExternalCalendarModel> _calendars;
        /// <summary>
        /// Enabled flags as they were when loaded, in the same order as Calendars; the baseline for
        /// detecting toggles.
        /// </summary>
        private List<bool> _calendarsEnabled;
        private bool _calendarsSelectionSaved;

        private readonly ICustomerService _customerService;
        private readonly IExternalCalendarService _externalCalendarService;
        private readonly IEventAggregator _eventAggregator;

        #endregion

        public CalendarsPopupViewModel(
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IExternalCalendarService ExternalCalendarService,
            IEventAggregator EventAggregator,
            ICalendarsPopupPresenter presenter,
            ICalendarsPopupNavigator navigator
            ): base(cancellationTokenManager)
        {
            _customerService = customerService;
            _externalCalendarService = ExternalCalendarService;
            _eventAggregator = EventAggregator;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            CancelCommand = new AsyncCommand(Cancel);
            AddExternalCalendarCommand = new AsyncCommand(AddExternalCalendar);
            ShareCalendarCommand = new AsyncCommand(ShareCalendar);
            EditExternalCalendarCommand = new AsyncCommand<ExternalCalendarModel>(EditExternalCalendar);
        }

        public ICalendarsPopupPresenter Presenter { get; }

        public ICalendarsPopupNavigator Navigator { get; }


        public IAsyncCommand CancelCommand { get; }

        public IAsyncCommand AddExternalCalendarCommand { get; }

        public IAsyncCommand ShareCalendarCommand { get; }

        public IAsyncCommand<ExternalCalendarModel> EditExternalCalendarCommand { get; }


        public Customer SelectedCustomer
        {
            get => _selectedCustomer;
            set => SetProperty(ref _selectedCustomer, value);
        }

        public ObservableRangeCollection<ExternalCalendarModel> Calendars
        {
            get => _calendars;
            set => SetProperty(ref _calendars, value);
        }

        public List<bool> CalendarsEnabled
        {
            get => _calendarsEnabled;
            set => SetProperty(ref _calendarsEnabled, value);
        }

        public bool CalendarsSelectionSaved
        {
            get => _calendarsSelectionSaved;
            set => SetProperty(ref _calendarsSelectionSaved, value);
        }


        private async Task Cancel()
        {
            CanNavigate = false;
            await Navigator.NavigateBack();
        }

        private async Task AddExternalCalendar()
        {
            CanNavigate = false;
            // Hands over the loaded list so the add popup can reject duplicate links.
            await Navigator.NavigateAddExternalCalendar(Calendars);
        }

        private async Task ShareCalendar()
        {
            CanNavigate = false;
            await Navigator.NavigateShareCalendar();
        }

        private async Task EditExternalCalendar(ExternalCalendarModel item)
        {
            CanNavigate = false;
            await Navigator.NavigateEditExternalCalendar(item);
        }

        /// <summary>
        /// async void because it overrides a void method; callers cannot await it, and the loading
        /// state lasts until both loads finish.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            Presenter.SetLoadingState();

            SelectedCustomer = await _customerService.GetSelectedCustomerAsync();

            // GetItemsAsync swallows every exception, so SetDefaultState is reached even when
            // loading the calendars fails.
            await GetItemsAsync();
            Presenter.SetDefaultState();
        }

        private async Task GetItemsAsync()
        {
            try
            {
                var calendarResult = await _externalCalendarService.GetExternalCalendarsAsync();
                Calendars = new ObservableRangeCollection<ExternalCalendarModel>(calendarResult.Data);
                // Writes the field directly, so no change notification is raised for
                // CalendarsEnabled.
                _calendarsEnabled = Calendars.Select(calendar => calendar.Enabled).ToList();
            }
            catch
            {
                // On any failure both the list and the snapshot are empty, so a later save finds
                // nothing changed.
                Calendars = new ObservableRangeCollection<ExternalCalendarModel>();
                _calendarsEnabled = new List<bool>();
            }
        }

        /// <summary>
        /// OnNavigatedFrom does not await this, so the save can finish after the popup has gone.
        /// </summary>
        public async void SaveExternalCalendarsSelection()
        {
            // Null when leaving before the calendars have loaded; nothing is saved then.
            if (Calendars is null)
            {
                return;
            }

            // Example: loaded flags [true, false] and the user enables the second calendar, giving
            // [true, true]; the sequences differ, so the save runs. Different counts also count as
            // a change.
            if (Calendars.Select(calendar => calendar.Enabled).SequenceEqual(_calendarsEnabled))
            {
                return;
            }

            try
            {
                // Sends every calendar with its current flag, not only the toggled ones.
                var result = await _externalCalendarService.HideExternalCalendarsAsync(Calendars.ToList());
                CalendarsSelectionSaved = result?.IsSuccess ?? false;
            }
            catch
            {
                CalendarsSelectionSaved = false;
            }

            if (CalendarsSelectionSaved)
            {
                // Published only after a successful save, so listeners refresh only when the
                // server accepted the change.
                _eventAggregator.GetEvent<RosterSyncedEvent>().Publish(true);
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            SaveExternalCalendarsSelection();
        }
    }
}
