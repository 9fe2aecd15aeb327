/*
 * Backs the page for editing one timesheet duty: its start and end times, rest time and notes,
 * plus the overtime and allowance entries attached to it. On first navigation it takes the passed
 * duty, builds its own overtime and allowance lists from clones, then loads the customer, roster
 * settings and feature toggles to decide which fields and sections may be edited. Later
 * navigations back to this page carry results from the overtime, allowance, confirmation and
 * action popups; OnNavigatedTo routes each one to its handler, and those handlers set the change
 * flags. EditDuty compares the current values with the ones captured at load and picks an
 * endpoint: advanced overtime (with or without allowances) or the plain duty edit. Success goes
 * back with true, and failure opens an error popup.
 */
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Core.Utilities;
using Loop.Framework.Commands;
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using TimeSpan = System.TimeSpan;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty
{
    /// <summary>
    /// Editing state for one assigned duty. The *FirstValue fields are captured once in
    /// InitializeAsync, and the two change flags record popup edits. Together they decide whether
    /// saving calls a service, which service it calls, and whether cancelling asks for
    /// confirmation.
    /// </summary>
    public class EditTimesheetDutyViewModel : BaseViewModel, IEditTimesheetDutyViewModel
    {
        /// <summary>
        /// Upper bound on manually entered allowances. OnNavigatedTo enables adding only below it:
        /// with 4 manual entries adding stays enabled, and with 5 it is disabled. Allowances that
        /// were not entered manually do not count.
        /// </summary>
        private const int MAXIMUM_ALLOWED_ALLOWANCES = 5;
        private readonly ITimesheetsService _timesheetsService;
        private readonly ILocalizationService _localizationService;
        private readonly ICustomerService _customerService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly IHealthRosterReferenceDataService _healthRosterReferenceDataService;
        private readonly IEmployeeAccessClientService _employeeAccessClientService;
        private TimeSpan _startTime;
        /// <summary>
        /// The *FirstValue fields hold the values set during InitializeAsync. ValuesAreChanged
        /// compares the live backing fields against them to detect edits.
        /// </summary>
        private TimeSpan _startTimeFirstValue;
        private TimeSpan _endTime;
        private TimeSpan _endTimeFirstValue;
        private TimeSpan _restTime;
        private string _notes;
        private string _notesFirstValue;
        private DateTime _date;
        private bool _canDutyTimesBeEdited;
        private bool _canDutyNotesBeEdited;
        /// <summary>
        /// Taken from the navigation parameters and only forwarded to the error popup when a save
        /// fails.
        /// </summary>
        private RosterPeriodDto _selectedPostingWeek;
        private PostingModel _selectedPosting;
        private bool _isDutyEditableAndRemovable;
        private Customer _selectedCustomer;
        private ObservableCollection<OvertimeModel> _overtimes;
        private ObservableCollection<OvertimeModel> _deletedOvertimes;
        private IList<OvertimeRate> _overtimeRates;
        private IList<OvertimeReason> _overtimeReasons;
        private List<FeatureToggle> _featureToggles;
        private bool _isOvertimeVisible;
        /// <summary>
        /// Name of the feature toggle looked up in SetOvertimeSectionVisibility; only its presence
        /// in the loaded list matters, not any value on it.
        /// </summary>
        private const string SubmitOvertimeInTimesheets = "Feature_EOLSubmitOvertimeInTimesheets";
        /// <summary>
        /// Guards the add commands: their can-execute delegate reads it, and it is cleared while
        /// rates and reasons load and the target page is opened.
        /// </summary>
        private bool _isTapEnabled = true;
        private string _restTimeDisplay;
        private string _restTimeDisplayFirstValue;
        private bool _isValidRestTimeInput;
        private bool _isEditButtonEnabled;
        private IAsyncCommand _addOvertimeCommand;
        private bool _isOvertimeEditableAndRemovable;
        private IAsyncCommand<object> _longPressCommandOvertime;
        private IAsyncCommand<object> _longPressCommandAllowance;
        /// <summary>
        /// Set when the overtime list is changed through popups, and reset to false on each fresh
        /// navigation. It feeds Cancel, EditDuty and UseAssignAdvancedEndpoints.
        /// </summary>
        private bool _isOvertimesChanged;
        private ObservableCollection<AllowanceModel> _allowances;
        private ObservableCollection<AllowanceModel> _deletedAllowances;
        private IList<AllowanceRate> _allowanceRates;
        private IList<AllowanceReason> _allowanceReasons;
        private IAsyncCommand _addAllowanceCommand;
        private bool _isAllowanceEditableAndRemovable;
        private bool _isAllowanceVisible;
        /// <summary>
        /// Allowance counterpart of _isOvertimesChanged, set and reset in the same places.
        /// </summary>
        private bool _isAllowancesChanged;
        private bool _isAddAllowanceEnabled;
        private bool _areReasonsVisibleForAllowances;
        /// <summary>
        /// Minimum value passed to CheckMinimumHealthRosterVersion. The same check decides whether
        /// the allowance section is shown and whether EditDuty uses the endpoint that also submits
        /// allowances.
        /// </summary>
        private const string MinimumLoopCanEnterAllowancesInTimesheet = "11.3.4028.1";

        public EditTimesheetDutyViewModel(ICancellationTokenManager cancellationTokenManager,
                                  ILocalizationService localizationService,
                                  IEditTimesheetDutyPresenter presenter,
                                  IEditTimesheetDutyNavigator navigator,
                                  ITimesheetsService timesheetsService,
                                  ICustomerService customerService,
                                  IHealthRosterSettingsService healthRosterSettingsService,
                                  IHealthRosterReferenceDataService healthRosterReferenceDataService,
                                  IEmployeeAccessClientService employeeAccessClientService) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);
            _timesheetsService = timesheetsService;
            _localizationService = localizationService;
            _customerService = customerService;
            _healthRosterSettingsService = healthRosterSettingsService;
            _healthRosterReferenceDataService = healthRosterReferenceDataService;
            _employeeAccessClientService = employeeAccessClientService;

            // The save and cancel commands are built once here with no can-execute delegate. The
            // save button is instead driven through IsEditButtonEnabled.
            EditCommand = new AsyncCommand(EditDuty);
            CancelCommand = new AsyncCommand(Cancel);
        }

        public bool NeedsUserConfirmationToNavigateBack { get; set; } = true;

        public IAsyncCommand EditCommand { get; }

        public IAsyncCommand CancelCommand { get; }

        public IEditTimesheetDutyPresenter Presenter { get; }

        public IEditTimesheetDutyNavigator Navigator { get; }

        /// <summary>
        /// Set on first navigation. Its string Id is parsed to an int for every service call, and
        /// its LockVersion is sent back with each save.
        /// </summary>
        public AssignedDutyForPerson AssignedDuty { get; set; }

        /// <summary>
        /// Created lazily on first read and cached. Execution is allowed only while IsTapEnabled is
        /// true.
        /// </summary>
        public IAsyncCommand AddOvertimeCommand =>
            _addOvertimeCommand ?? (_addOvertimeCommand = new AsyncCommand(AddOvertime, () => IsTapEnabled));

        public IAsyncCommand AddAllowanceCommand =>
            _addAllowanceCommand ?? (_addAllowanceCommand = new AsyncCommand(AddAllowance, () => IsTapEnabled));

        public bool IsAddAllowanceEnabled
        {
            get => _isAddAllowanceEnabled;
            set => SetProperty(ref _isAddAllowanceEnabled, value);
        }

        public bool CanDutyTimesBeEdited
        {
            get => _canDutyTimesBeEdited;
            set => SetProperty(ref _canDutyTimesBeEdited, value);
        }

        public bool CanDutyNotesBeEdited
        {
            get => _canDutyNotesBeEdited;
            set => SetProperty(ref _canDutyNotesBeEdited, value);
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

        /// <summary>
        /// The rest time as a TimeSpan; the save paths read the RestTimeDisplay text instead of
        /// this value.
        /// </summary>
        public TimeSpan RestTime
        {
            get => _restTime;
            set
            {
                SetProperty(ref _restTime, value);
                // Goes through the RestTimeDisplay setter, so the formatted text is validated as
                // well. That updates IsValidRestTimeInput and, through it, IsEditButtonEnabled.
                RestTimeDisplay = DateTimeHelpers.TimeSpanAsHoursMinutesString(value);
            }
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

        public ObservableCollection<OvertimeModel> Overtimes
        {
            get => _overtimes;
            set => SetProperty(ref _overtimes, value);
        }

        public ObservableCollection<AllowanceModel> Allowances
        {
            get => _allowances;
            set => SetProperty(ref _allowances, value);
        }

        public ObservableCollection<OvertimeModel> DeletedOvertimes
        {
            get => _deletedOvertimes;
            set => SetProperty(ref _deletedOvertimes, value);
        }

        public ObservableCollection<AllowanceModel> DeletedAllowances
        {
            get => _deletedAllowances;
            set => SetProperty(ref _deletedAllowances, value);
        }

        /// <summary>
        /// The text form of the rest time, which is what gets saved. When the field is still null,
        /// the getter formats it from RestTime and marks the input valid.
        /// </summary>
        public string RestTimeDisplay
        {
            get
            {
                if (_restTimeDisplay == null)
                {
                    _restTimeDisplay = DateTimeHelpers.TimeSpanAsHoursMinutesString(RestTime);
                    IsValidRestTimeInput = true;
                }

                return _restTimeDisplay;
            }
            set
            {
                // Unchanged text is ignored. Otherwise the helper returns the normalized text
                // together with a validity flag, and the normalized text is what gets stored.
                if (_restTimeDisplay != value)
                {
                    var (updatedRestTimeDisplay, isValidRestTime) = DateTimeHelpers.UpdateAndValidateRestTimeDisplay(value);

                    SetProperty(ref _restTimeDisplay, updatedRestTimeDisplay);
                    IsValidRestTimeInput = isValidRestTime;
                }
            }
        }

        /// <summary>
        /// Mirrors its value into IsEditButtonEnabled, so invalid rest time text disables saving
        /// and valid text enables it again.
        /// </summary>
        public bool IsValidRestTimeInput
        {
            get => _isValidRestTimeInput;
            set
            {
                // The Edit button follows this flag, so it is re-enabled as soon as valid text is
                // entered again.
                SetProperty(ref _isValidRestTimeInput, value);
                IsEditButtonEnabled = value;
            }
        }

        public bool IsEditButtonEnabled
        {
            get => _isEditButtonEnabled;
            set => SetProperty(ref _isEditButtonEnabled, value);
        }

        /// <summary>
        /// Set together with IsOvertimeEditableAndRemovable in SetOvertimeSectionVisibility, so in
        /// this class both always hold the same value.
        /// </summary>
        public bool IsOvertimeVisible
        {
            get => _isOvertimeVisible;
            set => SetProperty(ref _isOvertimeVisible, value);
        }

        public bool IsTapEnabled
        {
            get => _isTapEnabled;
            set => SetProperty(ref _isTapEnabled, value);
        }

        public bool IsOvertimeEditableAndRemovable
        {
            get => _isOvertimeEditableAndRemovable;
            set => SetProperty(ref _isOvertimeEditableAndRemovable, value);
        }

        /// <summary>
        /// Set together with IsAllowanceEditableAndRemovable in SetAllowancesSectionVisibility.
        /// </summary>
        public bool IsAllowanceVisible
        {
            get => _isAllowanceVisible;
            set => SetProperty(ref _isAllowanceVisible, value);
        }

        public bool IsAllowanceEditableAndRemovable
        {
            get => _isAllowanceEditableAndRemovable;
            set => SetProperty(ref _isAllowanceEditableAndRemovable, value);
        }

        /// <summary>
        /// False when the roster settings report SYRIVELSpecificFeaturesEnabled. It is passed on to
        /// the allowance page each time that page opens.
        /// </summary>
        public bool AreReasonsVisibleForAllowances
        {
            get => _areReasonsVisibleForAllowances;
            set => SetProperty(ref _areReasonsVisibleForAllowances, value);
        }

        /// <summary>
        /// Can run only while CanNavigate is true and IsBusy is false. ObservesProperty
        /// re-evaluates that condition whenever either property changes, so a long press is ignored
        /// during other work.
        /// </summary>
        public IAsyncCommand<object> LongPressCommandOvertime =>
            _longPressCommandOvertime ?? (_longPressCommandOvertime = new AsyncCommand<object>(async overtimeItem
                => await LongPressOvertimeAsync(overtimeItem), overtimeItem
                => CanNavigate && !IsBusy).ObservesProperty(() => IsBusy).ObservesProperty(() => CanNavigate));

        /// <summary>
        /// Same gating as the overtime long press, applied to allowance items.
        /// </summary>
        public IAsyncCommand<object> LongPressCommandAllowance =>
            _longPressCommandAllowance ?? (_longPressCommandAllowance = new AsyncCommand<object>(async allowanceItem
                => await LongPressAllowanceAsync(allowanceItem), allowanceItem
                => CanNavigate && !IsBusy).ObservesProperty(() => IsBusy).ObservesProperty(() => CanNavigate));


        /// <summary>
        /// NavigationMode.New means the page is being opened with a duty. Any other mode means a
        /// popup or child page returned here, and only the first matching parameter key in the
        /// else-if chain is handled.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.TryGetValue(NavigationParameterKeys.AssignedDuty, out AssignedDutyForPerson duty))
                {
                    AssignedDuty = duty;
                    Date = duty.Date;
                    // The page's lists are built from each entry's Clone() result, and a missing
                    // list on the duty becomes an empty collection.
                    var dutyOvertime = duty?.Overtime ?? new ObservableCollection<OvertimeModel>();
                    Overtimes = new ObservableCollection<OvertimeModel>(dutyOvertime.Select(overtime => overtime.Clone() as OvertimeModel));

                    var dutyAllowance = duty?.Allowances ?? new ObservableCollection<AllowanceModel>();
                    Allowances = new ObservableCollection<AllowanceModel>(dutyAllowance.Select(allowance => allowance.Clone() as AllowanceModel));
                    // Started without awaiting, so the posting parameters below are read while
                    // loading continues. IsBusy marks the loading period.
                    InitializeAsync(duty);
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedPostingWeek, out RosterPeriodDto selectedPostingWeek))
                {
                    _selectedPostingWeek = selectedPostingWeek;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SelectedPosting, out PostingModel selectedPosting))
                {
                    _selectedPosting = selectedPosting;
                }

                // A freshly opened page starts with no recorded list changes.
                _isOvertimesChanged = false;
                _isAllowancesChanged = false;
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.ShouldNavigateBack, out bool shouldNavigateBack) &&
                     shouldNavigateBack)
            {
                // Forwards the received parameters to the previous page.
                await Navigator.GoBack(parameters);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.Confirmed, out bool confirmed) && confirmed)
            {
                // Confirmed comes back from the confirmation popup opened by Cancel; the page is
                // left without saving.
                await Navigator.GoBack();
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.Overtime, out OvertimeModel overtime))
            {
                // A finished overtime entry from the overtime page. New entries are appended and
                // the change flag is set.
                SetOvertime(overtime);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.EditOvertime, out OvertimeModel editOvertime))
            {
                // Opens the overtime page pre-filled with the given entry, after refreshing rates
                // and reasons.
                await NavigateToEditOvertime(editOvertime);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.Allowance, out AllowanceModel allowance))
            {
                SetAllowance(allowance);
                // Makes sure the deleted-allowance list exists, so
                // RemoveDeletedAllowancesAndOvertimes takes its append branch afterwards.
                DeletedAllowances ??= new ObservableCollection<AllowanceModel>();
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.EditAllowance, out AllowanceModel editAllowance))
            {
                await NavigateToEditAllowance(editAllowance);
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.GroupedDutyModel, out DutyModel _))
            {
                // Only the presence of the IsAllowance or IsOvertime key matters; its value is
                // discarded. It selects which change flag to set before the deleted items are
                // moved out.
                if (parameters.TryGetValue(NavigationParameterKeys.IsAllowance, out bool _))
                {
                    _isAllowancesChanged = true;
                }
                else if (parameters.TryGetValue(NavigationParameterKeys.IsOvertime, out bool _))
                {
                    _isOvertimesChanged = true;
                }

                RemoveDeletedAllowancesAndOvertimes();
            }

            // Recomputed after every kind of navigation, since any branch above may have changed
            // the allowance list.
            IsAddAllowanceEnabled = Allowances.Count(x => x.ManuallyEntered) < MAXIMUM_ALLOWED_ALLOWANCES;
        }

        /// <summary>
        /// Moves every entry flagged IsDeleted from the visible lists into the deleted lists. The
        /// first call creates each deleted list, and later calls append to it. Example: allowances
        /// A, B (deleted), C leave DeletedAllowances holding B and Allowances holding A and C.
        /// </summary>
        private void RemoveDeletedAllowancesAndOvertimes()
        {
            if (DeletedAllowances == null)
            {
                DeletedAllowances = new ObservableCollection<AllowanceModel>(Allowances.Where(x => x.IsDeleted));
            }
            else
            {
                foreach (var allowance in Allowances)
                {
                    if (allowance.IsDeleted)
                    {
                        DeletedAllowances.Add(allowance);
                    }
                }
            }

            if (DeletedOvertimes == null)
            {
                DeletedOvertimes = new ObservableCollection<OvertimeModel>(Overtimes.Where(x => x.IsDeleted));
            }
            else
            {
                foreach (var overtime in Overtimes)
                {
                    if (overtime.IsDeleted)
                    {
                        DeletedOvertimes.Add(overtime);
                    }
                }
            }

            // The visible lists are replaced rather than edited in place, and the setters raise a
            // change notification for the whole list.
            Allowances = new ObservableCollection<AllowanceModel>(Allowances.Where(x => !x.IsDeleted).ToList());
            Overtimes = new ObservableCollection<OvertimeModel>(Overtimes.Where(x => !x.IsDeleted).ToList());
        }

        /// <summary>
        /// The order of steps matters. The customer must be loaded before the settings call, which
        /// takes it as an argument, and before the visibility and permission checks, which read its
        /// AppFeatures. RestTime must be set before _restTimeDisplayFirstValue is copied, because
        /// the RestTime setter is what fills _restTimeDisplay.
        /// </summary>
        private async void InitializeAsync(AssignedDutyForPerson duty)
        {
            IsBusy = true;
            // Only the time of day is kept; Date holds the calendar day, and the two are
            // recombined on save.
            StartTime = _startTimeFirstValue = duty.StartDate.TimeOfDay;
            EndTime = _endTimeFirstValue = duty.EndDate.TimeOfDay;
            // Whole minutes become a TimeSpan; for example, 90 minutes gives 1:30.
            RestTime = new TimeSpan(0, duty.RestTimeInMinutes, 0);
            _restTimeDisplayFirstValue = _restTimeDisplay;
            // Notes start empty instead of being loaded from the duty, so any typed text counts as
            // a change.
            _notesFirstValue = Notes = string.Empty;
            await GetCustomer();
            await GetHealthRosterSettings();
            await GetFeatureToggles();
            SetOvertimeSectionVisibility();
            SetAllowancesSectionVisibility();
            CanDutyTimesBeEdited = GetCanDutyTimesBeEdited(duty, _selectedCustomer, _isDutyEditableAndRemovable);
            CanDutyNotesBeEdited = GetCanNotesBeEdited(duty, _selectedCustomer, _isDutyEditableAndRemovable);
            IsBusy = false;
        }

        /// <summary>
        /// Fetches the selected customer once and keeps it for the life of this view model.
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
            var response = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(_selectedCustomer, true)!;

            // A missing response, data object or setting is treated as false.
            _isDutyEditableAndRemovable = response?.Data?.EOLRosteredDutiesEditableAndRemovableInWebTimesheets?.SettingBoolValue ?? false;
            // Reasons are hidden only when that setting is present and true; a missing setting
            // leaves them visible.
            AreReasonsVisibleForAllowances = !(response?.Data?.SYRIVELSpecificFeaturesEnabled?.SettingBoolValue ?? false);
        }

        /// <summary>
        /// Save flow. It disables the button, calls at most one endpoint, and goes back directly
        /// when nothing changed at all. The endpoint methods navigate back themselves on success or
        /// open an error popup on failure, and the button and presenter are restored afterwards.
        /// </summary>
        private async Task EditDuty()
        {
            IsEditButtonEnabled = false;
            Presenter.SetLoadingState();

            if (UseAssignAdvancedEndpoints())
            {
                // With the minimum HealthRoster check passing, the endpoint that also carries
                // allowances is used. Otherwise only overtime is sent.
                if (_employeeAccessClientService.CheckMinimumHealthRosterVersion(_selectedCustomer, MinimumLoopCanEnterAllowancesInTimesheet))
                {
                    await AssignAdvancedOvertimeAndAwardAsync();
                }
                else
                {
                    await AssignAdvancedOvertimeAsync();
                }
            }
            else if ((CanDutyTimesBeEdited || CanDutyNotesBeEdited) && ValuesAreChanged())
            {
                // The plain edit runs only when a duty field is editable and at least one duty
                // value differs from its first value.
                await EditTimesheetDutyAsync();
            }

            // With no list flag set and no value changed, no service was called, so the page
            // simply closes.
            if (!_isOvertimesChanged && !_isAllowancesChanged && !ValuesAreChanged())
            {
                await Navigator.GoBack();
            }

            IsEditButtonEnabled = true;
            Presenter.SetDefaultState();
            IsBusy = false;
            CanNavigate = true;
        }

        /// <summary>
        /// Navigation stays blocked while the decision is made, which also disables the long press
        /// commands. Unsaved changes open a confirmation popup, whose answer comes back through
        /// OnNavigatedTo as Confirmed.
        /// </summary>
        private async Task Cancel()
        {
            CanNavigate = false;

            if (_isOvertimesChanged || _isAllowancesChanged || ValuesAreChanged())
            {
                await Navigator.NavigateToConfirmationPopupPage(
                _localizationService.Translate("CancelThisAction"), _localizationService.Translate("AreYouSureYouWantToCancelThisAction")
                );
            }
            else
            {
                await Navigator.GoBack();
            }

            CanNavigate = true;
        }

        /// <summary>
        /// Notes are editable when the employee added the duty or the roster setting allows
        /// editing, the duty is not finalised, the customer feature is on, and the shift is not on
        /// call. The customer and its AppFeatures are read without null checks, so a customer must
        /// already be loaded.
        /// </summary>
        private bool GetCanNotesBeEdited(AssignedDutyForPerson assignedDuty, Customer customer, bool isRosteredDutiesEditableAndRemovableInWebTimesheets)
        {
            return (assignedDuty.IsEmployeeAddedWebTimesheet || isRosteredDutiesEditableAndRemovableInWebTimesheets)
                && !assignedDuty.IsFinalised && customer.AppFeatures.CanEditDutyAssignmentNotes.IsEnabled
                && assignedDuty.ShiftType != ShiftType.OnCall;
        }

        /// <summary>
        /// Same rule as for notes, but it uses the CanEditDutyAssignment feature and does not
        /// exclude on-call shifts.
        /// </summary>
        private bool GetCanDutyTimesBeEdited(AssignedDutyForPerson assignedDuty, Customer customer, bool isRosteredDutiesEditableAndRemovableInWebTimesheets)
        {
            return (assignedDuty.IsEmployeeAddedWebTimesheet || isRosteredDutiesEditableAndRemovableInWebTimesheets)
                && !assignedDuty.IsFinalised && customer.AppFeatures.CanEditDutyAssignment.IsEnabled;
        }

        /// <summary>
        /// Passing null to the overtime page starts a new entry. The finished entry returns through
        /// OnNavigatedTo under the Overtime key.
        /// </summary>
        private async Task AddOvertime()
        {
            IsTapEnabled = false;
            await GetOvertimeRatesAndReasons();
            await Navigator.NavigateToOvertimePage(null, _overtimeRates, _overtimeReasons);
            IsTapEnabled = true;
        }

        private async Task GetOvertimeRatesAndReasons()
        {
            // Rates are fetched again on each call for this duty assignment, and a non-numeric
            // duty Id yields an empty list. Reasons are fetched only on the first call and then
            // reused.
            _overtimeRates = int.TryParse(AssignedDuty.Id, out var dutyAssignmentId)
                ? await _timesheetsService.GetOvertimeRates(dutyAssignmentId)
                : new List<OvertimeRate>();

            _overtimeReasons ??= await _timesheetsService.GetOvertimeReasons();
        }

        /// <summary>
        /// Allowance counterpart of AddOvertime; the result returns under the Allowance key.
        /// </summary>
        private async Task AddAllowance()
        {
            IsTapEnabled = false;
            await GetAllowanceRatesAndReasons();
            await Navigator.NavigateToAllowancePage(null, _allowanceRates, _allowanceReasons, AreReasonsVisibleForAllowances);
            IsTapEnabled = true;
        }

        public async Task GetAllowanceRatesAndReasons()
        {
            // Same caching as the overtime version, except that both service calls also take the
            // selected customer.
            _allowanceRates = int.TryParse(AssignedDuty.Id, out var dutyAssignmentId)
                ? await _timesheetsService.GetAllowanceRates(dutyAssignmentId, _selectedCustomer)
                : new List<AllowanceRate>();

            _allowanceReasons ??= await _timesheetsService.GetAllowanceReasons(_selectedCustomer);
        }

        /// <summary>
        /// An Index below zero marks an entry that is not yet in the list. It gets the next
        /// position and is appended; for example, with three entries the new one gets Index 3.
        /// Entries that already have an index are not added again, and only the change flag is set.
        /// </summary>
        private void SetOvertime(OvertimeModel overtime)
        {
            if (Overtimes == null)
            {
                Overtimes = new ObservableRangeCollection<OvertimeModel>();
            }

            if (overtime.Index < 0)
            {
                overtime.Index = Overtimes.Count;
                Overtimes.Add(overtime);
            }
            _isOvertimesChanged = true;
        }

        private void SetAllowance(AllowanceModel allowance)
        {
            if (Allowances == null)
            {
                Allowances = new ObservableRangeCollection<AllowanceModel>();
            }

            // New allowances get the next position. One is then added unless another entry already
            // has the same non-null TimesheetEntryBreakdownID; for example, an incoming ID of 12
            // is skipped when 12 is already present. The change flag is set either way.
            if (allowance.Index < 0)
            {
                allowance.Index = Allowances.Count;

                if (!allowance.TimesheetEntryBreakdownID.HasValue
                    || Allowances.FirstOrDefault(x => x.TimesheetEntryBreakdownID == allowance.TimesheetEntryBreakdownID) == null)
                {
                    Allowances.Add(allowance);
                }
            }
            _isAllowancesChanged = true;
        }

        /// <summary>
        /// Submits the duty values with every overtime entry through the advanced overtime
        /// endpoint. It does nothing when there is no duty or Id.
        /// </summary>
        private async Task AssignAdvancedOvertimeAsync()
        {
            if (AssignedDuty?.Id != null)
            {
                // The parse result is not checked; a non-numeric Id leaves 0.
                int.TryParse(AssignedDuty.Id, out int dutyAssignmentId);
                // Rest time is taken from the displayed text and truncated to whole minutes.
                var restTime = (int)DateTimeHelpers.StringToTimeSpanConverter(RestTimeDisplay).TotalMinutes;

                var assignAdvancedOvertimeDto = new AssignAdvancedOvertimeDto
                {
                    DutyAssignmentID = dutyAssignmentId,
                    StartDate = Date.Date + StartTime,
                    EndDate = Date.Date + EndTime + (EndTime <= StartTime ? TimeSpan.FromDays(1) : TimeSpan.Zero),
                    PlanChangeNotes = Notes ?? string.Empty,
                    RestTime = restTime,
                    LockVersion = AssignedDuty.LockVersion,
                    OvertimeDetails = AssignOvertimes()
                };

                // A null result counts as failure. The error popup then shows the server's errors
                // or, when there are none, a translated unknown-error message.
                var result = await _timesheetsService.AssignAdvancedOvertimeAsync(assignAdvancedOvertimeDto);

                if (result?.IsSuccess == true)
                {
                    await Navigator.GoBack(true);
                }
                else
                {
                    await Navigator.NavigateToErrorPopupPage(result?.Errors ?? new[] { _localizationService.Translate("RestApiUnknownErrorMessage") },
                                                             _localizationService.Translate("Violation"), _selectedPostingWeek, _selectedPosting);
                }
            }
        }

        /// <summary>
        /// Builds the same duty fields as AssignAdvancedOvertimeAsync. Overtime is included only
        /// when its section is editable, and allowances only when theirs is. Both flags also go to
        /// the service, so it knows which parts were sent.
        /// </summary>
        private async Task AssignAdvancedOvertimeAndAwardAsync()
        {
            if (AssignedDuty?.Id != null)
            {
                var assignAdvancedOvertimeDto = new AssignAdvancedOvertimeDto();
                var allowances = new List<AllowanceDto>();

                int.TryParse(AssignedDuty.Id, out int dutyAssignmentId);
                var restTime = (int)DateTimeHelpers.StringToTimeSpanConverter(RestTimeDisplay).TotalMinutes;

                assignAdvancedOvertimeDto.DutyAssignmentID = dutyAssignmentId;
                assignAdvancedOvertimeDto.StartDate = Date.Date + StartTime;
                // An end time at or before the start time rolls over to the next day. For example,
                // 22:00 to 06:00 ends at 06:00 on the following day, and equal times give a
                // 24-hour duty.
                assignAdvancedOvertimeDto.EndDate = Date.Date + EndTime + (EndTime <= StartTime ? TimeSpan.FromDays(1) : TimeSpan.Zero);
                assignAdvancedOvertimeDto.PlanChangeNotes = Notes ?? string.Empty;
                assignAdvancedOvertimeDto.RestTime = restTime;
                assignAdvancedOvertimeDto.LockVersion = AssignedDuty.LockVersion;

                if (IsOvertimeEditableAndRemovable)
                {
                    // Sorted by the parsed integer duration, smallest first.
                    assignAdvancedOvertimeDto.OvertimeDetails = AssignOvertimes().OrderBy(x => x.Duration);
                }

                if (IsAllowanceEditableAndRemovable)
                {
                    // Deleted manual allowances are sent first, with zero duration and units and
                    // their breakdown ID kept. Entries not entered manually are never sent.
                    if (DeletedAllowances?.Count > 0)
                    {
                        allowances.AddRange(DeletedAllowances.Where(allowance => allowance.ManuallyEntered).Select(allowance =>
                        new AllowanceDto
                        {
                            ReasonID = allowance.ReasonID,
                            TimesheetEntryBreakdownID = allowance.TimesheetEntryBreakdownID,
                            Duration = 0,
                            Units = 0,
                            WorkRateID = allowance.WorkRateID
                        }));
                    }

                    // Remaining manual allowances follow. A duration of "0" or non-numeric text is
                    // sent as 0, and anything else as its integer value.
                    if (Allowances?.Count > 0)
                    {
                        allowances.AddRange(Allowances.Where(allowance => allowance.ManuallyEntered).Select(allowance =>
                            new AllowanceDto
                            {
                                ReasonID = allowance.ReasonID,
                                TimesheetEntryBreakdownID = allowance.TimesheetEntryBreakdownID,
                                Duration = allowance.Duration != "0" ? (int.TryParse(allowance.Duration, out int result) ? result : 0) : 0,
                                Units = allowance.Units,
                                WorkRateID = allowance.WorkRateID
                            }));
                    }
                }

                var result = await _timesheetsService.AssignAdvancedOvertimeAndAward(assignAdvancedOvertimeDto, allowances, IsAllowanceEditableAndRemovable, IsOvertimeEditableAndRemovable);

                if (result?.IsSuccess == true)
                {
                    await Navigator.GoBack(true);
                }
                else
                {
                    await Navigator.NavigateToErrorPopupPage(result?.Errors ?? new[] { _localizationService.Translate("RestApiUnknownErrorMessage") },
                                                             _localizationService.Translate("Violation"), _selectedPostingWeek, _selectedPosting);
                }
            }
        }

        /// <summary>
        /// Plain duty edit: it sends only times, rest time, notes and the lock version, with no
        /// overtime or allowances. It sets the loading state again and restores the default state
        /// itself once the call finishes.
        /// </summary>
        private async Task EditTimesheetDutyAsync()
        {
            Presenter.SetLoadingState();

            if (AssignedDuty != null && AssignedDuty.Id != null)
            {
                int.TryParse(AssignedDuty.Id, out int dutyId);
                var restTime = (int)DateTimeHelpers.StringToTimeSpanConverter(RestTimeDisplay).TotalMinutes;

                var editTimesheetDutyModel = new EditTimesheetDutyDto
                {
                    DutyId = dutyId,
                    StartDate = Date.Date + StartTime,
                    EndDate = Date.Date + EndTime + (EndTime <= StartTime ? TimeSpan.FromDays(1) : TimeSpan.Zero),
                    PlanChangeNotes = Notes ?? string.Empty,
                    RestTime = restTime,
                    LockVersion = AssignedDuty.LockVersion,
                };

                var result = await _timesheetsService.EditTimesheetDutyAsync(editTimesheetDutyModel);

                if (result?.IsSuccess == true)
                {
                    await Navigator.GoBack(true);
                }
                else
                {
                    await Navigator.NavigateToErrorPopupPage(result?.Errors ?? new[] { _localizationService.Translate("RestApiUnknownErrorMessage") },
                                                             _localizationService.Translate("Violation"), _selectedPostingWeek, _selectedPosting);
                }

                Presenter.SetDefaultState();
            }
        }

        /// <summary>
        /// Stores the toggle list returned by the reference data service. A null response leaves
        /// the list null, which later hides the overtime section.
        /// </summary>
        private async Task GetFeatureToggles()
        {
            var response = await _healthRosterReferenceDataService.GetFeatureToggles(true);
            _featureToggles = response?.Data.value;
        }

        private void SetOvertimeSectionVisibility()
        {
            // Looks for the toggle by name; a null toggle list yields null here.
            var featureToggle = _featureToggles?
                .FirstOrDefault(x =>
                    x.Name == SubmitOvertimeInTimesheets);

            // The same result is assigned to both visibility and editability.
            IsOvertimeVisible =
                IsOvertimeEditableAndRemovable =
                IsOvertimeEnabled(featureToggle);
        }

        private void SetAllowancesSectionVisibility()
        {
            // Allowances need both the minimum HealthRoster check and the customer features
            // checked in IsAllowanceEnabled.
            bool areAllowancesEnabed = _employeeAccessClientService.CheckMinimumHealthRosterVersion(_selectedCustomer,
                MinimumLoopCanEnterAllowancesInTimesheet);

            IsAllowanceVisible =
                IsAllowanceEditableAndRemovable =
                areAllowancesEnabed &&
                IsAllowanceEnabled();
        }

        /// <summary>
        /// True only when both customer features are explicitly enabled and the toggle was found. A
        /// missing customer or feature counts as disabled.
        /// </summary>
        private bool IsOvertimeEnabled(FeatureToggle canSubmitOvertimeInTimesheets)
        {
            return _selectedCustomer?.AppFeatures?.ViewWebTimesheets?.IsEnabled == true &&
                   _selectedCustomer?.AppFeatures?.CanRequestOvertimePayInTimesheets?.IsEnabled == true &&
                   canSubmitOvertimeInTimesheets != null;
        }

        /// <summary>
        /// Both features must be explicitly enabled; any missing link in the chain yields false.
        /// </summary>
        private bool IsAllowanceEnabled()
        {
            return _selectedCustomer?.AppFeatures?.ViewWebTimesheets?.IsEnabled == true &&
                   _selectedCustomer?.AppFeatures?.Loop_CanEnterAllowancesInTimesheet?.IsEnabled == true;
        }

        /// <summary>
        /// Maps each overtime entry to a DTO, turning its string duration, reason and rate into
        /// integers, with 0 for non-numeric text. Select is deferred, so Overtimes is read each
        /// time the result is enumerated.
        /// </summary>
        private IEnumerable<OvertimeDto> AssignOvertimes()
        {
            return Overtimes.Select(overtime => new OvertimeDto
            {
                Duration = int.TryParse(overtime.Duration, out int tempDouble) ? tempDouble : 0,
                OvertimeReasonID = int.TryParse(overtime.ReasonId, out int reasonId) ? reasonId : 0,
                OvertimeTypeID = int.TryParse(overtime.RateId, out int rateId) ? rateId : 0,
                ApplyTo = overtime.ApplicabilityTypeName,
                MultipartShiftSlice = overtime.MultipartShiftSlice,
                TimesheetEntryBreakdownType = overtime.TimesheetEntryBreakdownType,
                ManuallyEntered = overtime.ManuallyEntered
            });
        }

        /// <summary>
        /// Rates are refreshed before the page opens, so the entry is edited against this duty's
        /// current rate list.
        /// </summary>
        public async Task NavigateToEditOvertime(OvertimeModel overtime)
        {
            await GetOvertimeRatesAndReasons();
            await Navigator.NavigateToOvertimePage(overtime, _overtimeRates, _overtimeReasons);
        }

        public async Task NavigateToEditAllowance(AllowanceModel allowance)
        {
            await GetAllowanceRatesAndReasons();
            await Navigator.NavigateToAllowancePage(allowance, _allowanceRates, _allowanceReasons, AreReasonsVisibleForAllowances);
        }

        /// <summary>
        /// Blocks navigation and marks the page busy while the actions popup is open, and restores
        /// both on every path. The item is cast with as, so anything other than an OvertimeModel
        /// arrives as null.
        /// </summary>
        private async Task LongPressOvertimeAsync(object overtimeItem)
        {
            CanNavigate = false;
            IsBusy = true;
            var overtime = overtimeItem as OvertimeModel;

            // A read-only section ignores the long press.
            if (!IsOvertimeEditableAndRemovable)
            {
                CanNavigate = true;
                IsBusy = false;
                return;
            }

            await Navigator.NavigateToOvertimeActionsPopupPage(AssignedDuty, overtime, IsOvertimeEditableAndRemovable, Overtimes);
            CanNavigate = true;
            IsBusy = false;
        }

        /// <summary>
        /// Allowance counterpart of LongPressOvertimeAsync, with the same locking and early return.
        /// </summary>
        private async Task LongPressAllowanceAsync(object allowanceItem)
        {
            CanNavigate = false;
            IsBusy = true;
            var allowance = allowanceItem as AllowanceModel;

            if (!IsAllowanceEditableAndRemovable)
            {
                CanNavigate = true;
                IsBusy = false;
                return;
            }

            await Navigator.NavigateToAllowanceActionsPopupPage(AssignedDuty, allowance, IsAllowanceEditableAndRemovable, Allowances);
            CanNavigate = true;
            IsBusy = false;
        }

        /// <summary>
        /// Compares backing fields with their first values, using the rest time as text. For
        /// example, notes going from empty to "late" make this true while times and rest time stay
        /// unchanged.
        /// </summary>
        private bool ValuesAreChanged()
        {
            return _startTime != _startTimeFirstValue || _endTime != _endTimeFirstValue
                                                      || _notes != _notesFirstValue
                                                      || _restTimeDisplay != _restTimeDisplayFirstValue;
        }

        /// <summary>
        /// True only when at least one section is editable and either a list flag is set or, with a
        /// non-empty list, a duty value changed. Example: the overtime section is editable, one
        /// overtime exists, the lists are untouched and the start time moved, so this is true. With
        /// both lists empty and only times changed it is false, and the plain edit runs.
        /// </summary>
        private bool UseAssignAdvancedEndpoints()
        {
            var hasAnyValueChanged = _isOvertimesChanged || _isAllowancesChanged;

            // With both lists empty or null this is false regardless of value changes.
            var hasReasonToCreateAssignAdvancedOvertimeRequest = Overtimes?.Any() == true || Allowances?.Any() == true ? ValuesAreChanged() : false;

            bool showOvertimeSection = IsOvertimeEditableAndRemovable || IsAllowanceEditableAndRemovable;

            return showOvertimeSection && (hasAnyValueChanged || hasReasonToCreateAssignAdvancedOvertimeRequest);
        }

        /// <summary>
        /// The back button follows the same path as Cancel. Returning true reports the press as
        /// handled, so navigation happens only through Cancel.
        /// </summary>
        public async Task<bool> OnBackButtonPress()
        {
            await Cancel();
            return true;
        }
    }
}
