/*
 * Code-behind for a popup page built from compiled XAML markup.
 */
using Loop.App.Styling;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DeleteCallOutPopupPage : BasePopupPage
	{
		public DeleteCallOutPopupPage()
		{
			// Must run before any element named in the XAML is used.
			this.InitializeComponent();
		}
	}
}
