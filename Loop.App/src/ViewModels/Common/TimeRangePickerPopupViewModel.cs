/*
 * A time-of-day range picker popup. It starts from the optional start and end times passed on a
 * fresh navigation, and confirming closes with both values, unchanged, under StartTime and
 * EndTime.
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
    /// Picks a start and an end time of day; confirming hands them back as StartTime and EndTime.
    /// </summary>
    public class TimeRangePickerPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// Both fields default to TimeSpan zero, midnight, when the caller passes nothing.
        /// </summary>
        private TimeSpan _startTime;
        private TimeSpan _endTime;

        public TimeRangePickerPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public TimeSpan StartTime
        {
            get => _startTime;
            set => SetProperty(ref _startTime, value);
        }

        public TimeSpan EndTime
        {
            get => _endTime;
            set => SetProperty(ref _endTime, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Returning from another page keeps the times already picked.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // Each key is optional and is read only if it holds a TimeSpan.
            if (parameters.TryGetValue(NavigationParameterKeys.StartTime, out TimeSpan startTime)) StartTime = startTime;
            if (parameters.TryGetValue(NavigationParameterKeys.EndTime, out TimeSpan endTime)) EndTime = endTime;
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // Both values are returned as picked; a start of 22:00 with an end of 06:00 comes back
            // exactly so.
            return CloseAsync(new NavigationParameters
            {
                { NavigationParameterKeys.StartTime, StartTime },
                { NavigationParameterKeys.EndTime, EndTime }
            });
        }
    }
}
