/*
 * Code-behind for a XAML page whose constructor only loads its build-time-compiled markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Connections
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApprovedConnectionsPage: BaseContentPage
    {
	    public ApprovedConnectionsPage()
	    {
		    // Builds the controls declared in the page's XAML markup.
		    InitializeComponent();
	    }
    }
}
