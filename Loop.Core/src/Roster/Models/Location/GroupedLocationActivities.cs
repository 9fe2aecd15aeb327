/*
 * Pairs one Activity with its site and location labels and flags showing each label. These are
 * plain, non-notifying properties.
 */
namespace Loop.Core.Roster.Models.Location
{
	public class GroupedLocationActivities
	{
		public bool IsSiteNameVisible { get; set; }

		public string SiteId { get; set; }

		public string SiteName { get; set; }

		public bool IsLocationNameVisible { get; set; }

		public string LocationName { get; set; }

		public Activity Activity { get; set; }
	}
}
