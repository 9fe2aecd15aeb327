/*
 * Moves the swaps calendar onward: the swaps week is pushed on the page stack, while the month
 * picker opens as a popup through the separate popup navigation service. Setup keeps the view
 * model cast to this screen's interface, and any other type makes the cast throw.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsCalendar
{
    /// <summary>
    /// From the swaps calendar to the week of a duty to swap, or to the month picker.
    /// </summary>
    public class SwapsCalendarNavigator : BaseNavigator, ISwapsCalendarNavigator
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private ISwapsCalendarViewModel _viewModel;

        public SwapsCalendarNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ISwapsCalendarViewModel)vm;
        }

        /// <summary>
        /// Both arguments are optional and go into the parameters even when null.
        /// </summary>
        public async Task NavigateToSwapsWeekPage(DateTime? selectedDate = null, IRosterItem selectedDuty = null)
        {
            await NavigationService.NavigateAsync("SwapsWeekPage", new NavigationParameters
            {
                { NavigationParameterKeys.SelectedDate, selectedDate },
                { NavigationParameterKeys.SelectedDuty, selectedDuty }
            });
        }

        /// <summary>
        /// Takes the month to show and the day to mark as separate dates; the calendar passes its
        /// loaded month, or the selected day before any month has loaded.
        /// </summary>
        public async Task NavigateToDatePickerPopup(DateTime date, bool personalRosterFilterSettings, DateTime selectedDate)
        {
            await _popupNavigationService.NavigateAsync("DatePickerPopupPage", new NavigationParameters
            {
                { NavigationParameterKeys.Date, date },
                { NavigationParameterKeys.PersonalRosterFilterSettings, personalRosterFilterSettings },
                { NavigationParameterKeys.SelectedDate, selectedDate }
            });
        }
    }
}
