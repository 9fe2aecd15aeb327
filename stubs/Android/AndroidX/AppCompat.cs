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
