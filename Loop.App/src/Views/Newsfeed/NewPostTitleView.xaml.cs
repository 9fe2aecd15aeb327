/*
 * Backs a Xamarin.Forms content view whose XAML layout is compiled at build time.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Newsfeed
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewPostTitleView : ContentView
    {
		public NewPostTitleView ()
		{
			// Builds the XAML-declared elements, which exist only after this call.
			InitializeComponent ();
		}
	}
}
