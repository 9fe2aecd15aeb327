/*
 * Backs the available bank duties page, which has up to two tabs. The first tab shows duties
 * grouped by day, fetched page by page for the filter's date range from both bank and cloud staff
 * sources. The second shows the user's unit preferences, and only when the customer's features and
 * the duties service allow it. A new navigation loads the customer, builds the title and tabs, and
 * reads the stored filter; later arrivals react to what another page sends back. Paging keeps one
 * skip counter per duty source, and the service returns them updated after each fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.BankDuties.Abstraction;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.BankDuties.UnitPreferences;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.UnitPreferences;
using Loop.Core.Roster.Services;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;

namespace Loop.App.ViewModels.BankDuties
{
    /// <summary>
    /// Open bank (and cloud staff) duties for the filter's date range, grouped by day and loaded a
    /// page at a time, and, when the organisation offers it, a second tab with the user's unit
    /// preferences. Tapping a duty opens its overview (a block duty opens the block's details).
    /// </summary>
    public class AvailableBankDutiesViewModel : BaseCollectionViewModel, IAvailableBankDutiesViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly ICustomerService _customerService;
        private readonly IBankDutiesService _bankDutiesService;
        private readonly IBankDutiesFilterService _bankDutiesFilterService;
        private readonly IUnitPreferenceFilterService _unitPreferenceFilterService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly ICloudStaffFilterService _cloudStaffFilterService;
        private readonly IUserContext _userContext;
        private Customer _customer;
        private BankDutyFilterSettings _filterSettings;
        /// <summary>
        /// Counts the bank duties shown so far; the service returns the new value with each page,
        /// and a refresh sets it back to zero.
        /// </summary>
        private int _bankDutiesToSkip;
        /// <summary>
        /// The same counter for cloud staff duties; the two counters advance independently because
        /// a page can mix both sources.
        /// </summary>
        private int _cloudStaffDutiesToSkip;
        private string _availableBankDutiesTitle;
        private List<string> _tabs;
        private int _selectedTab;
        private DateTime _startDate;
        private DateTime _endDate;
        private bool _canUserModifyUnitPreference;
        private bool _areUnitPreferencesEmpty;
        /// <summary>
        /// The unfiltered preferences from the last load; the shown collection is this list
        /// filtered through IsShown.
        /// </summary>
        private List<UnitPreferenceModel> _allUnitPreferences = new List<UnitPreferenceModel>();
        private IAsyncCommand _filterCommand;
        private IAsyncCommand<BankDuty> _selectBankDutyCommand;
        private IAsyncCommand<UnitPreferenceModel> _selectUnitStatusCommand;

        public AvailableBankDutiesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IBankDutiesService bankDutiesService,
            IBankDutiesFilterService bankDutiesFilterService,
            IUnitPreferenceFilterService unitPreferenceFilterService,
            IHealthRosterSettingsService healthRosterSettingsService,
            ICloudStaffFilterService cloudStaffFilterService,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _customerService = customerService;
            _bankDutiesService = bankDutiesService;
            _bankDutiesFilterService = bankDutiesFilterService;
            _unitPreferenceFilterService = unitPreferenceFilterService;
            _healthRosterSettingsService = healthRosterSettingsService;
            _cloudStaffFilterService = cloudStaffFilterService;
            _userContext = userContext;
        }

        public string AvailableBankDutiesTitle
        {
            get => _availableBankDutiesTitle;
            set => SetProperty(ref _availableBankDutiesTitle, value);
        }

        public List<string> Tabs
        {
            get => _tabs;
            set => SetProperty(ref _tabs, value);
        }

        /// <summary>
        /// 0 shows the duties, 1 the unit preferences.
        /// </summary>
        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                // Only a real change of tab raises the display flags and, for tab 1, reloads the
                // preferences; choosing the current tab again does nothing. The load is not
                // awaited because a setter cannot await.
                if (SetProperty(ref _selectedTab, value))
                {
                    RaisePropertyChanged(nameof(DisplayAvailableBankDuties));
                    RaisePropertyChanged(nameof(DisplayUnitPreferences));
                    if (DisplayUnitPreferences)
                    {
                        _ = LoadUnitPreferencesAsync();
                    }
                }
            }
        }

        public bool DisplayAvailableBankDuties => SelectedTab == 0;

        public bool DisplayUnitPreferences => SelectedTab == 1;

        public ObservableRangeCollection<GroupedDutyModel> GroupedBankDuties { get; } = new ObservableRangeCollection<GroupedDutyModel>();

        public ObservableRangeCollection<UnitPreferenceModel> UnitPreferences { get; } = new ObservableRangeCollection<UnitPreferenceModel>();

        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }

        public bool CanUserModifyUnitPreference
        {
            get => _canUserModifyUnitPreference;
            set => SetProperty(ref _canUserModifyUnitPreference, value);
        }

        public Color ButtonBackgroundColor => Color.Transparent;

        public bool AreUnitPreferencesEmpty
        {
            get => _areUnitPreferencesEmpty;
            set => SetProperty(ref _areUnitPreferencesEmpty, value);
        }

        public IAsyncCommand FilterCommand => _filterCommand ??= new AsyncCommand(FilterAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<BankDuty> SelectBankDutyCommand => _selectBankDutyCommand ??= new AsyncCommand<BankDuty>(SelectBankDutyAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<UnitPreferenceModel> SelectUnitStatusCommand => _selectUnitStatusCommand ??= new AsyncCommand<UnitPreferenceModel>(SelectUnitStatusAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Stores the settings for the next fetch and copies their dates into the bound StartDate
        /// and EndDate. It fetches nothing itself, so both callers here follow it with
        /// GetItemsAsync(true).
        /// </summary>
        public void SetDutyFilterSettings(BankDutyFilterSettings filterSettings)
        {
            _filterSettings = filterSettings;
            StartDate = filterSettings.StartDate;
            EndDate = filterSettings.EndDate;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A new navigation runs the full initialization; every other arrival is a return,
            // handled according to which parameter came back.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await InitializeAsync();
                return;
            }

            // Order matters. Returned duty settings come first, then a returned unit preference
            // key, then a plain refresh request, which reloads whichever tab is showing. A return
            // with none of these reloads nothing.
            if (parameters.TryGetValue(NavigationParameterKeys.BankDutyFilterSettings, out BankDutyFilterSettings filterSettings) && filterSettings != null)
            {
                SetDutyFilterSettings(filterSettings);
                await GetItemsAsync(true);
            }
            else if (parameters.ContainsKey(NavigationParameterKeys.UnitPreferenceFilterSettings))
            {
                await LoadUnitPreferencesAsync();
            }
            else if (parameters.GetValue<bool>(NavigationParameterKeys.NeedsRefresh))
            {
                await (DisplayUnitPreferences ? LoadUnitPreferencesAsync() : GetItemsAsync(true));
            }
        }

        private async Task InitializeAsync()
        {
            IsBusy = true;
            _customer = await _customerService.GetSelectedCustomerAsync();
            var features = _customer?.AppFeatures;
            // The title key depends on one feature flag; with no customer or no features, the bank
            // wording is used.
            AvailableBankDutiesTitle = LocalizationService.Translate(features?.AlternativeLogoOnLogin?.IsEnabled == true ? "AvailableLocumDuties" : "AvailableBankDuties");
            CanUserModifyUnitPreference = features?.BankUserCanModifyUnitPreferences?.IsEnabled == true;

            var tabs = new List<string> { AvailableBankDutiesTitle };
            // The second tab needs both the customer's view feature and the service's own check;
            // otherwise Tabs holds only the duties title.
            if (features?.BankUserCanViewUnitPreferences?.IsEnabled == true && _bankDutiesService.ShouldShowUnitPreferencesTab(_customer))
            {
                tabs.Add(LocalizationService.Translate("UnitPreferences"));
            }

            Tabs = tabs;
            // The settings are applied before the first fetch, which GetItemsAsync needs because
            // it returns at once while _filterSettings or _customer is null.
            SetDutyFilterSettings(await _bankDutiesFilterService.GetFilterSettingsAsync(_customer));
            await GetItemsAsync(true);
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            // Nothing is requested while the customer or the filter settings are missing, for
            // example before initialization has finished.
            if (_customer == null || _filterSettings == null)
            {
                return;
            }

            IsBusy = true;
            // A refresh restarts paging: both counters go to zero and the shown groups are
            // dropped, so the request below starts from the top.
            if (refresh)
            {
                _bankDutiesToSkip = 0;
                _cloudStaffDutiesToSkip = 0;
                GroupedBankDuties.Clear();
            }

            var settings = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(_customer);
            var organisations = await _cloudStaffFilterService.GetCloudPreferencesAsync();
            // Example with the counters at 30 bank and 12 cloud: Size is 30 plus
            // NumberOfItemsToFetch, PageNumber stays 1, and the two skip values tell the service
            // what to drop. The request asks only for cloud organisations checked in the
            // preferences, with an empty list when none are stored. Titles carries the day
            // headings already shown.
            var request = new BankAndCloudStaffDutiesRequest
            {
                CustomerCodes = organisations?.Where(x => x.CheckedState).Select(x => x.Code).ToList() ?? new List<string>(),
                IsOptedIn = _customer.IsOptedIn,
                PersonId = _userContext.HealthRosterPersonId,
                From = _filterSettings.StartDate,
                To = _filterSettings.EndDate,
                PageNumber = 1,
                // The service fetches from the start again and drops what was shown already, so a
                // page asks for what was shown plus the next page.
                Size = Math.Max(_bankDutiesToSkip, _cloudStaffDutiesToSkip) + NumberOfItemsToFetch,
                BankDutiesToSkip = _bankDutiesToSkip,
                CloudStaffDutiesToSkip = _cloudStaffDutiesToSkip,
                CanBookLocalCloudStaffDuties = _customer.IsOptedIn && _customer.AppFeatures?.CanDirectBookCloudDuty?.IsEnabled == true,
                Titles = GroupedBankDuties.Select(x => x.Title).Distinct().ToList(),
                FilterSettings = _filterSettings
            };

            var result = await _bankDutiesService.GetBankAndCloudStaffDutiesAsync(_customer, request, settings?.Data, GetCancellationToken(nameof(GetItemsAsync)));
            var duties = result?.GroupedDuties?.ToList() ?? new List<GroupedDutyModel>();
            // Counts the duties this page added as the rise of each counter, keeping the old value
            // when the result or a counter is missing. For example, counters moving from 30 and 12
            // to 38 and 24 give 8 + 12 = 20 fetched.
            var fetched = (result?.BankDutiesToSkip ?? _bankDutiesToSkip) - _bankDutiesToSkip + (result?.CloudStaffDutiesToSkip ?? _cloudStaffDutiesToSkip) - _cloudStaffDutiesToSkip;
            _bankDutiesToSkip = result?.BankDutiesToSkip ?? _bankDutiesToSkip;
            _cloudStaffDutiesToSkip = result?.CloudStaffDutiesToSkip ?? _cloudStaffDutiesToSkip;

            GroupedBankDuties.AddRange(duties);
            // A full page keeps the threshold at 1 so more can be asked for; a shorter page means
            // the end was reached and sets it to -1.
            RemainingItemsThreshold = fetched >= NumberOfItemsToFetch ? 1 : -1;
            IsEmpty = GroupedBankDuties.Count == 0;
            IsBusy = false;
        }

        private async Task LoadUnitPreferencesAsync()
        {
            IsBusy = true;
            var result = await _bankDutiesService.GetUnitPreferences(_customer);
            // A failed or empty result leaves an empty list, so the filter below always has a list
            // to run on.
            _allUnitPreferences = result?.Data?.ToList() ?? new List<UnitPreferenceModel>();
            var filter = await _unitPreferenceFilterService.GetUnitPreferenceFilterSettingsAsync(_customer);
            // The filter is read from storage on each load, which is why a return from the filter
            // page only needs to trigger this method.
            UnitPreferences.ReplaceRange(_allUnitPreferences.Where(x => IsShown(x, filter)));
            AreUnitPreferencesEmpty = UnitPreferences.Count == 0;
            IsBusy = false;
        }

        /// <summary>
        /// With no preference kind switched on in the filter every unit shows; otherwise only the
        /// kinds switched on.
        /// </summary>
        private static bool IsShown(UnitPreferenceModel unitPreference, UnitPreferenceFilterSettings filter)
        {
            // For example, a filter with only WillWork on shows only WillWork units, while a
            // filter with all three off, or no stored filter, shows every unit. Any type other
            // than WillWork and WillNotWork counts as no preference.
            if (filter == null || !(filter.WillWorkEnabled || filter.WillNotWorkEnabled || filter.NoPreferenceEnabled))
            {
                return true;
            }

            return unitPreference.Type switch
            {
                UnitPreferenceType.WillWork => filter.WillWorkEnabled,
                UnitPreferenceType.WillNotWork => filter.WillNotWorkEnabled,
                _ => filter.NoPreferenceEnabled
            };
        }

        private Task FilterAsync()
        {
            // Opens the filter for the tab on view. Only the duties filter receives the current
            // settings; the unit preference filter page loads its own.
            return DisplayUnitPreferences
                ? NavigateAsync(NavigationRoutes.UnitPreferencesFilter)
                : NavigateAsync(NavigationRoutes.AvailableBankDutiesFilter, new NavigationParameters { { NavigationParameterKeys.BankDutyFilterSettings, _filterSettings } });
        }

        /// <summary>
        /// A null duty is ignored. A block duty opens the block details page, and any other duty
        /// opens the booking overview as a popup; both receive the duty under the same key.
        /// </summary>
        private Task SelectBankDutyAsync(BankDuty bankDuty)
        {
            if (bankDuty == null)
            {
                return Task.CompletedTask;
            }

            var parameters = new NavigationParameters { { NavigationParameterKeys.BankDuty, bankDuty } };
            return bankDuty.IsBlockDuty
                ? NavigateAsync(NavigationRoutes.BankBlockDutyDetails, parameters)
                : _popupNavigationService.NavigateAsync(NavigationRoutes.BookDutyOverviewPopUp, parameters);
        }

        private Task SelectUnitStatusAsync(UnitPreferenceModel unitPreference)
        {
            // Builds the three choices and marks as selected the one equal to the unit's current
            // type; CanWork is labelled with the no-preference text. The popup receives this list
            // together with the unit preference it applies to.
            var statuses = new[] { UnitPreferenceType.WillWork, UnitPreferenceType.WillNotWork, UnitPreferenceType.CanWork }
                .Select(type => new UnitStatusModel
                {
                    UnitStatusType = type,
                    UnitStatusName = LocalizationService.Translate(type == UnitPreferenceType.WillWork ? "UnitPreferenceWillWork"
                        : type == UnitPreferenceType.WillNotWork ? "UnitPreferenceWillNotWork" : "UnitPreferenceNoPreference"),
                    IsSelected = type == unitPreference.Type
                });

            return _popupNavigationService.NavigateAsync(NavigationRoutes.SelectUnitStatusPopup, new NavigationParameters
            {
                { NavigationParameterKeys.UnitStatuses, new ObservableRangeCollection<UnitStatusModel>(statuses) },
                { NavigationParameterKeys.SelectedUnitPreference, unitPreference }
            });
        }
    }
}
