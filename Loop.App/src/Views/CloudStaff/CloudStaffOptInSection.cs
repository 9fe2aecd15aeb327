/*
 * Content view whose XAML layout is compiled at build time and loaded when constructed.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Loop.App.Views.CloudStaff {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CloudStaffOptInSection : ContentView {
		public CloudStaffOptInSection ()
		{
			// Loads the paired XAML; named child elements are unset before this call.
			InitializeComponent ();
		}
	}
}
