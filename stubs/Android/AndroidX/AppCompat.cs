// Stand-in for the AndroidX activity classes that FormsAppCompatActivity builds on.
namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Android.App.Activity
    {
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : Android.Widget.FrameLayout
    {
        public CardView(Android.Content.Context context) : base(context)
        {
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>A scrolling list of item views; the scroll and fling callbacks are the ones renderers override.</summary>
    public class RecyclerView : Android.Views.ViewGroup
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        public RecyclerView(Android.Content.Context context) : base(context)
        {
        }

        public int ScrollState { get; private set; }

        /// <summary>
        /// Only this stub stores the state in this callback, so an override that skips base leaves
        /// ScrollState unchanged; on Android it is only a notification.
        /// </summary>
        public virtual void OnScrollStateChanged(int state) => ScrollState = state;

        public virtual void OnScrolled(int dx, int dy)
        {
        }

        public virtual bool Fling(int velocityX, int velocityY) => velocityX != 0 || velocityY != 0;
    }
}

namespace AndroidX.Core.View
{
    public static class ViewCompat
    {
        public static void SetBackground(Android.Views.View view, Android.Graphics.Drawables.Drawable background) => view.SetBackground(background);
    }
}
