/*
 * Drives a filter popup that chooses a month and a year for the historical tab of pay period
 * confirmations and returns the choice to the caller. On a new navigation it takes the settings
 * passed in, or loads them from the filter service for the customer given in Initialize, and marks
 * the matching entries in the passed month and year lists. On back navigation from the month or
 * year picker, it applies the picked entry to the lists and to HistoricalTabFilterSettings. Apply
 * saves the settings and goes back with them, Cancel goes back with them unsaved, and Clear
 * restores defaults and clears the stored settings. CanNavigate and IsBusy gate the commands while
 * these run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.PayPeriodConfirmation;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation;
using NavigationParameterKeys = Loop.Presentation.NavigationParameterKeys;
using NavigationRoutes = Loop.App.Utilities.NavigationRoutes;

namespace Loop.App.ViewModels.PayPeriodConfirmations
{
    public class PayPeriodConfirmationHistoricalTabFilterViewModel : BaseViewModel, IInitialize
    {
        #region -- Private helpers --

        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IPayPeriodConfirmationHistoricalTabFilterService _payPeriodConfirmationHistoricalTabFilterService;

        /// <summary>
        /// Set in Initialize and passed to the service when GetFiltersAsync loads stored settings.
        /// </summary>
        private Core.Customers.Customer _customer;
        private bool _hasSelectedMonth;
        private bool _hasSelectedYear;

        private List<RosterMonthModel> _months;
        private List<RosterYearModel> _years;
        private string _selectedMonthName;
        private string _selectedYearName;
        private PayPeriodConfirmationHistoricalTabFilterSettings _historicalTabFilterSettings;

        #endregion

        #region -- Constructor --

        public PayPeriodConfirmationHistoricalTabFilterViewModel(INavigationService navigationService,
                                                         ILocalizationService localizationService,
                                                         IConnectivityService connectivityService,
                                                         ICancellationTokenManager cancellationTokenManager,
                                                         IPopupNavigationService popupNavigationService,
                                                         IPayPeriodConfirmationHistoricalTabFilterService payPeriodConfirmationHistoricalTabFilterService)
            : base(navigationService,
                   localizationService,
                   connectivityService,
                   cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _payPeriodConfirmationHistoricalTabFilterService = payPeriodConfirmationHistoricalTabFilterService;

            // Registers the token name that GetFiltersAsync later asks for through
            // GetCancellationToken.
            CancellationTokenManager.AddCancellationTokens(nameof(GetFiltersAsync));
        }

        # endregion

        #region -- IInitialize implementation --

        public void Initialize(INavigationParameters parameters)
        {
            // Initialize runs before OnNavigatedTo in this flow, so _customer is set before any
            // filter load.
            _customer = parameters.GetValue<Core.Customers.Customer>(NavigationParameterKeys.SelectedCustomer);
        }

        #endregion

        #region -- Public Properties --

        public PayPeriodConfirmationHistoricalTabFilterSettings HistoricalTabFilterSettings
        {
            get => _historicalTabFilterSettings;
            set => SetProperty(ref _historicalTabFilterSettings, value);
        }

        public List<RosterMonthModel> Months
        {
            get => _months;
            set => SetProperty(ref _months, value);
        }

        public List<RosterYearModel> Years
        {
            get => _years;
            set => SetProperty(ref _years, value);
        }

        public string SelectedMonthName
        {
            get => _selectedMonthName;
            set => SetProperty(ref _selectedMonthName, value);
        }

        public string SelectedYearName
        {
            get => _selectedYearName;
            set => SetProperty(ref _selectedYearName, value);
        }

        public bool HasSelectedMonth
        {
            get => _hasSelectedMonth;
            set
            {
                SetProperty(ref _hasSelectedMonth, value);
                RaisePropertyChanged(nameof(HasSelectedMonth));
            }
        }

        public bool HasSelectedYear
        {
            get => _hasSelectedYear;
            set
            {
                SetProperty(ref _hasSelectedYear, value);
                // HasSelectedMonthAndYear has no backing field, so its change is raised here
                // whenever the year flag is set.
                RaisePropertyChanged(nameof(HasSelectedMonthAndYear));
            }
        }

        /// <summary>
        /// Computed on each read from the two flags.
        /// </summary>
        public bool HasSelectedMonthAndYear => (HasSelectedMonth && HasSelectedYear);

        #region -- IAsyncCommand implementation --

        private IAsyncCommand _cancelCommand;
        private IAsyncCommand _applyFilterSettingsCommand;
        private IAsyncCommand _clearFilterCommand;
        private IAsyncCommand _selectMonthCommand;
        private IAsyncCommand _selectYearCommand;

        /// <summary>
        /// The picker commands are disabled while a load is running or another navigation is in
        /// progress. They are re-evaluated when either property changes.
        /// </summary>
        public IAsyncCommand SelectMonthCommand =>
            _selectMonthCommand ?? (_selectMonthCommand = new AsyncCommand(async () => await NavigateToSelectMonthAsync(),
                                                                            () => CanNavigate && !IsBusy).ObservesProperty(() => IsBusy).ObservesProperty(() => CanNavigate));
        public IAsyncCommand SelectYearCommand =>
            _selectYearCommand ?? (_selectYearCommand = new AsyncCommand(async () => await NavigateToSelectYearAsync(),
                                                                            () => CanNavigate && !IsBusy).ObservesProperty(() => IsBusy).ObservesProperty(() => CanNavigate));
        public IAsyncCommand ClearFilterCommand =>
            _clearFilterCommand ?? (_clearFilterCommand = new AsyncCommand(async () => await ClearAsync(),
                                                                            () => CanNavigate).ObservesProperty(() => CanNavigate));
        public IAsyncCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new AsyncCommand(async () => await CancelAsync(),
                                                                 () => CanNavigate).ObservesProperty(() => CanNavigate));
        /// <summary>
        /// Gated only by IsBusy, which ApplyFilterSettingsAsync itself sets while saving and
        /// navigating.
        /// </summary>
        public IAsyncCommand ApplyFilterSettingsCommand =>
            _applyFilterSettingsCommand ?? (_applyFilterSettingsCommand = new AsyncCommand(async () => await ApplyFilterSettingsAsync(),
                                                                           () => !IsBusy).ObservesProperty(() => IsBusy));

        #endregion

        #endregion

        #region -- Overrides --

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // A new navigation sets up the whole screen. A back navigation only applies a month or
            // year returned by a picker popup.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // Settings passed by the caller are used as they are, and their names are mirrored
                // into the display properties.
                if (parameters.TryGetValue(NavigationParameterKeys.PayPeriodConfirmationHistoricalTabSettings, out PayPeriodConfirmationHistoricalTabFilterSettings passedSettings) && passedSettings != null)
                {
                    HistoricalTabFilterSettings = passedSettings;
                    SelectedMonthName = passedSettings.SelectedMonthName;
                    SelectedYearName = passedSettings.SelectedYearName;
                }

                // Stored settings are loaded when the caller passed no settings key, or passed one
                // whose value was null.
                if (!parameters.ContainsKey(NavigationParameterKeys.PayPeriodConfirmationHistoricalTabSettings) || HistoricalTabFilterSettings == null)
                {
                    await GetFiltersAsync();
                }

                if (parameters.TryGetValue(NavigationParameterKeys.PayPeriodConfirmationsHistoricalMonths, out List<RosterMonthModel> months))
                {
                    Months = months;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.PayPeriodConfirmationsHistoricalYears, out List<RosterYearModel> years))
                {
                    Years = years;
                }

                // With no month or year name, both lists are fully unmarked and the flags cleared.
                // Otherwise entries are marked by exact name. For example, with month "March" and
                // an empty year, only the March entry ends up selected.
                if (string.IsNullOrEmpty(SelectedMonthName) && string.IsNullOrEmpty(SelectedYearName))
                {
                    ResetMonthsList();
                    ResetYearsList();
                }
                else
                {
                    foreach (var month in Months)
                    {
                        month.IsSelected = month.FullName == SelectedMonthName;
                    }

                    foreach (var year in Years)
                    {
                        year.IsSelected = year.Title == SelectedYearName;
                    }
                }
            }
            else if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                // The picked month is applied only when it has a name. Each list entry is then
                // re-marked and the name is written to both the display property and the settings.
                if (parameters.TryGetValue(NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalMonth, out RosterMonthModel month))
                {
                    if (!string.IsNullOrEmpty(month.FullName))
                    {
                        foreach (var m in Months)
                        {
                            m.IsSelected = m.FullName == month.FullName;
                        }

                        SelectedMonthName = HistoricalTabFilterSettings.SelectedMonthName = month.FullName;
                    }
                }

                if (parameters.TryGetValue(NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalYear, out RosterYearModel year))
                {
                    if (!string.IsNullOrEmpty(year.Title))
                    {
                        foreach (var y in Years)
                        {
                            y.IsSelected = y.Title == year.Title;
                        }

                        // The chained assignment writes the year title to the settings object and
                        // mirrors it into SelectedYearName.
                        SelectedYearName = HistoricalTabFilterSettings.SelectedYearName = year.Title;
                    }
                }
            }

            // The flags are derived from the settings object, not from the display names. This
            // relies on HistoricalTabFilterSettings having been set during the earlier new
            // navigation.
            HasSelectedMonth = !string.IsNullOrEmpty(HistoricalTabFilterSettings.SelectedMonthName);
            HasSelectedYear = !string.IsNullOrEmpty(HistoricalTabFilterSettings.SelectedYearName);
        }

        #endregion

        #region -- Private Helpers --

        /// <summary>
        /// CanNavigate is false while the popup opens, which disables the picker commands. The same
        /// Months list is passed in, and the picked month comes back through the back branch of
        /// OnNavigatedTo.
        /// </summary>
        public async Task NavigateToSelectMonthAsync()
        {
            CanNavigate = false;
            var parameters = new NavigationParameters
            {
                {NavigationParameterKeys.PayPeriodConfirmationsHistoricalMonths, Months }
            };

            await _popupNavigationService.NavigateAsync(NavigationRoutes.PayPeriodConfirmationChooseMonthForHistoricalData, parameters);

            CanNavigate = true;
        }

        /// <summary>
        /// Same as the month picker, but for the Years list; the picked year returns through the
        /// back branch of OnNavigatedTo.
        /// </summary>
        public async Task NavigateToSelectYearAsync()
        {
            CanNavigate = false;
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.PayPeriodConfirmationsHistoricalYears, Years }
            };

            await _popupNavigationService.NavigateAsync(NavigationRoutes.PayPeriodConfirmationChooseYearForHistoricalData, parameters);

            CanNavigate = true;
        }

        /// <summary>
        /// Replaces the settings with the service defaults, unmarks both lists and clears the
        /// stored settings. It stays on the popup; the cleared state is saved or returned only by a
        /// later Apply or Cancel.
        /// </summary>
        private async Task ClearAsync()
        {
            CanNavigate = false;
            HistoricalTabFilterSettings = _payPeriodConfirmationHistoricalTabFilterService.GetDefaultPayPeriodConfirmationHistoricalTabFilterSettings();

            ResetMonthsList();
            ResetYearsList();
            await _payPeriodConfirmationHistoricalTabFilterService.ClearPayPeriodConfirmationHistoricalTabFilterSettingsAsync();

            CanNavigate = true;
        }

        /// <summary>
        /// Goes back with the in-memory settings without saving them through the service.
        /// </summary>
        private async Task CancelAsync()
        {
            CanNavigate = false;
            await NavigationService.GoBackAsync(new NavigationParameters
            {
                {NavigationParameterKeys.PayPeriodConfirmationHistoricalTabSettings, HistoricalTabFilterSettings}
            }, true);
            CanNavigate = true;
        }

        /// <summary>
        /// Saves first and then navigates back with the same settings object, so the caller
        /// receives exactly what was stored.
        /// </summary>
        private async Task ApplyFilterSettingsAsync()
        {
            IsBusy = true;
            await _payPeriodConfirmationHistoricalTabFilterService.SavePayPeriodConfirmationHistoricalTabFilterSettingsAsync(HistoricalTabFilterSettings);

            await NavigationService.GoBackAsync(new NavigationParameters
            {
                {NavigationParameterKeys.PayPeriodConfirmationHistoricalTabSettings, HistoricalTabFilterSettings}
            }, true);
            IsBusy = false;
        }

        /// <summary>
        /// Loads the customer's stored settings with the registered cancellation token and mirrors
        /// the month and year names for display.
        /// </summary>
        private async Task GetFiltersAsync()
        {
            IsBusy = true;
            HistoricalTabFilterSettings = await _payPeriodConfirmationHistoricalTabFilterService.GetPayPeriodConfirmationHistoricalTabFilterFilterSettingsAsync(_customer, GetCancellationToken(nameof(GetFiltersAsync)));
            SelectedMonthName = HistoricalTabFilterSettings.SelectedMonthName;
            SelectedYearName = HistoricalTabFilterSettings.SelectedYearName;
            IsBusy = false;
        }

        /// <summary>
        /// Only entries currently selected are touched. It then clears the display name and the
        /// flag, which also updates HasSelectedMonthAndYear through the shared notification path.
        /// </summary>
        private void ResetMonthsList()
        {
            foreach (var month in Months.Where(month => month.IsSelected))
            {
                month.IsSelected = false;
            }

            SelectedMonthName = string.Empty;
            HasSelectedMonth = false;
        }

        /// <summary>
        /// Year counterpart of ResetMonthsList. Setting HasSelectedYear to false raises the
        /// HasSelectedMonthAndYear change.
        /// </summary>
        private void ResetYearsList()
        {
            foreach (var year in Years.Where(year => year.IsSelected))
            {
                year.IsSelected = false;
            }

            SelectedYearName = string.Empty;
            HasSelectedYear = false;
        }

        #endregion
    }
}
