/*
 * Handles navigation for the colour popup: Setup keeps the view model cast to
 * IExternalCalendarColorPopupViewModel, and NavigateAddExternalCalendar reopens
 * AddExternalCalendarPopup with caller-built parameters.
 */
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Calendars.Popups
{
    public class ExternalCalendarColorPopupNavigator : BasePopupNavigator, IExternalCalendarColorPopupNavigator
    {
        private IExternalCalendarColorPopupViewModel _viewModel;

        public ExternalCalendarColorPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IExternalCalendarColorPopupViewModel)vm;
        }

        public async Task NavigateAddExternalCalendar(INavigationParameters parameters)
        {
            // The parameters pass through unchanged; the add popup reads "Calendars", "Calendar",
            // "Name", "Link" and "ColorSelection" from them.
            await PopupNavigationService.NavigateAsync("AddExternalCalendarPopup", parameters);
        }
    }
}
