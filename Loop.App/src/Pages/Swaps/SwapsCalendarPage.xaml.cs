/*
 * Code-behind for a compiled XAML page that builds its markup and implements IDestructible with an
 * empty Destroy.
 */
using Loop.Framework.Core.Navigation;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Swaps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwapsCalendarPage : IDestructible
    {
        /// <summary>
        /// InitializeComponent is generated from the page's XAML and builds its visual tree.
        /// </summary>
        public SwapsCalendarPage() => InitializeComponent();

        public void Destroy()
        {
        }
    }
}
