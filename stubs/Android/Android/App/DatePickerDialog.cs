// Stand-in for Android.App.DatePickerDialog: shown on the text screen, where typing a date
// (yyyy-MM-dd) into it and choosing OK sets it, as the calendar's OK button does.
using System;
using System.Globalization;
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace Android.App
{
    public class DatePickerDialog : Java.Lang.Object
    {
        private readonly EventHandler<DateSetEventArgs> _callback;
        private DateTime _date;

        /// <param name="month">Zero-based, as java.util.Calendar counts months.</param>
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callback, int year, int month, int dayOfMonth)
        {
            _callback = callback;
            _date = new DateTime(year, month + 1, dayOfMonth);
            DatePicker = new Android.Widget.DatePicker(context);
        }

        public Android.Widget.DatePicker DatePicker { get; }

        public void Show()
        {
            var dialog = new Screen.Dialog { Title = "date", HasInput = true, Input = _date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), InputHint = "yyyy-MM-dd" };
            dialog.Cancel = () => Screen.CloseDialog(dialog);
            dialog.Choices.Add(("Cancel", dialog.Cancel));
            dialog.Choices.Add(("OK", () =>
            {
                var date = DateTime.ParseExact(dialog.Input.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                var millis = new DateTimeOffset(date).ToUnixTimeMilliseconds();
                // A date outside MinDate or MaxDate throws when OK is chosen. On Android the
                // picker does not let such a date be selected.
                if ((DatePicker.MinDate != 0 && millis < DatePicker.MinDate) || (DatePicker.MaxDate != 0 && millis > DatePicker.MaxDate))
                {
                    throw new ArgumentOutOfRangeException(nameof(date), "outside the dates the picker allows");
                }
                Screen.CloseDialog(dialog);
                _callback?.Invoke(this, new DateSetEventArgs(date));
            }));
            Screen.ShowDialog(dialog);
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            public DateTime Date { get; }
        }
    }
}
