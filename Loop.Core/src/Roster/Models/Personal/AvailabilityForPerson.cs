/*
 * Models an availability entry in a person's roster that can be expanded and whose details can be
 * loaded later. DetailsLoaded and IsExpanded use backing fields and go through the base class's
 * SetProperty. The remaining values are plain auto-properties filled directly by whoever builds
 * the item.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Personal
{

    public class AvailabilityForPerson : ObservableObject, IRosterItem, IExpandableRosterItem
    {

        bool _detailsLoaded;
        /// <summary>
        /// Starts false and goes through SetProperty when it changes.
        /// </summary>
        public bool DetailsLoaded
        {
            get { return _detailsLoaded; }
            set { SetProperty(ref _detailsLoaded, value); }
        }

        /// <summary>
        /// Fixed to Availability by its initializer and has no setter, so every instance reports
        /// the same type.
        /// </summary>
        public RosterItemType RosterItemType { get; } = RosterItemType.Availability;
        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { SetProperty(ref _isExpanded, value); }
        }

        /// <summary>
        /// A plain auto-property, unlike IsExpanded, so setting it does not go through SetProperty.
        /// </summary>
        public bool IsSelected { get; set; }
        public bool IsMultiDay { get; set; }
        public CalendarDay CalendarDay { get; set; }
        public DateTime Date { get; set; }
        public string Id { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string Name { get; set; }
        public string Comments { get; set; }
        public bool CanBeRemoved { get; set; }
        public AppFeatures AppFeatures { get; set; }
        public int OrderPriority { get; set; }
        public string Notes { get; set; }
        public DateTime StartTime { get; set; }

    }
}
