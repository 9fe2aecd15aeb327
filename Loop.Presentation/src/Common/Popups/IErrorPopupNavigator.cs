/*
 * Routes out of the error popup: to the timesheets page with the chosen posting week and posting,
 * to available bank duties, or to the swaps week page.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    public interface IErrorPopupNavigator : IBasePopupNavigator
    {
        Task GoBackToTimesheetsPage(RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        Task GoBackToAvailableBankDutiesPage();
        Task GoBackToSwapsWeekPage();
    }
}
