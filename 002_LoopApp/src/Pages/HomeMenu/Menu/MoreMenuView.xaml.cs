using Loop.App.Extensions;
using Loop.App.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AppMenu = Loop.App.Models.Menu;

namespace Loop.App.Pages.HomeMenu.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreMenuView : ContentView
    {
        public MoreMenuView()
        {
            // Loads the XAML layout; skipping it leaves the view empty.
            InitializeComponent();
        }
    }
}
