// Stand-in for Xamarin.Android.Net's AndroidClientHandler: HTTP through this machine's stack.
using System.Net.Http;

namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : HttpClientHandler
    {
    }
}
