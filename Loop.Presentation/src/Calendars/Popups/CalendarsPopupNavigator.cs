/*
 * Handles navigation for the calendar list popup: Setup keeps the view model cast to
 * ICalendarsPopupViewModel, and the methods open AddExternalCalendarPopup through the popup
 * navigation service. The add call passes only the calendar list under "Calendars", which the
 * target reads as add mode; the edit call passes only the chosen item under "Calendar", so in edit
 * mode the target's list is empty. NavigateShareCalendar does nothing.
 */
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Threading.Tasks;

namespace Loop.Presentation.Calendars.Popups
{
    public class CalendarsPopupNavigator : BasePopupNavigator, ICalendarsPopupNavigator
    {
        private ICalendarsPopupViewModel _viewModel;

        public CalendarsPopupNavigator(
            IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        protected override void Setup(IViewModel vm)
        {
            // The direct cast throws InvalidCastException if the view model does not implement
            // ICalendarsPopupViewModel.
            _viewModel = (ICalendarsPopupViewModel)vm;
        }

        public async Task NavigateBack()
        {
            await PopupNavigationService.GoBackAsync();
        }

        public async Task NavigateAddExternalCalendar(ObservableRangeCollection<ExternalCalendarModel> calendars)
        {
            // The list is passed on so the add popup can check new links against the calendars
            // already loaded.
            await PopupNavigationService.NavigateAsync(
                                            "AddExternalCalendarPopup",
                                            new NavigationParameters
                                            {
                                                { "Calendars", calendars }
                                            }
                                        );
        }

        public async Task NavigateShareCalendar()
        {
        }

        public async Task NavigateEditExternalCalendar(ExternalCalendarModel item)
        {
            // No "Calendars" entry is passed, so the edit popup starts with an empty calendar
            // list.
            await PopupNavigationService.NavigateAsync(
                                            "AddExternalCalendarPopup",
                                             new NavigationParameters
                                            {
                                                { "Calendar", item }
                                            }
                                        );
        }
    }
}
