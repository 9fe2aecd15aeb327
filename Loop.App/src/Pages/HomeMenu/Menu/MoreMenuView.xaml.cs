/*
 * Code-behind for a Xamarin.Forms view whose layout is built from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreMenuView : ContentView
    {
        public MoreMenuView()
        {
            // Builds the XAML-defined content; named elements are unset until this runs.
            InitializeComponent ();
        }
    }
}
