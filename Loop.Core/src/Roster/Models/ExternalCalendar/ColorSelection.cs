using System.Drawing;

namespace Loop.Core.Roster.Models.ExternalCalendar
{
	/// <summary>
	/// One colour offered for an external calendar, with its name and whether it is the chosen one.
	/// </summary>
	public class ColorSelection
	{
		public Color Color { get; set; }
		public string Name { get; set; }
		public bool IsSelected { get; set; }
	}
}
