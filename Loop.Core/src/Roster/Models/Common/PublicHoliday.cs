/*
 * A public holiday as a roster item, with its name, description and date range. Only IsExpanded
 * and DetailsLoaded go through SetProperty; the other properties are plain and only stored.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Models.Calendar;
using Loop.Framework.Core.Mvvm;
using System;

namespace Loop.Core.Roster.Models.Common
{
	public class PublicHoliday : ObservableObject, IRosterItem, IExpandableRosterItem
    {
	    private bool _isExpanded;
	    private bool _detailsLoaded;
	    
		public string Id { get; set; }

        public string HolidayName { get; set; }

		public string Description { get; set; }

		public DateTime Date { get; set; }

		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		public CalendarDay CalendarDay { get; set; }

		public AppFeatures AppFeatures { get; set; }
		
		public int OrderPriority { get; set; }

		public bool IsMultiDay { get; set; }

		public bool IsObsolete { get; set; }

		public bool IsSelected { get; set; }

		public bool IsExpanded { get => _isExpanded; set => SetProperty(ref _isExpanded, value); }
	    
	    public bool DetailsLoaded { get => _detailsLoaded; set => SetProperty(ref _detailsLoaded, value); }

	    /// <summary>
	    /// Fixed, unlike the settable fields, so a holiday always reports the public holiday roster
	    /// item type.
	    /// </summary>
	    public RosterItemType RosterItemType => RosterItemType.PublicHoliday;
	}
}
