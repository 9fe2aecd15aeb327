/*
 * A selectable week whose number is fixed at construction, with settable start and end dates.
 */
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.RequestDuty
{
    public class RequestDutyWeekPeriod : ObservableObject, IEquatable<RequestDutyWeekPeriod>
    {
        public RequestDutyWeekPeriod(int week)
        {
            WeekOfYear = week;
        }

        public int WeekOfYear { get; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public bool Equals(RequestDutyWeekPeriod other)
        {
            // Compares this start's date part with the other's full start, so a time of day on the
            // other value makes them unequal. A null other gives false.
            return StartDate.Date == other?.StartDate;
        }

        private bool _isSelected;
    }
}
