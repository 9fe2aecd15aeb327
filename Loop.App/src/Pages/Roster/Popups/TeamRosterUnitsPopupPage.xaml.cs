/*
 * Code-behind for a popup page whose XAML is compiled at build time; construction only loads that
 * markup.
 */
using Loop.App.ViewModels.Roster.Popups;
using Loop.Core.Roster.Models.Unit;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Loop.App.Pages.Roster.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TeamRosterUnitsPopupPage : BasePopupPage {
		public TeamRosterUnitsPopupPage ()
		{
			// Builds the controls declared in the XAML, so named elements are null until this
			// runs.
			InitializeComponent();
		}
	}
}
