/*
 * Opens the popups shown from the unavailability-editing screen: an error popup with a list of
 * messages, a success popup with one message, and a confirmation popup. Each method packs its
 * arguments into NavigationParameters and awaits the popup navigation service, so its task
 * completes when that navigation call does. The error and success popups also receive the selected
 * posting week and posting along with the message text.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.EditTimesheetUnavailability
{
    public class EditTimesheeUnavailabilityNavigator : BaseNavigator, IEditTimesheeUnavailabilityNavigator
    {
        private IEditTimesheetUnavailabilityViewModel _viewModel;
        private readonly IPopupNavigationService _popupNavigationService;

        public EditTimesheeUnavailabilityNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the view model does not implement
        /// IEditTimesheetUnavailabilityViewModel.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IEditTimesheetUnavailabilityViewModel)vm;
        }

        public async Task NavigateToErrorPopupPage(IEnumerable<string> errors, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
        {
            NavigationParameters parameters = new NavigationParameters
            {
                {NavigationParameterKeys.Messages, errors },
                {NavigationParameterKeys.Title, title },
                {NavigationParameterKeys.SelectedPostingWeek,selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting,selectedPosting }
            };
            await _popupNavigationService.NavigateAsync("CommonErrorPopup", parameters);
        }

        public async Task NavigateToSuccessPopupPage(string message, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
        {
            // The message goes under the literal key "Message" rather than a
            // NavigationParameterKeys constant, so the success popup must read that exact string.
            NavigationParameters parameters = new NavigationParameters
            {
                {"Message", message },
                {NavigationParameterKeys.Title, title },
                {NavigationParameterKeys.SelectedPostingWeek,selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting,selectedPosting }
            };
            await _popupNavigationService.NavigateAsync("CommonSuccessPopup", parameters);
        }

        public async Task NavigateToConfirmationPopupPage(string title, string message)
        {
            // Only a title and a message are sent, with no posting week or posting, unlike the
            // error and success popups.
            NavigationParameters parameters = new NavigationParameters
            {
                {NavigationParameterKeys.Title, title },
                {"Message", message }
            };
            await _popupNavigationService.NavigateAsync("ConfirmationPopup", parameters);
        }
    }
}
