using System;
using System.Drawing;
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.ExternalCalendar
{
    /// <summary>
    /// One day of an event from an external calendar, shown among the roster items of that day.
    /// </summary>
    public class ExternalCalendarEventDutyModel : ObservableObject, IRosterItem
    {
        private bool _isExpanded;

        public string Id { get; set; }
        public bool DetailsLoaded { get; set; }
        public bool IsSelected { get; set; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public RosterItemType RosterItemType { get; set; }
        public DateTime Date { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsMultiDay { get; set; }
        public CalendarDay CalendarDay { get; set; }
        public AppFeatures AppFeatures { get; set; }
        public int OrderPriority { get; set; }

        public string ActivityName { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string ExternalCalendarName { get; set; }
        public Color Color { get; set; }
    }
}
