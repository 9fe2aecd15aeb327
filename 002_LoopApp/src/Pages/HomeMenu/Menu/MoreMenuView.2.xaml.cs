using Loop.App.ViewModels.Base;
using Loop.App.ViewModels.Home;
using Loop.Core.Roster.Models.Menu;
using Loop.Core.Roster.Models.Menu.Enums;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreMenuView : ContentView
    {
        public MoreMenuView()
        {
            // Builds the child elements from the compiled XAML; named elements stay null until
            // this runs.
            InitializeComponent ();
        }
    }
}
