// Stand-in for Android.Views.Window: the activity's window and its decor view.
namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        public View DecorView { get; } = new FrameLayoutView();

        /// <summary>The resource id of the window's background drawable, last set.</summary>
        public int BackgroundResource { get; private set; }

        public void SetBackgroundDrawableResource(int resid) => BackgroundResource = resid;

        private sealed class FrameLayoutView : ViewGroup
        {
            public FrameLayoutView() : base(Android.App.Application.Context)
            {
            }
        }
    }
}
