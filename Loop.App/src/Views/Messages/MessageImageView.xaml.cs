/*
 * A content view whose whole layout comes from its XAML, compiled at build time, with no extra
 * code-behind logic.
 */
using System.CodeDom.Compiler;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Loop.Core.Social.Media;

using Loop.App.Pages;
using Loop.App.Models.Messages;
using Loop.App.Pages.Messages;

namespace Loop.App.Views.Messages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MessageImageView : ContentView
	{
		public MessageImageView()
		{
			// Builds the elements declared in the XAML; skipping it leaves the view empty.
			InitializeComponent();
		}
	}
}
