/*
 * Code-behind for a view whose layout lives in XAML that is compiled at build time.
 */
using Loop.App.Controls;
using Loop.App.Utilities;
using Loop.App.Views.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamFilterView : ContentView
    {
        public TeamFilterView()
        {
            // Builds the XAML-declared elements; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
