/*
 * Declares the timesheet duty action popup's routes: back with the grouped duty, or on to the edit
 * page with the duty, posting week and posting.
 */
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.Popups
{
    public interface ITimesheetsActionPopupNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateBack(DutyModel groupedDutyModel);
        Task NavigateToEditPage(DutyModel groupedDutyModel, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
    }
}
