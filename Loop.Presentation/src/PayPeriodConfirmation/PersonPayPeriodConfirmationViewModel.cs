/*
 * Drives a three-tab pay-period confirmation screen: pending (Pending or Disagreed), confirmed
 * (Agreed) and a historical month view. OnNavigatedTo fetches the historical date range and builds
 * Months and Years only on a new navigation. It then reads the customer's historical filter, saves
 * any month or year a picker passed back, applies it, and loads all three sections in turn. Each
 * section groups confirmations into GroupedItem lists for the view and recomputes its empty flag.
 * Tapping an item opens the roster page with a posting-to-work-contract map that lists the tapped
 * posting first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Features;
using Loop.Core.Roster;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.PayPeriodConfirmation;
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using Loop.Core.Roster.Services;
using Loop.Core.Utilities;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Loop.Presentation.PayPeriodConfirmation
{
    /// <summary>
    /// Shared state ties the tabs together: SelectedTab decides which section and empty message can
    /// show, and SelectedMonth and SelectedYear must be set before the historical load can build
    /// its date range.
    /// </summary>
    public class PersonPayPeriodConfirmationViewModel : BaseViewModel, IPersonPayPeriodConfirmationViewModel, IViewModel<IPersonPayPeriodConfirmationPresenter, IPersonPayPeriodConfirmationNavigator>
    {
		#region Private Variables 

		/// <summary>
		/// 0 is pending, 1 is confirmed, 2 is historical, matching the Display properties and
		/// InitializeTabs.
		/// </summary>
		private int _selectedTab;

		private List<int> _tabList;
		private RosterMonthModel _selectedMonth;
		private RosterYearModel _selectedYear;
		private List<RosterMonthModel> _months;
		private List<RosterYearModel> _years;

		private IPersonPayPeriodConfirmationsService _personPayPeriodConfirmationsService;
		private IPayPeriodConfirmationHistoricalTabFilterService _payPeriodConfirmationHistoricalTabFilterService;
		private IPopupNavigationService _popupNavigationService;
		private ICalendarService _calendarService;

		private readonly ICustomerService _customerService;
		private Customer _customer;

        private bool _isPendingSectionEmpty;
        private bool _isConfirmedSectionEmpty;
        private bool _isHistoricalSectionEmpty;

        private IAsyncCommand _selectMonthCommand;
        private IAsyncCommand _selectYearCommand;
        private IAsyncCommand<object> _navigateToRosterPeriodCommand;
        private IAsyncCommand<object> _longPressCommand;

        /// <summary>
        /// Bounds the Months and Years lists; its ValidTo supplies the default month and year when
        /// no complete filter is saved.
        /// </summary>
        private PersonHistoricalPayPeriodConfirmationsDateRangeContract _personHistoricalDateRange;

        private List<GroupedItem> _pendingGroupedItems;
		private List<GroupedItem> _confirmedGroupedItems;
		private List<GroupedItem> _historicalGroupedItems;
		#endregion

		public PersonPayPeriodConfirmationViewModel(
          IPersonPayPeriodConfirmationPresenter presenter,
          IPersonPayPeriodConfirmationNavigator navigator,
          IPersonPayPeriodConfirmationsService personPayPeriodConfirmationsService,
		  IPayPeriodConfirmationHistoricalTabFilterService payPeriodConfirmationHistoricalTabFilterService,
		  IPopupNavigationService popupNavigationService,
		  ICalendarService calendarService,
		  INavigationService navigationService,
		  ICustomerService customerService,
                ICancellationTokenManager cancellationTokenManager
          ) : base(cancellationTokenManager)
        {
			Presenter = presenter;
			Navigator = navigator;
			NavigationService = navigationService;
			_personPayPeriodConfirmationsService = personPayPeriodConfirmationsService;
			_payPeriodConfirmationHistoricalTabFilterService = payPeriodConfirmationHistoricalTabFilterService;
			_popupNavigationService = popupNavigationService;
			_calendarService = calendarService;
			_customerService = customerService;

            Setup(presenter, navigator);

			CancelCommand = new AsyncCommand(Cancel);

			InitializeTabs();
			// The field is set directly rather than through SelectedTab, so no change
			// notifications or empty checks run here; all empty flags start false so no empty
			// message shows before the first load.
			_selectedTab = 0;
			_isPendingSectionEmpty = false;
			_isConfirmedSectionEmpty = false;
			_isHistoricalSectionEmpty = false;

			FilterCommand = new AsyncCommand(NavigateToFilterAsync);
		}
		protected INavigationService NavigationService { get; }

		#region Public Properties
		public IPersonPayPeriodConfirmationPresenter Presenter { get; }
		public IPersonPayPeriodConfirmationNavigator Navigator { get; }

		public IAsyncCommand CancelCommand { get; }
		public IAsyncCommand FilterCommand { get; }

		public string SelectedPostingTitle { get; private set; }
		public int SelectedPostingID { get; private set; }

		public int SelectedTab
		{
			get { return _selectedTab; }
			set
			{
				// Only a real change runs this block. Each empty flag depends on the visible tab,
				// so all three are recomputed; moving from 0 to 2 turns IsPendingSectionEmpty
				// false and sets IsHistoricalSectionEmpty true if the historical list is null or
				// empty.
				if (SetProperty(ref _selectedTab, value))
				{
					OnPropertyChanged(nameof(DisplayPendingSection));
					OnPropertyChanged(nameof(DisplayConfirmedSection));
					OnPropertyChanged(nameof(DisplayHistoricalSection));

					CheckIfPendingSectionIsEmpty();
					CheckIfConfirmedSectionIsEmpty();
					CheckIfHistoricalSectionIsEmpty();
				}
			}
		}

		/// <summary>
		/// For values 0 to 2 exactly one of these is true; any other value hides all three
		/// sections.
		/// </summary>
		public bool DisplayPendingSection => SelectedTab == 0;

		public bool DisplayConfirmedSection => SelectedTab == 1;
		public bool DisplayHistoricalSection => SelectedTab == 2;

		public List<GroupedItem> PendingGroupedItems
		{
			get { return _pendingGroupedItems; }
			set { SetProperty(ref _pendingGroupedItems, value); }
		}
		public List<GroupedItem> ConfirmedGroupedItems
		{
			get { return _confirmedGroupedItems; }
			set { SetProperty(ref _confirmedGroupedItems, value); }
		}
		public List<GroupedItem> HistoricalGroupedItems
		{
			get { return _historicalGroupedItems; }
			set { SetProperty(ref _historicalGroupedItems, value); }
		}

		public RosterMonthModel SelectedMonth
		{
			get => _selectedMonth;
			set
			{
				SetProperty(ref _selectedMonth, value);
			}
		}

		public RosterYearModel SelectedYear
		{
			get => _selectedYear;
			set
			{
				SetProperty(ref _selectedYear, value);
			}
		}

		public PersonHistoricalPayPeriodConfirmationsDateRangeContract PersonHistoricalDateRange
		{
			get => _personHistoricalDateRange;
			set
			{
				SetProperty(ref _personHistoricalDateRange, value);
			}
		}

		public List<RosterMonthModel> Months
		{
			get => _months;
			set
			{
				SetProperty(ref _months, value);
			}
		}

		public List<RosterYearModel> Years
		{
			get => _years;
			set
			{
				SetProperty(ref _years, value);
			}
		}

		public List<int> Tabs
		{
			get => _tabList;
			set
			{
				SetProperty(ref _tabList, value);
			}
		}

		/// <summary>
		/// Pending and confirmed loads append to this list, while the historical load clears it
		/// first and then appends its own names.
		/// </summary>
		public List<string> WorkContracts { get; private set; } = new List<string>();

		/// <summary>
		/// Value is (work contract name, posting title, posting ID). The pending map is keyed by
		/// posting ID as text, the confirmed map by posting title; Item3 lets the roster navigation
		/// move the tapped posting to the front.
		/// </summary>
		public Dictionary<string, Tuple<string, string, int>> PendingPostingWorkContractMap { get; private set; } = new Dictionary<string, Tuple<string, string, int>>();
		public Dictionary<string, Tuple<string, string, int>> ConfirmedPostingWorkContractMap { get; private set; } = new Dictionary<string, Tuple<string, string, int>>();
		/// <summary>
		/// Every load appends the posting IDs of the items it groups.
		/// </summary>
		public List<int> PostingIDs { get; private set; } = new List<int>();

		public List<GroupedItem> GroupedItems { get; private set; } = new List<GroupedItem>();

		public bool IsPendingSectionEmpty
        {
            get { return _isPendingSectionEmpty; }
            set { SetProperty(ref _isPendingSectionEmpty, value); }
        }
        public bool IsConfirmedSectionEmpty
        {
            get { return _isConfirmedSectionEmpty; }
            set { SetProperty(ref _isConfirmedSectionEmpty, value); }
        }
        public bool IsHistoricalSectionEmpty
        {
            get { return _isHistoricalSectionEmpty; }
            set { SetProperty(ref _isHistoricalSectionEmpty, value); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Built lazily on first access; enabled only while CanNavigate is true and IsBusy is
        /// false, and re-evaluated whenever either changes.
        /// </summary>
        public IAsyncCommand SelectMonthCommand => _selectMonthCommand ??
							   (_selectMonthCommand = new AsyncCommand(async () => await NavigateToSelectMonthAsync(),
								   () => CanNavigate && !IsBusy)
							  .ObservesProperty(() => IsBusy)
							  .ObservesProperty(() => CanNavigate));

		public IAsyncCommand SelectYearCommand => _selectYearCommand ??
							   (_selectYearCommand = new AsyncCommand(async () => await NavigateToSelectYearAsync(),
								   () => CanNavigate && !IsBusy)
							  .ObservesProperty(() => IsBusy)
							  .ObservesProperty(() => CanNavigate));

		/// <summary>
		/// Unlike the other commands this checks only CanNavigate, so IsBusy does not disable it.
		/// </summary>
		public IAsyncCommand<object> NavigateToRosterPeriodCommand => _navigateToRosterPeriodCommand ??
							   (_navigateToRosterPeriodCommand = new AsyncCommand<object>(async (arg) => await NavigateToSelectedPayPeriodRoster(arg),
								   (arg) => CanNavigate)
							  .ObservesProperty(() => CanNavigate));

		public IAsyncCommand<object> LongPressCommand => _longPressCommand ??
								   (_longPressCommand = new AsyncCommand<object>(async (rosterItem) => await LongPressAsync(rosterItem),
									   (rosterItem) => CanNavigate && !IsBusy)
								  .ObservesProperty(() => IsBusy)
								  .ObservesProperty(() => CanNavigate));

		#endregion

		/// <summary>
		/// Saved names are used only when both month and year are present; FirstOrDefault yields
		/// null when a saved name is not in the current Months or Years list. Otherwise the month
		/// and year of PersonHistoricalDateRange.ValidTo become the defaults.
		/// </summary>
		public void CheckHistoricalTabFilterSettings(PayPeriodConfirmationHistoricalTabFilterSettings filterSettings)
		{
			if (!string.IsNullOrEmpty(filterSettings.SelectedMonthName) && !string.IsNullOrEmpty(filterSettings.SelectedYearName))
			{
				SelectedMonth = Months.FirstOrDefault(x => x.FullName == filterSettings.SelectedMonthName);
				SelectedYear = Years.FirstOrDefault(x => x.Title == filterSettings.SelectedYearName);
            }
			else
			{
				SelectedMonth = new RosterMonthModel(PersonHistoricalDateRange.ValidTo);
				SelectedYear = new RosterYearModel(PersonHistoricalDateRange.ValidTo);
			}
		}
		#region Overriden
		/// <summary>
		/// CanNavigate stays false for the whole sequence and the finally block restores it even if
		/// a step throws; an exception is written to the console and the remaining steps are
		/// skipped.
		/// </summary>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			CanNavigate = false;

			try
			{

			if (parameters.TryGetValue(NavigationParameterKeys.ClearNavigationStack, out bool clearNavigationStack) && clearNavigationStack)
			{
				// Only the presence of IsAgreed is checked, not its value; the stack is cleared
				// only when ClearNavigationStack is also true.
				if (parameters.TryGetValue(NavigationParameterKeys.IsAgreed, out bool isAgreed))
				{
					ClearNavigationStack();
                }
			}

			// Returning from a popup or the filter page is not a new navigation, so the existing
			// range, Months and Years are reused.
			if (parameters.GetNavigationMode() == NavigationMode.New)
			{
				PersonHistoricalDateRange = await _personPayPeriodConfirmationsService.GetPersonHistoricalPayPeriodConfirmationsDateRange();

				Months = _calendarService.GetMonthsFromDateRange(PersonHistoricalDateRange.ValidFrom, PersonHistoricalDateRange.ValidTo);
				Years = _calendarService.GetYearsFromDateRange(PersonHistoricalDateRange.ValidFrom, PersonHistoricalDateRange.ValidTo);
			}

			// Fetched on every visit, since the filter settings are read for this customer and the
			// pending and confirmed loads read its feature flag.
			_customer = await _customerService.GetSelectedCustomerAsync();

			var filterSettings = await _payPeriodConfirmationHistoricalTabFilterService.GetPayPeriodConfirmationHistoricalTabFilterFilterSettingsAsync(_customer);
			// The tab's own month and year pickers hand back their choice, kept as the filter's.
			var hasMonth = parameters.TryGetValue(NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalMonth, out RosterMonthModel month);
			// hasMonth is computed first so both TryGetValue calls always run. If only a year
			// comes back, the month name falls back to the current SelectedMonth, and the reverse;
			// the merged names are saved and then applied below.
			if (parameters.TryGetValue(NavigationParameterKeys.PayPeriodConfirmationsSelectedHistoricalYear, out RosterYearModel year) || hasMonth)
			{
				filterSettings.SelectedMonthName = (month ?? SelectedMonth)?.FullName;
				filterSettings.SelectedYearName = (year ?? SelectedYear)?.Title;
				await _payPeriodConfirmationHistoricalTabFilterService.SavePayPeriodConfirmationHistoricalTabFilterSettingsAsync(filterSettings);
			}

			// Runs after the save so a picker's choice is the one the historical load uses.
			CheckHistoricalTabFilterSettings(filterSettings);

			// Needs _customer and the selected month and year set above.
			await GetItemsAsync();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
			finally
			{
				CanNavigate = true;
			}
		}

		/// <summary>
		/// Only the historical tab opens the filter page, with Months and Years as its choices; on
		/// the other tabs this just toggles CanNavigate.
		/// </summary>
		private async Task NavigateToFilterAsync()
		{
			CanNavigate = false;

			if (DisplayHistoricalSection)
			{
				var parameters = new NavigationParameters() {
					{ NavigationParameterKeys.PayPeriodConfirmationsHistoricalMonths, Months },
					{ NavigationParameterKeys.PayPeriodConfirmationsHistoricalYears, Years }
				};

				await NavigationService.NavigateAsync("PayPeriodConfirmationHistoricalTabFilterPage", parameters, useModalNavigation: true);
			}

			CanNavigate = true;
		}

		/// <summary>
		/// The chosen month is not read here; it returns as a navigation parameter handled in
		/// OnNavigatedTo.
		/// </summary>
		public async Task NavigateToSelectMonthAsync()
		{
			CanNavigate = false;

			var parameters = new NavigationParameters() {
				{ NavigationParameterKeys.PayPeriodConfirmationsHistoricalMonths, Months }
			};

			await _popupNavigationService.NavigateAsync("SelectMonthForHistoricalPayPeriodConfirmationsPopup", parameters);

			CanNavigate = true;
		}

		/// <summary>
		/// Same pattern as the month picker, passing Years as the choices.
		/// </summary>
		public async Task NavigateToSelectYearAsync()
		{
			CanNavigate = false;

			var parameters = new NavigationParameters()
			{
				{ NavigationParameterKeys.PayPeriodConfirmationsHistoricalYears, Years }
			};

			await _popupNavigationService.NavigateAsync("SelectYearForHistoricalPayPeriodConfrimationsPopup", parameters);

			CanNavigate = true;
		}

		public async Task NavigateToSelectedPayPeriodRoster(object rosterItem)
		{
			CanNavigate = false;
			// The argument is expected to be a PersonPayPeriodConfirmationContract; its fields are
			// read directly below.
			var item = rosterItem as PersonPayPeriodConfirmationContract;
			var isHistoricalTab = SelectedTab == 2 && DisplayHistoricalSection;
			var isConfirmedTab = SelectedTab == 1 && DisplayConfirmedSection;

			SelectedPostingTitle = item.PostingTitle;
			SelectedPostingID = item.PostingId;

			// The confirmed tab uses the confirmed map; pending and historical use the pending
			// map. Ordering by the boolean descending puts the matching posting first while the
			// rest keep their order: with posting IDs 5, 7, 9 and a tap on 7, the new dictionary
			// is filled as 7, 5, 9.
			var confirmationMap = (isConfirmedTab ? ConfirmedPostingWorkContractMap : PendingPostingWorkContractMap)
				.OrderByDescending(entry => entry.Value.Item3 == SelectedPostingID)
				.ToDictionary(entry => entry.Key, entry => entry.Value);

			await Navigator.NavigateToPersonPayPeriodConfirmationRosterPage(item.StartDate, item.EndDate, item.WorkContractName, item.PersonPayPeriodConfirmationID, isHistoricalTab, SelectedPostingTitle, SelectedPostingID, confirmationMap);
			CanNavigate = true;
		}

		private void ClearNavigationStack()
		{
			NavigationStack.ClearBetweenRootAndTop();
		}

		public override async Task RefreshAsync()
		{
			// Reloads all three sections with the current month and year; the date range, month
			// and year lists and saved filter are not fetched again.
			await GetItemsAsync(true);
		}

		private async Task GetItemsAsync(bool isRefresh = false)
		{
			// Each section catches its own errors, so SetDefaultState is reached even when a
			// section fails.
			Presenter.SetLoadingState();
			await LoadDataAsync();
			Presenter.SetDefaultState();
		}

		private async Task LoadDataAsync()
		{
			// Sequential; the historical step runs last and clears WorkContracts before adding its
			// own names.
			await GetPendingPayPeriodConfirmationsAsync();
			await GetConfirmedPayPeriodConfirmationsAsync();
			await GetHistoricalPayPeriodConfirmationsAsync();
		}

		#endregion

		#region Private Methods
		private void InitializeTabs() {

			// Tab values line up with the Display properties: 0 pending, 1 confirmed, 2
			// historical.
			Tabs = new List<int> { 0, 1, 2 };
		}

		private async Task GetPendingPayPeriodConfirmationsAsync()
        {
			try
            {
				var pendingPersonPayPeriodConfirmationsContract = await _personPayPeriodConfirmationsService.GetPersonPayPeriodConfirmations();

				// Unless the customer's flag is explicitly enabled (a null AppFeatures or flag
				// counts as off), periods starting after today are dropped; a period starting
				// tomorrow appears only with the flag on. Groups are keyed by title, contract and
				// posting ID and ordered by title, then contract name.
				var orderedPendingGroups = _customer.AppFeatures?.CanConfirmPayPeriodsFullyInTheFuture?.IsEnabled != true ?

				pendingPersonPayPeriodConfirmationsContract.PersonPayPeriodConfirmations
				   .Where(x => x.StartDate <= DateTime.Today) // Only up to today 
				   .Where(x => x.ConfirmationState == "Pending" || x.ConfirmationState == "Disagreed") // Only needed states
				   .OrderBy(x => x.StartDate) // First by date
				   .GroupBy(x => new { x.PostingTitle, x.WorkContractName, x.PostingId })
				   .OrderBy(group => group.Key.PostingTitle)
				   .ThenBy(group => group.Key.WorkContractName)
				   .ToList() :

				// align posting items by dates
				pendingPersonPayPeriodConfirmationsContract.PersonPayPeriodConfirmations
				   .Where(x => x.ConfirmationState == "Pending" || x.ConfirmationState == "Disagreed") // Only needed states
				   .OrderBy(x => x.StartDate) // First by date
				   .GroupBy(x => new { x.PostingTitle, x.WorkContractName, x.PostingId })
				   .OrderBy(group => group.Key.PostingTitle)
				   .ThenBy(group => group.Key.WorkContractName)
				   .ToList();

				var groupedItems = new List<GroupedItem>();
				// Cleared on each load so the map matches only this load; the first group reaching
				// a posting ID wins, so for one posting ID with two contracts the one sorting
				// first by title and contract name is kept.
				PendingPostingWorkContractMap.Clear();
                foreach (var posting in orderedPendingGroups)
                {
					// Items within a group end up in start-date order for display.
					var innerOrderedPendingGroups = posting.OrderBy(x => x.StartDate)
							.ToList();

					groupedItems.Add(new GroupedItem(posting.Key.PostingTitle, innerOrderedPendingGroups));

					WorkContracts.AddRange(innerOrderedPendingGroups.Select(contract => contract.WorkContractName));
					PostingIDs.AddRange(innerOrderedPendingGroups.Select(contract => contract.PostingId));
					foreach (var item in innerOrderedPendingGroups)
					{

						//Dictionary for the posting title and associated contracts for Text Picker
						if (!PendingPostingWorkContractMap.ContainsKey(item.PostingId.ToString()))
						{
							PendingPostingWorkContractMap.Add(item.PostingId.ToString(), Tuple.Create(item.WorkContractName, item.PostingTitle, item.PostingId));
						}

                    }

				}
				PendingGroupedItems = groupedItems;
				CheckIfPendingSectionIsEmpty();
			}
            catch(Exception e)
            { 
				Console.WriteLine(e);
            }
		}

		private async Task GetConfirmedPayPeriodConfirmationsAsync()
		{
            try
            {
				var confirmedPersonPayPeriodConfirmationsContract = await _personPayPeriodConfirmationsService.GetPersonPayPeriodConfirmations();

				// Same filtering as the pending load, but only the Agreed state is kept.
				var orderedAgreedGroups = _customer.AppFeatures?.CanConfirmPayPeriodsFullyInTheFuture?.IsEnabled != true ?
				
				confirmedPersonPayPeriodConfirmationsContract.PersonPayPeriodConfirmations
				   .Where(x => x.StartDate <= DateTime.Today) // Only up to today 
				   .Where(x => x.ConfirmationState == "Agreed") // Only needed states
				   .OrderBy(x => x.StartDate) // First by date
				   .GroupBy(x => new { x.PostingTitle, x.WorkContractName, x.PostingId })
				   .OrderBy(group => group.Key.PostingTitle)
				   .ThenBy(group => group.Key.WorkContractName)
				   .ToList() :
				
				// align posting items by dates
				confirmedPersonPayPeriodConfirmationsContract.PersonPayPeriodConfirmations
				   .Where(x => x.ConfirmationState == "Agreed") // Only needed states
				   .OrderBy(x => x.StartDate) // First by date
				   .GroupBy(x => new { x.PostingTitle, x.WorkContractName, x.PostingId })
				   .OrderBy(group => group.Key.PostingTitle)
				   .ThenBy(group => group.Key.WorkContractName)
				   .ToList();

				var groupedItems = new List<GroupedItem>();
				ConfirmedPostingWorkContractMap.Clear();
				foreach (var posting in orderedAgreedGroups)
				{
					var innerOrderedPendingGroups = posting.OrderBy(x => x.StartDate)
							.ToList();

					groupedItems.Add(new GroupedItem(posting.Key.PostingTitle, innerOrderedPendingGroups));

					WorkContracts.AddRange(innerOrderedPendingGroups.Select(contract => contract.WorkContractName));
					PostingIDs.AddRange(innerOrderedPendingGroups.Select(contract => contract.PostingId));
					foreach (var item in innerOrderedPendingGroups)
					{

						//Dictionary for the posting title and associated contracts for Text Picker
						if (!ConfirmedPostingWorkContractMap.ContainsKey(posting.Key.PostingTitle))
						{
							ConfirmedPostingWorkContractMap.Add(posting.Key.PostingTitle, Tuple.Create(item.WorkContractName, item.PostingTitle, item.PostingId));
						}
                    }
				}
				ConfirmedGroupedItems = groupedItems;
				CheckIfConfirmedSectionIsEmpty();
			}
            catch(Exception e)
            {
				Console.WriteLine(e);
            }
		}

		private async Task GetHistoricalPayPeriodConfirmationsAsync()
		{
            try
            {
				// Covers the whole selected month: for March that is the 1st to the 31st, and for
				// February the end date follows from AddMonths and AddDays, so a leap year ends on
				// the 29th.
				var startDate = new DateTime(SelectedYear.Date.Year, SelectedMonth.Date.Month, 1);
				var endDate = startDate.AddMonths(1).AddDays(-1);

				// Unlike the other tabs, groups here are keyed by title and contract only, so
				// different posting IDs sharing both are merged.
				var orderedGroups =
				(await _personPayPeriodConfirmationsService.GetPersonHistoricalPayPeriodConfirmations(startDate, endDate))
					.PersonPayPeriodConfirmations
				   .OrderBy(x => x.StartDate) // First by date
				   .GroupBy(x => new { x.PostingTitle, x.WorkContractName })
				   .OrderBy(group => group.Key.PostingTitle)
				   .ThenBy(group => group.Key.WorkContractName)
				   .ToList();

				var groupedItems = new List<GroupedItem>();
				WorkContracts.Clear();

				foreach (var group in orderedGroups)
				{
					// Items with the same StartEndDatePeriod collapse to one; since the group was
					// sorted by start date, the earliest is kept.
					var uniqueList = IEnumerableExtensions.DistinctBy(group, contract => contract.StartEndDatePeriod).ToList();
					groupedItems.Add(new GroupedItem(group.Key.PostingTitle, uniqueList));
					WorkContracts.AddRange(uniqueList.Select(contract => contract.WorkContractName));
					PostingIDs.AddRange(uniqueList.Select(contract => contract.PostingId));
				}
				HistoricalGroupedItems = groupedItems;

				// After a month change the historical empty flag is updated here. The pending and
				// agreed flags are recomputed after their own loads and when the tab changes.
				CheckIfHistoricalSectionIsEmpty();
			}
            catch(Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void CheckIfPendingSectionIsEmpty()
        {
            // True only when the list is null or empty and its tab is visible, so a hidden tab
            // never shows an empty message; the list is null before the first load.
            IsPendingSectionEmpty = (PendingGroupedItems is null || !PendingGroupedItems.Any()) && DisplayPendingSection;
        }

		private void CheckIfConfirmedSectionIsEmpty()
		{
			IsConfirmedSectionEmpty = (ConfirmedGroupedItems is null || !ConfirmedGroupedItems.Any()) && DisplayConfirmedSection;
		}

		private void CheckIfHistoricalSectionIsEmpty()
		{
            IsHistoricalSectionEmpty = (HistoricalGroupedItems is null || !HistoricalGroupedItems.Any()) && DisplayHistoricalSection;
		}

		private async Task LongPressAsync(object rosterItem)
		{ }

		private async Task Cancel()
		{
			// Both flags disable the commands while going back and are restored once GoBack
			// completes.
			CanNavigate = false;
			IsBusy = true;

			await Navigator.GoBack();

			IsBusy = false;
			CanNavigate = true;
		}
		#endregion
	}
}
