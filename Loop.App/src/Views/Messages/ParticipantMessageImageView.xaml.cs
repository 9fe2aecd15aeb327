/*
 * Code-behind for a Xamarin.Forms view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Messages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ParticipantMessageImageView : ContentView
	{
		public ParticipantMessageImageView ()
		{
			// Builds the content declared in the XAML.
			InitializeComponent ();
		}
	}
}
