/*
 * The rate and reason lists open through the popup navigation service, under route names given as
 * literal strings. Both ways back use the page navigation service: GoBack only tells the edit
 * screen whether to refresh, and NavigateBack carries the finished entry.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Loop.Presentation.Timesheets.EditTimesheetDuty.Overtime.AddOvertime
{
    /// <summary>
    /// Opens the rate and reason popups of the add overtime page and returns the entry to the edit
    /// duty screen, which reads it under the Overtime key.
    /// </summary>
    public class AddOvertimeNavigator : BaseNavigator, IAddOvertimeNavigator
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private IAddOvertimeViewModel _viewModel;

        public AddOvertimeNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// A view model of any other type makes the cast throw.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (IAddOvertimeViewModel)vm;

        public async Task NavigateToReasonsPopupPage(IList<OvertimeReason> overtimeReasons)
        {
            // The popup receives the reasons list passed in.
            await _popupNavigationService.NavigateAsync("OvertimeReasons", new NavigationParameters { { NavigationParameterKeys.OvertimeReasons, overtimeReasons } });
        }

        public async Task NavigateToRatesPopupPage(IList<OvertimeRate> overtimeRates)
        {
            await _popupNavigationService.NavigateAsync("OvertimeRatesPopup", new NavigationParameters { { NavigationParameterKeys.OvertimeRates, overtimeRates } });
        }

        public async Task GoBack(bool shouldRefresh)
        {
            // Sends no entry, only whether the edit screen should refresh.
            await NavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.ShouldRefresh, shouldRefresh } });
        }

        public async Task NavigateBack(OvertimeModel overtime)
        {
            // The edit screen reads the entry under the Overtime key.
            await NavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.Overtime, overtime } });
        }
    }
}
