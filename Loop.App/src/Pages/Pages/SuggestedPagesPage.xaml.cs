/*
 * A Xamarin.Forms page whose content is built from its compiled XAML markup.
 */
using Loop.App.Pages;
using Loop.App.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SuggestedPagesPage : BaseContentPage
	{
		public SuggestedPagesPage()
		{
			// Builds the XAML element tree; named elements are unset until this runs.
			InitializeComponent();
		}
	}
}
