/*
 * A single-day picker popup. It starts from a day the caller passes, falling back to today, and
 * confirming closes with the chosen day, time removed, under SelectedDate.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Common
{
    /// <summary>
    /// Picks one day, starting from the caller's selected day (or the day it shows); confirming
    /// hands it back as SelectedDate.
    /// </summary>
    public class DatePickerPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// Today stands as the starting day when the caller passes neither date key.
        /// </summary>
        private DateTime _selectedDate = DateTime.Today;

        public DatePickerPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public DateTime SelectedDate
        {
            get => _selectedDate;
            set => SetProperty(ref _selectedDate, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // SelectedDate takes precedence; the Presentation Date key is read only when
            // SelectedDate is absent or not a DateTime.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedDate, out DateTime selectedDate))
            {
                SelectedDate = selectedDate;
            }
            else if (parameters.TryGetValue(Loop.Presentation.NavigationParameterKeys.Date, out DateTime date))
            {
                SelectedDate = date;
            }
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // Date drops the time of day, so a value picked at 14:30 comes back at midnight of the
            // same day.
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedDate, SelectedDate.Date } });
        }
    }
}
