/*
 * Declares the bindable properties for WeekInitialsView: background colour, week-number section
 * visibility, column spacing and the day-initials list, each with its default.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Models.Calendar;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Calendar
{
	public partial class WeekInitialsView : ContentView
	{
		/// <summary>
		/// The default colour is read from the application's resources when the class is first
		/// used, so the "LightViolet" entry must already be loaded by then.
		/// </summary>
		public static readonly BindableProperty WeekInitialsBackgroundColorProperty = BindableProperty.Create(nameof(WeekInitialsBackgroundColor),
			typeof(Color), typeof(WeekInitialsView), (Color)Application.Current.Resources["LightViolet"]);

		/// <summary>
		/// Each change to this value calls OnWeekIndicatorChanged.
		/// </summary>
		public static readonly BindableProperty WeekNumberIndicatorSectionVisibleProperty = BindableProperty.Create(nameof(WeekNumberIndicatorSectionVisible),
			typeof(bool), typeof(WeekInitialsView), false, BindingMode.TwoWay, propertyChanged: OnWeekIndicatorChanged);

		public static readonly BindableProperty ColumnSpacingProperty = BindableProperty.Create(nameof(ColumnSpacing),
			typeof(int), typeof(WeekInitialsView), 3);

		/// <summary>
		/// This single default list instance is shared by every view that never sets its own.
		/// </summary>
		public static readonly BindableProperty DaysOfWeekInitialsProperty = BindableProperty.Create(nameof(DaysOfWeekInitials),
			typeof(List<DayOfWeekInitial>), typeof(WeekInitialsView), new List<DayOfWeekInitial>(), BindingMode.TwoWay);
	}
}
