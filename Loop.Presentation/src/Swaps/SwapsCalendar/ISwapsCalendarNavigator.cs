/*
 * Declares swaps calendar navigation to a week view or a date picker popup.
 */
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.SwapsCalendar
{
    public interface ISwapsCalendarNavigator : IBaseNavigator, IDestructible
    {
        /// <summary>
        /// Both arguments default to null, so callers may omit the date, the duty or both.
        /// </summary>
        Task NavigateToSwapsWeekPage(DateTime? selectedDate = null, IRosterItem selectedDuty = null);
        Task NavigateToDatePickerPopup(DateTime date, bool personalRosterFilterSettings, DateTime selectedDate);
    }
}
