#if __ANDROID__
using Android.App;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Android.Net;

namespace Xamarin.CommunityToolkit.Initializer
{
    internal sealed class XCTInitCaller
    {
        public void CallInit() => XCT.Init();
    }
}
#endif
