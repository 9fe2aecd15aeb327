/*
 * Backs the filter page for available bank duties and its unit preferences tab, holding two
 * settings objects that the view binds to. On first arrival it loads the selected customer. It
 * then takes the duty settings the list page passed in, or the stored ones, and loads the stored
 * unit preference settings. On a return from the option picker popup it only re-raises the duty
 * settings. Each Apply saves its settings through its filter service and navigates back with them;
 * each Clear wipes the stored settings and puts the defaults in place.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.BankDuties.UnitPreferences;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties
{
    /// <summary>
    /// The filters of the available bank duties (dates, shift times, days, and the settings picked
    /// from lists) and, for the unit preferences tab, which preference kinds show. Apply saves the
    /// settings and hands them back to the list; Clear returns to the defaults.
    /// </summary>
    public class AvailableBankDutiesFilterViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly ICustomerService _customerService;
        private readonly IBankDutiesFilterService _bankDutiesFilterService;
        private readonly IUnitPreferenceFilterService _unitPreferenceFilterService;
        /// <summary>
        /// Set in OnNavigatedTo and used again by ClearFilterAsync to fetch defaults, so Clear
        /// relies on that first load having run.
        /// </summary>
        private Customer _customer;
        private BankDutyFilterSettings _bankDutyFilterSettings;
        private UnitPreferenceFilterSettings _unitPreferenceFilterSettings;
        private IAsyncCommand _applyFilterCommand;
        private IAsyncCommand _clearFilterCommand;
        private IAsyncCommand<BankDutyFilterSettingType> _filterSettingSelectedCommand;
        private IAsyncCommand<CalendarDateTimeModel> _daySelectedCommand;
        private IAsyncCommand _applyUnitPreferenceFilterCommand;
        private IAsyncCommand _clearUnitPreferenceFilterCommand;

        public AvailableBankDutiesFilterViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IBankDutiesFilterService bankDutiesFilterService,
            IUnitPreferenceFilterService unitPreferenceFilterService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _customerService = customerService;
            _bankDutiesFilterService = bankDutiesFilterService;
            _unitPreferenceFilterService = unitPreferenceFilterService;
        }

        public BankDutyFilterSettings BankDutyFilterSettings
        {
            get => _bankDutyFilterSettings;
            set => SetProperty(ref _bankDutyFilterSettings, value);
        }

        public UnitPreferenceFilterSettings UnitPreferenceFilterSettings
        {
            get => _unitPreferenceFilterSettings;
            set => SetProperty(ref _unitPreferenceFilterSettings, value);
        }

        public IAsyncCommand ApplyFilterCommand => _applyFilterCommand ??= new AsyncCommand(ApplyFilterAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Unlike Apply, this command has no CanExecute, so clearing stays available whatever
        /// CanNavigate is.
        /// </summary>
        public IAsyncCommand ClearFilterCommand => _clearFilterCommand ??= new AsyncCommand(ClearFilterAsync);

        public IAsyncCommand<BankDutyFilterSettingType> FilterSettingSelectedCommand => _filterSettingSelectedCommand ??= new AsyncCommand<BankDutyFilterSettingType>(ShowFilterOptionsAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Flips IsSelected on the tapped day object itself and saves nothing; a null argument is
        /// ignored.
        /// </summary>
        public IAsyncCommand<CalendarDateTimeModel> DaySelectedCommand => _daySelectedCommand ??= new AsyncCommand<CalendarDateTimeModel>(day =>
        {
            if (day != null)
            {
                day.IsSelected = !day.IsSelected;
            }

            return Task.CompletedTask;
        });

        public IAsyncCommand ApplyUnitPreferenceFilterCommand => _applyUnitPreferenceFilterCommand ??= new AsyncCommand(ApplyUnitPreferenceFilterAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand ClearUnitPreferenceFilterCommand => _clearUnitPreferenceFilterCommand ??= new AsyncCommand(ClearUnitPreferenceFilterAsync);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A back arrival means the page already holds its settings, so nothing is reloaded.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                // The options were chosen on the setting itself; its title has to be read again.
                if (parameters.ContainsKey(NavigationParameterKeys.BankDutyFilterSetting))
                {
                    var settings = BankDutyFilterSettings;
                    // Passing through null forces change notifications. Re-assigning the same
                    // instance directly would be an equal value and could raise none.
                    BankDutyFilterSettings = null;
                    BankDutyFilterSettings = settings;
                }

                return;
            }

            IsBusy = true;
            _customer = await _customerService.GetSelectedCustomerAsync();
            // Settings passed by the list page take priority; the stored settings are read only
            // when that parameter is null or absent.
            BankDutyFilterSettings = parameters.GetValue<BankDutyFilterSettings>(NavigationParameterKeys.BankDutyFilterSettings)
                ?? await _bankDutiesFilterService.GetFilterSettingsAsync(_customer);
            UnitPreferenceFilterSettings = await _unitPreferenceFilterService.GetUnitPreferenceFilterSettingsAsync(_customer);
            IsBusy = false;
        }

        private Task ShowFilterOptionsAsync(BankDutyFilterSettingType type)
        {
            // Maps the tapped setting type to its setting object. A type outside these eight, or a
            // setting that is null, opens no popup. The popup title is the text translated from
            // the enum name; for example, ShiftType is translated from the key "ShiftType".
            var setting = type switch
            {
                BankDutyFilterSettingType.ShiftType => BankDutyFilterSettings.ShiftType,
                BankDutyFilterSettingType.Unit => BankDutyFilterSettings.Unit,
                BankDutyFilterSettingType.Site => BankDutyFilterSettings.Site,
                BankDutyFilterSettingType.ShiftGrade => BankDutyFilterSettings.ShiftGrade,
                BankDutyFilterSettingType.GradeType => BankDutyFilterSettings.GradeType,
                BankDutyFilterSettingType.DutiesWithInterestExpressed => BankDutyFilterSettings.DutiesWithInterestExpressed,
                BankDutyFilterSettingType.PreferredPerson => BankDutyFilterSettings.PreferredPerson,
                BankDutyFilterSettingType.BlockDuties => BankDutyFilterSettings.BlockDuties,
                _ => null
            };

            if (setting == null)
            {
                return Task.CompletedTask;
            }

            // The setting object itself is passed, not a copy made here. OnNavigatedTo re-raises
            // the settings when a back navigation carries this key.
            return _popupNavigationService.NavigateAsync(NavigationRoutes.BankDutyFilterOptionPickerPopup, new NavigationParameters
            {
                { NavigationParameterKeys.BankDutyFilterSetting, setting },
                { NavigationParameterKeys.Title, LocalizationService.Translate(type.ToString()) }
            });
        }

        private async Task ApplyFilterAsync()
        {
            // Switches the filter on before saving, so both the saved settings and the ones handed
            // back carry the flag.
            BankDutyFilterSettings.FiltersEnabled = true;
            await _bankDutiesFilterService.SaveFilterSettingsAsync(BankDutyFilterSettings);
            // The list page reads this parameter in its OnNavigatedTo and reloads its duties from
            // the first page.
            await NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.BankDutyFilterSettings, BankDutyFilterSettings } });
        }

        private async Task ClearFilterAsync()
        {
            await _bankDutiesFilterService.ClearFilterSettingsAsync();
            // Defaults are fetched for the customer loaded on arrival; nothing is saved or handed
            // back until Apply.
            BankDutyFilterSettings = await _bankDutiesFilterService.GetDefaultSettingsAsync(_customer);
        }

        private async Task ApplyUnitPreferenceFilterAsync()
        {
            await _unitPreferenceFilterService.SaveUnitPreferenceFilterSettingsAsync(UnitPreferenceFilterSettings);
            // The list page reacts to the presence of this key by reloading unit preferences from
            // storage; it does not read the passed value.
            await NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.UnitPreferenceFilterSettings, UnitPreferenceFilterSettings } });
        }

        private async Task ClearUnitPreferenceFilterAsync()
        {
            await _unitPreferenceFilterService.ClearUnitPreferenceFilterSettingsAsync();
            // Unlike the duty defaults, these come back synchronously and do not depend on the
            // customer.
            UnitPreferenceFilterSettings = _unitPreferenceFilterService.GetDefaultUnitPreferenceFilterSettings();
        }
    }
}
