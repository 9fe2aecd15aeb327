using System;
using System.Drawing;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Roster.Models.ExternalCalendar {
	/// <summary>
	/// Holds one external calendar a user subscribes to. The setters here are plain auto-properties
	/// and raise no change notification themselves; anything the interface receives comes through
	/// ObservableObject.
	/// </summary>
	public class ExternalCalendarModel:ObservableObject {
		/// <summary>
		/// The ID of the calendar
		/// </summary>
		public Guid Id { get; set; }
		/// <summary>
		/// Who created the calendar
		/// </summary>
		public string CreatedBy { get; set; }
		/// <summary>
		/// The link to the calendar
		/// </summary>
		public string Link { get; set; }
		/// <summary>
		/// The name of the calendar
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// What color to display the calendar as
		/// </summary>
		public Color Color { get; set; }
		/// <summary>
		/// The last time the calendar was modified
		/// </summary>
		public DateTime LastModified { get; set; }
		/// <summary>
		/// Wether the calendar is enabled
		/// </summary>
		public bool Enabled { get; set; }
	}
}
