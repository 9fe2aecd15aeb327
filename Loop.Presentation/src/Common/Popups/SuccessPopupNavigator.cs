/*
 * Takes the success popup back to the timesheets page, passing the selected week and posting and
 * asking for the navigation stack to be cleared.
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
    /// Success popup navigator.
    /// </summary>
    public class SuccessPopupNavigator : BasePopupNavigator, ISuccessPopupNavigator
    {
        #region Fields

        ISuccessPopupViewModel _viewModel;
        readonly IPopupNavigationService _popupNavigationService;

        #endregion


        #region Constructor

        public SuccessPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
            // Keeps its own reference to the same service given to the base class, used for the
            // timesheets navigation.
            _popupNavigationService = popupNavigationService;
        }

        #endregion

        #region --- IViewModelNavigator interface ---

        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ISuccessPopupViewModel)vm;
        }

        #endregion

        #region --- ISuccessPopupNavigator interface ---

        /// <summary>
        /// Either value may be null if the caller passed none, and it is still sent under its key.
        /// </summary>
        public async Task GoBackToTimesheetsPage(RosterPeriodDto selectedPostingWeek, PostingModel selectedPosting)
        {
            var navParam = new NavigationParameters
            {
                { NavigationParameterKeys.SelectedPostingWeek, selectedPostingWeek },
                { NavigationParameterKeys.SelectedPosting, selectedPosting },
                { NavigationParameterKeys.ClearNavigationStack, true }
            };
            await _popupNavigationService.NavigateAsync("TimesheetsPage", navParam);
        }
        #endregion
    }
}
