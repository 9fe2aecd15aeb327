/*
 * Month picker popup navigator that goes back carrying the chosen historical month.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Common;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    public interface ISelectMonthForHistoricalPayPeriodConfirmationsPopupNavigator : IBasePopupNavigator
    {
        Task NavigateBack(RosterMonthModel historicalMonth);
    }
}
