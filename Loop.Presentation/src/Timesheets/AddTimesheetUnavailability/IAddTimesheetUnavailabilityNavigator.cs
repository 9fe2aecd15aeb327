/*
 * Declares navigation from adding a timesheet unavailability: error and success popups carrying
 * the selected posting week and posting, plus a reasons popup.
 */
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.AddTimesheetUnavailability
{
    public interface IAddTimesheetUnavailabilityNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateToErrorPopupPage(IEnumerable<string> resultErrors, string translate, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        Task NavigateToSuccessPopupPage(string message, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        /// <summary>
        /// Opens a popup with the given list of unavailability reasons.
        /// </summary>
        Task NavigateToPopupPage(List<UnavailabilityReason> reasons);
    }
}
