/*
 * Backs the screen where a user records an unavailability on a timesheet day. Entering the screen
 * fresh stores the reason group, date, posting week and posting that were passed in, plus an
 * optional preselected reason. ShowReasonsAsync loads the reason groups, keeps the reasons of the
 * stored group and opens a picker popup; the chosen reason comes back through OnNavigatedTo and
 * fills the times, day count and reason id. AddUnavailability turns these values into a DTO, sends
 * it to the timesheets service and opens a success or error popup, while IsBusy, CanNavigate and
 * IsAddButtonEnabled gate the commands during the request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AddTimesheetUnavailability
{
    public class AddTimesheetUnavailabilityViewModel : BaseViewModel, IAddTimesheetUnavailabilityViewModel
    {
        private readonly ITimesheetsService _timesheetsService;
        private readonly ILocalizationService _localizationService;
        private readonly IDateTimeService _dateTimeService;

        private TimeSpan _startTime;
        private TimeSpan _endTime;
        private RosterPeriodDto _selectedPostingWeek;
        private PostingModel _selectedPosting;
        private int _days;
        private bool _isPartialDay;
        private int _nonEffectiveReasonId;

        private NonEffectiveReasonGroup _unavailabilityReasonGroup;
        private UnavailabilityReason _selectedUnavailability;
        private IAsyncCommand _showReasonsCommand;
        /// <summary>
        /// Starts true so the screen opens in full-day mode, while IsPartialDay starts false.
        /// </summary>
        private bool _isFullDay = true;
        private IAsyncCommand _addUnavailabilityCommand;
        private bool _isAddButtonEnabled;

        public AddTimesheetUnavailabilityViewModel
            (ICancellationTokenManager cancellationTokenManager, 
            ILocalizationService localizationService,
            IAddTimesheetUnavailabilityPresenter presenter, 
            IAddTimesheetUnavailabilityNavigator navigator,
            ITimesheetsService timesheetsService,
            IDateTimeService dateTimeService)
            : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);
            _timesheetsService = timesheetsService;
            _localizationService = localizationService;
            _dateTimeService = dateTimeService;
            
            CancelCommand = new AsyncCommand(Cancel);
            // Days stays at one until a selected reason supplies its own day count.
            Days = 1;
        }

        public TimeSpan StartTime
        {
            get => _startTime;
            set => SetProperty(ref _startTime, value);
        }

        public bool IsPartialDay
        {
            get => _isPartialDay;

            set
            {
                // The two day-mode flags exclude each other only when one is switched on. Setting
                // IsPartialDay true clears IsFullDay, whose setter then does nothing more because
                // the new value is false. Switching a flag off leaves the other untouched, so both
                // can be false at once. The recursion stops because the follow-up runs only when
                // SetProperty reports a change.
                if (SetProperty(ref _isPartialDay, value))
                {
                    if (value)
                    {
                        IsFullDay = false;
                    }
                }
            }
        }

        public bool IsFullDay
        {
            get => _isFullDay;

            set
            {
                if (SetProperty(ref _isFullDay, value))
                {
                    if (value)
                    {
                        IsPartialDay = false;
                    }
                }
            }
        }

        public int Days
        {
            get => _days;
            set => SetProperty(ref _days, value);
        }

        public TimeSpan EndTime
        {
            get => _endTime;
            set => SetProperty(ref _endTime, value);
        }

        public UnavailabilityReason SelectedUnavailability
        {
            get => _selectedUnavailability;
            set
            {
                if (SetProperty(ref _selectedUnavailability, value))
                {
                    // This runs only on an actual change, so picking a reason enables adding and
                    // clearing it back to null disables it.
                    IsAddButtonEnabled = value != null;
                }
            }
        }

        public int NonEffectiveReasonId
        {
            get => _nonEffectiveReasonId;
            set => SetProperty(ref _nonEffectiveReasonId, value);
        }

        public IAsyncCommand CancelCommand { get; }

        public IAddTimesheetUnavailabilityPresenter Presenter { get; }

        public IAddTimesheetUnavailabilityNavigator Navigator { get; }

        public List<UnavailabilityReason> UnavailabilityReasons { get; set; }

        public DateTime SelectedDate { get; set; }

        public IAsyncCommand ShowReasonsCommand
        {
            // Commands are built lazily on first read and then cached; ShowReasons can run only
            // while the screen is not busy.
            get => _showReasonsCommand
                   ?? (_showReasonsCommand = new AsyncCommand(async () => await ShowReasonsAsync(), () => !IsBusy));
        }

        public IAsyncCommand AddUnavailabilityCommand
        {
            // Adding needs all three conditions: not busy, navigation allowed, and a reason
            // selected, the last being tracked through IsAddButtonEnabled.
            get => _addUnavailabilityCommand
                   ?? (_addUnavailabilityCommand = new AsyncCommand(async () =>
                           await AddUnavailability(), () => !IsBusy && CanNavigate && IsAddButtonEnabled));
        }

        public bool IsAddButtonEnabled
        {
            get => _isAddButtonEnabled;
            set => SetProperty(ref _isAddButtonEnabled, value);
        }

        private async Task ShowReasonsAsync()
        {
            var nonEffectiveGroup = await _timesheetsService.GetUnavailabilities();

            // This needs _unavailabilityReasonGroup, which only a New navigation stores. Groups
            // are matched by Name, so several groups with the same name have their reasons joined,
            // and no match gives an empty list that is still shown.
            UnavailabilityReasons = nonEffectiveGroup.NonEffectiveReasonGroups.Where(x => x.Name
                == _unavailabilityReasonGroup.Name).SelectMany(x => x.Reasons).ToList();
            
            await Navigator.NavigateToPopupPage(UnavailabilityReasons);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // A New navigation carries the screen's context. Any other mode means a return from a
            // popup, handled below, and the early return keeps the two paths apart.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _unavailabilityReasonGroup =
                    parameters.GetValue<NonEffectiveReasonGroup>(
                        "NonEffectiveReasonGroup");

                if (parameters.TryGetValue<UnavailabilityReason>(NavigationParameterKeys.UnavailabilityReason, out var selectedUnavailability))
                {
                    SelectedUnavailability = selectedUnavailability;
                    // The times come from the reason's Start and End strings via the date-time
                    // service, with 07:00 and 23:59 passed as the second arguments.
                    StartTime = _dateTimeService.GetTimeSpanFromString(selectedUnavailability.Start, new TimeSpan(7, 0, 0));
                    EndTime = _dateTimeService.GetTimeSpanFromString(selectedUnavailability.End, new TimeSpan(23, 59, 0));
                    Days = selectedUnavailability.Days;
                    NonEffectiveReasonId = selectedUnavailability.ID;
                }

                if (parameters.TryGetValue<DateTime>(NavigationParameterKeys.SelectedDate, out var selectedDate))
                {
                    SelectedDate = selectedDate;
                }

                if (parameters.TryGetValue<RosterPeriodDto>(NavigationParameterKeys.SelectedPostingWeek,
                    out var selectedPostingWeek))
                {
                    _selectedPostingWeek = selectedPostingWeek;
                }

                if (parameters.TryGetValue<PostingModel>(NavigationParameterKeys.SelectedPosting,
                    out var selectedPosting))
                {
                    _selectedPosting = selectedPosting;
                }
                
                return;
            }

            // When a return's parameters carry ShouldNavigateBack set to true, this screen is left
            // as well, and the same parameters are forwarded.
            if (parameters.TryGetValue<bool>(NavigationParameterKeys.ShouldNavigateBack, out var shouldNavigateBack)
                && shouldNavigateBack)
            {
                await Navigator.GoBack(parameters);
            }
            else if (parameters.TryGetValue<UnavailabilityReason>("SelectedUnavailabilityReason", out var selectedUnavailabilityReason))
            {
                // A reason picked in the reasons popup comes back under the literal key
                // "SelectedUnavailabilityReason", not under
                // NavigationParameterKeys.UnavailabilityReason as on a New navigation. It fills
                // the same fields.
                SelectedUnavailability = selectedUnavailabilityReason;
                StartTime = _dateTimeService.GetTimeSpanFromString(selectedUnavailabilityReason.Start, new TimeSpan(7, 0, 0));
                EndTime = _dateTimeService.GetTimeSpanFromString(selectedUnavailabilityReason.End, new TimeSpan(23, 59, 0));
                Days = selectedUnavailabilityReason.Days;
                NonEffectiveReasonId = selectedUnavailabilityReason.ID;
            }
        }

        private async Task AddUnavailability()
        {
            // The button is disabled before any await so a second tap cannot start another
            // request; IsBusy and CanNavigate also make AddUnavailabilityCommand's condition
            // false.
            IsAddButtonEnabled = false;
            
            Presenter.SetLoadingState();
            IsBusy = true;
            CanNavigate = false;

            // The model is built outside the try, so _selectedPosting must already have been set
            // by a New navigation. Each timestamp adds the time of day to the date part of
            // SelectedDate, so a StartTime of 7:30 gives a string ending in T07:30:00Z. The Z is a
            // literal character in the format string, so no time-zone conversion takes place.
            // LockVersion is always 0 here.
            var model = new AddTimesheetUnavailabilityDto
            {
                PostingId = _selectedPosting.PostingID,
                StartTime = (SelectedDate.Date + StartTime).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
                EndTime = (SelectedDate.Date + EndTime).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
                From = SelectedDate,
                Duration = Days,
                NonEffectiveReasonId = NonEffectiveReasonId,
                LockVersion = 0
            };

            try
            {
                var result = await _timesheetsService.AddTimesheetUnavailabilityAsync(model);

                // A null result counts as a failure, just as IsSuccess false does.
                if (result?.IsSuccess == true)
                {
                    await Navigator.NavigateToSuccessPopupPage(
                        _localizationService.Translate("TheUnavailabilityHasBeenAddedToYourTimesheet"),
                        _localizationService.Translate("UnavailabilityAdded"), _selectedPostingWeek, _selectedPosting);
                }
                else
                {
                    // When the result carries no Errors, a single translated unknown-error message
                    // is shown instead, under the translated Violation title.
                    await Navigator.NavigateToErrorPopupPage(result?.Errors ?? new[]
                    {
                        _localizationService.Translate("RestApiUnknownErrorMessage")
                    }, _localizationService.Translate("Violation"), _selectedPostingWeek, _selectedPosting);
                }
            }
            finally
            {
                // This runs whether the call succeeded, failed or threw, so the screen becomes
                // usable again; an exception from the service still propagates after this block.
                IsAddButtonEnabled = true;

                Presenter.SetDefaultState();
                IsBusy = false;
                CanNavigate = true;
            }
        }
        
        private async Task Cancel()
        {
            // Blocking navigation first makes AddUnavailabilityCommand unavailable while the
            // screen is going back.
            CanNavigate = false;
            await Navigator.GoBack();
        }
    }
}
