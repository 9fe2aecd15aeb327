/*
 * Popup page whose XAML is compiled at build time; construction only loads that markup.
 */
using Loop.App.ViewModels.CallOuts.Popups;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmRemoveCallOutTimePopupPage : BasePopupPage
	{
		public ConfirmRemoveCallOutTimePopupPage ()
		{
			// Without this call the popup shows none of its XAML content.
			InitializeComponent ();
		}
	}
}
