/*
 * Declares the navigation the add-overtime screen needs: opening pickers for overtime reasons and
 * rates, and going back either with a refresh flag or with an overtime model.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertime
{
    public interface IAddOvertimeNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateToReasonsPopupPage(IList<OvertimeReason> overtimeReasons);
        Task NavigateToRatesPopupPage(IList<OvertimeRate> overtimeRates);
        Task GoBack(bool shouldRefresh);
        Task NavigateBack(OvertimeModel overtime);
    }
}
