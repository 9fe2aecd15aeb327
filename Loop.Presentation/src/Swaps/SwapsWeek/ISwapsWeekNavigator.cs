/*
 * Declares navigation out of the swaps week page: sent request details, the candidate duty filter,
 * and popups for errors, violations and queue timeouts.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.SwapsWeek
{
    public interface ISwapsWeekNavigator : IBaseNavigator, IDestructible
    {
        Task NavigateToSentSwapRequestDetailsPage(Customer selectedCustomer, int swapCandidateId, bool hasWarnings);
        /// <summary>
        /// shouldNavigateBack defaults to false when omitted.
        /// </summary>
        Task NavigateErrorPopupPage(IEnumerable<string> errorMessages, bool shouldNavigateBack = false);
        Task NavigateToSwapsViolationPopupPage();
        /// <summary>
        /// Carries the customer, a nullable start and end date, the assignment and previous units,
        /// and the current filters keyed by setting type.
        /// </summary>
        Task NavigateToFilterSwapCandidateDutiesPage(Customer selectedCustomer, DateTime? startDate, DateTime? endDate, PersonPostingsModel assignmentUnit, PersonPostingsModel previousUnit, Dictionary<SwapCandidateDutiesFilterSettingType, Core.Roster.Dto.EmployeeAccess.Swaps.KeyValue> selectedFilters);
        Task NavigateToErrorMessagePopupPage();
        Task NavigateToQueueTimeoutPopupPage();
    }
}
