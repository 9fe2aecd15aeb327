/*
 * Defines a page, derived from BaseContentPage, whose layout comes from XAML compiled at build
 * time.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.OrganizationControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectSingleTrustPage : BaseContentPage
	{
		public SelectSingleTrustPage()
        {
            // Builds the XAML-declared controls, which stay unset until this runs.
            InitializeComponent();
        }
	}
}
