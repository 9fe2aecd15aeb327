/*
 * Makes flings follow the direction of the last scroll by keeping each vertical scroll delta and
 * giving its sign to the vertical fling velocity.
 */
using Android.Content;
using System;
using Xamarin.Forms.Platform.Android;

namespace Loop.Droid.Renderers
{
    public class ReverseCollectionViewRenderer : CollectionViewRenderer
    {
        private int _dy;

        public ReverseCollectionViewRenderer(Context context) : base(context)
        {
        }

        public override void OnScrolled(int dx, int dy)
        {
            _dy = dy;
            base.OnScrolled(dx, dy);
        }

        public override bool Fling(int velocityX, int velocityY)
        {
            // Before any scroll, or after a zero delta, the sign is 0, so the vertical velocity
            // becomes 0.
            return base.Fling(velocityX, Math.Abs(velocityY) * Math.Sign(_dy));
        }
    }
}
