/*
 * Code-behind for a XAML content view compiled at build time; it only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RosterAccessDeniedView : ContentView
    {
        public RosterAccessDeniedView()
        {
            // Builds the controls declared in the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
