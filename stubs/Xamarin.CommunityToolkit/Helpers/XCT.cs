// Stand-in for Xamarin.CommunityToolkit's XCT helper: Init is called before any toolkit feature is
// used. Calling it loads this assembly, so the XAML loader finds its XmlnsDefinition attributes.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init()
        {
        }
    }
}
