/*
 * A Xamarin.Forms content view whose layout is built entirely from its paired XAML markup.
 */
using Xamarin.Forms;

namespace Loop.App.Pages.HomeMenu.Roster
{
    public partial class LocationRosterView : ContentView
    {
        public LocationRosterView()
        {
            InitializeComponent();
        }
    }
}
