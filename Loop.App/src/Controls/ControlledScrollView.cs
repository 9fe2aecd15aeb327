using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// A scroll view whose content the page sets and scrolls itself.
    /// </summary>
    public class ControlledScrollView : ScrollView
    {
    }
}
