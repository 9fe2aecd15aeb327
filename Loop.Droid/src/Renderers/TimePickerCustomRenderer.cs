/*
 * Makes CustomTimePicker render on Android as bare text. It reuses the stock time picker renderer
 * and, once the element is attached, removes the native control's background, margins and padding.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Loop.App.Controls.CustomTimePicker), typeof(Loop.Droid.Renderers.TimePickerCustomRenderer))]

namespace Loop.Droid.Renderers
{
    public class TimePickerCustomRenderer : TimePickerRenderer
    {
        public TimePickerCustomRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);

            // Clearing the background removes the default underline; margins and padding are
            // zeroed on both the renderer and the native view.
            Control.Background = null;

            // The new MarginLayoutParams copies width and height from Control's current params, so
            // reassigning it changes only the margins.
            var layoutParams = new MarginLayoutParams(Control.LayoutParameters);
            layoutParams.SetMargins(0, 0, 0, 0);
            LayoutParameters = layoutParams;

            Control.LayoutParameters = layoutParams;

            Control.SetPadding(0, 0, 0, 0);
            // This is the renderer's own padding, separate from the native view's padding set just
            // above.
            SetPadding(0, 0, 0, 0);
        }
    }
}
