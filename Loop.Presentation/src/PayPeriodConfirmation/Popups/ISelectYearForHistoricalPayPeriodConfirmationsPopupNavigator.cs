/*
 * Year picker popup navigator that goes back carrying the chosen historical year.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Common;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    public interface ISelectYearForHistoricalPayPeriodConfirmationsPopupNavigator : IBasePopupNavigator
    {
        Task NavigateBack(RosterYearModel historicalYear);
    }
}
