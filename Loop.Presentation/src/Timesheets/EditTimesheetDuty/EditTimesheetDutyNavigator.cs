/*
 * Builds a NavigationParameters bundle for each destination reached from the timesheet duty editor
 * and hands it to one of two navigation services. Popups (error, success, confirmation, overtime
 * actions, allowance actions) and the back navigation go through the popup service, while the
 * add/edit overtime and allowance pages go through the regular navigation service. The receiving
 * page reads its values back under the same keys, so a key and its value's type must stay in step
 * with that page. The methods share no state, so they can be called in any order.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty
{
    /// <summary>
    /// The base class receives the popup service, and this class keeps its own reference to it as
    /// well.
    /// </summary>
    public class EditTimesheetDutyNavigator : BaseNavigator, IEditTimesheetDutyNavigator
    {
        /// <summary>
        /// Set by Setup from the view model the base class passes in.
        /// </summary>
        private IEditTimesheetDutyViewModel _viewModel;

        private readonly IPopupNavigationService _popupNavigationService;
        private readonly INavigationService _navigationService;

        public EditTimesheetDutyNavigator(IPopupNavigationService popupNavigationService, INavigationService navigationService) : base(popupNavigationService)
        {
            _popupNavigationService = popupNavigationService;
            _navigationService = navigationService;
        }

        /// <summary>
        /// A direct cast, so passing a view model that does not implement
        /// IEditTimesheetDutyViewModel throws InvalidCastException instead of leaving the field
        /// null.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IEditTimesheetDutyViewModel)vm;
        }

        /// <summary>
        /// Sends the error list under the Messages key, and passes the selected posting week and
        /// posting along with it.
        /// </summary>
        public async Task NavigateToErrorPopupPage(IEnumerable<string> errors, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
        {
            var parameters = new NavigationParameters
            {
                {NavigationParameterKeys.Messages, errors},
                {NavigationParameterKeys.Title, title},
                {NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek},
                {NavigationParameterKeys.SelectedPosting, selectedPosting}
            };

            await _popupNavigationService.NavigateAsync("CommonErrorPopup", parameters);
        }

        /// <summary>
        /// The message goes under the literal "Message" key rather than a NavigationParameterKeys
        /// constant, so the popup must read that exact string. ShouldNavigateBack is always true
        /// here.
        /// </summary>
        public async Task NavigateToSuccessPopupPage(string message, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
        {
            var parameters = new NavigationParameters
            {
                {"Message", message},
                {NavigationParameterKeys.Title, title},
                {NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek},
                {NavigationParameterKeys.SelectedPosting, selectedPosting},
                {NavigationParameterKeys.ShouldNavigateBack, true}
            };

            await _popupNavigationService.NavigateAsync("CommonSuccessPopup", parameters);
        }

        /// <summary>
        /// Uses the popup service's GoBackAsync and passes ShouldRefresh so the page returned to
        /// can decide whether to reload.
        /// </summary>
        public async Task GoBack(bool shouldRefresh)
        {
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.ShouldRefresh, shouldRefresh }
            };

            await _popupNavigationService.GoBackAsync(parameters);
        }

        /// <summary>
        /// Pushes the "AddOvertime" page onto the main navigation stack. The model goes under
        /// EditOvertime, together with the rate and reason lists the page offers.
        /// </summary>
        public async Task NavigateToOvertimePage(OvertimeModel overtimeModel, IList<OvertimeRate> overtimeRates, IList<OvertimeReason> overtimeReasons)
        {
            var parameters = new NavigationParameters
            {
                {NavigationParameterKeys.OvertimeRates, overtimeRates},
                {NavigationParameterKeys.OvertimeReasons, overtimeReasons},
                {NavigationParameterKeys.EditOvertime, overtimeModel}
            };

            await _navigationService.NavigateAsync("AddOvertime", parameters);
        }

        /// <summary>
        /// Same pattern as the overtime page, but the route comes from NavigationRoutes and an
        /// extra flag controls whether reasons are shown.
        /// </summary>
        public async Task NavigateToAllowancePage(AllowanceModel allowance, IList<AllowanceRate> allowanceRates, IList<AllowanceReason> allowanceReasons, bool areReasonsVisible)
        {
            var parameters = new NavigationParameters
            {
                {NavigationParameterKeys.AllowanceRates, allowanceRates},
                {NavigationParameterKeys.AllowanceReasons, allowanceReasons},
                {NavigationParameterKeys.EditAllowance, allowance},
                {NavigationParameterKeys.AreAllowanceReasonsVisible, areReasonsVisible}
            };

            await _navigationService.NavigateAsync(NavigationRoutes.AddAllowance, parameters);
        }

        /// <summary>
        /// Passes the duty, the chosen overtime and the whole overtime collection, along with the
        /// flag that permits editing or removal.
        /// </summary>
        public async Task NavigateToOvertimeActionsPopupPage(AssignedDutyForPerson assignedDuty, OvertimeModel overTimeModel, bool isOverTimeEditableAndRemovable, ObservableCollection<OvertimeModel> Overtimes)
        {
            var parameters = new NavigationParameters
            {
                {NavigationParameterKeys.AssignedDuty, assignedDuty},
                {NavigationParameterKeys.OvertimeModel, overTimeModel},
                {NavigationParameterKeys.IsOvertimeEditableAndRemovable, isOverTimeEditableAndRemovable},
                {NavigationParameterKeys.Overtimes, Overtimes}
            };

            await _popupNavigationService.NavigateAsync("OvertimeActions", parameters);
        }

        public async Task NavigateToAllowanceActionsPopupPage(AssignedDutyForPerson assignedDuty, AllowanceModel allowance, bool isAllowanceEditableAndRemovable, ObservableCollection<AllowanceModel> Allowances)
        {
            var parameters = new NavigationParameters
            {
                {NavigationParameterKeys.AssignedDuty, assignedDuty},
                {NavigationParameterKeys.AllowanceModel, allowance},
                {NavigationParameterKeys.IsAllowanceEditableAndRemovable, isAllowanceEditableAndRemovable},
                {NavigationParameterKeys.Allowances, Allowances}
            };

            await _popupNavigationService.NavigateAsync(NavigationRoutes.AllowanceActions, parameters);
        }

        /// <summary>
        /// Only a title and a message are sent. The message uses the literal "Message" key, like
        /// the success popup.
        /// </summary>
        public async Task NavigateToConfirmationPopupPage(string title, string message)
        {
            var parameters = new NavigationParameters
            {
                {NavigationParameterKeys.Title, title},
                {"Message", message}
            };

            await _popupNavigationService.NavigateAsync("ConfirmationPopup", parameters);
        }
    }
}
