/*
 * Declares navigation from editing a timesheet unavailability: error and success popups carrying
 * the selected posting week and posting, and a confirmation popup with a title and message.
 */
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetUnavailability
{
    public interface IEditTimesheeUnavailabilityNavigator: IBaseNavigator, IDestructible
    {
        /// <summary>
        /// Takes the error list and the translate string as well.
        /// </summary>
        Task NavigateToErrorPopupPage(IEnumerable<string> resultErrors, string translate, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        Task NavigateToSuccessPopupPage(string message, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        Task NavigateToConfirmationPopupPage(string title, string message);
    }
}
