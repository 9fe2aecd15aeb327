/*
 * Success popup navigator whose single route returns to the timesheets page with the chosen
 * posting week and posting.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    public interface ISuccessPopupNavigator : IBasePopupNavigator
    {
        Task GoBackToTimesheetsPage(RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
    }
}
