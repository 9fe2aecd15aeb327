/*
 * Declares the exit from the swap candidate duty filter screen, handing the chosen filters and
 * context back.
 */
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Swaps.FilterSwapCandidateDuties
{
    public interface IFilterSwapCandidateDutiesNavigator : IBaseNavigator, IDestructible
    {
        /// <summary>
        /// Passes the filters keyed by setting type, whether candidates should be reloaded, and the
        /// selected unit and date.
        /// </summary>
        Task NavigateBack(IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue> selectedFilters, bool refreshCandidates, PersonPostingsModel selectedUnit, DateTime selectedDate);
    }
}
