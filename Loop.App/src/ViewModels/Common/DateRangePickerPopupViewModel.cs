/*
 * A date-range picker popup. On a fresh navigation it reads optional bounds and starting values
 * from the caller, and any value left out keeps its default. Confirming closes with both days,
 * time removed, under StartDate and EndDate. The four bound properties are bound by the view; this
 * class only stores and exposes them.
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
    /// Picks a start and an end day within the bounds the caller gives; confirming hands them back
    /// as StartDate and EndDate.
    /// </summary>
    public class DateRangePickerPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// Both days start at today when the caller passes neither.
        /// </summary>
        private DateTime _startDate = DateTime.Today;
        private DateTime _endDate = DateTime.Today;
        /// <summary>
        /// MinValue and MaxValue leave a side unbounded when the caller passes no limit.
        /// </summary>
        private DateTime _minimumStartDate = DateTime.MinValue;
        private DateTime _maximumStartDate = DateTime.MaxValue;
        private DateTime _minimumEndDate = DateTime.MinValue;
        private DateTime _maximumEndDate = DateTime.MaxValue;

        public DateRangePickerPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public DateTime StartDate
        {
            get => _startDate;
            set => SetProperty(ref _startDate, value);
        }

        public DateTime EndDate
        {
            get => _endDate;
            set => SetProperty(ref _endDate, value);
        }

        public DateTime MinimumStartDate
        {
            get => _minimumStartDate;
            set => SetProperty(ref _minimumStartDate, value);
        }

        public DateTime MaximumStartDate
        {
            get => _maximumStartDate;
            set => SetProperty(ref _maximumStartDate, value);
        }

        public DateTime MinimumEndDate
        {
            get => _minimumEndDate;
            set => SetProperty(ref _minimumEndDate, value);
        }

        public DateTime MaximumEndDate
        {
            get => _maximumEndDate;
            set => SetProperty(ref _maximumEndDate, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Returning from another page keeps the dates the user already chose.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // Each key is optional and must hold a DateTime to be read; a missing key keeps the
            // default. The bounds are set before the two days.
            if (parameters.TryGetValue(NavigationParameterKeys.MinimumStartDate, out DateTime minimumStartDate)) MinimumStartDate = minimumStartDate;
            if (parameters.TryGetValue(NavigationParameterKeys.MaximumStartDate, out DateTime maximumStartDate)) MaximumStartDate = maximumStartDate;
            if (parameters.TryGetValue(NavigationParameterKeys.MinimumEndDate, out DateTime minimumEndDate)) MinimumEndDate = minimumEndDate;
            if (parameters.TryGetValue(NavigationParameterKeys.MaximumEndDate, out DateTime maximumEndDate)) MaximumEndDate = maximumEndDate;
            // The start and end days are taken exactly as passed.
            if (parameters.TryGetValue(NavigationParameterKeys.StartDate, out DateTime startDate)) StartDate = startDate;
            if (parameters.TryGetValue(NavigationParameterKeys.EndDate, out DateTime endDate)) EndDate = endDate;
        }

        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            // Both values are cut to midnight, so a start at 09:15 comes back as that day at
            // 00:00.
            return CloseAsync(new NavigationParameters
            {
                { NavigationParameterKeys.StartDate, StartDate.Date },
                { NavigationParameterKeys.EndDate, EndDate.Date }
            });
        }
    }
}
