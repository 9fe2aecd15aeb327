/*
 * Registers an Android renderer for BorderlessEntry that reuses the stock entry renderer and
 * clears the native control's background once the element is attached.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Loop.App.Controls.BorderlessEntry), typeof(Loop.Droid.Renderers.BorderlessEntryRenderer))]

namespace Loop.Droid.Renderers
{
    public class BorderlessEntryRenderer : EntryRenderer
    {
        public BorderlessEntryRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// Removing the background drops the underline Android draws under text fields.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            // The base call creates Control, so the background can be cleared only after it.
            base.OnElementChanged(e);
            Control.SetBackground(null);
        }
    }
}
