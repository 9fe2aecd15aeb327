/*
 * Declares how the allowance rates popup closes, returning the selected allowance rate to the
 * previous page.
 */
using Loop.Core.Roster.Dto;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup
{
    public interface IAllowanceRatesPopupNavigator : IBasePopupNavigator, IBaseNavigator, IDestructible
    {
        Task NavigateBack(AllowanceRate rate);
    }
}
