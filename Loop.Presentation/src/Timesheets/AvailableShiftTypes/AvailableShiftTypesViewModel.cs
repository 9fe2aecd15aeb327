/*
 * Lets the user pick either a shift type or an unavailability group for one date and posting. On
 * arrival it reads the date, posting id, posting week and posting from the parameters of a new
 * navigation. It then loads the available shift groups and the unavailabilities from the
 * timesheets service, and after that loads the selected customer, from whose features it sets
 * three permission flags. Selecting an item runs SelectShiftTypeCommand, which checks the item's
 * runtime type and calls one of two navigator methods with the stored context. Cancel clears
 * CanNavigate before going back.
 */
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.AvailableShiftTypes
{
	public class AvailableShiftTypesViewModel :
		BaseViewModel, IAvailableShiftTypesViewModel
	{
		readonly ITimesheetsService _timesheetsService;
		List<AvailableShiftGroup> _availableShifts;
		NonEffectiveGroup _unavailabilities;
		IAsyncCommand<object> _selectShiftTypeCommand;
		DateTime _selectedDate;
		int _selectedPostingId;
		RosterPeriodDto _selectedPostingWeek;
		PostingModel _selectedPosting;
		Customer _customer;
		readonly ICustomerService _customerService;
		bool _canAssignNewDutyAssignment;
		bool _canAssignNewNonEffective;
		bool _canAssignNewDutyOrNonEffective;

		public AvailableShiftTypesViewModel(
			ICancellationTokenManager cancellationTokenManager,
			IAvailableShiftTypesPresenter presenter,
			IAvailableShiftTypesNavigator navigator,
			ICustomerService customerService,
			ITimesheetsService timesheetsService)
			: base(cancellationTokenManager)
		{
			_timesheetsService = timesheetsService;
			_customerService = customerService;
			Presenter = presenter;
			Navigator = navigator;
			Setup(presenter, navigator);
			CancelCommand = new AsyncCommand(Cancel);
		}

		public IAvailableShiftTypesPresenter Presenter { get; }
		public IAvailableShiftTypesNavigator Navigator { get; }

		public List<AvailableShiftGroup> AvailableShifts
		{
			get => _availableShifts;
			set => SetProperty(ref _availableShifts, value);
		}
		public NonEffectiveGroup Unavailabilities
		{
			get => _unavailabilities;
			set => SetProperty(ref _unavailabilities, value);
		}


		public Customer Customer { get => _customer; set => SetProperty(ref _customer, value); }
		public bool CanAssignNewDutyAssignment { get => _canAssignNewDutyAssignment; set => SetProperty(ref _canAssignNewDutyAssignment, value); }
		public bool CanAssignNewNonEffective { get => _canAssignNewNonEffective; set => SetProperty(ref _canAssignNewNonEffective, value); }
		public bool CanAssignNewDutyOrNonEffective { get => _canAssignNewDutyOrNonEffective; set => SetProperty(ref _canAssignNewDutyOrNonEffective, value); }


		/// <summary>
		/// The command is created on first read and reused afterwards. Its can-execute state is
		/// raised again whenever CanNavigate changes.
		/// </summary>
		public IAsyncCommand<object> SelectShiftTypeCommand
			=> _selectShiftTypeCommand ?? (_selectShiftTypeCommand = new AsyncCommand<object>(
				async shift => await SelectShiftType(shift),
				model => !CanNavigate).ObservesProperty(() => CanNavigate));
		public IAsyncCommand CancelCommand { get; }
		/// <summary>
		/// On a new navigation only the keys that are present overwrite fields. On a first visit a
		/// missing key leaves the default: DateTime.MinValue, 0 or null. On a return with
		/// ShouldNavigateBack true it goes back, yet the two loads below still run, because they
		/// sit outside both branches.
		/// </summary>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			if (parameters.GetNavigationMode() == NavigationMode.New)
			{
				if (parameters.TryGetValue(NavigationParameterKeys.SelectedDate, out DateTime selectedDate))
					_selectedDate = selectedDate;
				if (parameters.TryGetValue(NavigationParameterKeys.SelectedPostingId, out int postingId))
					_selectedPostingId = postingId;
				if (parameters.TryGetValue(NavigationParameterKeys.SelectedPostingWeek, out RosterPeriodDto week))
					_selectedPostingWeek = week;
				if (parameters.TryGetValue(NavigationParameterKeys.SelectedPosting, out PostingModel posting))
					_selectedPosting = posting;

			}
			else if (parameters.TryGetValue(NavigationParameterKeys.ShouldNavigateBack, out bool shouldNavigateBack) && shouldNavigateBack)
			{
				await Navigator.GoBack(parameters);
			}

			// Both loads run on every navigation, including returns, so the shift list and the
			// flags are fetched again each time. Shifts come first, then the customer.
			await GetRosterPeriodWeeksAsync();
			await GetCustomer();
		}

		async Task Cancel()
		{
			// CanNavigate is cleared before going back, so the select command's can-execute state
			// is re-evaluated first.
			CanNavigate = false;
			await Navigator.GoBack();
		}

		public async Task GetCustomer()
		{
			// The ??= operator fetches the customer only while the property is null. Later calls
			// on this instance reuse the stored customer.
			Customer ??= await _customerService.GetSelectedCustomerAsync();
			// If Customer or AppFeatures is null, the flag falls to false. Example: duty
			// assignment enabled and non-effective disabled gives true, false, and then true for
			// the combined flag.
			CanAssignNewDutyAssignment = Customer?.AppFeatures?.CanAssignNewDutyAssignment.IsEnabled ?? false;
			CanAssignNewNonEffective = Customer?.AppFeatures?.CanAssignNewNonEffectivePeriod.IsEnabled ?? false;
			CanAssignNewDutyOrNonEffective = CanAssignNewDutyAssignment || CanAssignNewNonEffective;
		}


		public async Task GetRosterPeriodWeeksAsync()
		{
			// Any exception from either service call is swallowed. If the first call throws,
			// neither property changes. If the second throws, AvailableShifts is already updated
			// but Unavailabilities keeps its old value.
			try
			{
				var result = await _timesheetsService.GetAvailableShiftGroups(_selectedPostingId, _selectedDate);
				AvailableShifts = result;

				var unavailabilities = await _timesheetsService.GetUnavailabilities();
				Unavailabilities = unavailabilities;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The two checks are separate ifs, not else-if. Any other type, and null, matches neither
		/// pattern, so nothing happens.
		/// </summary>
		async Task SelectShiftType(object availableShift)
		{
			if (availableShift is AvailableShift shift)
				await Navigator.NavigateToDutyDetailsPage(shift, _selectedDate, _selectedPostingWeek, _selectedPosting);

			if (availableShift is NonEffectiveReasonGroup nonEffective)
				await Navigator.NavigateToUnavailabilityDetailsPage(nonEffective, _selectedDate, _selectedPostingWeek, _selectedPosting);
		}
	}
}
