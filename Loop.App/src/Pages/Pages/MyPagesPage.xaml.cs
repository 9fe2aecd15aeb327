/*
 * A Xamarin.Forms page whose constructor only builds its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.ViewModels.Pages;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages;

namespace Loop.App.Pages.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MyPagesPage : BaseContentPage
	{
	    public MyPagesPage ()
	    {
	        // Controls named in the XAML are null until this call creates them.
	        InitializeComponent();
	    }
	}
}
