/*
 * Closes the unavailability-reasons popup and hands the chosen reason back to the page beneath it
 * as a navigation parameter, and keeps the popup's view model once it is set up.
 */
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.App.Views.Timesheets.Popups
{
    public class UnavailabilityReasonsPopupNavigator : BasePopupNavigator, IUnavailabilityReasonsPopupNavigator
    {
        private IUnavailabilityReasonsPopupViewModel _viewModel;
        public UnavailabilityReasonsPopupNavigator(IPopupNavigationService popupNavigationService)
            :
            base(popupNavigationService)
        {
        }

        #region -- Methods --
        protected override void Setup(IViewModel vm)
        {
            // The cast throws if any other view model type is passed in.
            _viewModel = (IUnavailabilityReasonsPopupViewModel)vm;
        }
        #region - Navigation -
        public async Task NavigateBack(Core.Roster.Dto.EmployeeAccess.UnavailabilityReason unavailabilityReason)
        {
            // The receiving page must read this exact key to get the reason.
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { "SelectedUnavailabilityReason", unavailabilityReason } });
        }
        #endregion
        #endregion
    }
}
