/*
 * Content view code-behind; its layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Roster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamRosterView : ContentView
	{
		public TeamRosterView ()
		{
			// Builds the XAML-declared controls, which exist only after this call.
			InitializeComponent ();
		}
	}
}
