/*
 * Routes the add-external-calendar popup to its follow-up screens by sending named values to the
 * popup navigation service. Each method builds a NavigationParameters set under string keys and
 * awaits one navigation call; the receiving screen must read the values under the same keys.
 * Methods include going back with a roster refresh flag, opening the colour picker, showing an
 * error and asking to remove a calendar.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.ExternalCalendar;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Calendars.Popups
{
    /// <summary>
    /// Add external calendar popup navigator.
    /// </summary>
    public class AddExternalCalendarPopupNavigator : BasePopupNavigator, IAddExternalCalendarPopupNavigator
    {
        #region Fields

        /// <summary>
        /// The view model handed over in Setup, cast to the add-external-calendar interface.
        /// </summary>
        IAddExternalCalendarPopupViewModel _viewModel;

        #endregion


        #region Constructor

        public AddExternalCalendarPopupNavigator(IPopupNavigationService popupNavigationService) : base(popupNavigationService)
        {
        }

        #endregion

        #region --- IViewModelNavigator interface ---

        /// <summary>
        /// The direct cast throws InvalidCastException if the view model is not an
        /// IAddExternalCalendarPopupViewModel, so this navigator only works with that view model.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (IAddExternalCalendarPopupViewModel)vm;
        }

        #endregion


        #region --- IAddExternalCalendarPopupNavigator interface ---

        /// <summary>
        /// The previous screen receives RefreshRoster under that exact key and can decide from it
        /// whether to reload the roster.
        /// </summary>
        public async Task NavigateBack(bool refreshRoster)
        {
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { "RefreshRoster", refreshRoster } });
        }


        /// <summary>
        /// Passes all five values, including the whole calendar list, so the colour popup works on
        /// the same calendar data without fetching it again.
        /// </summary>
        public async Task NavigateExternalCalendarColor(ExternalCalendarModel calendar, string calendarName, string calendarLink, ColorSelection colorSelection, ObservableRangeCollection<ExternalCalendarModel> calendars)
        {
            await PopupNavigationService.NavigateAsync("ExternalCalendarColorPopup", new NavigationParameters {
                { "Calendar", calendar },
                { "Name", calendarName },
                { "Link", calendarLink },
                { "ColorSelection", colorSelection },
                { "Calendars", calendars }
            });
        }

        public async Task NavigateErrorMessage(string title, string message)
        {
            await PopupNavigationService.NavigateAsync("ErrorMessagePopup", new NavigationParameters {
                { NavigationParameterKeys.Title, title },
                { "Message", message }
            });
        }

        /// <summary>
        /// Unlike the error popup, the title and message here are fixed English strings rather than
        /// values supplied by the caller.
        /// </summary>
        public async Task NavigateToRemovePopup(ExternalCalendarModel calendar)
        {
            await PopupNavigationService.NavigateAsync("RemoveExternalCalendarPopup", new NavigationParameters {
                { "Calendar", calendar },
                { NavigationParameterKeys.Title, "Remove Calendar" },
                { "Message", "If you remove this calendar you will no longer see any entries related to it." }
            });
        }
        #endregion
    }
}
