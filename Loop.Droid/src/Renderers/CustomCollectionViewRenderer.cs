/*
 * Copies the Android list's scroll state onto a CustomCollectionView, setting IsScrolling on every
 * scroll state change before the base renderer handles that change.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using Loop.App.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using CollectionView = Xamarin.Forms.CollectionView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Loop.App.Controls.CustomCollectionView), typeof(Loop.Droid.Renderers.CustomCollectionViewRenderer))]

namespace Loop.Droid.Renderers
{
    public class CustomCollectionViewRenderer : CollectionViewRenderer
    {
        public CustomCollectionViewRenderer(Context context) : base(context)
        {
        }

        public override void OnScrollStateChanged(int state)
        {
            // Any state other than idle, such as dragging or settling, counts as scrolling, and
            // elements of other types are left alone.
            if (Element is CustomCollectionView collectionView)
                collectionView.IsScrolling = state != RecyclerView.ScrollStateIdle;

            base.OnScrollStateChanged(state);
        }
    }
}
