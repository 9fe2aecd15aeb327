/*
 * Renders a calendar day's number as one centred label. Both bindable properties send their change
 * callback to Update, which recomputes every label attribute from the current values of both, so
 * CalendarDay and IsSelected can be set in either order.
 */
using Loop.Core.Roster.Models.Calendar;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Calendar
{
    /// <summary>
    /// The date at the head of a roster calendar day: its number, bold when the day is selected
    /// and faded outside the month shown.
    /// </summary>
    public class CalendarDayDateView : ContentView
    {
        public static readonly BindableProperty CalendarDayProperty = BindableProperty.Create(nameof(CalendarDay), typeof(CalendarDay), typeof(CalendarDayDateView),
            propertyChanged: (bindable, _, __) => ((CalendarDayDateView)bindable).Update());

        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(CalendarDayDateView),
            propertyChanged: (bindable, _, __) => ((CalendarDayDateView)bindable).Update());

        private readonly Label _label = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };

        public CalendarDayDateView()
        {
            Content = _label;
        }

        public CalendarDay CalendarDay
        {
            get => (CalendarDay)GetValue(CalendarDayProperty);
            set => SetValue(CalendarDayProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// Only an explicit false in IsWithinMonth fades the label to half opacity; a null
        /// CalendarDay leaves the opacity at 1 and the text empty. Until either property changes,
        /// Update has not run and the label keeps its defaults.
        /// </summary>
        private void Update()
        {
            _label.Text = CalendarDay?.Day;
            _label.FontAttributes = IsSelected ? FontAttributes.Bold : FontAttributes.None;
            _label.Opacity = CalendarDay?.IsWithinMonth == false ? 0.5 : 1;
        }
    }
}
