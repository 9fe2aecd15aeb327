/*
 * Replaces the Android renderer for every Xamarin.Forms RadioButton in the app. After the base
 * renderer builds the native control, it tints the control's button drawable dark violet.
 */
using Android.Content;
using Android.Content.Res;
using AndroidColor = Android.Graphics.Color;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;
using Android.Text;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.RadioButton), typeof(Loop.Droid.Renderers.CustomRadioButtonRenderer))]

namespace Loop.Droid.Renderers
{
    public class CustomRadioButtonRenderer : RadioButtonRenderer
    {
        public CustomRadioButtonRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.RadioButton> e)
        {
            base.OnElementChanged(e);

            // Control exists only after base.OnElementChanged; when it is null, the control keeps
            // its default tint.
            if (Control != null)
            {
                var androidColor = AndroidColor.DarkViolet;
                // A single empty state set matches every state, so the tint is dark violet whether
                // checked or not.
                var colorStateList = new ColorStateList(new int[][] { new int[] { } }, new int[] { (int)androidColor });

                // ButtonTintList colours the radio circle drawable only, so the label text keeps
                // its own colour.
                Control.ButtonTintList = colorStateList;
            }
        }
    }
}
