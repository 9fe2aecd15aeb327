/*
 * Applies the per-corner radii of a CustomFrame to the card's native background. The radii are
 * pushed when a new element attaches to an existing control, and again when the CornerRadius or
 * CustomFrame property changes. Both paths go through one update method that converts the values
 * to pixels.
 */
using Android.Content;
using AndroidX.CardView.Widget;
using Loop.App.Controls;
using System.ComponentModel;
using AndroidX.AppCompat.App;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Color = Android.Graphics.Color;

namespace Loop.Droid.Renderers
{
    public class CustomFrameRenderer : Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer
    {
        public CustomFrameRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null && Control != null)
                UpdateCornerRadius();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == "CornerRadius" || e.PropertyName == "CustomFrame")
                UpdateCornerRadius();
        }

        private void UpdateCornerRadius()
        {
            // Only a GradientDrawable background can take radii, so any other background keeps its
            // corners, as does an element that is not a CustomFrame.
            if (Control.Background is Android.Graphics.Drawables.GradientDrawable gradientDrawable)
            {
                var cornerRadius = (Element as CustomFrame)?.CornerRadius;

                if (cornerRadius == null)
                    return;

                float topLeftRadius = Context.ToPixels(cornerRadius.Value.TopLeft);
                float topRightRadius = Context.ToPixels(cornerRadius.Value.TopRight);
                float bottomLeftRadius = Context.ToPixels(cornerRadius.Value.BottomLeft);
                float bottomRightRadius = Context.ToPixels(cornerRadius.Value.BottomRight);

                // SetCornerRadii takes an x and a y radius per corner, in the order top-left,
                // top-right, bottom-right, bottom-left, so each value appears twice. At density 2,
                // a top-left radius of 8 becomes 16, 16.
                float[] radii = new[]
                {
                    topLeftRadius, topLeftRadius,
                    topRightRadius, topRightRadius,
                    bottomRightRadius, bottomRightRadius,
                    bottomLeftRadius, bottomLeftRadius
                };

                gradientDrawable.SetCornerRadii(radii);
            }
        }
    }
}
