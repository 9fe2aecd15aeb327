/*
 * Drives a filter page for swap candidate duties, where the user picks team, grade, grade type,
 * shift type and location filters and optionally a date inside the unit's swap window.
 * OnNavigatedTo handles three optional parameter groups: unit and date context, which loads filter
 * options and swap dates; a previously applied filter set, which is restored and checked; and a
 * single option returned from the option popup. Choices are staged in _temporaryAppliedFilters
 * through UpdateFilterSelectedOption, which also sets display text and flags choices missing from
 * the loaded options. Apply commits the staged set, optionally saves it per unit and navigates
 * back, while Cancel navigates back with the last committed set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Roster.Services;
using Loop.Core.RequestHandlers;
using Loop.Framework.Commands;
using Loop.Framework.Core.AppModel;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Xamarin.Forms;

namespace Loop.Presentation.Swaps.FilterSwapCandidateDuties
{
    public class FilterSwapCandidateDutiesViewModel : BaseViewModel, IFilterSwapCandidateDutiesViewModel
    {
        /// <summary>
        /// Parsed from SelectedUnit.UnitId in OnNavigatedTo and used for option fetches and for
        /// saving or clearing remembered filters; it stays 0 until a unit id parses.
        /// </summary>
        private int SelectedUnitId { get; set; }
        /// <summary>
        /// Customer is still null here, so the first default settings come from
        /// DefaultSettings(null). MinDate and MaxDate start fully open until GetOrgUnitSwapDates
        /// narrows them.
        /// </summary>
        public FilterSwapCandidateDutiesViewModel(IFilterSwapCandidateDutiesPresenter presenter,
            IFilterSwapCandidateDutiesNavigator filterSwapCandidateNavigator,
            ICancellationTokenManager cancellationTokenManager,
            ISwapService swapService,
            ILocalizationService localizationService,
            IPopupNavigationService popupNavigationService,
            ICacheService cacheService,
            ICachePolicyProvider cachePolicyProvider,
            IUserRosterService userRosterService,
            IDateTimeService dateTimeService) : base(cancellationTokenManager)
        {
            _swapService = swapService;
            _localizationService = localizationService;
            _popupNavigationService = popupNavigationService;
            _cacheService = cacheService;
            _cachePolicyProvider = cachePolicyProvider;
            _userRosterService = userRosterService;
            _dateTimeService = dateTimeService;

            Presenter = presenter;
            Navigator = filterSwapCandidateNavigator;

            Setup(presenter, filterSwapCandidateNavigator);

            Presenter.SetLoadingState();

            InitializeDefaultFilterSettings();
            MinDate = DateTime.MinValue;
            MaxDate = DateTime.MaxValue;
            CancelCommand = new AsyncCommand(Cancel);
        }

        public IFilterSwapCandidateDutiesPresenter Presenter { get; }
        public IFilterSwapCandidateDutiesNavigator Navigator { get; }
        public IAsyncCommand CancelCommand { get; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        public ObservableCollection<SwapCandidateDutiesSetting> FilterSettings { get; set; }

        /// <summary>
        /// The committed filter set handed back on Apply or Cancel; ApplyFilterAsync assigns the
        /// staged dictionary instance itself here rather than a copy.
        /// </summary>
        private Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> _selectedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>();
        public IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue> SelectedFilters => _selectedFilters;

        private Customer _customer;
        public Customer Customer
        {
            get => _customer;
            set => SetProperty(ref _customer, value);
        }

        private SwapCandidateDutiesSetting _selectedSetting;
        public SwapCandidateDutiesSetting SelectedSetting
        {
            get => _selectedSetting;
            set => SetProperty(ref _selectedSetting, value);
        }

        private RosterUserDetails _userDetails;

        private FilterDetails _filterOptions;
        public FilterDetails FilterOptions
        {
            get => _filterOptions;
            set => SetProperty(ref _filterOptions, value);
        }

        private bool _filtersRemembered;
        public bool FiltersRemembered
        {
            get => _filtersRemembered;
            set => SetProperty(ref _filtersRemembered, value);
        }

        private bool _refreshCandidates;
        public bool RefreshCandidates
        {
            get => _refreshCandidates;
            set => SetProperty(ref _refreshCandidates, value);
        }

        /// <summary>
        /// Computed from both dictionaries, so it raises no change notification by itself;
        /// UpdateFilterSelectedOption and ClearSettings raise it explicitly after they change the
        /// staged set.
        /// </summary>
        public bool IsClearButtonEnabled => SelectedFilters.Any() || _temporaryAppliedFilters.Any();

        /// <summary>
        /// A null anywhere in the feature chain yields false; OnNavigatedTo raises the change after
        /// Customer is set, because this getter is not tied to Customer's notification.
        /// </summary>
        public bool CanFilterByGrade => Customer?.AppFeatures?.ShowOtherPeoplesGrade?.IsEnabled == true;

        private bool _isApplyFiltersButtonEnabled;
        public bool IsApplyFiltersButtonEnabled
        {
            get => _isApplyFiltersButtonEnabled;
            set => SetProperty(ref _isApplyFiltersButtonEnabled, value);
        }

        private DateTime? _selectedDate;
        public DateTime? SelectedDate
        {
            get => _selectedDate;
            set
            {
                // SetProperty reports a change only when the value differs, so choosing the same
                // date again neither enables Apply nor requests a candidate refresh.
                if (SetProperty(ref _selectedDate, value))
                {
                    IsApplyFiltersButtonEnabled = true;
                    RefreshCandidates = true;
                }
            }
        }

        private DateTime _minDate;
        public DateTime MinDate
        {
            get => _minDate;
            set => SetProperty(ref _minDate, value);
        }

        private DateTime _maxDate;
        public DateTime MaxDate
        {
            get => _maxDate;
            set => SetProperty(ref _maxDate, value);
        }

        private DayOfWeek _startDayOfWeek;
        public DayOfWeek StartDayOfWeek
        {
            get => _startDayOfWeek;
            set => SetProperty(ref _startDayOfWeek, value);
        }
        
        private PersonPostingsModel _selectedUnit;
        public PersonPostingsModel SelectedUnit
        {
            get => _selectedUnit;
            set => SetProperty(ref _selectedUnit, value);
        }

        private PersonPostingsModel _previousUnit;
        public PersonPostingsModel PreviousUnit
        {
            get => _previousUnit;
            set => SetProperty(ref _previousUnit, value);
        }

        public string SelectedUnitName
        {
            get => _selectedUnitName;
            set => SetProperty(ref _selectedUnitName, value);
        }

        public string DisplayText
        {
            get => _displayText;
            set => SetProperty(ref _displayText, value);
        }

        public string PreviousUnitName
        {
            get => _previousUnitName;
            set => SetProperty(ref _previousUnitName, value);
        }

        private string _teamFilterSelectedOption;
        public string TeamFilterSelectedOption
        {
            get => _teamFilterSelectedOption;
            set => SetProperty(ref _teamFilterSelectedOption, value);
        }

        private string _gradeFilterSelectedOption;
        public string GradeFilterSelectedOption
        {
            get => _gradeFilterSelectedOption;
            set => SetProperty(ref _gradeFilterSelectedOption, value);
        }

        private string _gradeTypeFilterSelectedOption;
        public string GradeTypeFilterSelectedOption
        {
            get => _gradeTypeFilterSelectedOption;
            set => SetProperty(ref _gradeTypeFilterSelectedOption, value);
        }

        private string _shiftTypeFilterSelectedOption;
        public string ShiftTypeFilterSelectedOption
        {
            get => _shiftTypeFilterSelectedOption;
            set => SetProperty(ref _shiftTypeFilterSelectedOption, value);
        }

        private string _locationFilterSelectedOption;
        public string LocationFilterSelectedOption
        {
            get => _locationFilterSelectedOption;
            set => SetProperty(ref _locationFilterSelectedOption, value);
        }

        private bool _isTeamOptionInvalid;
        public bool IsTeamOptionInvalid
        {
            get => _isTeamOptionInvalid;
            set => SetProperty(ref _isTeamOptionInvalid, value);
        }

        private bool _isGradeOptionInvalid;
        public bool IsGradeOptionInvalid
        {
            get => _isGradeOptionInvalid;
            set => SetProperty(ref _isGradeOptionInvalid, value);
        }

        private bool _isGradeTypeOptionInvalid;
        public bool IsGradeTypeOptionInvalid
        {
            get => _isGradeTypeOptionInvalid;
            set => SetProperty(ref _isGradeTypeOptionInvalid, value);
        }

        private bool _isShiftTypeOptionInvalid;
        public bool IsShiftTypeOptionInvalid
        {
            get => _isShiftTypeOptionInvalid;
            set => SetProperty(ref _isShiftTypeOptionInvalid, value);
        }

        private bool _isLocationOptionInvalid;
        public bool IsLocationOptionInvalid
        {
            get => _isLocationOptionInvalid;
            set => SetProperty(ref _isLocationOptionInvalid, value);
        }

        private string _selectedUnitName; 
        private string _previousUnitName;
        private string _displayText;

        private IAsyncCommand _applyFilterCommand;
        /// <summary>
        /// Created once on first read; it can run only while CanNavigate is true, and
        /// OnNavigatedTo, Apply and Cancel all clear CanNavigate while they work, which blocks
        /// repeated taps.
        /// </summary>
        public IAsyncCommand ApplyFilterCommand => 
            _applyFilterCommand ?? (_applyFilterCommand =
                new AsyncCommand(ApplyFilterAsync, () => CanNavigate)
                    .ObservesProperty(() => CanNavigate));
        
        /// <summary>
        /// Staged choices: what the option popup receives and what Apply commits. Previous: the
        /// last committed set, which Cancel restores. Invalid: choices not found in the loaded
        /// options, keyed by filter type so a repeat overwrites its entry.
        /// </summary>
        private Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> _temporaryAppliedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>();
        private Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> _previousAppliedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>();
        private Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> _invalidOptions = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>();

        private readonly ISwapService _swapService;
        private readonly ILocalizationService _localizationService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly ICachePolicyProvider _cachePolicyProvider;
        private readonly ICacheService _cacheService;
        private readonly IUserRosterService _userRosterService;
        private readonly IDateTimeService _dateTimeService;

        private IAsyncCommand<SwapCandidateDutiesFilterSettingType> _filterSettingSelectedCommand;
        /// <summary>
        /// Disabled while IsBusy is true; NavigateToFilterOptionsAsync holds IsBusy for the option
        /// fetch and until the popup navigation returns.
        /// </summary>
        public IAsyncCommand<SwapCandidateDutiesFilterSettingType> FilterSettingSelectedCommand =>
            _filterSettingSelectedCommand ?? 
            (_filterSettingSelectedCommand =
            new AsyncCommand<SwapCandidateDutiesFilterSettingType>(async (SwapCandidateDutiesFilterSettingType arg) => { await NavigateToFilterOptionsAsync(arg); },
                    (SwapCandidateDutiesFilterSettingType arg) => !IsBusy)
                        .ObservesProperty(() => IsBusy));

        /// <summary>
        /// A new Command is built on every read of this property.
        /// </summary>
        public ICommand ClearFilterCommand => new Command(ClearSettings);

        /// <summary>
        /// async void, so callers cannot await it. CanNavigate is false and IsBusy true for the
        /// whole run, and they are restored both at the end and on the early return for a changed
        /// unit with no filters.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            CanNavigate = false;
            IsBusy = true;
            base.OnNavigatedTo(parameters);
            // All five keys must be present; if any is missing, the customer, dates, unit and
            // filter options are left as they were.
            if (parameters.TryGetValue("SelectedCustomer", out Customer customer) &&
                parameters.TryGetValue(NavigationParameterKeys.StartDate, out DateTime? startDate) &&
                parameters.TryGetValue(NavigationParameterKeys.EndDate, out DateTime? endDate) && 
                parameters.TryGetValue(NavigationParameterKeys.AssignmentUnit, out PersonPostingsModel selectedUnit) && 
                parameters.TryGetValue(NavigationParameterKeys.PreviousUnit, out PersonPostingsModel previousUnit))
            {
                Customer = customer;
                // The start day is loaded first and only then read, because the getter returns
                // what this call stored.
                await _dateTimeService.SetStartDayOfWeekFromHealthRoster();
                StartDayOfWeek = _dateTimeService.GetStartDayOfWeekFromHealthRoster();
                StartDate = startDate;
                EndDate = endDate;
                OnPropertyChanged(nameof(CanFilterByGrade));

                SelectedUnit = selectedUnit;
                // A missing previous unit becomes an empty model, so PreviousUnitName falls back
                // to an empty string and the unit comparison below still works.
                PreviousUnit = previousUnit ?? new PersonPostingsModel();
                SelectedUnitName = SelectedUnit.UnitName;
                PreviousUnitName = PreviousUnit?.UnitName ?? string.Empty;
                
                // If the date was set, clearing it runs the setter and enables Apply; the
                // assignment after the fetches sets Apply back to disabled.
                SelectedDate = null;
                // A non-numeric UnitId skips both fetches, leaving FilterOptions as it was and the
                // date range open.
                if (SelectedUnit != null && int.TryParse(SelectedUnit.UnitId, out int unitId))
                {
                    SelectedUnitId = unitId;
                    FilterOptions = await GetFilterOptions(SelectedUnitId);
                    await GetOrgUnitSwapDates(SelectedUnitId);
                }

                IsApplyFiltersButtonEnabled = false;
            }

            // Both dictionaries are fresh copies, so edits to the staged set do not change the
            // caller's dictionary or the set Cancel restores.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedFilters, out Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue> selectedFilters))
            {
                _previousAppliedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>(selectedFilters);
                _temporaryAppliedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>(selectedFilters);
                
                // Iterates a snapshot because each call writes back into _temporaryAppliedFilters.
                // Each restored choice is checked against the FilterOptions loaded above.
                foreach (var item in _temporaryAppliedFilters.ToList())
                    UpdateFilterSelectedOption(item.Key, item.Value);
                
                // All restored choices that no longer match an option are reported together in one
                // popup.
                if (_invalidOptions.Any())
                    ShowInvalidOptionsPopup();

                // With no incoming filters and a unit different from the previous one, the page
                // resets to defaults and returns early, skipping the single-option branch below.
                if (!selectedFilters.Any() && SelectedUnitName != PreviousUnitName)
                {
                    _previousAppliedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>();
                    InitializeDefaultFilterSettings();
                    IsApplyFiltersButtonEnabled = false;
                    IsBusy = false;
                    CanNavigate = true;
                    return;
                }
            }

            // Present when returning from the option popup; SelectedSetting, set before the popup
            // opened, says which filter the returned option belongs to.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedKeyValue, out KeyValue selectedOption))
            {
                if (SelectedSetting != null)
                    UpdateFilterSelectedOption(SelectedSetting.FilterSettingType, selectedOption);

                // An Id of -1 removes the entry that UpdateFilterSelectedOption has just written,
                // so that filter is unstaged while its display text keeps the returned name.
                if (selectedOption.Id == -1)
                    _temporaryAppliedFilters.Remove(SelectedSetting.FilterSettingType);
            }
            IsBusy = false;
            CanNavigate = true;
        }

        private void InitializeDefaultFilterSettings()
        {
            // Resets the settings list and all five display strings; the filter dictionaries are
            // left as they are.
            FilterSettings = _swapService.DefaultSettings(Customer);
            TeamFilterSelectedOption = GradeTypeFilterSelectedOption = GradeFilterSelectedOption = ShiftTypeFilterSelectedOption = LocationFilterSelectedOption = string.Empty;
        }

        /// <summary>
        /// StartDate and EndDate must have values, which OnNavigatedTo sets, or .Value throws. Null
        /// is returned when the query fails without data, and also when it succeeds with null data;
        /// a failure that still carries data returns that data.
        /// </summary>
        private async Task<FilterDetails> GetFilterOptions(int unitId, CancellationToken? cancellationToken = null)
        {
            var queryResult =
                await _swapService.SwapCandidateFilters(Customer, unitId, StartDate.Value, EndDate.Value,
                    cancellationToken);

            if (!queryResult.IsSuccess && queryResult.Data == null)
            {
                return null;
            }
            return queryResult.Data;
        }

        /// <summary>
        /// Fetches options again for each tap instead of reusing FilterOptions, then opens the
        /// option popup with the list for the tapped filter type.
        /// </summary>
        private async Task NavigateToFilterOptionsAsync(SwapCandidateDutiesFilterSettingType filterSettingType)
        {
            IsBusy = true;
            if (SelectedUnit == null)
            {
                IsBusy = false;
                return;
            }
            FilterDetails filterOptions = await GetFilterOptions(SelectedUnitId);
            if (filterOptions == null)
            {
                IsBusy = false;
                return;
            }

            // A filter type outside the five known ones gets an empty option list.
            IEnumerable<KeyValue> filterSettingOptions = filterSettingType switch
            {
                SwapCandidateDutiesFilterSettingType.Team => filterOptions.Teams,
                SwapCandidateDutiesFilterSettingType.Grade => filterOptions.Grades,
                SwapCandidateDutiesFilterSettingType.GradeType => filterOptions.GradeTypes,
                SwapCandidateDutiesFilterSettingType.ShiftType => filterOptions.ShiftTypes,
                SwapCandidateDutiesFilterSettingType.Location => filterOptions.Locations,
                _ => Enumerable.Empty<KeyValue>()
            };
            // Remembers the tapped setting so the KeyValue returned by the popup can be routed to
            // the right filter in OnNavigatedTo.
            if (FilterSettings != null && FilterSettings.Any())
            {
                SelectedSetting =
                    FilterSettings.FirstOrDefault(f =>
                        f.FilterSettingType == filterSettingType);
            }

            // The staged dictionary is passed as the same instance, not a copy.
            var navigationParams = new NavigationParameters
            {
                { NavigationParameterKeys.FilterOptions, filterSettingOptions },
                { NavigationParameterKeys.SelectedFilterType, SelectedSetting },
                { NavigationParameterKeys.SelectedFilters, _temporaryAppliedFilters },
            };

            await _popupNavigationService.NavigateAsync("SwapCandidateDutiesFilterOptionPopupPage",
                navigationParams);

            // Cleared only after the popup navigation completes; if the unit or options are
            // missing, the early returns above clear it.
            IsBusy = false;
        }

        /// <summary>
        /// The single path for recording a choice: it stages the option, checks it against
        /// FilterOptions from OnNavigatedTo rather than a fresh fetch, sets that filter's invalid
        /// flag and display text, then updates the button states.
        /// </summary>
        private void UpdateFilterSelectedOption(SwapCandidateDutiesFilterSettingType filterSettingType,
            KeyValue selectedOption)
        {
            _temporaryAppliedFilters[filterSettingType] = selectedOption;
            
            var selectedText = selectedOption?.Name;

            // If FilterOptions is null, every type gets a null list here, so the choice counts as
            // invalid.
            var filterOptions = filterSettingType switch
            {
                SwapCandidateDutiesFilterSettingType.Team => FilterOptions?.Teams,
                SwapCandidateDutiesFilterSettingType.Grade => FilterOptions?.Grades,
                SwapCandidateDutiesFilterSettingType.GradeType => FilterOptions?.GradeTypes,
                SwapCandidateDutiesFilterSettingType.ShiftType => FilterOptions?.ShiftTypes,
                SwapCandidateDutiesFilterSettingType.Location => FilterOptions?.Locations,
                _ => null
            };

            var isFilterOptionValid = IsFilterOptionValid(selectedOption, filterOptions);

            switch (filterSettingType)
            {
                case SwapCandidateDutiesFilterSettingType.Team:
                    IsTeamOptionInvalid = !isFilterOptionValid;
                    break;
                case SwapCandidateDutiesFilterSettingType.Grade:
                    IsGradeOptionInvalid = !isFilterOptionValid;
                    break;
                case SwapCandidateDutiesFilterSettingType.GradeType:
                    IsGradeTypeOptionInvalid = !isFilterOptionValid;
                    break;
                case SwapCandidateDutiesFilterSettingType.ShiftType:
                    IsShiftTypeOptionInvalid = !isFilterOptionValid;
                    break;
                case SwapCandidateDutiesFilterSettingType.Location:
                    IsLocationOptionInvalid = !isFilterOptionValid;
                    break;
            }

            // A null option is flagged invalid but is not collected, so it never appears in the
            // invalid options popup.
            if (!isFilterOptionValid)
                CollectInvalidOption(filterSettingType, selectedOption);

            switch (filterSettingType)
            {
                case SwapCandidateDutiesFilterSettingType.Team:
                    TeamFilterSelectedOption = selectedText;
                    break;
                case SwapCandidateDutiesFilterSettingType.Grade:
                    GradeFilterSelectedOption = selectedText;
                    break;
                case SwapCandidateDutiesFilterSettingType.GradeType:
                    GradeTypeFilterSelectedOption = selectedText;
                    break;
                case SwapCandidateDutiesFilterSettingType.ShiftType:
                    ShiftTypeFilterSelectedOption = selectedText;
                    break;
                case SwapCandidateDutiesFilterSettingType.Location:
                    LocationFilterSelectedOption = selectedText;
                    break;
            }

            // The entry was written at the top of this method, so the set is never empty here and
            // Apply ends up enabled.
            IsApplyFiltersButtonEnabled = _temporaryAppliedFilters.Any();
            OnPropertyChanged(nameof(IsClearButtonEnabled));
        }

        /// <summary>
        /// Matches by Name only, so a choice {Id 5, Name "A"} is valid against an option {Id 7,
        /// Name "A"}. A null choice or a null list is invalid.
        /// </summary>
        private bool IsFilterOptionValid(KeyValue selectedFilter, IEnumerable<KeyValue> filterOptions)
        {
            if (selectedFilter == null || filterOptions == null)
            {
                return false;
            }
            return filterOptions.Any(option => option.Name == selectedFilter.Name);
        }

        private void CollectInvalidOption(SwapCandidateDutiesFilterSettingType filterType, KeyValue invalidOption)
        {
            if (invalidOption != null)
                _invalidOptions[filterType] = invalidOption;
        }

        /// <summary>
        /// Builds one translated line per invalid option, joined with a blank line between entries,
        /// and shows them in an error popup. It is async void, so OnNavigatedTo continues without
        /// waiting for the popup.
        /// </summary>
        private async void ShowInvalidOptionsPopup()
        {
            var displayedMessages = _invalidOptions.Select(option =>_localizationService.Translate("SelectedFilter") 
                + " " + option.Value.Name 
                + " " + _localizationService.Translate("IsNoLongerValid")).ToList();
            var message = string.Join(Environment.NewLine + Environment.NewLine, displayedMessages);
            var navigationParams = new NavigationParameters
            {
                { "Message", message },
                { NavigationParameterKeys.Title, _localizationService.Translate("InvalidFilter") }
            };

            await _popupNavigationService.NavigateAsync("ErrorPopupPage", navigationParams);
        }

        /// <summary>
        /// Restores the committed set as a copy and sends RefreshCandidates false.
        /// DateTime.MinValue is the same value Apply sends when no date is selected.
        /// </summary>
        private async Task Cancel()
        {
            CanNavigate = false;
            _selectedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>(_previousAppliedFilters);
            RefreshCandidates = false;

            await Navigator.NavigateBack(_previousAppliedFilters, RefreshCandidates, SelectedUnit, DateTime.MinValue);
            CanNavigate = true;
        }

        /// <summary>
        /// The order matters: SelectedFilters first takes the staged instance, and the staged field
        /// is then replaced by a fresh copy, so later edits to the staged set do not change what
        /// was just applied.
        /// </summary>
        private async Task ApplyFilterAsync()
        {
            CanNavigate = false;

            if (_temporaryAppliedFilters != null)
            {
                RefreshCandidates = true;
                _selectedFilters = _temporaryAppliedFilters;
                _previousAppliedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>(_temporaryAppliedFilters);
            }
            _temporaryAppliedFilters = new Dictionary<SwapCandidateDutiesFilterSettingType, KeyValue>(SelectedFilters);
            // The current unit becomes the previous unit, which OnNavigatedTo compares by name on
            // the next visit.
            PreviousUnit = SelectedUnit;

            // When remembering is on, a non-empty set is saved under SelectedUnitId and an empty
            // set clears the stored settings for that unit.
            if (FiltersRemembered)
            {
                if (SelectedFilters.Any())
                    await _swapService.SaveFilterSettingsAsync(Customer, SelectedUnitId, SelectedFilters);
                else
                    await _swapService.ClearFilterSettingsAsync(Customer, SelectedUnitId);
            }

            await Navigator.NavigateBack(SelectedFilters, RefreshCandidates, SelectedUnit, SelectedDate ?? DateTime.MinValue);
            CanNavigate = true;
        }

        /// <summary>
        /// Only the staged set and its display text are reset; SelectedFilters and the previous set
        /// keep their values until Apply or Cancel. Nothing happens when nothing is staged, and
        /// IsApplyFiltersButtonEnabled is not changed here.
        /// </summary>
        private void ClearSettings()
        {
            CanNavigate = false;
            if (_temporaryAppliedFilters != null && _temporaryAppliedFilters.Any())
            {
                InitializeDefaultFilterSettings();
                _temporaryAppliedFilters.Clear();
                OnPropertyChanged(nameof(IsClearButtonEnabled));
            }
            CanNavigate = true;
        }

        /// <summary>
        /// The returned window is used only when the query succeeds and both bounds are today or
        /// later. For example, a minimum of yesterday with a maximum of next month is rejected
        /// entirely, and MinDate and MaxDate keep their earlier values.
        /// </summary>
        private async Task GetOrgUnitSwapDates(int unitId)
        {
            var queryResult = await _swapService.OrgUnitSwapDates(Customer, unitId);

            if (queryResult.IsSuccess && queryResult.Data != null 
                && queryResult.Data.MinDateOfDutySwap >= DateTime.Today && queryResult.Data.MaxDateOfDutySwap >= DateTime.Today)
            {
                MinDate = queryResult.Data.MinDateOfDutySwap;
                MaxDate = queryResult.Data.MaxDateOfDutySwap;
            }
        }
    }
}
