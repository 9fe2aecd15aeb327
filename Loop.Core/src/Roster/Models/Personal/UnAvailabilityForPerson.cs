/*
 * Describes one unavailability as a roster item that can be expanded, with its dates, texts,
 * removal flag, features and sort priority. IsExpanded and DetailsLoaded go through SetProperty;
 * the other settable properties are plain auto-properties.
 */
using System;
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Personal
{
    public class UnAvailabilityForPerson : ObservableObject, IRosterItem, IExpandableRosterItem
    {
        private bool _detailsLoaded;
        private bool _isExpanded;

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public bool DetailsLoaded
        {
            get => _detailsLoaded;
            set => SetProperty(ref _detailsLoaded, value);
        }


        public bool IsSelected { get; set; }

        /// <summary>
        /// Determines if the unavailability is a multi-day unavailability
        /// </summary>
        public bool IsMultiDay { get; set; }

        public CalendarDay CalendarDay { get; set; }

        /// <summary>
        /// Getter-only with an initializer, so every instance reports
        /// RosterItemType.UnAvailability.
        /// </summary>
        public RosterItemType RosterItemType { get; } = RosterItemType.UnAvailability;

        public string Id { get; set; }

        public DateTime Date { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Type { get; set; }

        public string Title { get; set; }

        public string Comments { get; set; }

        public bool CanBeRemoved { get; set; }

        public AppFeatures AppFeatures { get; set; }

        /// <summary>
        /// PersonalRosterItems sorts by this first and by Date second; left unset it is 0.
        /// </summary>
        public int OrderPriority { get; set; }
        public string Notes { get; set; }
        public DateTime StartTime { get; set; }
    }
}
