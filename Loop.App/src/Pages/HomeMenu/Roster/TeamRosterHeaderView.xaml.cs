/*
 * A reusable view whose constructor only builds the layout declared in its XAML, which is compiled
 * at build time.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels.Home;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Roster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamRosterHeaderView : ContentView
    {
        public TeamRosterHeaderView()
        {
            // Creates the controls declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
