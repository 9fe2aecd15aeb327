/*
 * Edits one existing unavailability (a NonEffectiveForPerson) shown on a timesheet. On a fresh
 * navigation, OnNavigatedTo stores the passed unavailability, posting week and posting, and
 * InitializeAsync copies its times, duration and reason into bindable properties. InitializeAsync
 * also snapshots the original values and loads the customer and then the health roster settings,
 * which decide whether times and notes may be edited. Saving builds an
 * EditTimesheetUnavailabilityDto and either navigates back with a refresh request or shows an
 * error popup. Cancelling compares the current values with the snapshot and asks for confirmation
 * only if something changed. The answer comes back through the non-New branch of OnNavigatedTo.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Core.Utilities;
using Loop.Presentation.Abstractions;
using Loop.Core.Roster.Models.HealthRoster;

namespace Loop.Presentation.Timesheets.EditTimesheetUnavailability
{
    public class
        EditTimesheetUnavailabilityViewModel : BaseViewModel, IEditTimesheetUnavailabilityViewModel,
            IViewModel<IEditTimesheetUnavailabilityPresenter, IEditTimesheeUnavailabilityNavigator>
    {
        private readonly ITimesheetsService _timesheetsService;

        private readonly ILocalizationService _localizationService;
        private readonly ICustomerService _customerService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;

        /// <summary>
        /// Each *FirstValue field holds the value set during initialisation, and ValuesAreChanged
        /// compares against it.
        /// </summary>
        private TimeSpan _startTime;
        private TimeSpan _startTimeFirstValue;

        private TimeSpan _endTime;
        private TimeSpan _endTimeFirstValue;

        private TimeSpan _duration;
        private TimeSpan _durationFirstValue;

        private string _notes;
        private string _notesFirstValue;

        private DateTime _date;

        private bool _canNonEffectiveTimesBeEdited;
        private bool _canNonEffectiveNotesBeEdited;

        private RosterPeriodDto _selectedPostingWeek;
        private PostingModel _selectedPosting;

        private bool _isDutyEditableAndRemovable;
        private Core.Customers.Customer _selectedCustomer;
        private string _unavailabilityReason;
        /// <summary>
        /// Starts true, so the form is full-day until InitializeAsync applies the unavailability's
        /// IsPartialDay.
        /// </summary>
        private bool _isFullDay = true;
        private bool _isPartialDay;
        private bool _isMultiDayUnavailability;

        public bool NeedsUserConfirmationToNavigateBack { get; set; } = true;

        public EditTimesheetUnavailabilityViewModel(
            ICancellationTokenManager cancellationTokenManager,
            ILocalizationService localizationService,
            IEditTimesheetUnavailabilityPresenter presenter,
            IEditTimesheeUnavailabilityNavigator navigator,
            ITimesheetsService timesheetsService,
            ICustomerService customerService,
            IHealthRosterSettingsService healthRosterSettingsService
        ) : base(cancellationTokenManager)
        {
            // Presenter.SetLoadingState runs before the services are assigned, so the loading
            // state shows until OnNavigatedTo calls SetDefaultState.
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);
            Presenter.SetLoadingState();
            _timesheetsService = timesheetsService;
            _localizationService = localizationService;
            _customerService = customerService;
            _healthRosterSettingsService = healthRosterSettingsService;

            CancelCommand = new AsyncCommand(Cancel);

            CanNavigate = true;
        }

        public IAsyncCommand CancelCommand { get; }

        public IEditTimesheetUnavailabilityPresenter Presenter { get; }
        public IEditTimesheeUnavailabilityNavigator Navigator { get; }

        public NonEffectiveForPerson AssignedNonEffective { get; set; }

        public bool CanNonEffectiveTimesBeEdited
        {
            get => _canNonEffectiveTimesBeEdited;
            set => SetProperty(ref _canNonEffectiveTimesBeEdited, value);
        }

        public bool CanNonEffectiveNotesBeEdited
        {
            get => _canNonEffectiveNotesBeEdited;
            set => SetProperty(ref _canNonEffectiveNotesBeEdited, value);
        }

        public string UnavailabilityReason
        {
            get => _unavailabilityReason;
            set => SetProperty(ref _unavailabilityReason, value);
        }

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

        public TimeSpan Duration
        {
            get => _duration;
            set => SetProperty(ref _duration, value);
        }

        public string Notes
        {
            get => _notes;
            set => SetProperty(ref _notes, value);
        }

        public DateTime Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        /// <summary>
        /// Setting this true forces IsFullDay false, but setting it false does not turn IsFullDay
        /// back on. For example, true then false leaves both flags false.
        /// </summary>
        public bool IsPartialDay
        {
            get => _isPartialDay;
            set
            {
                if (SetProperty(ref _isPartialDay, value))
                {
                    if(value)
                        IsFullDay = false;
                }
            }
        }

        /// <summary>
        /// Mirrors IsPartialDay: a true value clears the other flag. That nested set passes false,
        /// so it does not recurse back.
        /// </summary>
        public bool IsFullDay
        {
            get => _isFullDay;
            set
            {
                if (SetProperty(ref _isFullDay, value))
                {
                    if (value)
                        IsPartialDay = false;
                }
            }
        }

        public bool IsMultiDayUnavailability
        {
            get => _isMultiDayUnavailability;
            set => SetProperty(ref _isMultiDayUnavailability, value);
        }

        /// <summary>
        /// This is async void and is not awaited by OnNavigatedTo, so SetDefaultState can run
        /// before the awaits here finish. IsBusy stays true until the end, which keeps
        /// EditUnavailabilityCommand disabled meanwhile.
        /// </summary>
        async void InitializeAsync(NonEffectiveForPerson nonEffective)
        {
            IsBusy = true;

            IsMultiDayUnavailability = nonEffective.IsTimesheetAndMultiDay;

            StartTime = _startTimeFirstValue = nonEffective.StartDate.TimeOfDay;
            EndTime = _endTimeFirstValue = nonEffective.EndDate.TimeOfDay;
            // Notes always start empty, whatever the unavailability holds, so the snapshot is also
            // empty.
            _notesFirstValue = Notes = string.Empty;
            Date = nonEffective.Date;
            // WorkTime is a time string. The parsed span becomes both the shown and the original
            // duration.
            Duration = _durationFirstValue = DateTimeHelpers.ParseTimeStringFormatToTimeSpan(nonEffective.WorkTime);
            UnavailabilityReason = nonEffective.NonEffectiveReasonFullName;

            IsPartialDay = nonEffective.IsPartialDay;

            // The customer must be loaded first because GetHealthRosterSettings passes
            // _selectedCustomer to the settings service.
            await GetCustomer();
            await GetHealthRosterSettings();

            // Computed only after the settings load, since both checks depend on
            // _isDutyEditableAndRemovable.
            CanNonEffectiveTimesBeEdited = GetCanNonEffectiveTimesBeEdited(nonEffective, _isDutyEditableAndRemovable);
            CanNonEffectiveNotesBeEdited = GetCanNonEffectiveNotesBeEdited(nonEffective, _isDutyEditableAndRemovable);

            IsBusy = false;
        }

        /// <summary>
        /// New navigations load the form. Any other mode means a popup or page returned here.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            switch (parameters.GetNavigationMode())
            {
                case NavigationMode.New:
                    if (parameters.TryGetValue(NavigationParameterKeys.NonEffectiveForPerson,
                        out NonEffectiveForPerson nonEffective))
                    {
                        AssignedNonEffective = nonEffective;
                        InitializeAsync(nonEffective);
                    }

                    if (parameters.TryGetValue(NavigationParameterKeys.SelectedPostingWeek, out RosterPeriodDto rosterPeriod))
                    {
                        _selectedPostingWeek = rosterPeriod;
                    }

                    if (parameters.TryGetValue(NavigationParameterKeys.SelectedPosting, out PostingModel posting))
                    {
                        _selectedPosting = posting;
                    }

                    Presenter.SetDefaultState();
                    break;
                default:
                    // ShouldNavigateBack is checked first, and all received parameters are
                    // forwarded back. Otherwise a true Confirmed value from the confirmation popup
                    // closes this page without parameters.
                    if (parameters.TryGetValue(NavigationParameterKeys.ShouldNavigateBack, out bool shouldNavigateBack)
                        &&
                        shouldNavigateBack)
                    {
                        await Navigator.GoBack(parameters);
                    }
                    else if (parameters.TryGetValue(NavigationParameterKeys.Confirmed, out bool shouldCancelAction) &&
                        shouldCancelAction)
                    {
                        await Navigator.GoBack();
                    }

                    break;
            }
        }

        /// <summary>
        /// Fetches the selected customer only once and reuses it on later calls.
        /// </summary>
        public async Task GetCustomer()
        {
            if (_selectedCustomer == null)
            {
                _selectedCustomer = await _customerService.GetSelectedCustomerAsync();
            }
        }

        private async Task GetHealthRosterSettings()
        {
            var healthRosterSettingsResult = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(
                _selectedCustomer, true);

            // Any missing link in the result chain yields false, and then neither times nor notes
            // are editable.
            _isDutyEditableAndRemovable = healthRosterSettingsResult?.Data?.EOLRosteredDutiesEditableAndRemovableInWebTimesheets?.SettingBoolValue ?? false;
        }

        private async Task Cancel()
        {
            // Clearing CanNavigate disables EditUnavailabilityCommand while the popup or back
            // navigation is in progress.
            CanNavigate = false;

            if (ValuesAreChanged())
            {
                await Navigator.NavigateToConfirmationPopupPage(_localizationService.Translate("CancelThisAction"),
                    _localizationService.Translate("AreYouSureYouWantToCancelThisAction"));
            }
            else
            {
                await Navigator.GoBack();
            }

            CanNavigate = true;
        }

        private bool _isEditButtonEnabled = true;

        public bool IsEditButtonEnabled
        {
            get => _isEditButtonEnabled;
            set => SetProperty(ref _isEditButtonEnabled, value);
        }

        private IAsyncCommand _editUnavailabilityCommand;

        /// <summary>
        /// Created lazily on first access. It can execute only when the view model is not busy,
        /// navigation is allowed and the edit button is enabled.
        /// </summary>
        public IAsyncCommand EditUnavailabilityCommand => _editUnavailabilityCommand ?? (_editUnavailabilityCommand =
            new AsyncCommand(
                async () => { await EditUnavailability(); },
                () => { return !IsBusy && CanNavigate && IsEditButtonEnabled; }));

        private async Task EditUnavailability()
        {
            IsEditButtonEnabled = false;

            Presenter.SetLoadingState();

            IsBusy = true;
            CanNavigate = false;

            // If Id is not a valid integer, TryParse leaves the id at 0 and that value is sent.
            int.TryParse(AssignedNonEffective.Id, out var parsedNonEffectiveForPersonId);

            var dto = new EditTimesheetUnavailabilityDto
            {
                PersonNonEffectivePeriodId = parsedNonEffectiveForPersonId,
                StartTime = Date.Date.Add(StartTime).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
                EndTime = Date.Date.Add(AssignedNonEffective.EndDate.Date - AssignedNonEffective.StartDate.Date).Add(EndTime).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
                Duration = IsMultiDayUnavailability ? 1 : (int)Duration.TotalMinutes,
                Comments = Notes ?? string.Empty,
                PostingId = _selectedPosting.PostingID,
                LockVersion = 0
            };

            var commandResult =
                    await _timesheetsService.EditTimesheetUnavailabilityAsync(dto);

            if (commandResult?.IsSuccess == true)
            {
                // On success, goes back with both ShouldNavigateBack and ShouldRefresh so the
                // previous screen can reload.
                await Navigator.GoBack(new NavigationParameters
                {
                    { NavigationParameterKeys.ShouldNavigateBack, true },
                    {NavigationParameterKeys.ShouldRefresh, true}
                });
            }
            else
            {
                // If the result is null or has no errors list, a single translated unknown-error
                // message is shown instead.
                await Navigator.NavigateToErrorPopupPage(
                    commandResult?.Errors ?? new[] { _localizationService.Translate("RestApiUnknownErrorMessage") },
                    _localizationService.Translate("Violation"), _selectedPostingWeek, _selectedPosting);
            }

            // Restores the button, presenter and flags after either outcome, so the user can retry
            // after an error.
            IsEditButtonEnabled = true;

            Presenter.SetDefaultState();

            IsBusy = false;
            CanNavigate = true;
        }

        private bool GetCanNonEffectiveNotesBeEdited(NonEffectiveForPerson nonEffective, bool isRosteredDutiesEditableAndRemovableInWebTimesheets)
        {
            // Notes are editable when the roster setting allows it and the unavailability is not
            // fully finalised.
            return isRosteredDutiesEditableAndRemovableInWebTimesheets && !nonEffective.IsFullyFinalised;
        }

        private bool GetCanNonEffectiveTimesBeEdited(NonEffectiveForPerson nonEffective, bool isRosteredDutiesEditableAndRemovableInWebTimesheets)
        {
            // Times also require the unavailability not to be multi-day, so multi-day periods
            // allow at most note edits.
            return isRosteredDutiesEditableAndRemovableInWebTimesheets && !nonEffective.IsFullyFinalised && !nonEffective.IsMultiDay;
        }

        /// <summary>
        /// Compares against the snapshot from InitializeAsync. Notes that start empty and later
        /// become null also count as changed.
        /// </summary>
        private bool ValuesAreChanged()
        {
            return _startTime != _startTimeFirstValue || _endTime != _endTimeFirstValue ||
                   _duration != _durationFirstValue || _notes != _notesFirstValue;
        }

        /// <summary>
        /// Always returns true after Cancel, so the back press is reported as handled and Cancel
        /// decides whether to leave.
        /// </summary>
        public async Task<bool> OnBackButtonPress()
        {
            await Cancel();
            return true;
        }
    }
}
