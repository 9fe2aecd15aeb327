/*
 * Collects the times worked and the rest minutes for a duty received on navigation, then sends
 * them as a timesheet for the selected customer. The fields start from the duty's own start, end
 * and rest. OnNavigatedTo must run before AddCommand, because AddAsync does nothing without a
 * duty. When adding, this popup closes first and then opens the success or failed popup, passing
 * the duty name or the error text as its Message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// Adds a timesheet to a duty (DutyModel): the times worked, from the duty's planned times,
    /// and the minutes of rest. An end before the start is the next day's. The success or failed
    /// popup says how it went.
    /// </summary>
    public class AddTimesheetDutyPopupViewModel : BasePopupViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly ITimesheetsService _timesheetsService;
        private DutyModel _duty;
        private TimeSpan _startTime;
        private TimeSpan _endTime;
        private string _restMinutes;

        public AddTimesheetDutyPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            ICustomerService customerService,
            ITimesheetsService timesheetsService)
            : base(popupNavigationService, localizationService)
        {
            _customerService = customerService;
            _timesheetsService = timesheetsService;
            // AddCommand is disabled while a save is running or while navigation is not allowed.
            // It observes both properties, so it is re-evaluated when either changes and a second
            // tap cannot send a duplicate timesheet.
            AddCommand = new AsyncCommand(AddAsync, () => !IsBusy && CanNavigate).ObservesProperty(() => IsBusy).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand AddCommand { get; }

        /// <summary>
        /// Prefers the full activity name and falls back to the short one. It is null until a duty
        /// has been received.
        /// </summary>
        public string DutyName => _duty?.ActivityFullName ?? _duty?.ActivityName;

        public TimeSpan StartTime
        {
            get => _startTime;
            set => SetProperty(ref _startTime, value);
        }

        public TimeSpan EndTime
        {
            get => _endTime;
            set => SetProperty(ref _endTime, value);
        }

        public string RestMinutes
        {
            get => _restMinutes;
            set => SetProperty(ref _restMinutes, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            _duty = parameters.GetValue<DutyModel>(NavigationParameterKeys.DutyModel);
            if (_duty != null)
            {
                StartTime = _duty.StartDate.TimeOfDay;
                EndTime = _duty.EndDate.TimeOfDay;
                RestMinutes = _duty.RestTimeInMinutes.ToString();
                // DutyName is computed from _duty, so it has to be announced by hand once the duty
                // is known.
                RaisePropertyChanged(nameof(DutyName));
            }
        }

        private async Task AddAsync()
        {
            if (_duty == null)
            {
                return;
            }

            IsBusy = true;
            try
            {
                // Both times are placed on the duty's start date, and the date part of the planned
                // end is not used. For example, 22:00 to 06:00 first gives an end of 06:00 on the
                // start date. That is not after 22:00, so a day is added and the span is eight
                // hours. Equal times give a full 24 hours.
                var start = _duty.StartDate.Date + StartTime;
                var end = _duty.StartDate.Date + EndTime;
                if (end <= start)
                {
                    end = end.AddDays(1);
                }

                // Text that does not parse as a whole number, such as an empty field or "abc",
                // sends no rest value (null) rather than zero.
                int? rest = int.TryParse(RestMinutes, out var minutes) ? minutes : (int?)null;
                var customer = await _customerService.GetSelectedCustomerAsync();
                var result = await _timesheetsService.AddTimesheetAsync(customer, _duty, start, end, rest);
                await CloseAsync(null);
                if (result.IsSuccess)
                {
                    await PopupNavigationService.NavigateAsync(NavigationRoutes.AddTimesheetSuccessPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.Message, DutyName }
                    });
                }
                else
                {
                    await PopupNavigationService.NavigateAsync(NavigationRoutes.AddTimesheetFailedPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.Message, result.Errors?.FirstOrDefault() ?? LocalizationService.Translate("SomethingWentWrong") }
                    });
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
