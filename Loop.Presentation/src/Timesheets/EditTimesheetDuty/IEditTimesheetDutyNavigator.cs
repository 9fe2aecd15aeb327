/*
 * Declares navigation from the timesheet duty editor: error and success popups with the selected
 * posting week and posting, overtime and allowance pages with their action popups, a confirmation
 * popup, and a return with a refresh flag.
 */
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty
{
    public interface IEditTimesheetDutyNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateToErrorPopupPage(IEnumerable<string> resultErrors, string translate, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        Task NavigateToSuccessPopupPage(string message, string title, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        Task GoBack(bool shouldRefresh);
        /// <summary>
        /// Passes the overtime with the rate and reason lists to choose from.
        /// </summary>
        Task NavigateToOvertimePage(OvertimeModel overtime, IList<Core.Roster.Dto.OvertimeRate> overtimeRates, IList<Core.Roster.Dto.OvertimeReason> overtimeReasons);
        /// <summary>
        /// areReasonsVisible defaults to true when omitted.
        /// </summary>
        Task NavigateToAllowancePage(AllowanceModel allowance, IList<Core.Roster.Dto.AllowanceRate> allowanceRates, IList<Core.Roster.Dto.AllowanceReason> allowanceReasons, bool areReasonsVisible = true);
        /// <summary>
        /// Action popups also get the duty, the item, whether it may be edited or removed, and the
        /// full collection it sits in.
        /// </summary>
        Task NavigateToOvertimeActionsPopupPage(AssignedDutyForPerson dutyForPerson, OvertimeModel overTimeModel, bool isOverTimeEditableAndRemovable, ObservableCollection<OvertimeModel> Overtimes);
        Task NavigateToAllowanceActionsPopupPage(AssignedDutyForPerson dutyForPerson, AllowanceModel allowance, bool isAllowanceEditableAndRemovable, ObservableCollection<AllowanceModel> Allowances);
        Task NavigateToConfirmationPopupPage(string title, string message);
    }
}
