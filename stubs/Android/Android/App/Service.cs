// Stand-in for Android.App.Service: a component that runs without a screen.
namespace Android.App
{
    public class Service : Android.Content.ContextWrapper
    {
        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}
