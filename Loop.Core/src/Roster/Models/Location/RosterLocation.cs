/*
 * Names a location and lists its activities. These properties do not notify on change.
 */
using System.Collections.Generic;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.Location
{
	public class RosterLocation : ObservableObject
	{
		public string LocationName { get; set; }

		public IList<Activity> Activities { get; set; }
	}
}
