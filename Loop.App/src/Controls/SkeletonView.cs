using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// A grey placeholder block shown where content is still loading.
    /// </summary>
    public class SkeletonView : BoxView
    {
    }
}
