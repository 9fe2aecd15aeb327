/*
 * Navigator for the remove-external-calendar popup, with two exits. NavigateBack closes the popup
 * and passes a roster refresh flag. NavigateEditExternalCalendar opens the add-external-calendar
 * popup with the caller's parameters. Setup keeps the view model cast to
 * IRemoveExternalCalendarPopupViewModel.
 */
using System.Threading.Tasks;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    public class RemoveExternalCalendarPopupNavigator : BasePopupNavigator, IRemoveExternalCalendarPopupNavigator
    {
        #region Fields

        private IRemoveExternalCalendarPopupViewModel _popupViewModel;

        #endregion

        #region contructor

        public RemoveExternalCalendarPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        #endregion

        #region Override

        protected override void Setup(IViewModel vm)
        {
            _popupViewModel = (IRemoveExternalCalendarPopupViewModel)vm;
        }

        #endregion

        /// <summary>
        /// Goes back with the flag under the "RefreshRoster" key, for the page being returned to.
        /// </summary>
        public async Task NavigateBack(bool refreshRoster)
        {
            await PopupNavigationService.GoBackAsync( new NavigationParameters
            {
                {"RefreshRoster", refreshRoster}
            });
        }

        public async Task NavigateEditExternalCalendar(INavigationParameters parameters)
        {
            // The string is the route name handed to NavigateAsync, and the parameters are passed
            // through unchanged.
            await PopupNavigationService.NavigateAsync("AddExternalCalendarPopup", parameters);
        }
    }
}
