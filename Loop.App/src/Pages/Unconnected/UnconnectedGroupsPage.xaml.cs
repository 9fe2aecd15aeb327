/*
 * Code-behind for a Xamarin.Forms page that, when constructed, loads its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Loop.App.Utilities;
using Loop.App.ViewModels.Unconnected;

namespace Loop.App.Pages.Unconnected
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UnconnectedGroupsPage : BaseContentPage
	{
		public UnconnectedGroupsPage()
		{
			// Builds the controls declared in the paired XAML; named elements are null before this
			// runs.
			InitializeComponent();
		}
	}
}
