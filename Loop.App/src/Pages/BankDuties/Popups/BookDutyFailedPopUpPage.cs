/*
 * Popup page derived from BasePopupPage, with its layout compiled from XAML at build time and
 * loaded in the constructor.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.Styling;
using Loop.App.Utilities;


namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class BookDutyFailedPopUpPage : BasePopupPage
	{
		public BookDutyFailedPopUpPage ()
		{
			// Creates the controls declared in the paired XAML, so they exist only after this
			// call.
			InitializeComponent ();
		}
	}
}
