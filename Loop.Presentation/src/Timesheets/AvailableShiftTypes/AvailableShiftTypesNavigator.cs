/*
 * Moves the user from the shift-type picker to one of two add pages on the ordinary navigation
 * stack, not a popup. An AvailableShift leads to the duty page and a NonEffectiveReasonGroup leads
 * to the unavailability page. Each call packs the chosen item with the selected date, posting week
 * and posting, so the next page keeps the same context. The navigation service is passed to the
 * base class and also kept in a field of its own for these calls.
 */
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.AvailableShiftTypes
{
	public class AvailableShiftTypesNavigator : BaseNavigator, IAvailableShiftTypesNavigator
	{
		IAvailableShiftTypesViewModel _viewModel;
		INavigationService _navigationService;
		public AvailableShiftTypesNavigator(INavigationService navigationService)
			: base(navigationService)
		{
			_navigationService = navigationService;
		}

		protected override void Setup(IViewModel vm)
		{
			// The cast throws InvalidCastException if the view model is of any other type.
			_viewModel = (IAvailableShiftTypesViewModel)vm;
		}

		public async Task NavigateToDutyDetailsPage(AvailableShift availableShift, DateTime selectedDate, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
		{
			var parameters = new NavigationParameters
			{
				{ NavigationParameterKeys.AvailableShift, availableShift },
				{ NavigationParameterKeys.SelectedDate, selectedDate },
				{ NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
				{ NavigationParameterKeys.SelectedPosting, selectedPosting }
			};

			await _navigationService.NavigateAsync("AddTimesheetDuty", parameters);
		}

		public async Task NavigateToUnavailabilityDetailsPage(NonEffectiveReasonGroup nonEffectiveReasonGroup, DateTime selectedDate, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
		{
			// The group goes under the literal key "NonEffectiveReasonGroup", so the target page
			// must read that exact string. The other three keys match those used for the duty
			// page.
			var parameters = new NavigationParameters
			{
				{ "NonEffectiveReasonGroup", nonEffectiveReasonGroup },
				{ NavigationParameterKeys.SelectedDate, selectedDate },
				{ NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
				{ NavigationParameterKeys.SelectedPosting, selectedPosting }
			};

			await _navigationService.NavigateAsync("AddTimesheetUnavailability", parameters);
		}
	}
}
