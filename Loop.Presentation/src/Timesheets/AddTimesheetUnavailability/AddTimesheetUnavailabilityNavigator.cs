/*
 * Builds navigation parameters for the add-unavailability screen and opens one of three popups
 * through the popup navigation service: an error popup with a list of messages, a success popup
 * with a single message, or a list of unavailability reasons. The error and success popups both
 * receive the selected posting week and posting, so that context travels with the popup. The view
 * model handed to Setup is kept in a field.
 */
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.AddTimesheetUnavailability
{
	public class AddTimesheetUnavailabilityNavigator : BaseNavigator, IAddTimesheetUnavailabilityNavigator
	{
		IPopupNavigationService _popupNavigationService;
		IAddTimesheetUnavailabilityViewModel _viewModel;
		public AddTimesheetUnavailabilityNavigator(
			INavigationService navigationService,
			IPopupNavigationService popupNavigationService)
			:base(navigationService)
		{
			_popupNavigationService = popupNavigationService;
		}

		protected override void Setup(IViewModel vm)
		{
			// The cast throws InvalidCastException if the view model is of any other type.
			_viewModel = (IAddTimesheetUnavailabilityViewModel)vm;
		}

		public async Task NavigateToErrorPopupPage(
			IEnumerable<string> errors, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
		{
			var parameters = new NavigationParameters
			{
				{NavigationParameterKeys.Title, title },
				{NavigationParameterKeys.Messages, errors},
				{NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
				{NavigationParameterKeys.SelectedPosting, selectedPosting }
			};

			await _popupNavigationService.NavigateAsync("CommonErrorPopup", parameters);
		}

		public async Task NavigateToSuccessPopupPage(string message, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
		{
			// The message goes under the literal key "Message", so the popup must read that exact
			// string.
			var parameters = new NavigationParameters
			{
				{ "Message", message },
				{NavigationParameterKeys.Title, title },
				{NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
				{ NavigationParameterKeys.SelectedPosting, selectedPosting },
				{NavigationParameterKeys.ShouldNavigateBack, true }
			};

			await _popupNavigationService.NavigateAsync("CommonSuccessPopup", parameters);
		}

		public async Task NavigateToPopupPage(List<UnavailabilityReason> reasons)
		{
			// The reasons go under the literal key "UnavailabilityReasons", so the popup must read
			// that exact string.
			var parameters = new NavigationParameters
			{
				{"UnavailabilityReasons", reasons }
			};

			await _popupNavigationService.NavigateAsync("UnavailabilityReasonsPopup", parameters);
		}
	}
}
