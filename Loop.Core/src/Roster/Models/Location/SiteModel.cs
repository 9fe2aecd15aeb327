/*
 * Groups a site's locations under its id and title for ValidDate. These properties do not notify
 * on change.
 */
using Loop.Framework.Core.Mvvm;
using System;
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.Location
{
	public class SiteModel : ObservableObject
	{
		public string SiteId { get; set; }

		public string SiteTitle { get; set; }

		public DateTime ValidDate { get; set; }

		public IEnumerable<RosterLocation> Locations { get; set; }
	}
}
