/*
 * Opens the shared error and success popups for the add-duty screen through the popup navigation
 * service. Each call packs a title, the message text, and the currently selected posting week and
 * posting into navigation parameters, so the popup receives the context of the screen that opened
 * it. Only the success route also sets a flag asking for backward navigation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.AddTimesheetDuty
{
    public class AddTimesheetDutyNavigator : BaseNavigator, IAddTimesheetDutyNavigator
    {
        private IPopupNavigationService _popupNavigationService;
        private IAddTimesheetDutyViewModel _viewModel;

        public AddTimesheetDutyNavigator(
            INavigationService navigationService, 
            IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        protected override void Setup(IViewModel vm)
        {
            // This is a direct cast, so a view model that does not implement
            // IAddTimesheetDutyViewModel throws InvalidCastException here rather than leaving the
            // field null.
            _viewModel = (IAddTimesheetDutyViewModel) vm;
        }
        
        public async Task NavigateToErrorPopupPage(
            IEnumerable<string> errors,
            string title,
            RosterPeriodDto selectedPostingWeek,
            PostingModel selectedPosting)
        {
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.Title, title },
                { NavigationParameterKeys.Messages, errors },
                { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting, selectedPosting }
            };

            await _popupNavigationService.NavigateAsync("CommonErrorPopup", parameters);
        }
        
        public async Task NavigateToSuccessPopupPage(
            string message,
            string title,
            RosterPeriodDto selectedPostingWeek,
            PostingModel selectedPosting)
        {
            // The error route passes a whole list under NavigationParameterKeys.Messages, but here
            // a single string goes under the literal key "Message", and ShouldNavigateBack is set
            // to true.
            var parameters = new NavigationParameters
            {
                { "Message", message },
                { NavigationParameterKeys.Title, title },
                { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting, selectedPosting },
                { NavigationParameterKeys.ShouldNavigateBack, true }
            };

            await _popupNavigationService.NavigateAsync("CommonSuccessPopup", parameters);
        }
    }
}
