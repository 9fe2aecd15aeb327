/*
 * Declares navigation for adding an allowance: reason and rate picker popups, an hours error
 * popup, and two ways back.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowance
{
    public interface IAddAllowanceNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateToReasonsPopupPage(IList<AllowanceReason> allowanceReasons);
        Task NavigateToRatesPopupPage(IList<AllowanceRate> allowanceRates);
        Task NavigateToHoursErrorPopupPage(string title, string message);
        /// <summary>
        /// GoBack returns with only a refresh flag, while NavigateBack returns an allowance model.
        /// </summary>
        Task GoBack(bool shouldRefresh);
        Task NavigateBack(AllowanceModel allowance);
    }
}
