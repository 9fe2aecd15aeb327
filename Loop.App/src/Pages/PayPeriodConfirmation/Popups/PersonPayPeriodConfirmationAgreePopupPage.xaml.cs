/*
 * Code-behind for a popup page whose content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Loop.App.Pages;

namespace Loop.App.Pages.PayPeriodConfirmation.Popups
{
	[global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class PersonPayPeriodConfirmationAgreePopupPage : BasePopupPage
	{
		public PersonPayPeriodConfirmationAgreePopupPage()
		{
			// Builds the XAML-declared controls; named elements stay null until this call runs.
			InitializeComponent();
		}
	}
}
