/*
 * Declares navigation from the main timesheets page: popups for picking postings or posting weeks,
 * acting on a duty or listing errors, plus available shifts, chat, profile and edit pages.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets
{
    public interface ITimesheetsNavigator : IBaseNavigator, IDestructible
    {
        /// <summary>
        /// The four NavigateToPopupPage overloads are told apart only by their parameter types.
        /// </summary>
        Task NavigateToPopupPage(List<PostingModel> personPostingPerUnits);
        Task NavigateToPopupPage(List<RosterPeriodDto> postingWeeks);
        Task NavigateToPopupPage(DutyModel groupedDutyModel, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting, Customer selectedCustomer, bool isDutyEditableAndRemovable);
        Task NavigateToPopupPage(IEnumerable<string> errors);
        Task NavigateToAvailaleShiftsPage(System.DateTime dateTime, int selectedPostingPostingId, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        /// <summary>
        /// Chat and profile routes take an external identifier string.
        /// </summary>
        Task NavigateToChatPage(string externalIdentifier);
        Task NavigateToProfilePage(string externalIdentifier);
        Task NavigateToEditPage(DutyModel groupedDutyModel, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
    }
}
