/*
 * Navigator for the screen that filters swap candidate duties. Setup keeps the screen's view
 * model, and NavigateBack goes back to the previous page with four values: the chosen filters,
 * whether to refresh candidates, the unit, and the date. Those values reach that page under the
 * NavigationParameterKeys shown.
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
    public class FilterSwapCandidateDutiesNavigator : BaseNavigator, IFilterSwapCandidateDutiesNavigator
    {
        #region _fields

        private readonly INavigationService _navigationService;
        private IFilterSwapCandidateDutiesViewModel _viewModel;

        #endregion

        #region c'tor

        public FilterSwapCandidateDutiesNavigator(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
        }

        #endregion

        #region BaseNavigator

        protected override void Setup(IViewModel vm)
        {
            // The cast throws InvalidCastException if the base navigator passes a view model that
            // does not implement IFilterSwapCandidateDutiesViewModel.
            _viewModel = (IFilterSwapCandidateDutiesViewModel)vm;
        }

        public async Task NavigateBack(IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue> selectedFilters, bool refreshCandidates, PersonPostingsModel selectedUnit, DateTime selectedDate)
        {
            // The keys must match the ones the previous page reads; the values are passed as
            // given, without copying or checking.
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.SelectedFilters, selectedFilters },
                { NavigationParameterKeys.ShouldRefresh, refreshCandidates },
                { NavigationParameterKeys.AssignmentUnit, selectedUnit },
                { NavigationParameterKeys.FilterDate, selectedDate }
            };

            await _navigationService.GoBackAsync(parameters);
        }
        #endregion
    }
}
