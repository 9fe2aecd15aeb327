/*
 * Declares navigation from the available shift types list to either a duty details page or an
 * unavailability details page.
 */
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.AvailableShiftTypes
{
    public interface IAvailableShiftTypesNavigator : IBaseNavigator, IDestructible
    {
        /// <summary>
        /// Both routes pass the chosen item with the selected date, posting week and posting.
        /// </summary>
        Task NavigateToDutyDetailsPage(AvailableShift availableShift, DateTime selectedDate, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
        Task NavigateToUnavailabilityDetailsPage(NonEffectiveReasonGroup nonEffectiveReasonGroup, DateTime selectedDate, RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting);
    }
}
