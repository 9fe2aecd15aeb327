/*
 * Closes the posting-weeks popup and hands the chosen week back to the page below under the
 * SelectedPostingWeek key, through the base navigator's popup navigation service.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.Popups
{
    public class PostingWeeksPopupNavigator : BasePopupNavigator, IPostingWeeksPopupNavigator
    {
        private IPostingWeeksPopupViewModel _viewModel;

        public PostingWeeksPopupNavigator(IPopupNavigationService popupNavigationService) : base(
            popupNavigationService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IPostingWeeksPopupViewModel)vm;
        }

        /// <summary>
        /// Callers await this, so they resume only after the back navigation task has finished.
        /// </summary>
        public async Task NavigateBack(RosterPeriodDto postingWeek) => await PopupNavigationService.GoBackAsync(
            new NavigationParameters { { NavigationParameterKeys.SelectedPostingWeek, postingWeek } });
    }
}
