/*
 * Declares the result popups shown after adding a timesheet duty, each given the selected posting
 * week and posting.
 */
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.AddTimesheetDuty
{
    public interface IAddTimesheetDutyNavigator : IBaseNavigator, IDestructible
    {
        /// <summary>
        /// Takes the error list and the translate string alongside that context.
        /// </summary>
        Task NavigateToErrorPopupPage(IEnumerable<string> resultErrors, string translate, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        Task NavigateToSuccessPopupPage(string message, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
    }
}
