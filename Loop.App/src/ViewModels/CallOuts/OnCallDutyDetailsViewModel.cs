/*
 * Keeps the call out times of one on-call duty in DisplayableCallOutTimes, which the view edits in
 * place, plus a separate list of removed times that have a server entry. Every change to a time's
 * start, end, rate or reason goes through Validate, which stores computed dates, texts and an
 * IsValid flag on the time itself. The rate, reason and removal popups return the time they acted
 * on, and OnNavigatedTo applies the result to it. SaveAsync sends the shown and removed times
 * together and then reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CallOuts
{
    /// <summary>
    /// An on-call duty and the call out times recorded on it: times are added (up to the service's
    /// maximum), edited (start, end, rate and reason unless the organisation uses its defaults),
    /// removed after confirming, and saved together.
    /// </summary>
    public class OnCallDutyDetailsViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly ICustomerService _customerService;
        private readonly IOnCallDutyService _onCallDutyService;
        /// <summary>
        /// Removed times that have a positive Entry; they are sent on save with IsDeleted set and
        /// are cleared on each reload.
        /// </summary>
        private readonly List<CallOutTime> _removedCallOutTimes = new List<CallOutTime>();
        private Customer _customer;
        private OnCallDuty _onCallDuty;
        /// <summary>
        /// Rates and reasons of the duty assignment. When this is null, the pickers get empty lists
        /// and no defaults are found.
        /// </summary>
        private RatesReasons _ratesReasons;
        private bool _useDefaultRateAndReason;
        private IAsyncCommand _saveCommand;
        private IAsyncCommand _addNewCallOutTimeCommand;
        private IAsyncCommand<CallOutTime> _editCallOutTimeCommand;
        private IAsyncCommand<CallOutTime> _startTimeChangedCommand;
        private IAsyncCommand<CallOutTime> _endTimeChangedCommand;
        private IAsyncCommand<CallOutTime> _removeCallOutTimeCommand;
        private IAsyncCommand<CallOutTime> _saveCallOutTimeCommand;
        private IAsyncCommand<CallOutTime> _showRatesCommand;
        private IAsyncCommand<CallOutTime> _showReasonsCommand;

        public OnCallDutyDetailsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IOnCallDutyService onCallDutyService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _customerService = customerService;
            _onCallDutyService = onCallDutyService;
        }

        public OnCallDuty OnCallDuty
        {
            get => _onCallDuty;
            set => SetProperty(ref _onCallDuty, value);
        }

        public ObservableCollection<CallOutTime> DisplayableCallOutTimes { get; } = new ObservableCollection<CallOutTime>();

        public bool UseDefaultRateAndReason
        {
            get => _useDefaultRateAndReason;
            set => SetProperty(ref _useDefaultRateAndReason, value);
        }

        public IAsyncCommand SaveCommand => _saveCommand ??= new AsyncCommand(SaveAsync, () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public IAsyncCommand AddNewCallOutTimeCommand => _addNewCallOutTimeCommand ??= new AsyncCommand(AddNewCallOutTimeAsync);

        public IAsyncCommand<CallOutTime> EditCallOutTimeCommand => _editCallOutTimeCommand ??= new AsyncCommand<CallOutTime>(time =>
        {
            time.IsEditMode = true;
            return Task.CompletedTask;
        });

        public IAsyncCommand<CallOutTime> StartTimeChangedCommand => _startTimeChangedCommand ??= new AsyncCommand<CallOutTime>(Validate);

        public IAsyncCommand<CallOutTime> EndTimeChangedCommand => _endTimeChangedCommand ??= new AsyncCommand<CallOutTime>(Validate);

        public IAsyncCommand<CallOutTime> RemoveCallOutTimeCommand => _removeCallOutTimeCommand ??= new AsyncCommand<CallOutTime>(
            time => _popupNavigationService.NavigateAsync(NavigationRoutes.ConfirmRemoveCallOutTimePopup, new NavigationParameters { { NavigationParameterKeys.CallOutTime, time } }));

        /// <summary>
        /// Leaves edit mode only when the time passes validation; otherwise the time stays open
        /// with its message.
        /// </summary>
        public IAsyncCommand<CallOutTime> SaveCallOutTimeCommand => _saveCallOutTimeCommand ??= new AsyncCommand<CallOutTime>(async time =>
        {
            await Validate(time);
            if (time.IsValid)
            {
                time.IsEditMode = false;
            }
        });

        public IAsyncCommand<CallOutTime> ShowRatesCommand => _showRatesCommand ??= new AsyncCommand<CallOutTime>(
            time => _popupNavigationService.NavigateAsync(NavigationRoutes.CallOutRatesPopup, new NavigationParameters
            {
                { NavigationParameterKeys.CallOutTime, time },
                { NavigationParameterKeys.CallOutRates, _ratesReasons?.Rates?.ToList() ?? new List<CallOutRate>() }
            }));

        public IAsyncCommand<CallOutTime> ShowReasonsCommand => _showReasonsCommand ??= new AsyncCommand<CallOutTime>(
            time => _popupNavigationService.NavigateAsync(NavigationRoutes.CallOutReasonsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.CallOutTime, time },
                { NavigationParameterKeys.CallOutReasons, _ratesReasons?.Reasons?.ToList() ?? new List<CallOutReason>() }
            }));

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                OnCallDuty = parameters.GetValue<OnCallDuty>(NavigationParameterKeys.OnCallDuty);
                await RefreshAsync();
                return;
            }

            // Every popup that returns here carries the time it acted on; a return without one
            // changes nothing.
            var time = parameters.GetValue<CallOutTime>(NavigationParameterKeys.CallOutTime);
            if (time == null)
            {
                return;
            }

            if (parameters.GetValue<bool>(NavigationParameterKeys.Remove))
            {
                DisplayableCallOutTimes.Remove(time);
                // Only times with a positive Entry are kept for the save, flagged as deleted; any
                // other time simply disappears from the list.
                if (time.Entry > 0)
                {
                    time.IsDeleted = true;
                    _removedCallOutTimes.Add(time);
                }
            }

            // A picked rate or reason is written onto the time and validated again, which can
            // clear the message asking for a rate and reason.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedCallOutRate, out CallOutRate rate))
            {
                time.WorkRateId = rate.ID;
                time.RateTitle = rate.Title;
                await Validate(time);
            }

            if (parameters.TryGetValue(NavigationParameterKeys.SelectedCallOutReason, out CallOutReason reason))
            {
                time.TimesheetEntryReasonId = reason.ID;
                time.ReasonTitle = reason.Title;
                await Validate(time);
            }
        }

        protected override async Task RefreshAsync()
        {
            if (OnCallDuty == null)
            {
                return;
            }

            IsBusy = true;
            // The customer is fetched once and reused by later refreshes and by SaveAsync.
            _customer ??= await _customerService.GetSelectedCustomerAsync();
            UseDefaultRateAndReason = await _onCallDutyService.UseDefaultRateAndReasonAsync(_customer);
            _ratesReasons = (await _onCallDutyService.GetRatesAndReasonsAsync(_customer, OnCallDuty.DutyAssignmentId))?.Data;
            // A non-numeric assignment id is sent as 0 here, while the rates call takes the id
            // string unchanged.
            var times = await _onCallDutyService.GetCallOutTimesAsync(_customer, int.TryParse(OnCallDuty.DutyAssignmentId, out var id) ? id : 0);
            // The reload replaces local state, so pending removals are dropped too.
            _removedCallOutTimes.Clear();
            DisplayableCallOutTimes.Clear();
            foreach (var time in times?.Data ?? Enumerable.Empty<CallOutTime>())
            {
                // Loaded times count as valid without running Validate, so SaveAsync accepts them
                // unless they are edited.
                time.IsValid = true;
                DisplayableCallOutTimes.Add(time);
            }

            IsBusy = false;
        }

        private async Task AddNewCallOutTimeAsync()
        {
            // The cap counts only the shown times; removed ones don't use up a place.
            if (DisplayableCallOutTimes.Count >= _onCallDutyService.MaximumCallOutsToAdd)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ValidationErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, LocalizationService.Translate("CallOuts") },
                    { NavigationParameterKeys.Message, LocalizationService.Translate("MaximumCallOutsReached") }
                });
                return;
            }

            var time = CallOutTime.EmptyCallOutTime(OnCallDuty);
            // A new time starts at the duty's start time of day and lasts an hour, so a duty
            // starting at 20:00 gives 20:00 to 21:00.
            time.StartTime = OnCallDuty.StartDate.TimeOfDay;
            time.EndTime = OnCallDuty.StartDate.TimeOfDay.Add(TimeSpan.FromHours(1));
            if (UseDefaultRateAndReason)
            {
                // Uses the first rate and the first reason marked as default; if there is none,
                // the id is 0 and the title is null.
                var rate = _ratesReasons?.Rates?.FirstOrDefault(x => x.IsDefault);
                var reason = _ratesReasons?.Reasons?.FirstOrDefault(x => x.IsDefault);
                time.WorkRateId = rate?.ID ?? 0;
                time.RateTitle = rate?.Title;
                time.TimesheetEntryReasonId = reason?.ID ?? 0;
                time.ReasonTitle = reason?.Title;
            }

            DisplayableCallOutTimes.Add(time);
            // Validated after being added, so the list holds it for the overlap check, where it is
            // skipped as itself.
            await Validate(time);
        }

        /// <summary>
        /// A time is valid when it lasts, falls within the on-call duty, overlaps no other time and
        /// has a rate and a reason (the defaults count when the organisation uses them).
        /// </summary>
        public Task Validate(CallOutTime time)
        {
            if (time == null)
            {
                return Task.CompletedTask;
            }

            // Times of day are anchored to the duty's start date and moved a day on when they fall
            // before the duty starts. For a duty from 20:00 to 08:00 the next day, a 02:00 start
            // becomes 02:00 on the next day.
            var start = OnCallDuty.StartDate.Date + time.StartTime;
            if (start < OnCallDuty.StartDate)
            {
                start = start.AddDays(1);
            }

            // The end is anchored to the start's date and moved a day on when it is not after the
            // start, so 23:00 to 01:00 spans midnight and equal times give 24 hours.
            var end = start.Date + time.EndTime;
            if (end <= start)
            {
                end = end.AddDays(1);
            }

            time.StartDate = start;
            time.EndDate = end;
            time.StartCallOutTime = time.StartTime.ToString("hh\\:mm");
            time.EndCallOutTime = time.EndTime.ToString("hh\\:mm");
            time.DurationFormatted = (end - start).ToString("hh\\:mm");
            // Intervals are compared half-open, so a time ending at 02:00 and one starting at
            // 02:00 don't overlap. x.Equals(time) leaves the time itself out.
            time.HasOverlaps = DisplayableCallOutTimes.Any(x => !x.Equals(time) && x.StartDate < end && start < x.EndDate);

            // The checks run in order, and the first one that fails sets the message. In the
            // example duty, 07:30 to 09:00 ends after 08:00 and fails the first check whatever its
            // rate and reason.
            if (start == end || end > OnCallDuty.EndDate)
            {
                time.ValidationMessage = LocalizationService.Translate("CallOutMustBeWithinOnCallDuty");
            }
            else if (time.HasOverlaps)
            {
                time.ValidationMessage = LocalizationService.Translate("CallOutTimesOverlap");
            }
            else if (!time.HasRateAndReasonSelected())
            {
                time.ValidationMessage = LocalizationService.Translate("SelectRateAndReason");
            }
            else
            {
                time.ValidationMessage = null;
            }

            time.IsValid = time.ValidationMessage == null;
            // Returns a completed task so the method can back the async commands directly.
            return Task.CompletedTask;
        }

        private async Task SaveAsync()
        {
            // Only the first invalid time is reported, with its own message; nothing is sent until
            // all shown times are valid.
            var invalid = DisplayableCallOutTimes.FirstOrDefault(x => !x.IsValid);
            if (invalid != null)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ValidationErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, LocalizationService.Translate("CallOuts") },
                    { NavigationParameterKeys.Message, invalid.ValidationMessage }
                });
                return;
            }

            IsBusy = true;
            // Removed times go into the same list as the shown ones and carry their IsDeleted
            // flag.
            var times = DisplayableCallOutTimes.Concat(_removedCallOutTimes).ToList();
            var result = await _onCallDutyService.SaveCallOutAsync(_customer, times, OnCallDuty.DutyAssignmentId);
            IsBusy = false;

            if (result?.IsSuccess == true)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.AddCallOutSuccessPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Message, $"{OnCallDuty.Name}, {OnCallDuty.DateFormatted}" }
                });
                // The reload after the success popup fetches the saved state and empties the
                // removed list.
                await RefreshAsync();
            }
            else
            {
                // On failure the local edits and removals stay in place for another try.
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result?.Errors ?? new List<string> { LocalizationService.Translate("RestApiUnknownErrorMessage") } }
                });
            }
        }
    }
}
