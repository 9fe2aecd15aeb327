/*
 * Reworks the Android date picker for CustomDatePicker: it strips the background, margins and
 * padding, sets its own text, and adds a Click handler that opens a DatePickerDialog bounded by
 * the element's MinDate and MaxDate. The dialog writes the chosen date back through
 * SelectedDateProperty. A PropertyChanged handler then refreshes the text through
 * UpdateControlText, so the dialog and the displayed text are linked only through that bindable
 * property. The week start comes from StartDayOfWeek, mapped by GetJavaDayOfWeek.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Loop.App.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Loop.Droid.Renderers
{
    public class CustomDatePickerRenderer : DatePickerRenderer
    {
        public CustomDatePickerRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            // Control is created by the base call, and nothing is customised when it is null.
            if (Control != null)
            {
                // Customisation applies only to CustomDatePicker; plain DatePickers keep the
                // default look and behaviour.
                var element = Element as CustomDatePicker;
                if (element != null)
                {
                    Control.Background = null;

                    // The new params copy width and height from the native view's current params,
                    // so only the margins change; the same object is set on both the renderer and
                    // Control.
                    var layoutParams = new MarginLayoutParams(Control.LayoutParameters);
                    layoutParams.SetMargins(0, 0, 0, 0);
                    LayoutParameters = layoutParams;

                    Control.LayoutParameters = layoutParams;
                    Control.SetPadding(0, 0, 0, 0);

                    SetPadding(0, 0, 0, 0);

                    // Draws the initial text, since the PropertyChanged handler below reacts only
                    // to later changes.
                    UpdateControlText(element);

                    Control.Click += (sender, args) =>
                    {
                        // With no selected date the dialog opens on today.
                        var initialDate = element.SelectedDate ?? DateTime.Now;
                        // Android months run from 0 to 11, so the month is lowered by one; March
                        // (3) is passed as 2.
                        var dialog = new DatePickerDialog(Context, (senderDialog, dateSetEventArgs) =>
                        {
                            // Only the date part is kept, so the stored value has a midnight time
                            // of day.
                            var selectedDate = new DateTime(dateSetEventArgs.Date.Year, dateSetEventArgs.Date.Month, dateSetEventArgs.Date.Day);
                            ((BindableObject)element).SetValue(CustomDatePicker.SelectedDateProperty, selectedDate);
                        }, initialDate.Year, initialDate.Month - 1, initialDate.Day);

                        dialog.DatePicker.FirstDayOfWeek = GetJavaDayOfWeek(element.StartDayOfWeek);

                        // Missing bounds fall back to the DateTime extremes, converted through
                        // DateTimeOffset to Unix milliseconds.
                        var minDate = element.MinDate ?? DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
                        var maxDate = element.MaxDate ?? DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);

                        // DatePicker bounds are Unix epoch milliseconds; reading Time from the
                        // Java.Util.Date gives back the same millisecond count.
                        dialog.DatePicker.MinDate = new Java.Util.Date(new DateTimeOffset(minDate).ToUnixTimeMilliseconds()).Time;
                        dialog.DatePicker.MaxDate = new Java.Util.Date(new DateTimeOffset(maxDate).ToUnixTimeMilliseconds()).Time;

                        dialog.Show();
                    };

                    ((BindableObject)element).PropertyChanged += (sender, args) =>
                    {
                        // Only SelectedDate changes redraw the text; later changes to Format or
                        // Placeholder leave it as it was.
                        if (args.PropertyName == nameof(CustomDatePicker.SelectedDate))
                            UpdateControlText(element);
                    };
                }
            }
        }

        private void UpdateControlText(CustomDatePicker element)
        {
            // Placeholder is shown until a date is chosen, since Date alone always holds a value.
            if (element.SelectedDate.HasValue)
                Control.Text = element.Date.ToString(element.Format);
            else
                Control.Text = element.Placeholder;
        }
        
        /// <summary>
        /// Maps to java.util.Calendar day numbers, where Sunday is 1 and Saturday is 7.
        /// </summary>
        private int GetJavaDayOfWeek(DayOfWeek dayOfWeek)
        {
            // Every DayOfWeek value has its own case, so default is reached only for values
            // outside the enum, and these fall back to Sunday.
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return 1;
                case DayOfWeek.Monday:
                    return 2;
                case DayOfWeek.Tuesday:
                    return 3;
                case DayOfWeek.Wednesday:
                    return 4;
                case DayOfWeek.Thursday:
                    return 5;
                case DayOfWeek.Friday:
                    return 6;
                case DayOfWeek.Saturday:
                    return 7;
                default:
                    return 1;
            }
        }
    }
}
