/*
 * A Button that adds ButtonId, the tab position that both tabbed navigation grids assign and later
 * select.
 */
using Xamarin.Forms;

namespace Loop.App.Controls
{
    public class CustomTabbedNavigationButton : Button
    {
        public int ButtonId { get; set; }
    }
}
