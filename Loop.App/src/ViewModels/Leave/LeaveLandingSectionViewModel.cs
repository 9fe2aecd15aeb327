/*
 * Runs the leave landing screen. It decides which leave tabs show from the selected customer's app
 * features, and lists the entitlements of the chosen tab for the selected roster year.
 * Entitlements are cached per leave type in _entitlements: GetEntitlementsAsync fills the cache on
 * demand through LoadAsync, and ShowTabAsync copies a type's list into Entitlements. Changing the
 * year or refreshing clears the whole cache, while RefreshAndGetEntitlementsAsync drops a single
 * type. Popups send values back through OnNavigatedTo on back navigation: a new year, a chosen
 * other kind of leave, or a refresh request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Leave.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave
{
    /// <summary>
    /// The leave screen: a tab for each kind of leave the organisation has (annual, study, other),
    /// the year's entitlements of the tab chosen, and from there an entitlement's details,
    /// requesting leave and (for annual leave) the leave of the person's colleagues.
    /// </summary>
    public class LeaveLandingSectionViewModel : BaseViewModel, ILeaveLandingSectionViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly ILeaveService _leaveService;
        private readonly IPopupNavigationService _popupNavigationService;
        /// <summary>
        /// Holds one list per leave type for the selected year. A failed download is stored as an
        /// empty list and served until the cache is cleared.
        /// </summary>
        private readonly Dictionary<LeaveType, IEnumerable<LeaveEntitlementModel>> _entitlements = new Dictionary<LeaveType, IEnumerable<LeaveEntitlementModel>>();
        private Customer _customer;
        private LeaveTab _selectedTab;
        private RosterYearModel _selectedYear;
        /// <summary>
        /// The list bound to the page, swapped whole by ShowTabAsync rather than edited in place.
        /// </summary>
        private ObservableRangeCollection<LeaveEntitlementModel> _entitlementsShown = new ObservableRangeCollection<LeaveEntitlementModel>();
        private bool _isAnnualTabVisible;
        private bool _isStudyTabVisible;
        private bool _isOtherTabVisible;
        private bool _isEmpty;

        public LeaveLandingSectionViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            ILeaveService leaveService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _leaveService = leaveService;
            _popupNavigationService = popupNavigationService;
            // LoadAsync asks for this token by name, so it is registered here.
            CancellationTokenManager.AddCancellationToken(nameof(LoadAsync));
            // The screen starts on the current financial year; the year popup opened by
            // SelectYearCommand can change it.
            SelectedYear = _leaveService.GetCurrentFinancialYear();

            // The other tab does not load directly: it opens a popup to pick the kind of leave,
            // and the tab is shown when the pick comes back.
            SelectedTabCommand = new AsyncCommand<LeaveTab>(tab => tab == LeaveTab.Other
                ? _popupNavigationService.NavigateAsync(NavigationRoutes.SelectOtherLeavePopup)
                : ShowTabAsync(tab));
            SelectEntitlementCommand = new AsyncCommand<LeaveEntitlementModel>(entitlement => NavigateAsync(NavigationRoutes.LeaveEntitlementDetails,
                new NavigationParameters { { NavigationParameterKeys.LeaveEntitlement, entitlement } }));
            RequestLeaveCommand = new AsyncCommand(RequestLeaveAsync);
            // Sends the first shown entitlement, or null when the list is empty, and is enabled
            // only while CanViewOtherLeave is true.
            OtherStaffLeavesCommand = new AsyncCommand(() => _popupNavigationService.NavigateAsync(NavigationRoutes.OtherStaffLeavesPopup, new NavigationParameters
            {
                { NavigationParameterKeys.LeaveEntitlement, Entitlements.FirstOrDefault() }
            }), () => CanViewOtherLeave).ObservesProperty(() => Entitlements).ObservesProperty(() => CanViewOtherLeave);
            // The popup gets the years allowed for leave periods and the current one, and the pick
            // comes back as SelectedYear.
            SelectYearCommand = new AsyncCommand(() => _popupNavigationService.NavigateAsync(NavigationRoutes.SelectYearPopup, new NavigationParameters
            {
                { NavigationParameterKeys.RosterYears, _leaveService.GetValidYearsForLeavePeriods() },
                { NavigationParameterKeys.SelectedYear, SelectedYear }
            }));
        }

        public IAsyncCommand<LeaveTab> SelectedTabCommand { get; }

        public IAsyncCommand<LeaveEntitlementModel> SelectEntitlementCommand { get; }

        public IAsyncCommand RequestLeaveCommand { get; }

        public IAsyncCommand OtherStaffLeavesCommand { get; }

        public IAsyncCommand SelectYearCommand { get; }

        public LeaveTab SelectedTab
        {
            get => _selectedTab;
            set => SetProperty(ref _selectedTab, value);
        }

        public RosterYearModel SelectedYear
        {
            get => _selectedYear;
            set => SetProperty(ref _selectedYear, value);
        }

        public ObservableRangeCollection<LeaveEntitlementModel> Entitlements
        {
            get => _entitlementsShown;
            set => SetProperty(ref _entitlementsShown, value);
        }

        public bool IsAnnualTabVisible
        {
            get => _isAnnualTabVisible;
            set => SetProperty(ref _isAnnualTabVisible, value);
        }

        public bool IsStudyTabVisible
        {
            get => _isStudyTabVisible;
            set => SetProperty(ref _isStudyTabVisible, value);
        }

        public bool IsOtherTabVisible
        {
            get => _isOtherTabVisible;
            set => SetProperty(ref _isOtherTabVisible, value);
        }

        public bool IsParentingTabVisible => false;

        public bool IsSicknessTabVisible => false;

        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        /// <summary>
        /// Colleagues' leave is shown on the annual tab, where the organisation shows it.
        /// </summary>
        public bool CanViewOtherLeave => SelectedTab == LeaveTab.Annual && _customer?.AppFeatures?.CanViewOtherLeave?.IsEnabled == true;

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Back navigation handles at most one returned value, checked in this order: year,
            // other leave type, then refresh flag.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                if (parameters.TryGetValue(NavigationParameterKeys.SelectedYear, out RosterYearModel year))
                {
                    SelectedYear = year;
                    // Entitlements loaded for the old year are discarded, so each tab reloads for
                    // the new year when next shown.
                    _entitlements.Clear();
                    await ShowTabAsync(SelectedTab);
                }
                else if (parameters.TryGetValue(NavigationParameterKeys.OtherLeaveType, out OtherLeaveTypeModel otherLeave) && otherLeave != null)
                {
                    // The other kinds of leave share the other tab: parenting, sickness or the rest.
                    var tab = otherLeave.Name == LocalizationService.Translate(nameof(LeaveType.Parenting)) ? LeaveTab.Parenting
                        : otherLeave.Name == LocalizationService.Translate(nameof(LeaveType.Sickness)) ? LeaveTab.Sickness
                        : LeaveTab.Other;
                    // Matching is by the translated display name, so a name equal to neither
                    // translation falls to the other tab.
                    await ShowTabAsync(tab);
                }
                else if (parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool refresh) && refresh)
                {
                    await RefreshAsync();
                }

                return;
            }

            // Forward navigation always re-reads the customer, unlike LoadAsync, which keeps one
            // already fetched.
            _customer = await _customerService.GetSelectedCustomerAsync();
            var features = _customer?.AppFeatures;
            IsAnnualTabVisible = features?.AnnualLeave?.IsEnabled == true;
            IsStudyTabVisible = features?.StudyDays?.IsEnabled == true;
            IsOtherTabVisible = features?.CanViewOtherLeave?.IsEnabled == true;
            // The first tab is annual when shown, else study, else other; for example, with annual
            // disabled and study enabled, study opens.
            var first = IsAnnualTabVisible ? LeaveTab.Annual : IsStudyTabVisible ? LeaveTab.Study : LeaveTab.Other;
            await ShowTabAsync(first);
        }

        /// <summary>
        /// Only this type is reloaded; the other cached types are kept.
        /// </summary>
        public async Task<IEnumerable<LeaveEntitlementModel>> RefreshAndGetEntitlementsAsync(LeaveType leaveType)
        {
            _entitlements.Remove(leaveType);
            return await GetEntitlementsAsync(leaveType);
        }

        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            try
            {
                // Clearing the cache forces ShowTabAsync to download again instead of reusing the
                // stored list.
                _entitlements.Clear();
                await ShowTabAsync(SelectedTab);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task ShowTabAsync(LeaveTab tab)
        {
            SelectedTab = tab;
            // The tab is cast to LeaveType by underlying value, so each LeaveTab member must share
            // its number with the matching LeaveType.
            var entitlements = await GetEntitlementsAsync((LeaveType)tab);
            Entitlements = new ObservableRangeCollection<LeaveEntitlementModel>(entitlements);
            // IsEmpty is derived after the swap so that it matches the list just shown.
            IsEmpty = !Entitlements.Any();
            // CanViewOtherLeave depends on SelectedTab and has no setter, so its change is raised
            // here; OtherStaffLeavesCommand observes it and updates its enabled state.
            RaisePropertyChanged(nameof(CanViewOtherLeave));
        }

        private async Task<IEnumerable<LeaveEntitlementModel>> GetEntitlementsAsync(LeaveType leaveType)
        {
            if (_entitlements.TryGetValue(leaveType, out var known))
            {
                return known;
            }

            // A cache miss downloads the list and stores it, whether or not the download
            // succeeded.
            var loaded = await LoadAsync(leaveType);
            _entitlements[leaveType] = loaded;
            return loaded;
        }

        private async Task<IEnumerable<LeaveEntitlementModel>> LoadAsync(LeaveType leaveType)
        {
            IsBusy = true;
            try
            {
                // The customer is fetched only if OnNavigatedTo has not set it yet.
                _customer ??= await _customerService.GetSelectedCustomerAsync();
                // Each leave type maps to its reason group, and any type not listed, including
                // other, uses OtherLeave.
                var group = leaveType switch
                {
                    LeaveType.Annual => NonEffectiveReasonGroup.AnnualLeave,
                    LeaveType.Study => NonEffectiveReasonGroup.StudyLeave,
                    LeaveType.Sickness => NonEffectiveReasonGroup.Sickness,
                    LeaveType.Parenting => NonEffectiveReasonGroup.Parenting,
                    _ => NonEffectiveReasonGroup.OtherLeave
                };
                // Entitlements are asked for at the selected year's date, or at today when no year
                // is set.
                var result = await _leaveService.GetEntitlementPeriodsForReasonGroupAsync(_customer, SelectedYear?.Date ?? DateTime.Today, group, null, null,
                    GetCancellationToken(nameof(LoadAsync)));
                if (!result.IsSuccess)
                {
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.Message, LocalizationService.Translate("CannotDownloadData") }
                    });
                    // The error is shown first and an empty list is returned, which the caller
                    // caches.
                    return Enumerable.Empty<LeaveEntitlementModel>();
                }

                // A successful result with null data is treated as no entitlements before sorting.
                return _leaveService.GetSortedEntitlements(result.Data ?? Enumerable.Empty<LeaveEntitlementModel>());
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Asks which kind of leave to request, from the kinds with an active entitlement (or a
        /// tab) here.
        /// </summary>
        private async Task RequestLeaveAsync()
        {
            // Each visible tab's entitlements come from the cache or are downloaded now, while a
            // hidden tab sends null instead of a list.
            var annual = IsAnnualTabVisible ? await GetEntitlementsAsync(LeaveType.Annual) : null;
            var study = IsStudyTabVisible ? await GetEntitlementsAsync(LeaveType.Study) : null;
            var other = IsOtherTabVisible ? await GetEntitlementsAsync(LeaveType.Other) : null;
            // The popup also gets the tab visibility and this view model itself, through which
            // RefreshAndGetEntitlementsAsync can be called.
            await _popupNavigationService.NavigateAsync(NavigationRoutes.RequestLeavePopup, new NavigationParameters
            {
                { NavigationParameterKeys.AnnualEntitlementPeriods, annual },
                { NavigationParameterKeys.StudyEntitlementPeriods, study },
                { NavigationParameterKeys.OtherEntitlementPeriods, other },
                { NavigationParameterKeys.OtherLeaveType, new OtherLeaveTypeModel(LocalizationService.Translate(nameof(LeaveType.Other))) },
                { NavigationParameterKeys.IsAnnualTabVisible, IsAnnualTabVisible },
                { NavigationParameterKeys.IsStudyTabVisible, IsStudyTabVisible },
                { NavigationParameterKeys.IsOtherTabVisible, IsOtherTabVisible },
                { NavigationParameterKeys.LeaveLandingSectionViewModel, this }
            });
        }
    }
}
