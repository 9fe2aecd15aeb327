/*
 * Sends the error popup to the screen that matches the failed operation. The timesheets route
 * carries the selected week and posting and asks for the navigation stack to be cleared. The bank
 * duties route takes no parameters, and the swaps route goes back with a flag saying swap duty
 * assignments are loaded.
 */
using System.Threading.Tasks;

using Loop.Core.Abstractions;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    /// <summary>
    /// Error popup navigator.
    /// </summary>
    public class ErrorPopupNavigator : BasePopupNavigator, IErrorPopupNavigator
    {
        #region Fields

        IErrorPopupViewModel _viewModel;
        /// <summary>
        /// A separate reference to the same service given to the base class; the methods below make
        /// their calls through it.
        /// </summary>
        readonly IPopupNavigationService _popupNavigationService;

        #endregion


        #region Constructor

        public ErrorPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        #endregion

        #region --- IViewModelNavigator interface ---

        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IErrorPopupViewModel)vm;
        }

        #endregion

        #region --- IErrorPopupNavigator interface ---

        public async Task GoBackToTimesheetsPage(RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
        {
            // ClearNavigationStack is sent as true so that TimesheetsPage opens fresh with the
            // given week and posting rather than returning to an older entry.
            var navParam = new NavigationParameters
            {
                { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting, selectedPosting },
                { NavigationParameterKeys.ClearNavigationStack, true }
            };
            await _popupNavigationService.NavigateAsync("TimesheetsPage", navParam);
        }

        public async Task GoBackToAvailableBankDutiesPage()
        {
            await _popupNavigationService.NavigateAsync(NavigationRoutes.AvailableBankDuties);
        }

        public async Task GoBackToSwapsWeekPage()
        {
            // Goes back instead of opening a named page, and sets LoadedSwapDutyAssignments to
            // true for the page it returns to.
            var navParam = new NavigationParameters
            {
                { NavigationParameterKeys.LoadedSwapDutyAssignments, true },
            };
            await _popupNavigationService.GoBackAsync(navParam);
        }
        #endregion
    }
}
