/*
 * Describes a weekday heading: its full name, its initial, whether it is a weekend day and the
 * colour to draw the initial in.
 */
using System.Drawing;

namespace Loop.Core.Roster.Models.Calendar
{
	public class DayOfWeekInitial
	{
		public string FullName { get; set; }

		public string Initial { get; set; }

		public bool IsWeekendDay { get; set; }

		public Color WeekInitialColor { get; set; }
	}
}
