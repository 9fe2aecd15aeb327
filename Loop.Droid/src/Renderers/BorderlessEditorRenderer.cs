/*
 * Registers an Android renderer for BorderlessEditor that reuses the stock editor renderer and
 * clears the native control's background once the element is attached.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Loop.App.Controls.BorderlessEditor), typeof(Loop.Droid.Renderers.BorderlessEditorRenderer))]

namespace Loop.Droid.Renderers
{
    public class BorderlessEditorRenderer : EditorRenderer
    {
        public BorderlessEditorRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// Removing the background drops the underline Android draws under text fields.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Editor> e)
        {
            // The base call creates Control, so the background can be cleared only after it.
            base.OnElementChanged(e);
            Control.SetBackground(null);
        }
    }
}
