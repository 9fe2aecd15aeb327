/*
 * Shows one week of calendar day views for swap candidates, with an optional leading column for
 * week number and staff leave percentage. The day views are collected once from the XAML container
 * at construction. Later changes to the bindable properties are pushed into them. A new
 * CalendarWeek with a different start date fades the container out, reloads the days and fades it
 * back in. Any other week change, or setting RefreshDay, reloads the days directly. Filter changes
 * resize and show or hide the info column, and pass the filter to every day view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Loop.App.Views.Roster.Calendar;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Swaps
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CalendarCandidatesWeekView : ContentView
	{

		/// <summary>
		/// Kept in the container's child order. LoadDays gives the i-th day of the week to the i-th
		/// view here, so a week with more days than views would index past the end.
		/// </summary>
		private readonly List<CalendarDayView> _dayViews = new List<CalendarDayView>();

		public static readonly BindableProperty RefreshDayProperty =
			BindableProperty.Create("RefreshDay", typeof(bool),
				typeof(bool), defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty FilterProperty = BindableProperty.Create("Filter",
			typeof(PersonalRosterFilter), typeof(CalendarCandidatesWeekView),
			propertyChanged: OnFilterPropertyChanged, defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty CalendarWeekProperty = BindableProperty.Create("CalendarWeek",
			typeof(CalendarWeek), typeof(CalendarCandidatesWeekView),
			propertyChanged: OnCalendarWeekPropertyChanged, defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty DaySelectedCommandProperty = BindableProperty.Create(nameof(DaySelectedCommand),
			typeof(IAsyncCommand<CalendarDay>), typeof(CalendarCandidatesWeekView), propertyChanged: OnCommandPropertyChanged);

		public static readonly BindableProperty DutySelectedCommandProperty = BindableProperty.Create(nameof(DutySelectedCommand),
			typeof(IAsyncCommand<IRosterItem>), typeof(CalendarCandidatesWeekView), propertyChanged: OnCommandPropertyChanged);

		/// <summary>
		/// Set while a fade-out/load/fade-in sequence is running. Further requests are dropped
		/// until it finishes.
		/// </summary>
		private bool _animating;
		/// <summary>
		/// Time stamp of the most recent animation request, including dropped ones. Animate
		/// compares it against its own stamp to know whether a newer week arrived mid-animation.
		/// </summary>
		private DateTime _lastAnimationTime;

		public CalendarCandidatesWeekView()
		{
			InitializeComponent();

			Initialize();
		}

		public bool RefreshDay
		{
			get => (bool)GetValue(RefreshDayProperty);
			set => SetValue(RefreshDayProperty, value);
		}

		public PersonalRosterFilter Filter
		{
			get => (PersonalRosterFilter)GetValue(FilterProperty);
			set => SetValue(FilterProperty, value);
		}

		public CalendarWeek CalendarWeek
		{
			get => (CalendarWeek)GetValue(CalendarWeekProperty);
			set => SetValue(CalendarWeekProperty, value);
		}

		/// <summary>
		/// Handed to every day of the week: a tap on a day or on one of its duties.
		/// </summary>
		public IAsyncCommand<CalendarDay> DaySelectedCommand
		{
			get => (IAsyncCommand<CalendarDay>)GetValue(DaySelectedCommandProperty);
			set => SetValue(DaySelectedCommandProperty, value);
		}

		public IAsyncCommand<IRosterItem> DutySelectedCommand
		{
			get => (IAsyncCommand<IRosterItem>)GetValue(DutySelectedCommandProperty);
			set => SetValue(DutySelectedCommandProperty, value);
		}

		/// <summary>
		/// Shared by both command properties. Whichever one changes, both commands are copied to
		/// every day view.
		/// </summary>
		private static void OnCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var weekContainer = (CalendarCandidatesWeekView)bindable;
			foreach (var dayView in weekContainer._dayViews)
			{
				dayView.DaySelectedCommand = weekContainer.DaySelectedCommand;
				dayView.DutySelectedCommand = weekContainer.DutySelectedCommand;
			}
		}

		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			switch (propertyName)
			{
				// Setting RefreshDay reloads the current week's days without animating.
				case nameof(RefreshDay):
					LoadDays();
					break;
			}
		}

		private static void OnFilterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is CalendarCandidatesWeekView weekContainer)
			{
				weekContainer.ApplyFilter();
			}
		}

		private static void OnCalendarWeekPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is CalendarCandidatesWeekView weekContainer)
			{
				// Only a move between two weeks with different start dates animates. A first
				// assignment (old value null) or a replacement for the same week reloads
				// immediately.
				if (oldValue is CalendarWeek oldWeek && newValue is CalendarWeek newWeek && oldWeek.StartDate.Date != newWeek.StartDate.Date)
				{
					weekContainer.AnimateDays();
					return;
				}

				weekContainer.LoadDays();
			}
		}

		private void Initialize()
		{
			foreach (var dayView in CalendarCandidatesWeekContainer.Children.OfType<CalendarDayView>())
			{
				_dayViews.Add(dayView);
			}
		}

		/// <summary>
		/// Clears each day view's day, filter and binding context so they stop holding week data.
		/// </summary>
		private void DisposeDayViews()
		{
			if (CalendarCandidatesWeekContainer == null)
			{
				return;
			}

			foreach (var dayView in CalendarCandidatesWeekContainer.Children.OfType<CalendarDayView>())
			{
				dayView.CalendarDay = null;
				dayView.Filter = null;
				dayView.BindingContext = null;
			}
		}

		private void AnimateDays(bool animate = true)
		{
			// animate=false fades to full opacity instead of to zero, so a repeat run reloads
			// without a visible fade-out. The stamp is assigned before Animate checks its guard,
			// so a request that is dropped still records itself.
			Animate(() =>
			{
				return CalendarCandidatesWeekContainer.FadeTo(animate ? 0 : 1, 100);
			}, () =>
			{
				return CalendarCandidatesWeekContainer.FadeTo(1, 200);
			}, LoadDays, _lastAnimationTime = DateTime.UtcNow, () => AnimateDays(false));
		}

		private void LoadDays()
		{
			if (CalendarWeek == null)
			{
				return;
			}

			if (CalendarWeek.Days != null && CalendarWeek.Days.Any())
			{
				ApplyFilter();

				var calendarDays = CalendarWeek.Days?.ToList();

				for (var i = 0; i < calendarDays.Count; i++)
				{
					// Clearing first makes the next assignment a real change even when the same
					// day object is given again. Without it, the bindable property would not raise
					// its change handling.
					_dayViews[i].CalendarDay = null;
					_dayViews[i].CalendarDay = calendarDays[i];
				}

				CandidatesWeekInfo.WeekNumberName = CalendarWeek.WeekNumberName;
				CandidatesWeekInfo.LeavePercentage = CalendarWeek.LeavePercentage;
			}
		}

		private void ApplyFilter()
		{
			if (Filter != null)
			{
				FirstColumn.Width = Filter.ShowWeekNumbers ? GridLength.Star : new GridLength(0);
				CandidatesWeekInfo.IsVisible = Filter.ShowWeekNumbers;
				CandidatesWeekInfo.DisplayLeavePercentage = Filter.ShowStaffLeavePercentage;

				for (var i = 0; i < _dayViews?.Count; i++)
				{
					_dayViews[i].Filter = Filter;
				}
			}
			else
			{
				// With no filter the info column collapses, but day views keep whatever filter
				// they were last given.
				FirstColumn.Width = new GridLength(0);
				CandidatesWeekInfo.IsVisible = false;
			}
		}

		private void Animate(Func<Task> animationIn, Func<Task> animationOut, Action afterFirstAnimation, DateTime animationTime, Action callAgain)
		{
			if (_animating)
			{
				return;
			}

			_animating = true;

			// Both continuations run on the captured UI synchronization context, so LoadDays and
			// the fade-in touch views on the UI thread.
			animationIn().ContinueWith(aIn =>
			{
				afterFirstAnimation();

				animationOut().ContinueWith(aOut =>
				{
					_animating = false;

					// Example: a change at t1 starts the animation, and a change at t2 arrives
					// before it ends. That second call is dropped but sets the stamp to t2. When
					// the t1 run finishes, t1 ≠ t2, so AnimateDays(false) runs once more and loads
					// the latest week.
					if (animationTime != _lastAnimationTime)
					{
						callAgain();
					}
				}, TaskScheduler.FromCurrentSynchronizationContext());
			}, TaskScheduler.FromCurrentSynchronizationContext());
		}
	}
}
