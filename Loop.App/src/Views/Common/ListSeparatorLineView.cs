using Xamarin.Forms;

namespace Loop.App.Views.Common
{
    /// <summary>
    /// A thin horizontal line between list rows and sections.
    /// </summary>
    public class ListSeparatorLineView : BoxView
    {
        public ListSeparatorLineView()
        {
            HeightRequest = 1;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            SetDynamicResource(BackgroundColorProperty, "LineLightGrey");
        }
    }
}
